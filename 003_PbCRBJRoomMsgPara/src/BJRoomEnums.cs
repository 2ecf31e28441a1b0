#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace PbCRBJRoomMsgPara
{

    [global::ProtoBuf.ProtoContract(Name=@"BJRoomRespProtocol")]
    [global::System.Serializable]
    public class BJRoomRespProtocol : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Holds fields that protobuf-net reads but cannot match to a member, so they survive a
        /// read-then-write round trip; it is reached only through GetExtensionObject below.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        private int _result = default(int);
        /// <summary>
        /// Field 1 is a plain varint, so a negative result costs ten bytes on the wire. With
        /// IsRequired false and a default of 0, a result of 0 is not written at all and reads back
        /// as 0, so 0 and absent are the same thing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int result
        {
            get { return _result; }
            set { _result = value; }
        }

        private int _cmd = default(int);
        /// <summary>
        /// Field 2 is kept as a raw int rather than an enum, so any number decodes without being
        /// checked against a known member.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"cmd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int cmd
        {
            get { return _cmd; }
            set { _cmd = value; }
        }

        private BJRoomRespMsg _room_resp_data = null;
        /// <summary>
        /// Field 3 is a nested length-prefixed message. A null value is simply not written, and a
        /// message without field 3 leaves this null after reading, so readers must null-check it
        /// before use.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"room_resp_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public BJRoomRespMsg room_resp_data
        {
            get { return _room_resp_data; }
            set { _room_resp_data = value; }
        }
        /// <summary>
        /// Explicit interface implementation, so the extension store is hidden from normal callers.
        /// Passing createIfMissing as true allocates the store on first use; false leaves it unset
        /// when no unknown fields were seen.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// The wire numbers have gaps: 3 and 6 through 9 are not members. A switch over this type
    /// should keep a default branch.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"BJ_GAME_NOTIFY")]
    public enum BJ_GAME_NOTIFY
    {
            
        [global::ProtoBuf.ProtoEnum(Name=@"BJ_GAME_NOTIFY_WAIT_COUNTDOWN", Value=0)]
        BJ_GAME_NOTIFY_WAIT_COUNTDOWN = 0,
        [global::ProtoBuf.ProtoEnum(Name=@"BJ_GAME_NOTIFY_GAME_START_COUNTDOWN", Value=1)]
        BJ_GAME_NOTIFY_GAME_START_COUNTDOWN = 1,
        [global::ProtoBuf.ProtoEnum(Name=@"BJ_GAME_NOTIFY_GAME_START", Value=2)]
        BJ_GAME_NOTIFY_GAME_START = 2,
        [global::ProtoBuf.ProtoEnum(Name=@"BJ_GAME_NOTIFY_PLAYER_NEED_OPR", Value=4)]
        BJ_GAME_NOTIFY_PLAYER_NEED_OPR = 4,
        [global::ProtoBuf.ProtoEnum(Name=@"BJ_GAME_NOTIFY_PLAYER_OPR", Value=5)]
        BJ_GAME_NOTIFY_PLAYER_OPR = 5,
        [global::ProtoBuf.ProtoEnum(Name=@"BJ_GAME_NOTIFY_GAME_END", Value=10)]
        BJ_GAME_NOTIFY_GAME_END = 10,
        [global::ProtoBuf.ProtoEnum(Name=@"BJ_GAME_NOTIFY_PLAYER_ENTER", Value=11)]
        BJ_GAME_NOTIFY_PLAYER_ENTER = 11,
        [global::ProtoBuf.ProtoEnum(Name=@"BJ_GAME_NOTIFY_PLAYER_LEAVE", Value=12)]
        BJ_GAME_NOTIFY_PLAYER_LEAVE = 12,
        [global::ProtoBuf.ProtoEnum(Name=@"BJ_GAME_NOTIFY_PLAYER_TALK", Value=13)]
        BJ_GAME_NOTIFY_PLAYER_TALK = 13,
        [global::ProtoBuf.ProtoEnum(Name=@"BJ_GAME_NOTIFY_USER_ATTR_CHANGE", Value=14)]
        BJ_GAME_NOTIFY_USER_ATTR_CHANGE = 14,
        [global::ProtoBuf.ProtoEnum(Name=@"BJ_GAME_NOTIFY_MSG_ON_TABLE", Value=15)]
        BJ_GAME_NOTIFY_MSG_ON_TABLE = 15
    }
  
    /// <summary>
    /// The values jump from 1 to 3 and from 4 to 6. BJ_GAME_WAIT is 0, so an uninitialised state
    /// field reads as waiting.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"BJ_GAME_STATE")]
    public enum BJ_GAME_STATE
    {
            
        [global::ProtoBuf.ProtoEnum(Name=@"BJ_GAME_WAIT", Value=0)]
        BJ_GAME_WAIT = 0,
        [global::ProtoBuf.ProtoEnum(Name=@"BJ_GAME_COUNTDOWN", Value=1)]
        BJ_GAME_COUNTDOWN = 1,
        [global::ProtoBuf.ProtoEnum(Name=@"BJ_GAME_CARD_DEAL", Value=3)]
        BJ_GAME_CARD_DEAL = 3,
        [global::ProtoBuf.ProtoEnum(Name=@"BJ_GAME_USER_OPR", Value=4)]
        BJ_GAME_USER_OPR = 4,
        [global::ProtoBuf.ProtoEnum(Name=@"BJ_GAME_SETTLE", Value=6)]
        BJ_GAME_SETTLE = 6
    }
  
    /// <summary>
    /// These ids start at 100 and skip 108 and 109. A switch over them should keep a default
    /// branch.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"BJ_INTER_MSGID")]
    public enum BJ_INTER_MSGID
    {
            
        [global::ProtoBuf.ProtoEnum(Name=@"BJ_MSGID_BJSVR_FETCH_ROOM", Value=100)]
        BJ_MSGID_BJSVR_FETCH_ROOM = 100,
        [global::ProtoBuf.ProtoEnum(Name=@"BJ_MSGID_BJSVR_ENTER_ROOM", Value=101)]
        BJ_MSGID_BJSVR_ENTER_ROOM = 101,
        [global::ProtoBuf.ProtoEnum(Name=@"BJ_MSGID_BJSVR_LEAVE_ROOM", Value=102)]
        BJ_MSGID_BJSVR_LEAVE_ROOM = 102,
        [global::ProtoBuf.ProtoEnum(Name=@"BJ_MSGID_BJSVR_STAND", Value=103)]
        BJ_MSGID_BJSVR_STAND = 103,
        [global::ProtoBuf.ProtoEnum(Name=@"BJ_MSGID_BJSVR_SITDOWN", Value=104)]
        BJ_MSGID_BJSVR_SITDOWN = 104,
        [global::ProtoBuf.ProtoEnum(Name=@"BJ_MSGID_BJSVR_SWITCH_TABLE", Value=105)]
        BJ_MSGID_BJSVR_SWITCH_TABLE = 105,
        [global::ProtoBuf.ProtoEnum(Name=@"BJ_MSGID_BJSVR_HEARTBEAT", Value=106)]
        BJ_MSGID_BJSVR_HEARTBEAT = 106,
        [global::ProtoBuf.ProtoEnum(Name=@"BJ_MSGID_BJSVR_GAME_NOTIFY", Value=107)]
        BJ_MSGID_BJSVR_GAME_NOTIFY = 107,
        [global::ProtoBuf.ProtoEnum(Name=@"BJ_MSGID_BJSVR_USER_OPR", Value=110)]
        BJ_MSGID_BJSVR_USER_OPR = 110,
        [global::ProtoBuf.ProtoEnum(Name=@"BJ_MSGID_BJSVR_TALK", Value=111)]
        BJ_MSGID_BJSVR_TALK = 111,
        [global::ProtoBuf.ProtoEnum(Name=@"BJ_MSGID_BJSVR_PLAYER_INFO", Value=112)]
        BJ_MSGID_BJSVR_PLAYER_INFO = 112
    }
  
    /// <summary>
    /// Leave reasons run without gaps from 0 to 9, and BJ_PLR_NORMAL is the zero default.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"BJ_PLAYER_LEAVE_REASON")]
    public enum BJ_PLAYER_LEAVE_REASON
    {
            
        [global::ProtoBuf.ProtoEnum(Name=@"BJ_PLR_NORMAL", Value=0)]
        BJ_PLR_NORMAL = 0,
        [global::ProtoBuf.ProtoEnum(Name=@"BJ_PLR_NO_START", Value=1)]
        BJ_PLR_NO_START = 1,
        [global::ProtoBuf.ProtoEnum(Name=@"BJ_PLR_NO_MONEY", Value=2)]
        BJ_PLR_NO_MONEY = 2,
        [global::ProtoBuf.ProtoEnum(Name=@"BJ_PLR_END_ERROR", Value=3)]
        BJ_PLR_END_ERROR = 3,
        [global::ProtoBuf.ProtoEnum(Name=@"BJ_PLR_TENDERKICK", Value=4)]
        BJ_PLR_TENDERKICK = 4,
        [global::ProtoBuf.ProtoEnum(Name=@"BJ_PLR_TOO_MUCH_MONEY", Value=5)]
        BJ_PLR_TOO_MUCH_MONEY = 5,
        [global::ProtoBuf.ProtoEnum(Name=@"BJ_PLR_NO_OPERATE", Value=6)]
        BJ_PLR_NO_OPERATE = 6,
        [global::ProtoBuf.ProtoEnum(Name=@"BJ_PLR_STAND", Value=7)]
        BJ_PLR_STAND = 7,
        [global::ProtoBuf.ProtoEnum(Name=@"BJ_PLR_OFFLINE", Value=8)]
        BJ_PLR_OFFLINE = 8,
        [global::ProtoBuf.ProtoEnum(Name=@"BJ_PLR_NO_LOOKON", Value=9)]
        BJ_PLR_NO_LOOKON = 9
    }
  
    /// <summary>
    /// Only two states exist. BJ_PLAYER_NOT_IN_GAME is 0, so a player with no value set counts as
    /// not in a game.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"BJ_PLAYER_STATE")]
    public enum BJ_PLAYER_STATE
    {
            
        [global::ProtoBuf.ProtoEnum(Name=@"BJ_PLAYER_NOT_IN_GAME", Value=0)]
        BJ_PLAYER_NOT_IN_GAME = 0,
        [global::ProtoBuf.ProtoEnum(Name=@"BJ_PLAYER_IN_GAME_NORMAL", Value=1)]
        BJ_PLAYER_IN_GAME_NORMAL = 1
    }
  
    /// <summary>
    /// Numbering starts at 1, so default(BJ_TALK_TYPE), which is 0, is not a named member.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"BJ_TALK_TYPE")]
    public enum BJ_TALK_TYPE
    {
            
        [global::ProtoBuf.ProtoEnum(Name=@"BJ_TALK_EXPRESS", Value=1)]
        BJ_TALK_EXPRESS = 1,
        [global::ProtoBuf.ProtoEnum(Name=@"BJ_TALK_QUICK_TALK", Value=2)]
        BJ_TALK_QUICK_TALK = 2,
        [global::ProtoBuf.ProtoEnum(Name=@"BJ_TALK_MAGIC_EXPRESS", Value=3)]
        BJ_TALK_MAGIC_EXPRESS = 3
    }
  
}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
