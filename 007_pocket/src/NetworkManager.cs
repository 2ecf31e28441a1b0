using pocket.orange.com;

/// <summary>
/// The game connection: sets up the protocol layer once (NetworkCommand), pumps the socket's
/// events on the main loop, and retries a lost link a few times before asking the player.
/// </summary>
public class NetworkManager
{
    private const string ReconnectTimer = "NetworkManager.Reconnect";
    /// <summary>A connect that has not succeeded after this many ms counts as failed.</summary>
    private const float ReconnectInterval = 3000;

    private static NetworkManager _instance;
    private NetworkAdaptor _adaptor;

    public static NetworkManager Instance()
    {
        if (_instance == null)
        {
            _instance = new NetworkManager();
        }
        return _instance;
    }

    public bool IsNetwokAdapatorInited { get; private set; }

    public bool IsConnected { get; set; }

    /// <summary>Whether a lost link shows the reconnect tip (set again on every connect).</summary>
    public bool CanShowReconnTip { get; set; }

    /// <summary>
    /// Protocol table, socket adaptor and its listeners, the lotus channel's queue and proxy, and
    /// the protocol handlers: injected from the context, registered by id, the two room net
    /// helpers also bound for named injection.
    /// </summary>
    public void Init(Pocket3DContext mainContext)
    {
        ProtocolManager.Instance().Init();

        _adaptor = new NetworkAdaptor();
        _adaptor.Init();
        _adaptor.InitNetworkListener();
        ProtocolChannelManager.Instance().SetProProxy(_adaptor.GetLotusProtocolProxy(), ChannelEnum.CHANNEL_LOTUS);

        // The net helpers start with id 0; they are registered under their game ids.
        BJackClassicalNetHelper classical = new BJackClassicalNetHelper();
        classical.SetID(ProctolId.ID_BJACK_CLASSICAL_MODE_GAME);
        BJackCrazyNetHelper crazy = new BJackCrazyNetHelper();
        crazy.SetID(ProctolId.ID_BJACK_CRAZY_MODE_GAME);

        JokerProtocol[] protocols =
        {
            new HeartBeatProtocolHandler(),
            new PlayerLoginHallProtocolHandler(),
            new FindTableProtocolHandler(),
            new LobbyNotifyProtocolHandler(),
            new BJRoomProtocolHandler(),
            classical,
            crazy,
        };
        foreach (JokerProtocol pro in protocols)
        {
            mainContext.injectionBinder.injector.Inject(pro);
            ProtocolManager.Instance().AddPro(pro.GetID(), pro);
            ProtocolChannelManager.Instance().RegistProtocol(pro.GetID());
        }

        mainContext.injectionBinder.Bind<BJackClassicalNetHelper>().ToValue(classical).ToName(ViewContextNames.COM_LOGIC_CONTROLLER_NET_HELPER);
        mainContext.injectionBinder.Bind<BJackCrazyNetHelper>().ToValue(crazy).ToName(ProctolId.ID_BJACK_CRAZY_MODE_GAME);

        IsNetwokAdapatorInited = true;
    }

    /// <summary>Runs the socket's queued events (connect, frames) on the main loop.</summary>
    public void handleNetworkEvent()
    {
        _adaptor.handleNetworkEvent();
    }

    public void startConnect()
    {
        _adaptor.startConnect();
    }

    /// <summary>
    /// Reconnects now and then every few seconds. The socket reports no failed connect, so a try
    /// still unconnected at the next tick is reported as failed (which counts it, or once the
    /// count is at the limit lets the scene react, the home screen asking again) and, under the
    /// limit, tried again.
    /// </summary>
    public void StartReconnectSomeTimes()
    {
        StopReconnectSomeTimes();
        NetworkAdaptorCallBack.DoReConnectLotusSvr();
        GameTimer.GetInstance().Register(ReconnectTimer, ReconnectInterval, 0, OnReconnectTick);
    }

    public void StopReconnectSomeTimes()
    {
        GameTimer.GetInstance().UnRegister(ReconnectTimer);
    }

    private void OnReconnectTick(int count, float millisecond)
    {
        if (IsConnected)
        {
            StopReconnectSomeTimes();
            return;
        }
        bool atLimit = GameInfo.Instance().CurTryConnCount >= GameInfo.Instance().MAX_TRY_CONNECT_COUNT;
        NetworkAdaptorCallBack.OnConnectFailed(0);
        if (atLimit)
        {
            StopReconnectSomeTimes();
            return;
        }
        NetworkAdaptorCallBack.DoReConnectLotusSvr();
    }

    /// <summary>The tries are used up: the player may start a new round of them.</summary>
    public void NeedConnectDialog()
    {
        StopReconnectSomeTimes();
        MessageManager.GetInstance().Dialog(LauguageMgr.GetInstance().ShowText("00103_NetBad"), delegate
        {
            GameInfo.Instance().CurTryConnCount = 0;
            StartReconnectSomeTimes();
        }, null, DialogMessage.CloseBtnCB.CallBack1, true);
    }

    /// <summary>Teardown when the game object holding the network goes away.</summary>
    public void Unit()
    {
        if (!IsNetwokAdapatorInited)
        {
            return;
        }
        StopReconnectSomeTimes();
        NetworkWeakManager.Instance().Destroy();
        _adaptor.UnInitNetworkListener();
        _adaptor.UnInit();
        ProtocolManager.Instance().Uninit();
        IsConnected = false;
        IsNetwokAdapatorInited = false;
    }
}
