/*
 * Defines the protobuf-net enums used in the room messages: internal message IDs, reasons a player
 * leaves, per-player game states and chat kinds. Each member with a ProtoEnum attribute pairs a
 * schema name with its wire number, and its C# value equals that number, so a number cast from the
 * wire lands on the matching member. The player-state enum also carries alias names that reuse
 * existing numbers.
 */
using ProtoBuf;

namespace PbBJRoomMsgPara
{
    [ProtoContract(Name = @"BJ_INTER_MSGID")]
    public enum BJ_INTER_MSGID
    {
            
        /// <summary>
        /// The message IDs run without gaps from 100 to 110. A new ID needs its ProtoEnum Value and
        /// its C# value set to the same number.
        /// </summary>
        [ProtoEnum(Name = @"BJ_MSGID_BJSVR_FETCH_ROOM", Value = 100)]
        BJ_MSGID_BJSVR_FETCH_ROOM = 100,
            
        [ProtoEnum(Name = @"BJ_MSGID_BJSVR_ENTER_ROOM", Value = 101)]
        BJ_MSGID_BJSVR_ENTER_ROOM = 101,
            
        [ProtoEnum(Name = @"BJ_MSGID_BJSVR_LEAVE_ROOM", Value = 102)]
        BJ_MSGID_BJSVR_LEAVE_ROOM = 102,
            
        [ProtoEnum(Name = @"BJ_MSGID_BJSVR_SWITCH_TABLE", Value = 103)]
        BJ_MSGID_BJSVR_SWITCH_TABLE = 103,
            
        [ProtoEnum(Name = @"BJ_MSGID_BJSVR_HEARTBEAT", Value = 104)]
        BJ_MSGID_BJSVR_HEARTBEAT = 104,
            
        [ProtoEnum(Name = @"BJ_MSGID_BJSVR_GAME_NOTIFY", Value = 105)]
        BJ_MSGID_BJSVR_GAME_NOTIFY = 105,
            
        [ProtoEnum(Name = @"BJ_MSGID_BJSVR_QIANGZHUANG", Value = 106)]
        BJ_MSGID_BJSVR_QIANGZHUANG = 106,
            
        [ProtoEnum(Name = @"BJ_MSGID_BJSVR_XIAZHU", Value = 107)]
        BJ_MSGID_BJSVR_XIAZHU = 107,
            
        [ProtoEnum(Name = @"BJ_MSGID_BJSVR_REQUESTCARD", Value = 108)]
        BJ_MSGID_BJSVR_REQUESTCARD = 108,
            
        [ProtoEnum(Name = @"BJ_MSGID_BJSVR_GET_PLAYERINFO", Value = 109)]
        BJ_MSGID_BJSVR_GET_PLAYERINFO = 109,
            
        [ProtoEnum(Name = @"BJ_MSGID_BJSVR_TALK", Value = 110)]
        BJ_MSGID_BJSVR_TALK = 110
    }
    
    [ProtoContract(Name = @"BJ_PLAYER_LEAVE_REASON")]
    public enum BJ_PLAYER_LEAVE_REASON
    {
            
        /// <summary>
        /// Zero is the C# default, so a field of this type left unset holds BJ_PLR_NORMAL.
        /// </summary>
        [ProtoEnum(Name = @"BJ_PLR_NORMAL", Value = 0)]
        BJ_PLR_NORMAL = 0,
            
        [ProtoEnum(Name = @"BJ_PLR_NO_START", Value = 1)]
        BJ_PLR_NO_START = 1,
            
        [ProtoEnum(Name = @"BJ_PLR_NO_MONEY", Value = 2)]
        BJ_PLR_NO_MONEY = 2,
            
        [ProtoEnum(Name = @"BJ_PLR_END_ERROR", Value = 3)]
        BJ_PLR_END_ERROR = 3,
            
        [ProtoEnum(Name = @"BJ_PLR_TENDERKICK", Value = 4)]
        BJ_PLR_TENDERKICK = 4,
            
        [ProtoEnum(Name = @"BJ_PLR_TOO_MUCH_MONEY", Value = 5)]
        BJ_PLR_TOO_MUCH_MONEY = 5,
            
        [ProtoEnum(Name = @"BJ_NO_OPERATE", Value = 6)]
        BJ_NO_OPERATE = 6
    }
    
    [ProtoContract(Name = @"BJ_PLAYER_STATE")]
    public enum BJ_PLAYER_STATE
    {
            
        /// <summary>
        /// As with the leave reason, zero is the C# default, so an unset state reads as
        /// BJ_PLAYER_NOT_IN_GAME.
        /// </summary>
        [ProtoEnum(Name = @"BJ_PLAYER_NOT_IN_GAME", Value = 0)]
        BJ_PLAYER_NOT_IN_GAME = 0,
            
        [ProtoEnum(Name = @"BJ_PLAYER_IN_GAME_NORMAL", Value = 1)]
        BJ_PLAYER_IN_GAME_NORMAL = 1,
            
        [ProtoEnum(Name = @"BJ_PLAYER_IN_GAME_NEEDCARD", Value = 2)]
        BJ_PLAYER_IN_GAME_NEEDCARD = 2,
            
        [ProtoEnum(Name = @"BJ_PLAYER_IN_GAME_EXPLOSION", Value = 3)]
        BJ_PLAYER_IN_GAME_EXPLOSION = 3,

        // The same states under the names the normal room's views and model use.
        BJ_PLAYER_LOOK = BJ_PLAYER_NOT_IN_GAME,
        /// <summary>
        /// These aliases have no ProtoEnum attribute and add no new wire values. Because several
        /// names share one number, Enum.ToString on such a value may return any of those names, so
        /// compare values rather than name strings.
        /// </summary>
        BJ_PLAYER_STATE_INVALID = BJ_PLAYER_NOT_IN_GAME,
        BJ_PS_NONE = BJ_PLAYER_NOT_IN_GAME,
        BJ_PLAYER_STATE_READY = BJ_PLAYER_IN_GAME_NORMAL,
        BJ_PLAYER_STATE_ACTIVE = BJ_PLAYER_IN_GAME_NEEDCARD,
        BJ_PLAYER_STATE_GROGGY = BJ_PLAYER_IN_GAME_EXPLOSION
    }
    
    [ProtoContract(Name = @"BJ_TALK_TYPE")]
    public enum BJ_TALK_TYPE
    {
            
        /// <summary>
        /// Numbering starts at 1, so the C# default of 0 matches no named talk type.
        /// </summary>
        [ProtoEnum(Name = @"BJ_TALK_EXPRESS", Value = 1)]
        BJ_TALK_EXPRESS = 1,
            
        [ProtoEnum(Name = @"BJ_TALK_QUICK_TALK", Value = 2)]
        BJ_TALK_QUICK_TALK = 2,
            
        [ProtoEnum(Name = @"BJ_TALK_MAGIC_EXPRESS", Value = 3)]
        BJ_TALK_MAGIC_EXPRESS = 3
    }
}
