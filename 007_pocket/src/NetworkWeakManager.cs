/*
 * Watches heartbeat round trips to detect a weak or lost connection. A shared timer calls Update
 * about every 0.333 s. Once RegisterUserHeartBeat starts the watch, each tick measures how long
 * the current or last heartbeat has taken and broadcasts that value. It logs a weak-network
 * warning at 2 s and forces a disconnect at 10 s. Heartbeats are requested every 2 s but skipped
 * while one is unanswered, so a missing reply makes the measured time keep growing.
 * OnUserHeartBeat records each reply, clears the warning latches and reports delays above 3 s over
 * HTTP, and Destroy stops the watch.
 */
using System.Collections.Generic;

/// <summary>
/// 网络弱提示管理
/// </summary>
public class NetworkWeakManager
{
    private static NetworkWeakManager instance = null;

    /// <summary>
    /// Passed to GameTimer as the heartbeat period, in its milliseconds (2 s), while the two
    /// timeouts below are in seconds of Time.time.
    /// </summary>
    const float HeartInterval = 2000;
    const float WeakTimeOut = 2f;
    const float NeedReconnTimeOut = 10f;

    /// <summary>
    /// Latest measured delay in seconds, recomputed on every tick by CheckWeakNetwork.
    /// </summary>
    private float timePassed;
    private bool _startWatch = false;
    private float _lastReqTime = 0f;
    private float _lastRecvTime = 0;
    /// <summary>
    /// Time of the last weak-network warning, used to keep warnings at least 10 s apart.
    /// </summary>
    private float _last2TimeOut = 0;

    /// <summary>
    /// These latches make each timeout act once. Reset clears them when a reply arrives or when
    /// Init or Destroy is called.
    /// </summary>
    private bool _hasTriggerTimeout2 = false;
    private bool _hasTriggerTimeout10 = false;
    /// <summary>
    /// True while a heartbeat request awaits its reply. It blocks further requests, so _lastReqTime
    /// stays at the time of the unanswered send.
    /// </summary>
    private bool _isReqHeart = false;
    public bool inSelectView = false;

    /// <summary>
    /// Built only through Instance. The Update tick registered here stays registered for the
    /// object's whole life, and _startWatch decides whether it does anything.
    /// </summary>
    private NetworkWeakManager()
    {
        //update 0.333s
        GameTimer.GetInstance().Register("NetworkWeakManager.Update", 0.333f, 0, Update);
    }

    public static NetworkWeakManager Instance()
    {
        if (instance == null)
        {
            instance = new NetworkWeakManager();
        }
        return instance;
    }

    public void Init()
    {
        _isReqHeart = false;
        // Clearing _isReqHeart lets the next request go out even if an earlier one was never
        // answered.
        Reset();
    }
    /// <summary>
    /// 开始
    /// </summary>
    public void RegisterUserHeartBeat()
    {
        _startWatch = true;

        //发送一个登录，用于计算超时
        ReqUserHeartBeat();
        // Any earlier timer under this name is cleared before a new one is registered.
        GameTimer.GetInstance().UnRegister( "UserHeartBeat");
        Log.D(ELogTag.UnityLog, "开启 心跳包");
        GameTimer.GetInstance().Register("UserHeartBeat", HeartInterval, 0, (count, ms) =>
        {
            ReqUserHeartBeat();
        });
    }

    //用户状态统计
    //[in]:   eventid:1101;   子参数名称:"net_log";     子参数的具体值:网络超时时间;
    public void frontStatistics(float thisTime)
    {
        // tw_dic 头结构， game_param  游戏的数据内容
        Dictionary<string, object> game_param = new Dictionary<string, object>();
        game_param.Add("event_id",1101);
        game_param.Add("param","net_log");
        game_param.Add("param_value",thisTime);

        Dictionary<string, object> tw_dic = new Dictionary<string, object>();
        tw_dic.Add("game_param",game_param);
        tw_dic.Add("sesskey",GameInfo.Instance().SessKey);   
        tw_dic.Add("method","GameServer.frontStatistics");

        Log.D(ELogTag.UnityLog,"GameInfo.Instance().SessKey " + (string.IsNullOrEmpty(GameInfo.Instance().SessKey) ? "empty" : "***"));

        string reader = GameInfo.Instance().ReqInterfaceUrl;
        Log.D(ELogTag.UnityLog,"TreasureBox.get url "+reader);
        HttpHelper.RequestSend(reader, tw_dic, null);
        
    }

