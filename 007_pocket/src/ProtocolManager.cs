/*
 * Defines request/response protocol base classes and a registry of protocol instances keyed by
 * message ID. SimpleProtocol and SimpleProtocolWithPara hold one pending request object.
 * GenRequestParam creates it, and EncodeImp serializes it into a fresh buffer and then clears it,
 * so each send needs a new or restored request. GetCallback hands out one cached delegate that
 * later receives the decoded response, while SingleNotifyProtocol only receives and refuses to
 * encode. ProtocolManager is a lazily created singleton whose Init must run before GetConfig
 * returns a config, which the send queue requires.
 */
using System;
using System.Collections.Generic;
using System.Linq;


/// <summary>
/// 协议模板基类：协议类组成暂时从简
/// </summary>
public abstract class SimpleProtocol<ReqParaT, RspParaT>
    : TemplateProtocol<RspParaT>
    where ReqParaT : class, frame_encode_decode_interface, new()
    where RspParaT : class, frame_encode_decode_interface, new()
{
    /// <summary>
    /// The request waiting to be encoded. It is null after each EncodeImp until GenRequestParam
    /// runs or OBReqPara is set again.
    /// </summary>
    private ReqParaT reqPara;

    private Callback<RspParaT> _callback;

    protected abstract byte msgTargetType { get; }

    protected abstract int bufferSize { get; }

    protected abstract void OnRecv(RspParaT response);

    protected SimpleProtocol() : base()
    {
    }

    public override object OBReqPara
    {
        get { return reqPara; }
        // The as-cast turns a value of any other type into null, which makes the next EncodeImp
        // fail with the null-parameter error.
        set { reqPara = value as ReqParaT; }
    }

    public override object OBExtraClientPara
    {
        get;
        set;
    }

    public override int EncodeImp(ref ProtocolHandler.Head head, ref byte[] buffer, ref int usedSize, ref bool isCarryOptionalField)
    {
        // A new buffer of bufferSize bytes is allocated on every call, and usedSize starts at 0
        // for Encode to advance.
        buffer = new byte[bufferSize];
        usedSize = 0;

        if (reqPara == null)
        {

            Log.E(ELogTag.TSDK,"[Protocol]" + this.GetType() + "->EncodeImp reqPara is null");

            return ERROR_CODE_ENCODE_PARA_IS_NULL;
        }

        ReqParaT tmpReq = reqPara;

        // SaveReqPara is called before the field is cleared, so overrides can keep the request
        // that is about to be sent.
        SaveReqPara(reqPara);

        //发出去后,若发送队列中的项未共享，reqPara需清空
        reqPara = null;

        isCarryOptionalField = true;

        // The result of the request's own Encode is passed straight back to the caller.
        return tmpReq.Encode(ref buffer, ref usedSize);

    }


    protected virtual void SaveReqPara(ReqParaT reqPara)
    {
    }

    public virtual ReqParaT GenRequestParam()
    {
        reqPara = new ReqParaT();
        return reqPara;
    }

    public override Delegate GetCallback()
    {
        //这里处理一次，为了避免每次OnRecv委托的GC。OnRecv二种类型，一种静态，一种要访问类成员
        if (_callback == null)
        {
            //接收协议回调:只带RsqPara
            _callback = this.OnRecv;
        }
        return _callback;
    }

    /// <summary>
    /// This two-argument overload ignores the request and forwards only the response to the
    /// abstract OnRecv.
    /// </summary>
    public void OnRecv(ReqParaT reqPara, RspParaT response)
    {
        this.OnRecv(response);
    }
}

