// The crazy room's enums. CopyProtoToData (BJackCrazyNetHelper) copies enum fields by number, so
// each value equals the PbCRBJRoomMsgPara enum member of the same meaning.

/// <summary>= PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.</summary>
public enum BJackCrazyGameNotifyType
{
    BJ_GAME_NOTIFY_WAIT_COUNTDOWN = 0,
    BJ_GAME_NOTIFY_GAME_START_COUNTDOWN = 1,
    BJ_GAME_NOTIFY_GAME_START = 2,
    BJ_GAME_NOTIFY_PLAYER_NEED_OPR = 4,
    BJ_GAME_NOTIFY_PLAYER_OPR = 5,
    BJ_GAME_NOTIFY_GAME_END = 10,
    BJ_GAME_NOTIFY_PLAYER_ENTER = 11,
    BJ_GAME_NOTIFY_PLAYER_LEAVE = 12,
    BJ_GAME_NOTIFY_PLAYER_TALK = 13,
    BJ_GAME_NOTIFY_USER_ATTR_CHANGE = 14,
    BJ_GAME_NOTIFY_MSG_ON_TABLE = 15,
}

/// <summary>= PbCRBJRoomMsgPara.BJ_GAME_STATE.</summary>
public enum BJackCrazyGameState
{
    BJ_GAME_WAIT = 0,
    BJ_GAME_COUNTDOWN = 1,
    BJ_GAME_CARD_DEAL = 3,
    BJ_GAME_USER_OPR = 4,
    BJ_GAME_SETTLE = 6,
}

/// <summary>= PbCRBJRoomMsgPara.BJ_PLAYER_STATE.</summary>
public enum BJackCrazyPlayerState
{
    BJ_PLAYER_NOT_IN_GAME = 0,
    BJ_PLAYER_IN_GAME_NORMAL = 1,
}

/// <summary>
/// = PbCRBJRoomMsgPara.BJ_INTER_MSGID: the cmd of a request and of its reply. Chat has no
/// counterpart (the room's chat goes through TalkOnTable), so no reply carries it.
/// </summary>
public enum BJackCrazyCmdType
{
    Fetch = 100,
    Login = 101,
    Logout = 102,
    Stand = 103,
    SitDown = 104,
    Change = 105,
    NotifyGame = 107,
    UserOpr = 110,
    TalkOnTable = 111,
    GetAllPlayer = 112,
    Chat = -1,
}

/// <summary>The client's phases of a round (BJackCrazyLogicController's FSM).</summary>
public enum BJackCrazyState
{
    NONE,
    BJ_GAME_COUNTDOWN,
    BJ_GAME_CARD_DEAL,
    BJ_GAME_USER_OPR,
    BJ_GAME_SETTLE,
}

/// <summary>login_room_resp.result; the same numbers as the classical room's login (2, 7, 8).</summary>
public enum EBJackCrazyLoginResult
{
    OK = 0,
    GAME_ID_ERR = 2,
    MONEY_NOT_ENOUGH = 7,
    DB_ERR = 8,
}

/// <summary>
/// result of change table and sit down: 0 is success. The contract gives no numbers for the
/// others; these are the ones the stand-in server answers with.
/// </summary>
public enum EBJackCrazyResult
{
    OK = 0,
    SUCCESS = OK,
    DST_SRV_OFFLINE = 30,
    NO_SEAT = 31,
    SAME_SITDOWN = 32,
}

/// <summary>user_opr_resp.error_code of a bet (0 = accepted); numbers as the stand-in server sends them.</summary>
public enum EBJackCrazyBetResult
{
    TABLE_STATE_BET_WAY = 1,
    RESULT_EXCEED_LIMIT = 2,
    WRONG_OPR_PARA = 3,
    USER_MONEY_NOT_ENOUGH = 4,
}