    //收到服务器返回的心跳
    public void OnUserHeartBeat()
    {
        Reset();

        _isReqHeart = false;
        _lastRecvTime = UnityEngine.Time.time;
        Log.I(ELogTag.NetSys, "《《《《《-----------------OnUserHeartBeat {0}", UnityEngine.Time.time);

        float thisTime = 0;
        // For example, a request sent at 50.0 and answered at 54.2 gives 4.2 s, which is above 3
        // and is reported.
        if (_lastRecvTime >= _lastReqTime)
        {
            thisTime = _lastRecvTime - _lastReqTime;
        }
        else
        {
            thisTime = UnityEngine.Time.time - _lastReqTime;
        }
        
        //信号延迟超过3s全打出来
        if (thisTime>3){
            this.frontStatistics(thisTime);
        }
    }

    void Update(int currCount, float millisecond)
    {
        if (!_startWatch)
        {
            return;
        }

        CheckWeakNetwork();
    }

    private void CheckWeakNetwork()
    {
        // If the last reply is newer than the last request, the delay is that finished round trip.
        // Otherwise a request is still outstanding and the delay is the time since it was sent;
        // for a send at 100 with no reply, the delay is 3.5 s at 103.5.
        if (_lastRecvTime >= _lastReqTime)
        {
            timePassed = _lastRecvTime - _lastReqTime;
        }
        else
        {
            timePassed = UnityEngine.Time.time - _lastReqTime;
        }

        Messenger<float>.Broadcast("Event_4060", timePassed);

        if (timePassed < WeakTimeOut)
        {
            return;
        }

        if (timePassed >= WeakTimeOut && timePassed < NeedReconnTimeOut)
        {
            // The warning fires only once per unanswered stretch, and only when more than 10 s
            // have passed since the previous warning.
            if (_hasTriggerTimeout2 == false && (UnityEngine.Time.time - _last2TimeOut > NeedReconnTimeOut))
            {
                Log.I(ELogTag.NetSys, "当前网络不稳定 timePassed: {0}", timePassed);
                _hasTriggerTimeout2 = true;

                _last2TimeOut = UnityEngine.Time.time;
            }
        }
        else
        {
            // At 10 s or more, a reconnect is flagged and the connection is torn down once. A send
            // at 100 with no reply reaches this branch at 110.
            if (_hasTriggerTimeout10 == false)
            {
                GameInfo.Instance().IsReconnect = true;

                Log.I(ELogTag.NetSys, "主动断开，走断线流程");
                _hasTriggerTimeout10 = true;
                //连续10s不到心跳，主动断线
                NetworkManager.Instance().IsConnected = false;
                NetworkAdaptor.DisconnectLotus();

                NetworkAdaptorCallBack.OnDisConnected(0);
            }
        }
    }

    /// <summary>
    /// 重置
    /// </summary>
    void Reset()
    {
        _hasTriggerTimeout2 = false;
        _hasTriggerTimeout10 = false;
    }

    /// <summary>
    /// /结束
    /// </summary>
    public void Destroy()
    {
        _startWatch = false;
        _lastReqTime = 0f;
        _isReqHeart = false;
        _last2TimeOut = 0f;
        Reset();
        Log.D(ELogTag.UnityLog, "结束 心跳包");
        // Only the heartbeat sender is removed. The Update tick keeps running but returns early
        // because _startWatch is false.
        GameTimer.GetInstance().UnRegister("UserHeartBeat");
    }

    /// <summary>
    /// 请求心跳   
    /// </summary>
    void ReqUserHeartBeat()
    {
        if (_isReqHeart)
        {
            return;
        }

        _isReqHeart = true;
        // The send time is stored before the protocol lookup, so the delay is timed from this
        // point.
        _lastReqTime = UnityEngine.Time.time;

        HeartBeatProtocolHandler protocol = ProtocolManager.Instance().GetProtocol<HeartBeatProtocolHandler>();
        if (protocol == null)
        {
            return;
        }

        PbHallMsgPara.ReqParaHeartBeat req_param = protocol.GenRequestParam();
        req_param.uid = (int) GameInfo.Instance().Uin;        

        GameSvrLogic.SendDefaultProtocol(protocol, null, null, null);
    }
}
