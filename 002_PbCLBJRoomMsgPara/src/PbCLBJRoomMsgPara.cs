#pragma warning disable CS1591, CS0612, CS3021
namespace PbCLBJRoomMsgPara
{
  /// <summary>
  /// State of one player, sent only as an element of CBJTableData.player_list in this namespace.
  /// The contract Name matters for schema export only, since the binary format carries field
  /// numbers and never names.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CBJPlayerInfo")]
  public class CBJPlayerInfo : global::ProtoBuf.IExtensible
  {
    private int _lid = default(int);
    private int _uid = default(int);
    /// <summary>
    /// This initializer must stay equal to the DefaultValue on status. A sender omits
    /// BJ_PLAYER_NOT_IN_GAME, and the reader keeps whatever this initializer holds, so if the two
    /// differed that state would arrive as a different one.
    /// </summary>
    private BJ_PLAYER_STATE _status = BJ_PLAYER_STATE.BJ_PLAYER_NOT_IN_GAME;
    private int _seat_id = default(int);
    /// <summary>
    /// Stored as a long and written as a TwosComplement varint. A negative amount therefore costs
    /// the full 10 varint bytes on the wire, while a small positive one costs one or two.
    /// </summary>
    private long _money = default(long);
    private long _bet_money = default(long);
    private long _thirteen_money = default(long);
    private int _thirteen_type = default(int);
    private long _insurance_money = default(long);
    private int _card_count = default(int);
    /// <summary>
    /// Readonly and created up front, so the property is never null. Deserializing into an existing
    /// instance appends to this list rather than replacing it, so clear it first if the object is
    /// reused.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _card_char_array = new global::System.Collections.Generic.List<int>();
    /// <summary>
    /// Null means the field is absent: it is not written, and a reader that receives no field 12
    /// leaves it null, so consumers must check before reading bytes.
    /// </summary>
    private byte[] _strinfo = null;
    private bool _is_splited = default(bool);
    private int _cur_opr_split = default(int);
    /// <summary>
    /// The two s1/s2 lists and their bet_money fields are independent members. Nothing in this
    /// class keeps them consistent with is_splited or card_char_array.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _card_char_array_s1 = new global::System.Collections.Generic.List<int>();
    private readonly global::System.Collections.Generic.List<int> _card_char_array_s2 = new global::System.Collections.Generic.List<int>();
    private long _bet_money_s1 = default(long);
    private long _bet_money_s2 = default(long);
    /// <summary>
    /// Field number 1 identifies lid on the wire, not its name. Renaming the property keeps
    /// compatibility, but renumbering breaks every peer. TwosComplement writes a plain varint: 300
    /// takes 2 bytes after the tag, -1 takes 10, and 0 is not written at all.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"lid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int lid
    {
      get { return _lid; }
      set { _lid = value; }
    }

    /// <summary>
    /// uid is field 2. Like the other scalar members it is optional, so a receiver cannot tell an
    /// explicit 0 from a missing value: both read back as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int uid
    {
      get { return _uid; }
      set { _uid = value; }
    }

    /// <summary>
    /// The enum is written as a varint of its underlying number. The default state is skipped on
    /// write and restored by the field initializer on read.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(BJ_PLAYER_STATE.BJ_PLAYER_NOT_IN_GAME)]
    public BJ_PLAYER_STATE status
    {
      get { return _status; }
      set { _status = value; }
    }

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"seat_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int seat_id
    {
      get { return _seat_id; }
      set { _seat_id = value; }
    }

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long money
    {
      get { return _money; }
      set { _money = value; }
    }

    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"bet_money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long bet_money
    {
      get { return _bet_money; }
      set { _bet_money = value; }
    }

    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"thirteen_money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long thirteen_money
    {
      get { return _thirteen_money; }
      set { _thirteen_money = value; }
    }

    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"thirteen_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int thirteen_type
    {
      get { return _thirteen_type; }
      set { _thirteen_type = value; }
    }

    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"insurance_money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long insurance_money
    {
      get { return _insurance_money; }
      set { _insurance_money = value; }
    }

