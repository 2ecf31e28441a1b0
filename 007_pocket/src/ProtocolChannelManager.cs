using System;
using System.Collections.Generic;

/// <summary>
/// Owns one ProtocolQueue per channel and joins it to the channel's proxy: sends go through the
/// queue to the proxy, frames the proxy decodes come back to the queue. Every protocol runs on the
/// lotus channel (the one TCP link).
/// </summary>
public class ProtocolChannelManager : IProtocolChannelManager
{
    private static ProtocolChannelManager _instance;

    private readonly ProtocolQueue[] _queues = new ProtocolQueue[(int)ChannelEnum.CHANNEL_MAX];
    private readonly IProtocolProxy[] _proxies = new IProtocolProxy[(int)ChannelEnum.CHANNEL_MAX];
    private readonly Dictionary<int, Delegate> _defaultCallbacks = new Dictionary<int, Delegate>();
    private bool _isLockLoading;

    public static ProtocolChannelManager Instance()
    {
        if (_instance == null)
        {
            _instance = new ProtocolChannelManager();
        }
        return _instance;
    }

    public ProtocolQueue GetQueue(ChannelEnum type)
    {
        return _queues[(int)type];
    }

    /// <summary>Makes the channel's queue and joins it to the proxy both ways.</summary>
    public void SetProProxy(IProtocolProxy proxy, ChannelEnum type)
    {
        ProtocolQueue queue = new ProtocolQueue(type);
        queue._sender = proxy.SendPackage;
        queue._manager = this;
        proxy.SetProtocolQueue(queue);
        proxy.SetJokerProtocolCallback(queue.OnRecv);
        _queues[(int)type] = queue;
        _proxies[(int)type] = proxy;
    }

    public void RegistProtocol(int msgId)
    {
        JokerProtocol pro = ProtocolManager.Instance().GetProtocol(msgId);
        IProtocolProxy proxy = _proxies[(int)ChannelEnum.CHANNEL_LOTUS];
        if (pro != null && proxy != null)
        {
            proxy.RegistJokerProtocol(pro);
        }
    }

    public void UnRegistProtocol(int msgId)
    {
        JokerProtocol pro = ProtocolManager.Instance().GetProtocol(msgId);
        IProtocolProxy proxy = _proxies[(int)ChannelEnum.CHANNEL_LOTUS];
        if (pro != null && proxy != null)
        {
            proxy.UnRegistJokerProtocol(pro);
        }
    }

    public void SendProtocol(JokerProtocol pro, Delegate callback, ProtocolConfig.ProtocolType forceProType = ProtocolConfig.ProtocolType.Default, Delegate preCallback = null, Delegate postCallback = null)
    {
        Send(pro, callback, forceProType, preCallback, postCallback);
    }

    /// <summary>SendProtocol with the queue's result (negative: not sent).</summary>
    public int Send(JokerProtocol pro, Delegate callback, ProtocolConfig.ProtocolType forceProType = ProtocolConfig.ProtocolType.Default, Delegate preCallback = null, Delegate postCallback = null)
    {
        ProtocolQueue queue = _queues[(int)ChannelEnum.CHANNEL_LOTUS];
        if (queue == null)
        {
            Log.W(ELogTag.ProtocolQueue, "SendProtocol() no channel for msgid:" + (pro != null ? pro.GetID() : 0));
            return -2;
        }
        return queue.Send(pro, callback, forceProType, preCallback, postCallback);
    }

    /// <summary>The callback a push (a frame nobody waits for) of this id is decoded to, in place of the protocol's own.</summary>
    public void SetProDefaultCallback(int id, Delegate callback)
    {
        if (callback == null)
        {
            _defaultCallbacks.Remove(id);
        }
        else
        {
            _defaultCallbacks[id] = callback;
        }
    }

    public void CancelProtocolCallback(int msgId, Delegate callback)
    {
        JokerProtocol pro = ProtocolManager.Instance().GetProtocol(msgId);
        foreach (ProtocolQueue queue in _queues)
        {
            if (queue != null && pro != null)
            {
                queue.CancelCallback(pro, callback);
            }
        }
    }

    public void OnChannelConnected(ChannelEnum type)
    {
        IProtocolProxy proxy = _proxies[(int)type];
        if (proxy != null)
        {
            proxy.OnConnect();
        }
    }

    public void OnCannelDisConnected(ChannelEnum type)
    {
        IProtocolProxy proxy = _proxies[(int)type];
        if (proxy != null)
        {
            proxy.OnDisConnect();
        }
    }

    /// <summary>Drops what every queue still holds, as after a lost link.</summary>
    public void ResetToDisconnect()
    {
        foreach (ProtocolQueue queue in _queues)
        {
            if (queue != null)
            {
                queue.ClearAll();
            }
        }
    }

    /// <summary>A queued message went unanswered three times: the channel counts as lost.</summary>
    public void SendQueueTimeout(ProtocolQueue queue)
    {
        Log.W(ELogTag.ProtocolQueue, "SendQueueTimeout() channel=" + queue.ChannelType);
        queue.ClearAll();
        OnCannelDisConnected(queue.ChannelType);
    }

    /// <summary>Shows the loading lock while any queue waits on a screen-locking message.</summary>
    public void CheckLockLoading()
    {
        bool locked = false;
        foreach (ProtocolQueue queue in _queues)
        {
            if (queue != null && queue.LockMsgCount > 0)
            {
                locked = true;
            }
        }
        if (locked != _isLockLoading)
        {
            _isLockLoading = locked;
            if (locked)
            {
                MessageManager.GetInstance().Loading();
            }
            else
            {
                MessageManager.GetInstance().UnLoading();
            }
        }
    }

    /// <summary>A frame no pending request waits for (a server push): decoded to the id's default callback or the protocol's own.</summary>
    public int OnRecvNoHandler(JokerProtocol pro, ref byte[] buffer, int size, object reqPara, object extraPara)
    {
        Delegate callback;
        if (!_defaultCallbacks.TryGetValue(pro.GetID(), out callback))
        {
            callback = pro.GetCallback();
        }
        pro.Decode(ref buffer, size, callback, reqPara, extraPara);
        return 0;
    }
}
