/*
 * Defines networking types: connection channels, connect and receive callbacks, raw event and
 * socket buffers, and a frame encode/decode contract. It also declares the channel manager and
 * per-channel proxy interfaces through which protocols are registered, sent and given callbacks.
 */
using System;

public enum ChannelEnum
{
    CHANNEL_LOTUS = 0,
    CHANNEL_MAINSVR = 1,
    CHANNEL_LOOKON = 2,
    /// <summary>
    /// CHANNEL_MAX is 3, the count of channels 0 to 2.
    /// </summary>
    CHANNEL_MAX = 3,
};

public delegate void OnConnectFailedDelegate(int connnectId);
public delegate void OnConnectedDelegate(int connnectId);
public delegate void OnDisConnectedDelegate(int connectId);
public delegate int OnRecvJokerProtocol(ProtocolHandler.Head head, JokerProtocol pro, ref byte[] buffer, int size);
public delegate bool OnRecvMessageDelegate(byte[] data, int length);

public struct sEvent_NetEventData
{
    public eNetEvent _eventType;
    public int _eventData;
    public byte[] _eventDataBuf;
}

[Serializable]
public struct sSocketData
{
    /// <summary>
    /// _data is stored with two separate int lengths rather than relying on _data.Length.
    /// </summary>
    public byte[] _data;
    public int _buffLength;
    public int _dataLength;
}

public interface frame_encode_decode_interface
{
    int Encode(ref byte[] buffer, ref int usedSize);
    int Decode(ref byte[] buffer, int size);
}

public interface IProtocolChannelManager
{
    void RegistProtocol(int msgId);
    void UnRegistProtocol(int msgId);
    /// <summary>
    /// Only pro and callback are required; the forced type defaults to ProtocolType.Default, and
    /// the pre and post callbacks default to null.
    /// </summary>
    void SendProtocol(JokerProtocol pro, Delegate callback, ProtocolConfig.ProtocolType forceProType = ProtocolConfig.ProtocolType.Default, Delegate preCallback = null, Delegate postCallback = null);
    void SetProDefaultCallback(int id, Delegate callback);
    void CancelProtocolCallback(int msgId, Delegate callback);
    void SetProProxy(IProtocolProxy proxy, ChannelEnum type);
}

public interface IProtocolProxy
{
    void RegistJokerProtocol(JokerProtocol pro);
    void UnRegistJokerProtocol(JokerProtocol pro);
    void SetJokerProtocolCallback(OnRecvJokerProtocol cb);
    int SendPackage(ProtocolHandler.Head head, byte[] buffer, int length, uint flag, bool isCarryOptionalField);
    void SetProtocolQueue(ProtocolQueue queue);
    void OnConnect();
    void OnDisConnect();
}