    /// <summary>
    /// card_count is a separate integer. No code here ties it to card_char_array.Count, so the
    /// sender is responsible for keeping them in step.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"card_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int card_count
    {
      get { return _card_count; }
      set { _card_count = value; }
    }

    /// <summary>
    /// This repeated field has no IsPacked, so each element is written with its own field-11 tag.
    /// Three cards cost three tags plus three varints, and an empty list writes nothing, which is
    /// why no DefaultValue is needed.
    /// </summary>
    [global::ProtoBuf.ProtoMember(11, Name=@"card_char_array", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> card_char_array
    {
      get { return _card_char_array; }
    }

    /// <summary>
    /// DataFormat.Default writes the array as length-prefixed bytes. The null DefaultValue only
    /// matches null, so a zero-length array is still written as a tag plus a zero length.
    /// </summary>
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"strinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue((string)null)]
    public byte[] strinfo
    {
      get { return _strinfo; }
      set { _strinfo = value; }
    }

    /// <summary>
    /// Numbering jumps from 12 to 15, so 13 and 14 are not declared by this class. If a peer sends
    /// those tags they land in extensionObject and are written back out when this object is
    /// serialized.
    /// </summary>
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"is_splited", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool is_splited
    {
      get { return _is_splited; }
      set { _is_splited = value; }
    }

    /// <summary>
    /// cur_opr_split is a plain optional int, field 16, with 0 as its omitted default.
    /// </summary>
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"cur_opr_split", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int cur_opr_split
    {
      get { return _cur_opr_split; }
      set { _cur_opr_split = value; }
    }

    /// <summary>
    /// Field 17, written unpacked like card_char_array; reuse of the instance appends to it in the
    /// same way.
    /// </summary>
    [global::ProtoBuf.ProtoMember(17, Name=@"card_char_array_s1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> card_char_array_s1
    {
      get { return _card_char_array_s1; }
    }

    /// <summary>
    /// Field 18, the second of the paired lists, with the same append-on-read behaviour.
    /// </summary>
    [global::ProtoBuf.ProtoMember(18, Name=@"card_char_array_s2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> card_char_array_s2
    {
      get { return _card_char_array_s2; }
    }

    /// <summary>
    /// bet_money_s1 and bet_money_s2 (fields 19 and 20) are independent of bet_money (field 6); no
    /// code here sums or checks them against each other.
    /// </summary>
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"bet_money_s1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long bet_money_s1
    {
      get { return _bet_money_s1; }
      set { _bet_money_s1 = value; }
    }

    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"bet_money_s2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long bet_money_s2
    {
      get { return _bet_money_s2; }
      set { _bet_money_s2 = value; }
    }
    /// <summary>
    /// Null until protobuf-net meets an unknown field or a caller asks for it with createIfMissing
    /// true. It holds unrecognized tags so they survive a read-then-write round trip.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Explicit interface member: it delegates to Extensible.GetExtensionObject, which creates the
    /// store in the ref field when createIfMissing is true and otherwise returns the current value,
    /// possibly null.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Room and game settings. In this namespace they are sent as the game_config member of
  /// BJRespParaLoginRoom and BJRespParaFetchRoom only.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CBJGameConfig")]
  public class CBJGameConfig : global::ProtoBuf.IExtensible
  {
    private int _game_id = default(int);
    private int _room_type = default(int);
    private int _room_level = default(int);
    private int _ticket = default(int);
    private int _basic_score = default(int);
    /// <summary>
    /// The count-down members (fields 6 to 10) are plain optional ints with no range checks here; 0
    /// is indistinguishable from absent on the wire.
    /// </summary>
    private int _game_start_count_down_time = default(int);
    private int _bet_count_down_time = default(int);
    private int _deal_card_count_down_time = default(int);
    private int _user_opr_count_down_time = default(int);
    private int _banker_opr_count_down_time = default(int);
    /// <summary>
    /// Holds floats, unlike bet_multi_list, which holds ints; the two lists have separate field
    /// numbers and formats.
    /// </summary>
    private readonly global::System.Collections.Generic.List<float> _buy_multi_list = new global::System.Collections.Generic.List<float>();
    private readonly global::System.Collections.Generic.List<int> _bet_multi_list = new global::System.Collections.Generic.List<int>();
    private long _min_ante = default(long);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"game_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int game_id
    {
      get { return _game_id; }
      set { _game_id = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"room_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int room_type
    {
      get { return _room_type; }
      set { _room_type = value; }
    }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"room_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int room_level
    {
      get { return _room_level; }
      set { _room_level = value; }
    }

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"ticket", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int ticket
    {
      get { return _ticket; }
      set { _ticket = value; }
    }

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"basic_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int basic_score
    {
      get { return _basic_score; }
      set { _basic_score = value; }
    }

    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"game_start_count_down_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int game_start_count_down_time
    {
      get { return _game_start_count_down_time; }
      set { _game_start_count_down_time = value; }
    }

    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"bet_count_down_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int bet_count_down_time
    {
      get { return _bet_count_down_time; }
      set { _bet_count_down_time = value; }
    }

    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"deal_card_count_down_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int deal_card_count_down_time
    {
      get { return _deal_card_count_down_time; }
      set { _deal_card_count_down_time = value; }
    }

    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"user_opr_count_down_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int user_opr_count_down_time
    {
      get { return _user_opr_count_down_time; }
      set { _user_opr_count_down_time = value; }
    }

    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"banker_opr_count_down_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int banker_opr_count_down_time
    {
      get { return _banker_opr_count_down_time; }
      set { _banker_opr_count_down_time = value; }
    }

    /// <summary>
    /// FixedSize writes each float as exactly 4 bytes whatever its value. Unpacked, each entry also
    /// has a one-byte tag ((11 &lt;&lt; 3) | 5 = 93), so three entries such as 1.5, 2 and 3 take 3
    /// × (1 + 4) = 15 bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(11, Name=@"buy_multi_list", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public global::System.Collections.Generic.List<float> buy_multi_list
    {
      get { return _buy_multi_list; }
    }

    /// <summary>
    /// The ints of bet_multi_list are varints, so small values take one byte each plus a tag.
    /// </summary>
    [global::ProtoBuf.ProtoMember(12, Name=@"bet_multi_list", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> bet_multi_list
    {
      get { return _bet_multi_list; }
    }

    /// <summary>
    /// min_ante is a long written as a varint; a negative value would occupy 10 bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"min_ante", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long min_ante
    {
      get { return _min_ante; }
      set { _min_ante = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Snapshot of one table: its status, seats to act, banker cards and a list of CBJPlayerInfo. It
  /// is carried as table_data by the login, change-room and fetch-room responses.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CBJTableData")]
  public class CBJTableData : global::ProtoBuf.IExtensible
  {
    private int _game_id = default(int);
    private int _game_serid = default(int);
    private int _tid = default(int);
    /// <summary>
    /// Kept equal to the DefaultValue on status, so BJ_GAME_WAIT is skipped on write and restored
    /// on read.
    /// </summary>
    private BJ_GAME_STATE _status = BJ_GAME_STATE.BJ_GAME_WAIT;
    private int _start_count_down_time = default(int);
    private int _left_card_count = default(int);
    private int _first_need_card_seat = default(int);
    private int _current_need_card_seat = default(int);
    private readonly global::System.Collections.Generic.List<int> _banker_card_char_array = new global::System.Collections.Generic.List<int>();
    private int _player_count = default(int);
    /// <summary>
    /// Holds nested CBJPlayerInfo messages; reading creates new instances and appends them here.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PbCLBJRoomMsgPara.CBJPlayerInfo> _player_list = new global::System.Collections.Generic.List<PbCLBJRoomMsgPara.CBJPlayerInfo>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"game_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int game_id
    {
      get { return _game_id; }
      set { _game_id = value; }
    }

    /// <summary>
    /// game_serid is field 3; number 2 is not declared in this class, so a field 2 from a peer
    /// would go to extensionObject.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"game_serid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int game_serid
    {
      get { return _game_serid; }
      set { _game_serid = value; }
    }

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"tid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int tid
    {
      get { return _tid; }
      set { _tid = value; }
    }

    /// <summary>
    /// status here is a BJ_GAME_STATE, a different enum from the BJ_PLAYER_STATE used for players.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(BJ_GAME_STATE.BJ_GAME_WAIT)]
    public BJ_GAME_STATE status
    {
      get { return _status; }
      set { _status = value; }
    }

    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"start_count_down_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int start_count_down_time
    {
      get { return _start_count_down_time; }
      set { _start_count_down_time = value; }
    }

    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"left_card_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int left_card_count
    {
      get { return _left_card_count; }
      set { _left_card_count = value; }
    }

    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"first_need_card_seat", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int first_need_card_seat
    {
      get { return _first_need_card_seat; }
      set { _first_need_card_seat = value; }
    }

    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"current_need_card_seat", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int current_need_card_seat
    {
      get { return _current_need_card_seat; }
      set { _current_need_card_seat = value; }
    }

    /// <summary>
    /// Field 11 follows 9, leaving 10 undeclared. The banker cards are written unpacked, one tag
    /// per value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(11, Name=@"banker_card_char_array", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> banker_card_char_array
    {
      get { return _banker_card_char_array; }
    }

    /// <summary>
    /// player_count is transmitted independently; nothing here keeps it equal to player_list.Count.
    /// </summary>
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"player_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int player_count
    {
      get { return _player_count; }
      set { _player_count = value; }
    }

    /// <summary>
    /// Each player is written as a length-delimited sub-message under tag 13. Because it is a list,
    /// a reused CBJTableData gains duplicate players unless player_list is cleared before reading.
    /// </summary>
    [global::ProtoBuf.ProtoMember(13, Name=@"player_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PbCLBJRoomMsgPara.CBJPlayerInfo> player_list
    {
      get { return _player_list; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Login request. tid, uid, game_id and game_serid share names with members of CBJTableData and
  /// CBJPlayerInfo but use other field numbers (tid is 1 here and 4 there), since numbering is per
  /// message.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BJReqParaLoginRoom")]
  public class BJReqParaLoginRoom : global::ProtoBuf.IExtensible
  {
    private int _tid = default(int);
    private int _uid = default(int);
    /// <summary>
    /// Same semantics as CBJPlayerInfo.strinfo: null is omitted and reads back as null.
    /// </summary>
    private byte[] _strinfo = null;
    private int _game_id = default(int);
    private int _game_serid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"tid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int tid
    {
      get { return _tid; }
      set { _tid = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int uid
    {
      get { return _uid; }
      set { _uid = value; }
    }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"strinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue((string)null)]
    public byte[] strinfo
    {
      get { return _strinfo; }
      set { _strinfo = value; }
    }

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"game_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int game_id
    {
      get { return _game_id; }
      set { _game_id = value; }
    }

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"game_serid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int game_serid
    {
      get { return _game_serid; }
      set { _game_serid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Login response: a result code plus the table snapshot and the room configuration.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BJRespParaLoginRoom")]
  public class BJRespParaLoginRoom : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// result 0 is not written; a response with result 0 and both nested members null serializes to
    /// zero bytes.
    /// </summary>
    private int _result = default(int);
    /// <summary>
    /// Null means no table data was sent; readers must null-check before using it.
    /// </summary>
    private PbCLBJRoomMsgPara.CBJTableData _table_data = null;
    private PbCLBJRoomMsgPara.CBJGameConfig _game_config = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int result
    {
      get { return _result; }
      set { _result = value; }
    }

    /// <summary>
    /// The null DefaultValue only skips null. A non-null but empty CBJTableData is still written as
    /// tag 18 ((2 &lt;&lt; 3) | 2) followed by length 0, and arrives as a non-null instance.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"table_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue((string)null)]
    public PbCLBJRoomMsgPara.CBJTableData table_data
    {
      get { return _table_data; }
      set { _table_data = value; }
    }

    /// <summary>
    /// game_config follows the same rule: omitted only when null, and read back as null when
    /// absent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"game_config", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue((string)null)]
    public PbCLBJRoomMsgPara.CBJGameConfig game_config
    {
      get { return _game_config; }
      set { _game_config = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Logout request with a single reserve field. At its default 0 the whole message encodes to an
  /// empty byte sequence; reserve = 5 would encode as two bytes, tag 0x08 then 0x05.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BJReqParaLogoutRoom")]
  public class BJReqParaLogoutRoom : global::ProtoBuf.IExtensible
  {
    private int _reserve = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"reserve", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int reserve
    {
      get { return _reserve; }
      set { _reserve = value; }
    }
    /// <summary>
    /// Each message class keeps its own extension store; they are not shared between instances.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Logout response, with the same single optional reserve layout as the request.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BJRespParaLogoutRoom")]
  public class BJRespParaLogoutRoom : global::ProtoBuf.IExtensible
  {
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
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Stand request; its only member is reserve, so at default it carries no bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BJReqParaStand")]
  public class BJReqParaStand : global::ProtoBuf.IExtensible
  {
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
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Stand response with the same reserve-only layout.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BJRespParaStand")]
  public class BJRespParaStand : global::ProtoBuf.IExtensible
  {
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
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Sit-down request. seat_id 0 is omitted on write and reads back as 0, so seat 0 and an unset
  /// seat are identical on the wire.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BJReqParaSitDown")]
  public class BJReqParaSitDown : global::ProtoBuf.IExtensible
  {
    private int _seat_id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"seat_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int seat_id
    {
      get { return _seat_id; }
      set { _seat_id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Sit-down response: only a result code, with 0 omitted.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BJRespParaSitDown")]
  public class BJRespParaSitDown : global::ProtoBuf.IExtensible
  {
    private int _result = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int result
    {
      get { return _result; }
      set { _result = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Change-room request; its only member is the reserve field.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BJReqParaChangeRoom")]
  public class BJReqParaChangeRoom : global::ProtoBuf.IExtensible
  {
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
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Change-room response: result plus a table snapshot. Unlike the login response it has no
  /// game_config member.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BJRespParaChangeRoom")]
  public class BJRespParaChangeRoom : global::ProtoBuf.IExtensible
  {
    private int _result = default(int);
    private PbCLBJRoomMsgPara.CBJTableData _table_data = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int result
    {
      get { return _result; }
      set { _result = value; }
    }

    /// <summary>
    /// table_data is null when absent, so callers must check it before use.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"table_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue((string)null)]
    public PbCLBJRoomMsgPara.CBJTableData table_data
    {
      get { return _table_data; }
      set { _table_data = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Fetch-room request, again only a reserve field.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BJReqParaFetchRoom")]
  public class BJReqParaFetchRoom : global::ProtoBuf.IExtensible
  {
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
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Fetch-room response. is_in_table, table_data and game_config are all optional and written
  /// independently. Nothing here requires table_data to be present when is_in_table is true.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BJRespParaFetchRoom")]
  public class BJRespParaFetchRoom : global::ProtoBuf.IExtensible
  {
    private bool _is_in_table = default(bool);
    private PbCLBJRoomMsgPara.CBJTableData _table_data = null;
    private PbCLBJRoomMsgPara.CBJGameConfig _game_config = null;
    /// <summary>
    /// A bool is written as a varint: true costs two bytes (tag 0x08, value 0x01), and false is the
    /// default and is not written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"is_in_table", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool is_in_table
    {
      get { return _is_in_table; }
      set { _is_in_table = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"table_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue((string)null)]
    public PbCLBJRoomMsgPara.CBJTableData table_data
    {
      get { return _table_data; }
      set { _table_data = value; }
    }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"game_config", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue((string)null)]
    public PbCLBJRoomMsgPara.CBJGameConfig game_config
    {
      get { return _game_config; }
      set { _game_config = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Heartbeat request; with reserve at 0 it serializes to zero bytes, so only its framing
  /// elsewhere carries it.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BJReqParaUserHeartBeat")]
  public class BJReqParaUserHeartBeat : global::ProtoBuf.IExtensible
  {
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
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

}

#pragma warning restore CS1591, CS0612, CS3021
