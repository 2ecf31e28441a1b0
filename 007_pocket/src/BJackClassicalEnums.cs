// The classical room's enums. CopyProtoToData (BJackClassicalNetHelper) copies enum fields by
// number, so each value equals the PbCLBJRoomMsgPara enum member of the same meaning.

/// <summary>= PbCLBJRoomMsgPara.BJ_GAME_NOTIFY.</summary>
public enum BJackClassicalGameNotifyType
{
    BJ_GAME_NOTIFY_COUNTDOWN = 0,
    BJ_GAME_NOTIFY_GAME_START = 1,
    BJ_GAME_NOTIFY_PLAYER_XIAZHU = 2,
    BJ_GAME_NOTIFY_XIAZHU_END = 3,
    BJ_GAME_NOTIFY_PLAYER_NEED_OPR = 4,
    BJ_GAME_NOTIFY_PLAYER_OPR = 5,
    BJ_GAME_NOTIFY_BANKER_CARD = 9,
    BJ_GAME_NOTIFY_GAME_END = 10,
    BJ_GAME_NOTIFY_PLAYER_ENTER = 11,
    BJ_GAME_NOTIFY_PLAYER_LEAVE = 12,
    BJ_GAME_NOTIFY_PLAYER_TALK = 13,
    BJ_GAME_NOTIFY_USER_ATTR_CHANGE = 14,
    BJ_GAME_NOTIFY_MSG_ON_TABLE = 15,
}

/// <summary>= PbCLBJRoomMsgPara.BJ_GAME_STATE (the code compares the order).</summary>
public enum BJackClassicalGameState
{
    BJ_GAME_WAIT = 0,
    BJ_GAME_COUNTDOWN = 1,
    BJ_GAME_XIAZHU = 2,
    BJ_GAME_CARD_DEAL = 3,
    BJ_GAME_USER_OPR = 4,
    BJ_GAME_BANKER_OPR = 5,
    BJ_GAME_SETTLE = 6,
}

/// <summary>
/// = PbCLBJRoomMsgPara.BJ_PLAYER_STATE. BJ_PLAYER_NONE and BJ_PLAYER_NO_GAME are the client's names
/// for a seated player who does not play this round (NOT_IN_GAME).
/// </summary>
public enum BJackClassicalPlayerState
{
    BJ_PLAYER_NOT_IN_GAME = 0,
    BJ_PLAYER_NONE = BJ_PLAYER_NOT_IN_GAME,
    BJ_PLAYER_NO_GAME = BJ_PLAYER_NOT_IN_GAME,
    BJ_PLAYER_IN_GAME_NORMAL = 1,
    BJ_PLAYER_IN_GAME_WAIT_OPERATION = 2,
    BJ_PLAYER_IN_GAME_IN_OPERATION = 3,
    BJ_PLAYER_IN_GAME_FINISH_OPERATION = 4,
}

/// <summary>= PbCLBJRoomMsgPara.BJ_INTER_MSGID: the cmd of a request and of its reply.</summary>
public enum BJackClassicalCmdType
{
    CMD_USER_FETCH_ROOM = 100,
    CMD_USER_LOGIN_ROOM = 101,
    CMD_USER_LOGOUT_ROOM = 102,
    CMD_USER_STAND = 103,
    CMD_USER_SITDOWN = 104,
    CMD_USER_CHANGE_ROOM = 105,
    CMD_USER_HEARTBEAT = 106,
    CMD_GAME_NOTIFY = 107,
    CMD_USER_BET = 108,
    CMD_USER_THIRTEEN = 109,
    CMD_USER_USER_OR = 110,
    CMD_USER_TALK_ON_TALBE = 111,
}

/// <summary>
/// Results of change table and sit down other than 0 (success). The contract gives no numbers for
/// them; these are the ones the stand-in server answers with (apart from the login results 2/7/8).
/// </summary>
public enum BJackClassicalOprResult
{
    RESULT_USER_CHANGE_ROOM_EMPTY_ONLY_1 = 20,
    RESULT_USER_SITDOWN_EMPTY = 21,
    RESULT_USER_SITDOWN_SEATED = 22,
}

/// <summary>The client's phases of a round (BJackClassicalLogicController's FSM).</summary>
public enum BJackClassicalState
{
    NONE,
    WAITTING_PLAYER,
    WAITTING_START,
    PLAYER_BETTING,
    FIRST_ROUND_SEND_CARD,
    PLAYER_OPERATING,
    BANKER_OPERATING,
    FINAL_SETTLING,
}
