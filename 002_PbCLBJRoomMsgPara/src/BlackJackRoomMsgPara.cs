#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace PbCLBJRoomMsgPara
{

    /// <summary>
    /// Every member's number is part of the wire contract, so renumbering one breaks agreement with
    /// any peer that still uses the old value, while renaming a member alone leaves the numbers
    /// unchanged.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"BJ_GAME_NOTIFY")]
    public enum BJ_GAME_NOTIFY
    {
            
        [global::ProtoBuf.ProtoEnum(Name = @"BJ_GAME_NOTIFY_GAME_START_COUNTDOWN", Value = 0)]
        BJ_GAME_NOTIFY_GAME_START_COUNTDOWN = 0,
            
        [global::ProtoBuf.ProtoEnum(Name = @"BJ_GAME_NOTIFY_GAME_START", Value = 1)]
        BJ_GAME_NOTIFY_GAME_START = 1,
            
        [global::ProtoBuf.ProtoEnum(Name = @"BJ_GAME_NOTIFY_PLAYER_XIAZHU", Value = 2)]
        BJ_GAME_NOTIFY_PLAYER_XIAZHU = 2,
            
        [global::ProtoBuf.ProtoEnum(Name = @"BJ_GAME_NOTIFY_XIAZHU_END", Value = 3)]
        BJ_GAME_NOTIFY_XIAZHU_END = 3,
            
        [global::ProtoBuf.ProtoEnum(Name = @"BJ_GAME_NOTIFY_PLAYER_NEED_OPR", Value = 4)]
        BJ_GAME_NOTIFY_PLAYER_NEED_OPR = 4,
            
        [global::ProtoBuf.ProtoEnum(Name = @"BJ_GAME_NOTIFY_PLAYER_OPR", Value = 5)]
        BJ_GAME_NOTIFY_PLAYER_OPR = 5,
            
        /// <summary>
        /// Numbering jumps here from 5 to 9, so the values 6, 7 and 8 name no member of this enum,
        /// and an incoming 6 to 8 matches nothing.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"BJ_GAME_NOTIFY_BANKER_CARD", Value = 9)]
        BJ_GAME_NOTIFY_BANKER_CARD = 9,
            
        [global::ProtoBuf.ProtoEnum(Name = @"BJ_GAME_NOTIFY_GAME_END", Value = 10)]
        BJ_GAME_NOTIFY_GAME_END = 10,
            
        [global::ProtoBuf.ProtoEnum(Name = @"BJ_GAME_NOTIFY_PLAYER_ENTER", Value = 11)]
        BJ_GAME_NOTIFY_PLAYER_ENTER = 11,
            
        [global::ProtoBuf.ProtoEnum(Name = @"BJ_GAME_NOTIFY_PLAYER_LEAVE", Value = 12)]
        BJ_GAME_NOTIFY_PLAYER_LEAVE = 12,
            
        [global::ProtoBuf.ProtoEnum(Name = @"BJ_GAME_NOTIFY_PLAYER_TALK", Value = 13)]
        BJ_GAME_NOTIFY_PLAYER_TALK = 13,
            
        [global::ProtoBuf.ProtoEnum(Name = @"BJ_GAME_NOTIFY_USER_ATTR_CHANGE", Value = 14)]
        BJ_GAME_NOTIFY_USER_ATTR_CHANGE = 14,
            
        [global::ProtoBuf.ProtoEnum(Name = @"BJ_GAME_NOTIFY_MSG_ON_TABLE", Value = 15)]
        BJ_GAME_NOTIFY_MSG_ON_TABLE = 15
    }
  
    /// <summary>
    /// Phases run from 0 to 6 with no gaps, and the zero member BJ_GAME_WAIT is what
    /// default(BJ_GAME_STATE) yields, so a freshly created field of this type reads as waiting.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"BJ_GAME_STATE")]
    public enum BJ_GAME_STATE
    {
            
        [global::ProtoBuf.ProtoEnum(Name = @"BJ_GAME_WAIT", Value = 0)]
        BJ_GAME_WAIT = 0,
            
        [global::ProtoBuf.ProtoEnum(Name = @"BJ_GAME_COUNTDOWN", Value = 1)]
        BJ_GAME_COUNTDOWN = 1,
            
        [global::ProtoBuf.ProtoEnum(Name = @"BJ_GAME_XIAZHU", Value = 2)]
        BJ_GAME_XIAZHU = 2,
            
        [global::ProtoBuf.ProtoEnum(Name = @"BJ_GAME_CARD_DEAL", Value = 3)]
        BJ_GAME_CARD_DEAL = 3,
            
        [global::ProtoBuf.ProtoEnum(Name = @"BJ_GAME_USER_OPR", Value = 4)]
        BJ_GAME_USER_OPR = 4,
            
        [global::ProtoBuf.ProtoEnum(Name = @"BJ_GAME_BANKER_OPR", Value = 5)]
        BJ_GAME_BANKER_OPR = 5,
            
        [global::ProtoBuf.ProtoEnum(Name = @"BJ_GAME_SETTLE", Value = 6)]
        BJ_GAME_SETTLE = 6
    }
  
    /// <summary>
    /// Ids start at 100 and run without gaps up to 111, so no member is zero;
    /// default(BJ_INTER_MSGID) is 0 and matches none of the twelve names.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"BJ_INTER_MSGID")]
    public enum BJ_INTER_MSGID
    {
            
        [global::ProtoBuf.ProtoEnum(Name = @"BJ_MSGID_BJSVR_FETCH_ROOM", Value = 100)]
        BJ_MSGID_BJSVR_FETCH_ROOM = 100,
            
        [global::ProtoBuf.ProtoEnum(Name = @"BJ_MSGID_BJSVR_ENTER_ROOM", Value = 101)]
        BJ_MSGID_BJSVR_ENTER_ROOM = 101,
            
        [global::ProtoBuf.ProtoEnum(Name = @"BJ_MSGID_BJSVR_LEAVE_ROOM", Value = 102)]
        BJ_MSGID_BJSVR_LEAVE_ROOM = 102,
            
        [global::ProtoBuf.ProtoEnum(Name = @"BJ_MSGID_BJSVR_STAND", Value = 103)]
        BJ_MSGID_BJSVR_STAND = 103,
            
        [global::ProtoBuf.ProtoEnum(Name = @"BJ_MSGID_BJSVR_SITDOWN", Value = 104)]
        BJ_MSGID_BJSVR_SITDOWN = 104,
            
        [global::ProtoBuf.ProtoEnum(Name = @"BJ_MSGID_BJSVR_SWITCH_TABLE", Value = 105)]
        BJ_MSGID_BJSVR_SWITCH_TABLE = 105,
            
        [global::ProtoBuf.ProtoEnum(Name = @"BJ_MSGID_BJSVR_HEARTBEAT", Value = 106)]
        BJ_MSGID_BJSVR_HEARTBEAT = 106,
            
        [global::ProtoBuf.ProtoEnum(Name = @"BJ_MSGID_BJSVR_GAME_NOTIFY", Value = 107)]
        BJ_MSGID_BJSVR_GAME_NOTIFY = 107,
            
        [global::ProtoBuf.ProtoEnum(Name = @"BJ_MSGID_BJSVR_XIAZHU", Value = 108)]
        BJ_MSGID_BJSVR_XIAZHU = 108,
            
        [global::ProtoBuf.ProtoEnum(Name = @"BJ_MSGID_BJSVR_THIRTEEN", Value = 109)]
        BJ_MSGID_BJSVR_THIRTEEN = 109,
            
        [global::ProtoBuf.ProtoEnum(Name = @"BJ_MSGID_BJSVR_USER_OPR", Value = 110)]
        BJ_MSGID_BJSVR_USER_OPR = 110,
            
        [global::ProtoBuf.ProtoEnum(Name = @"BJ_MSGID_BJSVR_TALK", Value = 111)]
        BJ_MSGID_BJSVR_TALK = 111
    }
  
    /// <summary>
    /// Starts at zero, so default(BJ_PLAYER_LEAVE_REASON) is BJ_PLR_NORMAL, and the nine other
    /// members, numbered 1 to 9, each name a different leave reason.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"BJ_PLAYER_LEAVE_REASON")]
    public enum BJ_PLAYER_LEAVE_REASON
    {
            
        [global::ProtoBuf.ProtoEnum(Name = @"BJ_PLR_NORMAL", Value = 0)]
        BJ_PLR_NORMAL = 0,
            
        [global::ProtoBuf.ProtoEnum(Name = @"BJ_PLR_NO_START", Value = 1)]
        BJ_PLR_NO_START = 1,
            
        [global::ProtoBuf.ProtoEnum(Name = @"BJ_PLR_NO_MONEY", Value = 2)]
        BJ_PLR_NO_MONEY = 2,
            
        [global::ProtoBuf.ProtoEnum(Name = @"BJ_PLR_END_ERROR", Value = 3)]
        BJ_PLR_END_ERROR = 3,
            
        [global::ProtoBuf.ProtoEnum(Name = @"BJ_PLR_TENDERKICK", Value = 4)]
        BJ_PLR_TENDERKICK = 4,
            
        [global::ProtoBuf.ProtoEnum(Name = @"BJ_PLR_TOO_MUCH_MONEY", Value = 5)]
        BJ_PLR_TOO_MUCH_MONEY = 5,
            
        [global::ProtoBuf.ProtoEnum(Name = @"BJ_PLR_NO_OPERATE", Value = 6)]
        BJ_PLR_NO_OPERATE = 6,
            
        [global::ProtoBuf.ProtoEnum(Name = @"BJ_PLR_STAND", Value = 7)]
        BJ_PLR_STAND = 7,
            
        [global::ProtoBuf.ProtoEnum(Name = @"BJ_PLR_OFFLINE", Value = 8)]
        BJ_PLR_OFFLINE = 8,
            
        [global::ProtoBuf.ProtoEnum(Name = @"BJ_PLR_NO_LOOKON", Value = 9)]
        BJ_PLR_NO_LOOKON = 9
    }
  
    /// <summary>
    /// Values run from 0 to 4; zero, BJ_PLAYER_NOT_IN_GAME, is the default, and the four in-game
    /// members take 1 to 4, so any nonzero value means one of the IN_GAME states.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"BJ_PLAYER_STATE")]
    public enum BJ_PLAYER_STATE
    {
            
        [global::ProtoBuf.ProtoEnum(Name = @"BJ_PLAYER_NOT_IN_GAME", Value = 0)]
        BJ_PLAYER_NOT_IN_GAME = 0,
            
        [global::ProtoBuf.ProtoEnum(Name = @"BJ_PLAYER_IN_GAME_NORMAL", Value = 1)]
        BJ_PLAYER_IN_GAME_NORMAL = 1,
            
        [global::ProtoBuf.ProtoEnum(Name = @"BJ_PLAYER_IN_GAME_WAIT_OPERATION", Value = 2)]
        BJ_PLAYER_IN_GAME_WAIT_OPERATION = 2,
            
        [global::ProtoBuf.ProtoEnum(Name = @"BJ_PLAYER_IN_GAME_IN_OPERATION", Value = 3)]
        BJ_PLAYER_IN_GAME_IN_OPERATION = 3,
            
        [global::ProtoBuf.ProtoEnum(Name = @"BJ_PLAYER_IN_GAME_FINISH_OPERATION", Value = 4)]
        BJ_PLAYER_IN_GAME_FINISH_OPERATION = 4
    }
  
    /// <summary>
    /// Numbering starts at 1, so default(BJ_TALK_TYPE) is 0, which names none of the three members;
    /// a zero here is a value outside the named set, not one of the talk kinds.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"BJ_TALK_TYPE")]
    public enum BJ_TALK_TYPE
    {
            
        [global::ProtoBuf.ProtoEnum(Name = @"BJ_TALK_EXPRESS", Value = 1)]
        BJ_TALK_EXPRESS = 1,
            
        [global::ProtoBuf.ProtoEnum(Name = @"BJ_TALK_QUICK_TALK", Value = 2)]
        BJ_TALK_QUICK_TALK = 2,
            
        [global::ProtoBuf.ProtoEnum(Name = @"BJ_TALK_MAGIC_EXPRESS", Value = 3)]
        BJ_TALK_MAGIC_EXPRESS = 3
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
