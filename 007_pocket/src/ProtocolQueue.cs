/*
 * Tracks outgoing protocol messages per channel and routes incoming responses back to their
 * callbacks. Send wraps each message in a ProInfo that captures its request and extra values. A
 * not-queued message is encoded at once and parked in a list until OnRecv gets a response whose
 * sequence matches its recvCmd. Queued messages sit in a linked list whose Last node is the head:
 * StartSendEncode encodes the head and arms a timer, and OnSendTimeOut resends up to three times
 * before giving up. LockMsgCount counts queued QueueNotMain items and notifies
 * ProtocolChannelManager on each change.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 收发信息
/// </summary>
public class ProInfo
{
    /// <summary>
    /// 协议
    /// </summary>
    public JokerProtocol Protocol;

    /// <summary>
    /// Copied from the protocol at construction, because EncodeImp clears the protocol's own
    /// request after each encode.
    /// </summary>
    public System.Object ProtocolReqPara;

    public object ProtocolExtraPara;

    //CallBack的调用参数：默认的参数是rspPara,如果带了客户端扩展字段，那为reqpara，客户端扩展字段
    //If protocol has extra client field, call back with three paras (rspPara = null) (clientPara = NULL),Otherwise, call back with clientpara = null
    public Delegate CallBack;

    /// <summary>
    /// 前一CallBack，调用CallBack前先调PreCallBack,特殊情况下使用请谨慎使用
    /// </summary>
    public Delegate PreCallBack;

    /// <summary>
    /// 后一CallBack,调用CallBack后再调PostCallBack，特殊情况下使用请谨慎使用
    /// </summary>
    public Delegate PostCallBack;

    public UInt32 SeqID;
    /// <summary>
    /// 协议详情
    /// </summary>
    public ProtocolInfo ProtocolResInfo;
    /// <summary>
    /// proType枚举类型，参考ProtocolConfig.cs 0无队列 1独占队列 2非主队列： 队列数值越高强校越高
    /// </summary>
    public Int32 ProType;

    public Int32 SendTime;

    public ProInfo(JokerProtocol protocol, Delegate callback, ProtocolInfo protocolInfo, ProtocolConfig.ProtocolType forceProType, Delegate preCallback, Delegate postCallback)
    {
        Protocol = protocol;
        ProtocolReqPara = protocol.OBReqPara;
        ProtocolExtraPara = protocol.OBExtraClientPara;
        this.CallBack = callback;
        this.PreCallBack = preCallback;
        this.PostCallBack = postCallback;
        SeqID = ProtocolSeq.GetNextSeq();
        SeqID = (UInt32)protocol.GetID();
        ProtocolResInfo = protocolInfo;
        // A forced type other than Default wins; otherwise the configured type is used. For
        // example, forceProType Default with a configured QueueSole gives the QueueSole value.
        ProType = (forceProType != ProtocolConfig.ProtocolType.Default) ? (int)forceProType : (int)protocolInfo.proType;
    }
}

/// <summary>
/// 发送队列
/// </summary>
public class ProtocolQueue
{


    /// <summary>
    /// Number of consecutive timeouts of the head item before OnSendTimeOut gives up on it.
    /// </summary>
    private const int AUTO_RETRY_NUM = 3;

    /// <summary>
    /// The send function passed to each Encode; Send returns -2 and StartSendEncode does nothing
    /// while it is null.
    /// </summary>
    public ProtocolHandler.SendMessageDelegate _sender;

    public ProtocolChannelManager _manager;

    /// <summary>
    /// 需锁定等待消息数
    /// </summary>
    private int _lockMsgCount = 0;

    private bool _isSending;
    private bool _isConnected;
    private ChannelEnum _channelType;
    private int _sendTimeoutCount = 0;

    /// <summary>
    /// Key of the timeout timer for the send in flight. A fresh GUID is made per send, so
    /// UnRegister only stops the latest timer.
    /// </summary>
    private string sendMsgTimerID = string.Empty;

    /// <summary>
    /// New items go in at the front, and the head is read and removed at the back, so items leave
    /// in the order they arrived.
    /// </summary>
    private LinkedList<ProInfo> _sendProtocolQueue = new LinkedList<ProInfo>();

    /// <summary>
    /// Not-queued messages already sent and waiting for a response; OnRecv removes an entry when
    /// its response arrives.
    /// </summary>
    private List<ProInfo> _sendProtocolNotQueue = new List<ProInfo>();
    private ProInfo _curProInfo;

    public ProtocolQueue(ChannelEnum channelType)
    {
        _channelType = channelType;
    }

    public int LockMsgCount
    {
        get { return _lockMsgCount; }
        private set
        {
            // Negative values are clamped to 0 with a warning, and every assignment, even an
            // unchanged one, triggers CheckLockLoading.
            if (value < 0)
            {
                Log.W(ELogTag.ProtocolQueue, "LockMsgCount less than zero");
                value = 0;
            }
            _lockMsgCount = value;
            ProtocolChannelManager.Instance().CheckLockLoading();
        }
    }

    public bool IsSending
    {
        get { return _isSending; }
    }

    public bool IsConnected
    {
        get { return _isConnected; }
    }

    public ChannelEnum ChannelType
    {
        get { return _channelType; }
    }

    public void SetConnectState(bool isConnected)
    {
        _isConnected = isConnected;
        Log.D(ELogTag.ProtocolQueue, "SetConnectState() isConnected=" + IsConnected + "  channel=" + ChannelType);
    }

    //------------------------

    private void ProEnqueue(ProInfo info)
    {
        // Adding at the front keeps the oldest item at Last, where ProPeek and ProDequeue work.
        _sendProtocolQueue.AddFirst(info);
        //客户端锁定的条件： 类型2 且 未登录成功
        if (info.ProType == (int)ProtocolConfig.ProtocolType.QueueNotMain)
        {
            LockMsgCount++;
        }
    }

    private void ProDequeue()
    {
        if (_sendProtocolQueue.Count <= 0)
        {
            return;
        }
        // Removes the head; the lock count drops only for QueueNotMain items, mirroring
        // ProEnqueue.
        ProInfo ret = _sendProtocolQueue.Last.Value;
        _sendProtocolQueue.RemoveLast();
        //客户端锁定的条件： 类型2 且 未登录成功
        if (ret.ProType == (int)ProtocolConfig.ProtocolType.QueueNotMain)
        {
            LockMsgCount--;
        }

    }

    private ProInfo ProPeek()
    {
        if (_sendProtocolQueue.Count <= 0)
        {
            return null;
        }
        return _sendProtocolQueue.Last.Value;
    }


    //-----------发

    /// <summary>
    /// 发送消息：Encode前，最好不要发送协议
    /// </summary>
    /// <param name="pro"></param>
    /// <param name="callback"></param>
    /// <param name="preCallback">前一CallBack，调用CallBack前先调PreCallBack</param>
    /// <param name="postCallback">后一CallBack，调用CallBack后再调PostCallBack</param>
    /// <returns></returns>
    public int Send(JokerProtocol pro, Delegate callback, ProtocolConfig.ProtocolType forceProType, Delegate preCallback = null, Delegate postCallback = null)
    {
        // Returns -1 for a null protocol or callback, -2 without a sender, -3 before
        // ProtocolManager.Init, -4 for an unconfigured message ID, and 0 otherwise.
        if (pro == null || callback == null)
        {
            return -1;
        }
        //发送函数必须设置
        if (_sender == null)
        {
            return -2;
        }
        ProtocolConfig cfg = ProtocolManager.Instance().GetConfig();
        if (cfg == null)
        {
            Log.W(ELogTag.ProtocolQueue, "msgconfig is null");
            return -3;
        }
        ProtocolInfo protocol = cfg.GetProInfo(pro.GetID());
        if (protocol == null)
        {
            Log.W(ELogTag.ProtocolQueue, "SendProtocol() can not find msgid:" + pro.GetID());
            return -4;
        }

        // 强制伪equeue
        forceProType = ProtocolConfig.ProtocolType.NotQueue;
        //队列中有相同的  独占队列
        if (forceProType == ProtocolConfig.ProtocolType.QueueSole || (forceProType == ProtocolConfig.ProtocolType.Default && (int)protocol.proType == (int)ProtocolConfig.ProtocolType.QueueSole))
        {
            // If an item with the same ID and the same callback is already waiting, the call does
            // nothing and still returns 0.
            foreach (var item in _sendProtocolQueue)
            {
                if (item != null && item.Protocol.GetID() == protocol.id && item.CallBack == callback)
                {
                    Log.D(ELogTag.ProtocolQueue, "Send repeat proType is queueSole ,ID:" + pro.GetID());
                    return 0;
                }
            }
        }
        //Type3是不要进队列的协议
        if (forceProType == ProtocolConfig.ProtocolType.NotQueue || (forceProType == ProtocolConfig.ProtocolType.Default && (int)protocol.proType == (int)ProtocolConfig.ProtocolType.NotQueue))
        {
            //不排队协议存起来
            ProInfo info = new ProInfo(pro, callback, protocol, forceProType, preCallback, postCallback);
            // Encoding happens now; a negative result is returned and the item is not kept, so no
            // response can be matched to it.
            int ret = info.Protocol.Encode(_sender, info.SeqID);
            if (ret < 0)
            {
                return ret;
            }
            // Kept only after a successful encode, for OnRecv to match against the incoming
            // sequence.
            _sendProtocolNotQueue.Add(info);
        }
        else
        {
            ProInfo info = new ProInfo(pro, callback, protocol, forceProType, preCallback, postCallback);
            //加入队列
            ProEnqueue(info);

            //发送网络协议队列中的消息
            if (_sendProtocolQueue.Count == 1)
            {
                // Sending starts only when the new item is alone in the queue; otherwise it waits
                // behind the items ahead of it.
                StartSendEncode();
            }
        }

        return 0;
    }

    /// <summary>
    /// 取消Callback,强行移除该协议
    /// </summary>
    /// <param name="pro"></param>
    /// <param name="callback"></param>
    public void CancelCallback(JokerProtocol pro, Delegate callback)
    {

        // Matches are gathered first because a LinkedList cannot be changed while foreach walks
        // it.
        List<ProInfo> cancelList = new List<ProInfo>();

        foreach (var item in _sendProtocolQueue)
        {
            if (item != null && item.Protocol == pro && item.CallBack == callback)
            {
                cancelList.Add(item);
            }
        }
        bool isRemoveCur = false;
        // The head is the item that may be in flight; removing it while sending needs the timer
        // stopped and the next item started.
        ProInfo cur = _sendProtocolQueue.Count > 0 ? _sendProtocolQueue.Last.Value : null;
        for (int i = 0; i < cancelList.Count; i++)
        {
            if (cancelList[i] == cur)
            {
                isRemoveCur = true;
            }
            //减计数
            if (cancelList[i].ProType == (int)ProtocolConfig.ProtocolType.QueueNotMain)
            {
                LockMsgCount--;
            }
            _sendProtocolQueue.Remove(cancelList[i]);
        }
        // The timeout count resets even when nothing was removed.
        _sendTimeoutCount = 0;
        if (isRemoveCur && IsSending)
        {
            // Cleared before StartSendEncode, which returns early while a send is marked as in
            // progress.
            _isSending = false;
            //取消发送，继续发送下一条
            GameTimer.GetInstance().UnRegister(sendMsgTimerID);
            if (_sendProtocolQueue.Count > 0)
            {
                StartSendEncode();
            }
        }
    }

    public void ClearAll()
    {
        Log.D(ELogTag.ProtocolQueue, "ClearAll() channel=" + ChannelType);
        _sendProtocolQueue.Clear();
        // Setting 0 through the property also triggers CheckLockLoading.
        LockMsgCount = 0;
        StopSendEncode();
    }

    public void StopSendEncode()
    {
        Log.D(ELogTag.ProtocolQueue, "StopSendEncode() channel=" + ChannelType);
        _isSending = false;
        _sendTimeoutCount = 0;
        GameTimer.GetInstance().UnRegister(sendMsgTimerID);
    }

    public void StartSendEncode()
    {
        // Needs a non-empty queue, a sender and a connection, and does nothing while a send is
        // already marked in progress.
        if (_sendProtocolQueue.Count <= 0)
        {
            return;
        }
        if (_sender == null)
        {
            return;
        }
        if (!IsConnected)
        {
            return;
        }
        if (IsSending)
        {
            Log.D(ELogTag.ProtocolQueue, "StartSendEncode already startSend isSending is true  channel=" + ChannelType);
            return;//上一轮发送未结束,不允许重复调用StartSendEncode
        }
        _curProInfo = ProPeek();
        int ret = -1;
        // Encodes the head, dropping each item whose Encode fails, until one succeeds or the queue
        // is empty. For example, with a head that fails, then one that fails, then one that
        // succeeds, two items are dropped and the third is sent.
        while (ret < 0 && _sendProtocolQueue.Count > 0)
        {
            _curProInfo = ProPeek();
            if (_curProInfo == null)
            {
                continue;
            }
            // Restores the request captured in ProInfo, since the protocol's previous Encode
            // cleared it; resends after a timeout rely on this.
            _curProInfo.Protocol.OBReqPara = _curProInfo.ProtocolReqPara;

            _curProInfo.SendTime = TimeHelper.GetNowDateTimeStamp();
            ret = _curProInfo.Protocol.Encode(_sender, _curProInfo.SeqID);
            if (ret < 0)
            {
                //发送失败,就丢弃
                ProDequeue();
                continue;
            }
        }
        //发送成功,就需要超时判断
        if (ret == 0)
        {
            // Only a result of exactly 0 marks the queue as sending and arms the timer with the
            // head's configured timeout.
            _isSending = true;
            sendMsgTimerID = Guid.NewGuid().ToString();

            GameTimer.GetInstance().Register(sendMsgTimerID, _curProInfo.ProtocolResInfo.timeout, 1, OnSendTimeOut);

            Log.D(ELogTag.ProtocolQueue, "send msg success,msgid=" + _curProInfo.Protocol.GetID() + "  seqID=" + _curProInfo.SeqID + "  channel=" + ChannelType);
        }

        // Called whether or not anything was sent, so the lock state is rechecked after every
        // attempt.
        ProtocolChannelManager.Instance().CheckLockLoading();


    }

    private void OnSendTimeOut(Int32 count, float millisecond)
    {
        // The head stays in the queue across timeouts. Counts 1 and 2 resend it through
        // StartSendEncode, and count 3 resets the counter and gives up.
        _sendTimeoutCount++;
        Log.D(ELogTag.ProtocolQueue, "OnSendTimeOut() timeout count=" + _sendTimeoutCount + " channel=" + ChannelType);
        _isSending = false;

        if (_sendTimeoutCount >= AUTO_RETRY_NUM)
        {
            _sendTimeoutCount = 0;
            // For ProType 0, the protocol reports the timeout to the stored callback and the item
            // is dropped before the next one starts. Any other type is handed to
            // ProtocolChannelManager.SendQueueTimeout.
            if (_curProInfo != null && _curProInfo.ProType == 0)
            {
                _curProInfo.Protocol.OnTimeout(_curProInfo.CallBack, _curProInfo.ProtocolReqPara, _curProInfo.ProtocolExtraPara);
                ProDequeue();
                Log.D(ELogTag.ProtocolQueue, "OnSendTimeOut() timeout 3 times and give up it  ProType:" + _curProInfo.ProType + ",SeqID:" + _curProInfo.SeqID);
                if (_sendProtocolQueue.Count > 0)
                {
                    StartSendEncode();
                }
                // On the CHANNEL_LOTUS channel, a dropped item is also reported as a disconnect.
                if (ChannelType == ChannelEnum.CHANNEL_LOTUS)
                {
                    ProtocolChannelManager.Instance().OnCannelDisConnected(ChannelEnum.CHANNEL_LOTUS);
                }
            }
            else
            {
                ProtocolChannelManager.Instance().SendQueueTimeout(this);
            }
        }
        else
        {
            StartSendEncode();
        }
    }

    //------------------------收
    /// <summary>
    /// 这个协议解码后所处理的事情
    /// </summary>
    /// <param name="head"></param>
    /// <param name="pro"></param>
    /// <param name="buffer"></param>
    /// <param name="size"></param>
    /// <returns></returns>
    public int OnRecv(ProtocolHandler.Head head, JokerProtocol pro, ref byte[] buffer, int size)
    {
        // Returns -1 for a null protocol, -2 before ProtocolManager.Init and -3 for an
        // unconfigured ID; otherwise it returns the result of the handling path taken.
        if (pro == null)
        {
            return -1;
        }

        ProtocolConfig cfg = ProtocolManager.Instance().GetConfig();
        if (cfg == null)
        {
            return -2;
        }
        ProtocolInfo protocol = cfg.GetProInfo(pro.GetID());
        if (protocol == null)
        {
            Log.W(ELogTag.ProtocolQueue, "OnRecv() can not find msgid:" + pro.GetID());
            return -3;
        }
        Log.D(ELogTag.ProtocolQueue, "OnRecv proID  is :{0}, size:{1}", pro.GetID(), size);
        //协议约定流水号==0, 主动协议
        if (head.msgSeq == 0)
        {
            return _manager.OnRecvNoHandler(pro, ref buffer, size, null, null);
        }

        // The first waiting entry whose recvCmd equals the header sequence consumes the response.
        // The method returns right after RemoveAt, so the shifted indices are never visited.
        for (int i = 0; i < _sendProtocolNotQueue.Count; i++)
        {

            if (_sendProtocolNotQueue[i].ProtocolResInfo.recvCmd == head.msgSeq)
            {
                //被动协议出队列
                if (null == _sendProtocolNotQueue[i].CallBack)
                {
                    // Without a callback, the response still goes to the manager, but with the
                    // stored request and extra values.
                    _manager.OnRecvNoHandler(pro, ref buffer, size, _sendProtocolNotQueue[i].ProtocolReqPara, _sendProtocolNotQueue[i].ProtocolExtraPara);
                }
                else
                {
                    //解码并且调用回调，再回调需仔细检查客户端飞行层是否有对应的UI
                    pro.Decode(ref buffer, size, _sendProtocolNotQueue[i].CallBack, _sendProtocolNotQueue[i].ProtocolReqPara, _sendProtocolNotQueue[i].ProtocolExtraPara,
                    _sendProtocolNotQueue[i].PreCallBack, _sendProtocolNotQueue[i].PostCallBack);
                }
                _sendProtocolNotQueue.RemoveAt(i);
                return 0;
            }

        }



        // A nonzero sequence with no waiting entry is handled like an unsolicited message.
        return _manager.OnRecvNoHandler(pro, ref buffer, size, null, null);
    }
}
