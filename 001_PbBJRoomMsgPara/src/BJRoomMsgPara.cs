/*
 * Defines the protobuf-net message contracts for a room: three shared records (per-player info,
 * game config, and a table snapshot that nests a list of player records), plus request and
 * response messages for login, logout, change-room, fetch-room, heartbeat, up-banker, bet and
 * get-card. Every type is a plain data holder with no logic. ProtoBuf.Serializer reads and writes
 * them by the field numbers in the ProtoMember attributes, so those numbers, not the property
 * names or their order, define the wire format both ends share. Responses that describe a room
 * embed CBJTableData and, for login and fetch, CBJGameConfig as nested messages that may be null.
 * Each class keeps an extension object so that unknown fields survive a read-then-write round
 * trip.
 */
namespace PbBJRoomMsgPara
{
 
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CBJPlayerInfo")]
  public partial class CBJPlayerInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Snapshot of one player as carried inside CBJTableData.player_list. protobuf-net calls this
    /// parameterless constructor before reading, so any field absent from the stream keeps its
    /// field initializer below.
    /// </summary>
    public CBJPlayerInfo() {}
    
    /// <summary>
    /// Field 1, written as a plain varint. Because of the DefaultValue attribute, 0 is not written
    /// at all, so a reader cannot tell 0 from absent. With TwosComplement a negative value costs
    /// ten bytes; for example, -1 is the tag byte 0x08 followed by ten bytes.
    /// </summary>
    private int _lid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"lid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int lid
    {
      get { return _lid; }
      set { _lid = value; }
    }
    /// <summary>
    /// Field 2, with the same varint rules as lid: 0 is omitted, and the value 300 encodes as tag
    /// 0x10 followed by 0xAC 0x02.
    /// </summary>
    private int _uid = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    /// <summary>
    /// Field 3, sent as the enum's underlying integer. The initializer and DefaultValue both name
    /// BJ_PLAYER_NOT_IN_GAME, so that state is never written and is also what a reader gets when
    /// the field is absent. If one changed without the other, omitted values would decode
    /// differently from what was set.
    /// </summary>
    private PbBJRoomMsgPara.BJ_PLAYER_STATE _status = PbBJRoomMsgPara.BJ_PLAYER_STATE.BJ_PLAYER_NOT_IN_GAME;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(PbBJRoomMsgPara.BJ_PLAYER_STATE.BJ_PLAYER_NOT_IN_GAME)]
    public PbBJRoomMsgPara.BJ_PLAYER_STATE status
    {
      get { return _status; }
      set { _status = value; }
    }
    /// <summary>
    /// Field 4. A seat_id of 0 is omitted on write, so receivers see 0 both when it was set to 0
    /// and when it was never set.
    /// </summary>
    private int _seat_id = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"seat_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int seat_id
    {
      get { return _seat_id; }
      set { _seat_id = value; }
    }
    /// <summary>
    /// Field 5, the only 64-bit member of the class. As a varint it takes one byte for 0 to 127 and
    /// up to ten bytes for large or negative values, and 0 is omitted.
    /// </summary>
    private long _money = default(long);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long money
    {
      get { return _money; }
      set { _money = value; }
    }
    /// <summary>
    /// Field 6, a bool encoded as varint 0 or 1. The explicit false initializer equals
    /// default(bool), so it behaves like the other bool field: only true is written.
    /// </summary>
    private bool _is_not_need_card = false;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"is_not_need_card", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(false)]
    public bool is_not_need_card
    {
      get { return _is_not_need_card; }
      set { _is_not_need_card = value; }
    }
    /// <summary>
    /// Field 7. Only true is written, as tag 0x38 followed by 0x01.
    /// </summary>
    private bool _is_upbanker = default(bool);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"is_upbanker", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool is_upbanker
    {
      get { return _is_upbanker; }
      set { _is_upbanker = value; }
    }
    /// <summary>
    /// Fields 8 and 9 are independent ints. Nothing here checks them against
    /// CBJGameConfig.upbanker_multi_list or bet_multi_list, so any range rule lives in the code
    /// that fills or reads them.
    /// </summary>
    private int _multi_upbanker = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"multi_upbanker", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int multi_upbanker
    {
      get { return _multi_upbanker; }
      set { _multi_upbanker = value; }
    }
    /// <summary>
    /// Field 9, a varint omitted when 0. It is set apart from multi_upbanker and is not derived
    /// from it.
    /// </summary>
    private int _multi_bet = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"multi_bet", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int multi_bet
    {
      get { return _multi_bet; }
      set { _multi_bet = value; }
    }
    /// <summary>
    /// Field 10. The class does not keep this count in step with card_char_array.Count, and both
    /// are written exactly as set, so a sender filling the list must also set the count if
    /// receivers use it.
    /// </summary>
    private int _card_count = default(int);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"card_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int card_count
    {
      get { return _card_count; }
      set { _card_count = value; }
    }
    /// <summary>
    /// Field 11, repeated. The list is created once and has no setter, so it is never null and is
    /// empty when no elements arrive. protobuf-net fills it by calling Add, so merging into an
    /// instance that already holds values appends rather than replaces. IsPacked is not set, so
    /// each element carries its own tag byte 0x58.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _card_char_array = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(11, Name=@"card_char_array", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> card_char_array
    {
      get { return _card_char_array; }
    }
  
    /// <summary>
    /// Field 12, length-delimited bytes with tag 0x62. Null leaves the field out entirely, while an
    /// empty array is still written as the tag plus a zero length byte. The bytes pass through
    /// unchanged, with no text decoding in this class.
    /// </summary>
    private byte[] _strinfo = null;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"strinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] strinfo
    {
      get { return _strinfo; }
      set { _strinfo = value; }
    }
    /// <summary>
    /// Holds fields from the stream whose numbers this class does not declare. It stays null until
    /// protobuf-net asks for it with createIfMissing set.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Explicit interface implementation, so the extension store is reachable only through
    /// IExtensible. The library helper creates the store lazily through the ref parameter, which is
    /// why the backing field cannot be readonly.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CBJGameConfig")]
  public partial class CBJGameConfig : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Game rules sent alongside table state in the login and fetch replies. Every scalar member is
    /// an int defaulting to 0 and omitted when 0, and empty lists add no bytes, so an all-default
    /// config serializes to an empty payload.
    /// </summary>
    public CBJGameConfig() {}
    
    private int _game_mode = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"game_mode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int game_mode
    {
      get { return _game_mode; }
      set { _game_mode = value; }
    }
    /// <summary>
    /// Field 2. 0 is omitted, so a receiver cannot tell a configured 0 from an unset value.
    /// </summary>
    private int _max_game_round = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"max_game_round", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int max_game_round
    {
      get { return _max_game_round; }
      set { _max_game_round = value; }
    }
    private int _ticket = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"ticket", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int ticket
    {
      get { return _ticket; }
      set { _ticket = value; }
    }
    /// <summary>
    /// Fields 4 through 8 are separate countdown values. Each is a plain int with no unit fixed
    /// here, so both ends must agree on the unit, and 0 is omitted on write.
    /// </summary>
    private int _wait_count_down_time = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"wait_count_down_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int wait_count_down_time
    {
      get { return _wait_count_down_time; }
      set { _wait_count_down_time = value; }
    }
    private int _game_start_count_down_time = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"game_start_count_down_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int game_start_count_down_time
    {
      get { return _game_start_count_down_time; }
      set { _game_start_count_down_time = value; }
    }
    private int _upbanker_count_down_time = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"upbanker_count_down_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int upbanker_count_down_time
    {
      get { return _upbanker_count_down_time; }
      set { _upbanker_count_down_time = value; }
    }
    private int _bet_count_down_time = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"bet_count_down_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int bet_count_down_time
    {
      get { return _bet_count_down_time; }
      set { _bet_count_down_time = value; }
    }
    private int _dealer_card_count_down_time = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"dealer_card_count_down_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int dealer_card_count_down_time
    {
      get { return _dealer_card_count_down_time; }
      set { _dealer_card_count_down_time = value; }
    }
    /// <summary>
    /// Field 9, a bare int; this class applies no scaling to it or relates it to the multiplier
    /// lists.
    /// </summary>
    private int _basic_score = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"basic_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int basic_score
    {
      get { return _basic_score; }
      set { _basic_score = value; }
    }
    /// <summary>
    /// Field 10, repeated and unpacked, so the list 2, 4 encodes as 0x50 0x02 0x50 0x04. The
    /// getter-only list is never null, is appended to on read and keeps element order as sent.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _upbanker_multi_list = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(10, Name=@"upbanker_multi_list", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> upbanker_multi_list
    {
      get { return _upbanker_multi_list; }
    }
  
    /// <summary>
    /// Field 11, with the same list rules as upbanker_multi_list. Nothing ties the lengths of the
    /// two lists together.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _bet_multi_list = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(11, Name=@"bet_multi_list", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> bet_multi_list
    {
      get { return _bet_multi_list; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CBJTableData")]
  public partial class CBJTableData : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Snapshot of one table, nested in the login, change-room and fetch-room replies. It has its
    /// own game_mode, separate from CBJGameConfig.game_mode, and nothing here keeps the two equal.
    /// </summary>
    public CBJTableData() {}
    
    private int _game_mode = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"game_mode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int game_mode
    {
      get { return _game_mode; }
      set { _game_mode = value; }
    }
    /// <summary>
    /// Fields 2 and 3 are both varints omitted when 0.
    /// </summary>
    private int _room_id = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"room_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int room_id
    {
      get { return _room_id; }
      set { _room_id = value; }
    }
    private int _tid = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"tid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int tid
    {
      get { return _tid; }
      set { _tid = value; }
    }
    /// <summary>
    /// Field 4. BJ_GAME_WAIT is both the initializer and the declared default, so that state is
    /// never sent and is what a reader sees when the field is absent.
    /// </summary>
    private PbBJRoomMsgPara.BJ_GAME_STATE _status = PbBJRoomMsgPara.BJ_GAME_STATE.BJ_GAME_WAIT;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(PbBJRoomMsgPara.BJ_GAME_STATE.BJ_GAME_WAIT)]
    public PbBJRoomMsgPara.BJ_GAME_STATE status
    {
      get { return _status; }
      set { _status = value; }
    }
    /// <summary>
    /// Field 5. As with every scalar in this class, a value of 0 is not written.
    /// </summary>
    private int _round_index = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"round_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int round_index
    {
      get { return _round_index; }
      set { _round_index = value; }
    }
    /// <summary>
    /// Field 6, a countdown held apart from the CBJGameConfig countdowns. No unit is fixed by this
    /// class.
    /// </summary>
    private int _start_count_down_time = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"start_count_down_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int start_count_down_time
    {
      get { return _start_count_down_time; }
      set { _start_count_down_time = value; }
    }
    /// <summary>
    /// Field 7, a plain int. It is not linked to any card list in this message.
    /// </summary>
    private int _left_card_count = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"left_card_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int left_card_count
    {
      get { return _left_card_count; }
      set { _left_card_count = value; }
    }
    /// <summary>
    /// Fields 8 and 9 are seat numbers held as ints. The class offers no lookup, so finding the
    /// matching entry means scanning player_list by seat_id.
    /// </summary>
    private int _first_need_card_seat = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"first_need_card_seat", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int first_need_card_seat
    {
      get { return _first_need_card_seat; }
      set { _first_need_card_seat = value; }
    }
    private int _current_need_card_seat = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"current_need_card_seat", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int current_need_card_seat
    {
      get { return _current_need_card_seat; }
      set { _current_need_card_seat = value; }
    }
    /// <summary>
    /// Field 10. 0 is omitted, so a banker_uid of 0 and an unset banker_uid look the same on the
    /// wire.
    /// </summary>
    private int _banker_uid = default(int);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"banker_uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int banker_uid
    {
      get { return _banker_uid; }
      set { _banker_uid = value; }
    }
    /// <summary>
    /// Field 11, an int omitted when 0. It is not checked against CBJGameConfig.upbanker_multi_list
    /// here.
    /// </summary>
    private int _banker_multi = default(int);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"banker_multi", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int banker_multi
    {
      get { return _banker_multi; }
      set { _banker_multi = value; }
    }
    /// <summary>
    /// Field 12. It is not kept in step with player_list.Count; both are written exactly as set.
    /// </summary>
    private int _player_count = default(int);
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"player_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int player_count
    {
      get { return _player_count; }
      set { _player_count = value; }
    }
    /// <summary>
    /// Field 13, repeated nested messages, each written as tag 0x6A, a length, then the player's
    /// own encoded fields. A player with every field at its default still produces an entry (0x6A
    /// 0x00), so the list length survives even for empty records. The list is getter-only, never
    /// null and appended to when read.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PbBJRoomMsgPara.CBJPlayerInfo> _player_list = new global::System.Collections.Generic.List<PbBJRoomMsgPara.CBJPlayerInfo>();
    [global::ProtoBuf.ProtoMember(13, Name=@"player_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PbBJRoomMsgPara.CBJPlayerInfo> player_list
    {
      get { return _player_list; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BJReqParaLoginRoom")]
  public partial class BJReqParaLoginRoom : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Request half of the LoginRoom pair, answered by BJRespParaLoginRoom. Every field is
    /// optional, so an untouched instance serializes to zero bytes and the receiver sees zeros and
    /// a null strinfo.
    /// </summary>
    public BJReqParaLoginRoom() {}
    
    private int _tid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"tid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int tid
    {
      get { return _tid; }
      set { _tid = value; }
    }
    private int _uid = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    /// <summary>
    /// Field 3, raw bytes with the same null-versus-empty rule as CBJPlayerInfo.strinfo: null is
    /// skipped, and an empty array is written with length 0.
    /// </summary>
    private byte[] _strinfo = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"strinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] strinfo
    {
      get { return _strinfo; }
      set { _strinfo = value; }
    }
    /// <summary>
    /// Fields 4 and 5 are separate ints, each omitted when 0.
    /// </summary>
    private int _game_id = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"game_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int game_id
    {
      get { return _game_id; }
      set { _game_id = value; }
    }
    private int _game_serid = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"game_serid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int game_serid
    {
      get { return _game_serid; }
      set { _game_serid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BJRespParaLoginRoom")]
  public partial class BJRespParaLoginRoom : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Reply to BJReqParaLoginRoom. result is a plain int whose codes this class does not define.
    /// table_data and game_config stay null when the sender leaves them out, so readers must
    /// null-check both before use.
    /// </summary>
    public BJRespParaLoginRoom() {}
    
    private int _result = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int result
    {
      get { return _result; }
      set { _result = value; }
    }
    /// <summary>
    /// Field 2, tag 0x12 followed by the length of the encoded CBJTableData. A non-null but
    /// all-default table is written as 0x12 0x00 and reads back as a fresh instance rather than
    /// null.
    /// </summary>
    private PbBJRoomMsgPara.CBJTableData _table_data = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"table_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public PbBJRoomMsgPara.CBJTableData table_data
    {
      get { return _table_data; }
      set { _table_data = value; }
    }
    /// <summary>
    /// Field 3, tag 0x1A, with the same null rule as table_data.
    /// </summary>
    private PbBJRoomMsgPara.CBJGameConfig _game_config = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"game_config", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public PbBJRoomMsgPara.CBJGameConfig game_config
    {
      get { return _game_config; }
      set { _game_config = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BJReqParaLogoutRoom")]
  public partial class BJReqParaLogoutRoom : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Carries only a reserve int. Left at 0 it is omitted, so the whole message serializes to an
    /// empty byte array, and decoding an empty payload yields a default instance.
    /// </summary>
    public BJReqParaLogoutRoom() {}
    
    private int _reserve = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"reserve", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int reserve
    {
      get { return _reserve; }
      set { _reserve = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BJRespParaLogoutRoom")]
  public partial class BJRespParaLogoutRoom : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Same wire layout as BJReqParaLogoutRoom, one int at field 1. Bytes from either parse as the
    /// other, so only the type the receiver picks tells them apart.
    /// </summary>
    public BJRespParaLogoutRoom() {}
    
    private int _reserve = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"reserve", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int reserve
    {
      get { return _reserve; }
      set { _reserve = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BJReqParaChangeRoom")]
  public partial class BJReqParaChangeRoom : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Also a single reserve int at field 1. A zero value gives an empty payload, identical to the
    /// other reserve-only messages.
    /// </summary>
    public BJReqParaChangeRoom() {}
    
    private int _reserve = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"reserve", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int reserve
    {
      get { return _reserve; }
      set { _reserve = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BJRespParaChangeRoom")]
  public partial class BJRespParaChangeRoom : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Reply to BJReqParaChangeRoom. Unlike the login reply it declares no field 3, so a config
    /// written there by a sender would land in the extension object instead of a property.
    /// </summary>
    public BJRespParaChangeRoom() {}
    
    private int _result = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int result
    {
      get { return _result; }
      set { _result = value; }
    }
    /// <summary>
    /// Field 2, nullable like the login reply's table_data. A missing table reads back as null, not
    /// as an empty snapshot.
    /// </summary>
    private PbBJRoomMsgPara.CBJTableData _table_data = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"table_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public PbBJRoomMsgPara.CBJTableData table_data
    {
      get { return _table_data; }
      set { _table_data = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BJReqParaFetchRoom")]
  public partial class BJReqParaFetchRoom : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Reserve-only request at field 1. A zero reserve produces an empty payload.
    /// </summary>
    public BJReqParaFetchRoom() {}
    
    private int _reserve = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"reserve", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int reserve
    {
      get { return _reserve; }
      set { _reserve = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BJRespParaFetchRoom")]
  public partial class BJRespParaFetchRoom : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Reply to BJReqParaFetchRoom. table_data and game_config use field numbers 2 and 3 with the
    /// same types as in BJRespParaLoginRoom, so their nested encodings match.
    /// </summary>
    public BJRespParaFetchRoom() {}
    
    /// <summary>
    /// Field 1. Only true is written, so a reply that omits it reads as false.
    /// </summary>
    private bool _is_in_table = default(bool);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"is_in_table", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool is_in_table
    {
      get { return _is_in_table; }
      set { _is_in_table = value; }
    }
    private PbBJRoomMsgPara.CBJTableData _table_data = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"table_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public PbBJRoomMsgPara.CBJTableData table_data
    {
      get { return _table_data; }
      set { _table_data = value; }
    }
    private PbBJRoomMsgPara.CBJGameConfig _game_config = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"game_config", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public PbBJRoomMsgPara.CBJGameConfig game_config
    {
      get { return _game_config; }
      set { _game_config = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BJReqParaUserHeartBeat")]
  public partial class BJReqParaUserHeartBeat : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Reserve-only heartbeat request. With reserve at 0 the message is empty on the wire.
    /// </summary>
    public BJReqParaUserHeartBeat() {}
    
    private int _reserve = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"reserve", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int reserve
    {
      get { return _reserve; }
      set { _reserve = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BJRespParaUserHeartBeat")]
  public partial class BJRespParaUserHeartBeat : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Heartbeat reply carrying one int.
    /// </summary>
    public BJRespParaUserHeartBeat() {}
    
    /// <summary>
    /// Field 1, a 32-bit int with no unit fixed in this class. A value of 0 is omitted.
    /// </summary>
    private int _now_time = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"now_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int now_time
    {
      get { return _now_time; }
      set { _now_time = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BJReqParaUpBanker")]
  public partial class BJReqParaUpBanker : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Carries the chosen up-banker multiplier in field 1. This class does not check it against
    /// CBJGameConfig.upbanker_multi_list, and 0 is not written, so a choice of 0 arrives as absent.
    /// </summary>
    public BJReqParaUpBanker() {}
    
    private int _upbanker_multi = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"upbanker_multi", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int upbanker_multi
    {
      get { return _upbanker_multi; }
      set { _upbanker_multi = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BJRespParaUpBanker")]
  public partial class BJRespParaUpBanker : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Reply with only a reserve int, so a zero reserve sends an empty payload.
    /// </summary>
    public BJRespParaUpBanker() {}
    
    private int _reserve = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"reserve", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int reserve
    {
      get { return _reserve; }
      set { _reserve = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BJReqParaBet")]
  public partial class BJReqParaBet : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Carries bet_multi in field 1. As with the up-banker request, no check against
    /// CBJGameConfig.bet_multi_list happens here, and 0 reads the same as absent.
    /// </summary>
    public BJReqParaBet() {}
    
    private int _bet_multi = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"bet_multi", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int bet_multi
    {
      get { return _bet_multi; }
      set { _bet_multi = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BJRespParaBet")]
  public partial class BJRespParaBet : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Reserve-only reply. Its wire layout matches BJRespParaUpBanker, so the message type must
    /// come from context outside the bytes.
    /// </summary>
    public BJRespParaBet() {}
    
    private int _reserve = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"reserve", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int reserve
    {
      get { return _reserve; }
      set { _reserve = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BJReqParaGetCard")]
  public partial class BJReqParaGetCard : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Request with one int, get_type, at field 1. Its values are not enumerated in this class.
    /// </summary>
    public BJReqParaGetCard() {}
    
    /// <summary>
    /// Field 1. 0 is omitted on write, so a get_type of 0 travels as an empty payload.
    /// </summary>
    private int _get_type = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"get_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int get_type
    {
      get { return _get_type; }
      set { _get_type = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
