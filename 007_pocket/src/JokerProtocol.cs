/*
 * Abstract base for every protocol handler: GetID gives the command id, Encode builds an outgoing
 * message stamped with a sequence number and passes it to a sender delegate, Decode hands a
 * received buffer to callbacks, and OnTimeout reports a missing reply. OBReqPara and
 * OBExtraClientPara hold per-request context.
 */
using System;

/// <summary>
/// Joker协议协议的基类
/// </summary>
public abstract class JokerProtocol
{
    protected JokerProtocol()
    {
    }

    /// <summary>
    /// 获取命令字
    /// </summary>
    public abstract int GetID();

    /// <summary>
    /// 把NetworkManager传进来下传的参数编码成JokerProtocol格式
    /// </summary>
    public abstract int Encode(ProtocolHandler.SendMessageDelegate sender, uint seq);
    /// <summary>
    /// 把JokerProtocol格式的数据解码成NetworkManager的回调格式 网络会回调，并传到外面
    /// </summary>
    public abstract void Decode(ref byte[] buffer, int size, System.Delegate callback, object reqPara, object extraPara, System.Delegate preCallback = null, System.Delegate postCallback = null);

    /// <summary>
    /// 超时处理
    /// ，reqPara,extraPara 回调之后需返回给上层页面，以便上层可以区分回调信息。
    /// </summary>
    public abstract void OnTimeout(Delegate callback, object reqPara, object extraPara);

    public abstract Delegate GetCallback();

    public abstract object OBReqPara { get; set; }

    public abstract object OBExtraClientPara { get; set; }
}
