/*
 * Base class for a protocol that sends one request type and receives one response type through a
 * protobuf TypeModel. A request is built with GenRequestParam or set through OBReqPara, then
 * consumed once by EncodeImp, which calls SaveReqPara and serializes. Replies reach the subclass
 * OnRecv through the delegate from GetCallback.
 */
using System;
using System.Net.Sockets;

using ProtoBuf;

public abstract class SimpleProtobufProtocol<ReqParaT,  RspParaT, Serializer>
    : ProtobufTemplateProtocol<RspParaT, Serializer>
    where ReqParaT : class, IExtensible , new()
    where RspParaT:class,IExtensible,new()
    where Serializer:ProtoBuf.Meta.TypeModel,new()
{
    /// <summary>
    /// Holds the pending request between GenRequestParam and EncodeImp; null means nothing is ready
    /// to encode.
    /// </summary>
    private ReqParaT reqPara;


    private Callback<RspParaT> _callback;

    #region ProtoBuf template funcs
    protected abstract byte msgTargetType { get; }
    protected abstract int bufferSize { get; }

    protected abstract void OnRecv(RspParaT response);

    #endregion


    //用于Encode的请求参数。 由ReqProto生成。
    //协议执行过程中又不用，直接访问相关ReqProto即可
    public override System.Object OBReqPara
    {
        set
        {
            // The as cast stores null for any value that is not a ReqParaT, so the next EncodeImp
            // returns ERROR_CODE_ENCODE_PARA_IS_NULL.
            reqPara = value as ReqParaT;
        }
        get
        {
            return reqPara;
        }
        
    }


    //额外的，用于存放一些无法通过ReqPara传递的参数
    public override System.Object OBExtraClientPara { get; set; }



    #region ProtobufTemplateProtocol overwrites
    /// <summary>
    /// 编码请求参数
    /// 执行完毕后reqPara设为null，reqPara只能使用一次，发送一次协议后需重新赋值
    /// </summary>
    /// <param name="head"></param>
    /// <param name="buffer"></param>
    /// <param name="usedSize"></param>
    /// <param name="isCarryOptionalField"></param>
    /// <returns></returns>
    public override int EncodeImp(ref ProtocolHandler.Head head, ref byte[] buffer, ref int usedSize, ref bool isCarryOptionalField)
    {
        // On the null-request return, the caller gets this empty buffer with usedSize 0.
        buffer = new byte[this.bufferSize];
        usedSize = 0;
        if (null == reqPara)
        {
            Log.E(ELogTag.TSDK, "[Protocol]" + this.GetType().ToString() + "->EncodeImp reqPara is null");
            return ERROR_CODE_ENCODE_PARA_IS_NULL;
        }
        ReqParaT tmpPara = reqPara;
        // SaveReqPara runs before serialization, so a subclass records the send even if
        // serialization then fails.
        SaveReqPara(reqPara);//业务逻辑要求的依赖AppReqPara的处理，自定义业务逻辑用于存储必要变量
        reqPara = null;//保证reqPara只能使用一次，进入这个函数即抛弃，用于在拒绝服务时，为下一次请求参数检查和设置准备。


        isCarryOptionalField = true;
        byte[] reqBuffer = SocketBase.ProtoBuf_Serializer(_serializer, tmpPara);

        // The request has already been cleared at this point, so after a failed encode a new
        // GenRequestParam is needed before retrying.
        if (null == reqBuffer)
        {
            return -1;
        }

        buffer = reqBuffer;
        usedSize = reqBuffer.Length;
        return 0;
    }
    #endregion

    #region ProtobufTemplateProtocol protected
    /// <summary>
    /// 存储请求参数，在EncodeImp中调用
    /// </summary>
    /// <param name="reqPara"></param>
    protected virtual void SaveReqPara(ReqParaT reqPara)
    {
    }

    #endregion

    #region Modle Template Functions
    public virtual ReqParaT GenRequestParam()
    {
        reqPara = new ReqParaT();
        return reqPara;
    }

    public override System.Delegate GetCallback()
    {
        // Created once and cached, so every call returns the same delegate bound to this
        // instance's OnRecv.
        if (_callback == null)
        {
            _callback = this.OnRecv;
        }
        return _callback;
    }

    #endregion
}
