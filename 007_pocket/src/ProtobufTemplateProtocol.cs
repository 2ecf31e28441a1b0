/*
 * Generic protocol base for protobuf messages of type U. Encode builds the header from GetID and
 * the given sequence, lets the subclass fill the body through EncodeImp, and passes the result to
 * the sender only when EncodeImp returns 0. Decode deserializes the reply with the shared
 * TypeModel and runs the pre, main and post callbacks in that order. A failed decode and a timeout
 * both reach callbacks as a null U.
 */
using System;
using ProtoBuf.Meta;
using UnityEngine;

/// <summary>
/// 协议处理模板 (Protobuf 序列化)
/// </summary>
/// <typeparam name="U">处理器</typeparam>
/// <typeparam name="Serializer">Protobuf 序列化模型</typeparam>
public abstract class ProtobufTemplateProtocol<U, Serializer> : JokerProtocol
    where U : class, ProtoBuf.IExtensible, new()
    where Serializer : ProtoBuf.Meta.TypeModel, new()
{
    /// <summary>
    /// Codes EncodeImp can return to stop a send; any nonzero result is logged and returned to the
    /// caller.
    /// </summary>
    public const int ERROR_CODE_ENCODE_NOT_SHOULD_SEND = -998; //不需要发送
    public const int ERROR_CODE_ENCODE_PARA_IS_NULL = -999;    //编码时传入的参数无效

    /// <summary>
    /// One TypeModel instance per protocol object, created when the object is constructed and
    /// reused for every Decode.
    /// </summary>
    protected Serializer _serializer = new Serializer();

    /// <summary>
    /// Must fill buffer and usedSize, may adjust head and isCarryOptionalField, and returns 0 to
    /// have the message sent.
    /// </summary>
    public abstract int EncodeImp(ref ProtocolHandler.Head head, ref byte[] buffer, ref int usedSize, ref bool isCarryOptionalField);

    public override int Encode(ProtocolHandler.SendMessageDelegate sender, uint seq)
    {
        //step1
        ProtocolHandler.Head head = new ProtocolHandler.Head();
        head.msgId = GetID();
        head.msgSeq = seq;
        head.msgType = (int)ProtocolHandler.MsgType.PROTOCOL;
        byte[] buffer = null;
        int usedSize = 0;
        bool isCarryOptionalField = true;
        //step2
        int output = EncodeImp(ref head, ref buffer, ref usedSize, ref isCarryOptionalField);
        //step3
        if (0 == output)
        {
            // With a null sender nothing is sent, yet Encode still returns 0.
            if (sender != null)
            {
                sender(head, buffer, usedSize, (uint)ProtocolHandler.MsgFlag.SEND, isCarryOptionalField);
            }
        }
        else
        {
            Log.E(ELogTag.TSDK, "EncodeImp error!! id:" + GetID() + "  result=" + output);
        }
        return output;
    }

    
    public override void Decode(ref byte[] buffer, int size, Delegate callback, object reqPara, object extraPara, Delegate preCallback = null, Delegate postCallback = null)
    {
        //step1
        U deserializeObject = SocketBase.ProtoBuf_Deserialize<U>(_serializer, buffer);
        //解码错误
        if (null == deserializeObject)
        {
            Log.E(ELogTag.TSDK, "decode failed, CMD:" + GetID() + ", ProtoBuf_Deserialize failed");
        }
        //socket内关守卫 
        handleCallback(preCallback, reqPara, extraPara, deserializeObject);

        // socket外回调
        handleCallback(callback, reqPara, extraPara, deserializeObject);

        //外回调结束    
        handleCallback(postCallback, reqPara, extraPara, deserializeObject);
    }
    private void handleCallback(Delegate callback, object reqPara, object extraPara, U decoder)
    {
        if (null == callback)
        {
            return;
        }

        // Dispatch depends on the delegate's exact form: Callback<U> gets only the message, while
        // the three-argument form also gets reqPara and extraPara; any other delegate is logged
        // and not called.
        if (callback is Callback<U>)
            (callback as Callback<U>)(decoder);
        else if (callback is Callback<U, object, object>)
            (callback as Callback<U, object, object>)(decoder, reqPara, extraPara);
        else
        {
            Log.E(ELogTag.TSDK, "callback is error!! id:" + GetID());
        }
    }

    public override void OnTimeout(Delegate callback, object reqPara, object extraPara)
    {
        Log.W(ELogTag.TSDK, "respone is timeout!! id:" + GetID());

        if (null == callback)
        {
            return;
        }

        if (callback is Callback<U>)
            (callback as Callback<U>)(null);
        else if (callback is Callback<U, object, object>)
            (callback as Callback<U, object, object>)(null, reqPara, extraPara);
        else
        {
            Log.E(ELogTag.TSDK, "callback is error!! id:" + GetID());
        }
    }
}