public abstract class SimpleProtocolWithPara<ReqParaT, RspParaT>
    : TemplateProtocol<RspParaT>
    where ReqParaT : class, frame_encode_decode_interface, new()
    where RspParaT : class, frame_encode_decode_interface, new()
{
    private ReqParaT reqPara;

    private Callback<RspParaT, object, object> _callback;

    protected abstract byte msgTargetType { get; }

    protected abstract int bufferSize { get; }

    /// <summary>
    /// Receives the decoded response together with the request and the extra client value that were
    /// stored when the request was sent.
    /// </summary>
    protected abstract void OnRecv(RspParaT response, ReqParaT reqPara, object reqExtraClientPara);

    protected SimpleProtocolWithPara() : base()
    {
    }

    public override object OBReqPara
    {
        get { return reqPara; }
        set { reqPara = value as ReqParaT; }
    }
    protected ReqParaT GetReqPara()
    {
        return reqPara;
    }

    public override object OBExtraClientPara
    {
        get;
        set;
    }

    public override int EncodeImp(ref ProtocolHandler.Head head, ref byte[] buffer, ref int usedSize, ref bool isCarryOptionalField)
    {
        buffer = new byte[bufferSize];
        usedSize = 0;

        if (reqPara == null)
        {

            Log.E(ELogTag.TSDK,"[Protocol]" + this.GetType() + "->EncodeImp reqPara is null");

            return ERROR_CODE_ENCODE_PARA_IS_NULL;
        }

        ReqParaT tmpReq = reqPara;

        //发出去后,若发送队列中的项未共享，reqPara需清空
        reqPara = null;
        // Unlike SimpleProtocol, the extra client value is cleared too, so it must be set again
        // before each send.
        OBExtraClientPara = null;
        isCarryOptionalField = true;

        return tmpReq.Encode(ref buffer, ref usedSize);

    }

    public virtual ReqParaT GenRequestParam()
    {
        reqPara = new ReqParaT();
        return reqPara;
    }

    public override Delegate GetCallback()
    {
        //这里处理一次，为了避免每次OnRecv委托的GC。OnRecv二种类型，一种静态，一种要访问类成员
        if (_callback == null)
        {
            //接收协议回调:带回rsqReq
            _callback = this.OnRec;
        }
        return _callback;
    }

    private void OnRec(RspParaT response, object reqPara1, object reqExtraClientPara)
    {
        // Adapts the three-object callback signature to the typed OnRecv; a request of another
        // type arrives as null.
        this.OnRecv(response, reqPara1 as ReqParaT, reqExtraClientPara);
    }


}

/// <summary>
/// 单体协议
/// </summary>
public abstract class SingleNotifyProtocol<TRspPara>
    : TemplateProtocol<TRspPara>
    where TRspPara : class, frame_encode_decode_interface, new()
{
    //接收回调
    private Callback<TRspPara> _callback;

    protected SingleNotifyProtocol()
        : base()
    {
    }

    public override object OBReqPara { get; set; }

    public override object OBExtraClientPara { get; set; }


    protected abstract void OnRecv(TRspPara para);

    /// <summary>
    /// A callback set here replaces the default, and GetCallback then returns it instead of OnRecv.
    /// </summary>
    public void SetCallback(Callback<TRspPara> callback)
    {
        _callback = callback;
    }

    public override Delegate GetCallback()
    {
        //这里处理一次，为了避免每次OnRecv委托的GC
        if (_callback == null)
        {
            _callback = OnRecv;
        }

        return _callback;
    }

    public override int EncodeImp(ref ProtocolHandler.Head head, ref byte[] buffer, ref int usedSize, ref bool isCarryOptionalField)
    {
        //单体协议不会发送。只在客户端本地发送
        return ERROR_CODE_ENCODE_NOT_SHOULD_SEND;
    }
}

public class ProtocolManager
{
    private static ProtocolManager _instance;
    private ProtocolConfig _config;

    public ProtocolManager()
    {
    }

    /// <summary>
    /// Registry of protocols by message ID; AddPro overwrites an existing entry with the same ID.
    /// </summary>
    private readonly Dictionary<int, JokerProtocol> _newProtocol = new Dictionary<int, JokerProtocol>();

    public T GetProtocol<T>() where T : JokerProtocol
    {
        // Scans all registered protocols and returns the first that is a T, or null when none is.
        // With several matches, dictionary enumeration order decides which one is returned.
        return this._newProtocol.Select(jokerProtocol => jokerProtocol.Value).
            FirstOrDefault(protocol => protocol is T) as T;
    }

    public List<T> GetProtocolList<T>() where T : JokerProtocol
    {
        return this._newProtocol.Select(jokerProtocol => jokerProtocol.Value).OfType<T>().ToList();
    }

    /// <summary>
    /// 可遍历集合
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, JokerProtocol>.ValueCollection GetAllProtocol()
    {
        return _newProtocol.Values;
    }

    public JokerProtocol GetProtocol(int msgId)
    {
        // Returns null rather than throwing for an unregistered ID.
        if (this._newProtocol.ContainsKey(msgId))
        {
            return this._newProtocol[msgId];
        }
        return null;
    }

    public void AddPro(int msgId, JokerProtocol protocol)
    {
        this._newProtocol[msgId] = protocol;
    }

    public void RemovePro(int msgId)
    {
        if (this._newProtocol.ContainsKey(msgId))
        {
            this._newProtocol.Remove(msgId);
        }
    }

    public ProtocolConfig GetConfig()
    {
        // Null until Init has run.
        return _config;
    }


    public static ProtocolManager Instance()
    {
        // Created lazily on first call; the constructor does not load the config.
        if (_instance == null)
        {
            _instance = new ProtocolManager();
        }
        return _instance;
    }

    public bool Init()
    {
        // Builds a new config and loads it, so calling Init again replaces the earlier config; the
        // method always returns true.
        this._config = new ProtocolConfig();
        this._config.LoadCfg();
        return true;
    }
    public void Uninit()
    {
    }


}
