using System.Collections.Generic;

/// <summary>
/// The signed-in player's session and state, shared by every scene: filled by the login and hall
/// replies and read by the lobby and the rooms.
/// </summary>
public class GameInfo
{
    /// <summary>
    /// Values are the server's game ids (the room-config ids asked for after hall login); NORMAL
    /// and BJ_SAMLL are the names the room requests use for the normal and the crazy table.
    /// </summary>
    public enum BlackJackMode
    {
        BlackJack_Normal = 1006,
        NORMAL = BlackJack_Normal,
        BlackJack_Classical = 1007,
        BlackJack_Crazy = 1009,
        BJ_SAMLL = BlackJack_Crazy,
    }

    /// <summary>
    /// Same numbers as EffectLevelEnum, because the level is cast from one to the other.
    /// </summary>
    public enum EGraphicLevelEnum
    {
        LOW = 1,
        MIDDLE = 2,
        HIGH = 3,
    }

    /// <summary>The crazy room's protocol ids: its game channel and its login.</summary>
    public enum SocketType
    {
        ClientRequest = 4372,
        SpecialRoomRequest = 43721,
    }

    public enum VIPType
    {
        NONE = 0,
        QQ_VIP = 1,
        QQ_SuperVIP = 2,
    }

    private static GameInfo _instance;
    private static readonly object _lockHelper = new object();

    public static GameInfo Instance()
    {
        if (_instance == null)
        {
            lock (_lockHelper)
            {
                if (_instance == null)
                    _instance = new GameInfo();
            }
        }
        return _instance;
    }

    // identity and session
    public uint Uin;
    public string SessKey = string.Empty;
    public string ReqInterfaceUrl = string.Empty;
    public string UrlFeddBack = string.Empty;
    public string NickName = string.Empty;
    public string lid = "0";
    public string Country = string.Empty;
    public ClientType ClinetType = ClientType.E_CLIENT_TYPE_PC;
    public LoginMode LoginMode = LoginMode.Guest;
    public VIPType vipType = VIPType.NONE;

    // player stats
    public uint Exp;
    public uint NextExp;
    public int level;
    public int msex;
    public string micon = string.Empty;
    public long money;
    public long maxmoney;
    public long maxwmoney;
    public uint wintimes;
    public uint losetimes;

    // connection
    public bool IsForceLogout;
    public bool IsReconnect;
    public int CurTryConnCount;
    public int MAX_TRY_CONNECT_COUNT = 3;
    public int ApplicationPauseFlag;

    // table to resume and the current table
    public bool GoToBJ;
    public int Tid;
    public BlackJackMode CurBlackJackMode = BlackJackMode.BlackJack_Normal;
    public int CurBlackJackTid;
    public int CurBlackJackRoomLevel;
    public int CurBlackJackGameSerid;
    public long RoomTipsCount;
    public bool CanChangeText = true;
    public Queue<uint> EventResID = new Queue<uint>();
    public Dictionary<uint, PlayerInfo> palyerID2Info = new Dictionary<uint, PlayerInfo>();

    // red badges
    public int HaveNewMessage;
    public int HaveFriendMsg;
    public int HaveRewardActivity;
    public int HaveRewardTask;
    public int HaveRewardTreasure;
    public int HaveNotice;
    public int HaveActivity;

    // tutorial and switches from the login reply
    public int IsTutorialPop;
    public bool isOnTutorial;
    public bool HasTutorial;
    public bool IsNewRegisterPlayer;
    public bool IsPrivillegeClosed;
    public bool IsShowActivityEntry;
    public bool IsShowMonthCard;
    public bool ShareUIEnable;
    public bool ShareActionEnabled;
    public int MarketDiscountPercent;
    public Dictionary<string, object> LoginAward;
    public Dictionary<string, object> RegisterAward;

    public EGraphicLevelEnum GraphicLevel = EGraphicLevelEnum.HIGH;
    public FPSCounter Fps = new FPSCounter();
}
