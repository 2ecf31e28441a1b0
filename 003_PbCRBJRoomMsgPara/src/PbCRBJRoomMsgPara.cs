#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace PbCRBJRoomMsgPara
{
  /// <summary>
  /// A single bet entry with five scalar fields numbered 1 to 5. The same contract is used for a
  /// player's own bet_array and for the table-wide bet_area_array, so a change to its fields
  /// affects both.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CBJBetInfo")]
  public class CBJBetInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Extension store, null until the serializer meets a field number this class does not declare
    /// or until GetExtensionObject is called with createIfMissing true. Whatever lands here is
    /// written back out on the next serialize, so unknown fields round-trip instead of being
    /// dropped.
    /// </summary>
    private global::ProtoBuf.IExtension __pbn__extensionData;
    
    private int _bet_type = default;
    /// <summary>
    /// TwosComplement encodes the int as a plain varint. For example, bet_type 1 is written as tag
    /// 0x08 followed by 0x01, two bytes in all. A negative int is sign-extended to 64 bits and
    /// takes ten bytes. Because of DefaultValue(0), a zero is never written and a missing field
    /// decodes as zero, so a receiver cannot tell a sent zero from an omitted one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"bet_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int bet_type
    {
      get => _bet_type;
      set => _bet_type = value;
    }

    private int _bet_param = default;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"bet_param", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int bet_param
    {
      get => _bet_param;
      set => _bet_param = value;
    }

    private long _bet_money = default;
    /// <summary>
    /// A worked encoding for field 3: bet_money 300 is written as tag 0x18, then the varint bytes
    /// 0xAC 0x02. The low seven bits (0x2C) carry the continuation flag, and the remaining bits
    /// give 0x02.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"bet_money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long bet_money
    {
      get => _bet_money;
      set => _bet_money = value;
    }

    private long _bet_win_money = default;
    /// <summary>
    /// Uses the same varint rules as bet_money. A negative long here costs ten bytes on the wire,
    /// while zero costs none because it is skipped as the default.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"bet_win_money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long bet_win_money
    {
      get => _bet_win_money;
      set => _bet_win_money = value;
    }

    private int _bet_multiple = default;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"bet_multiple", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int bet_multiple
    {
      get => _bet_multiple;
      set => _bet_multiple = value;
    }

    /// <summary>
    /// Explicit IExtensible implementation that protobuf-net calls while reading and writing. It
    /// passes the field by ref so the library helper can create the store on demand and save it
    /// back. With createIfMissing false and nothing stored, the helper hands back null.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
  }

  /// <summary>
  /// Per-player record. Its declared numbers run 1 to 6 and then 11 to 12. Any incoming field
  /// numbered 7 to 10 is not bound to a property and ends up in the extension store.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CBJPlayerInfo")]
  public class CBJPlayerInfo : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    
    private int _lid = default;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"lid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int lid
    {
      get => _lid;
      set => _lid = value;
    }

    private int _uid = default;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int uid
    {
      get => _uid;
      set => _uid = value;
    }

    /// <summary>
    /// The initializer and the DefaultValue agree on BJ_PLAYER_NOT_IN_GAME. That value is therefore
    /// never written, and a message lacking field 3 decodes to the same state a fresh instance has.
    /// Changing only one of the two would make new and decoded instances disagree.
    /// </summary>
    private BJ_PLAYER_STATE _status = BJ_PLAYER_STATE.BJ_PLAYER_NOT_IN_GAME;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(BJ_PLAYER_STATE.BJ_PLAYER_NOT_IN_GAME)]
    public BJ_PLAYER_STATE status
    {
      get => _status;
      set => _status = value;
    }

    private int _seat_id = default;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"seat_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int seat_id
    {
      get => _seat_id;
      set => _seat_id = value;
    }

    /// <summary>
    /// Long varint, so large balances still fit in at most ten bytes. Nothing in this class checks
    /// the sign or range of the value.
    /// </summary>
    private long _money = default;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long money
    {
      get => _money;
      set => _money = value;
    }

    private long _bet_total_money = default;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"bet_total_money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long bet_total_money
    {
      get => _bet_total_money;
      set => _bet_total_money = value;
    }

    /// <summary>
    /// Getter-only list, which the serializer fills in place rather than replacing. It is never
    /// null, and an empty list writes nothing. Each CBJBetInfo goes out as a length-delimited entry
    /// under tag 0x5A. Deserializing into an instance that already holds entries appends to them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<CBJBetInfo> _bet_array = new global::System.Collections.Generic.List<CBJBetInfo>();
    [global::ProtoBuf.ProtoMember(11, Name=@"bet_array")]
    public global::System.Collections.Generic.List<CBJBetInfo> bet_array => _bet_array;

    /// <summary>
    /// Opaque bytes sent length-delimited under tag 0x62, with no text decoding applied here. Null
    /// is the default, so it is not written, and a message without field 12 leaves it null; readers
    /// must check for null before use.
    /// </summary>
    private byte[] _strinfo = null;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"strinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] strinfo
    {
      get => _strinfo;
      set => _strinfo = value;
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
  }

  /// <summary>
  /// Room settings record. Field numbers 7, 10 and 11 are not declared here, so values arriving
  /// under those numbers are kept only in the extension store.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CBJGameConfig")]
  public class CBJGameConfig : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    
    private int _game_id = default;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"game_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int game_id
    {
      get => _game_id;
      set => _game_id = value;
    }

    private int _room_type = default;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"room_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int room_type
    {
      get => _room_type;
      set => _room_type = value;
    }

    private int _room_level = default;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"room_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int room_level
    {
      get => _room_level;
      set => _room_level = value;
    }

    private int _ticket = default;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"ticket", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int ticket
    {
      get => _ticket;
      set => _ticket = value;
    }

    private int _basic_score = default;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"basic_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int basic_score
    {
      get => _basic_score;
      set => _basic_score = value;
    }

    private int _game_start_count_down_time = default;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"game_start_count_down_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int game_start_count_down_time
    {
      get => _game_start_count_down_time;
      set => _game_start_count_down_time = value;
    }

    private int _deal_card_count_down_time = default;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"deal_card_count_down_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int deal_card_count_down_time
    {
      get => _deal_card_count_down_time;
      set => _deal_card_count_down_time = value;
    }

    private int _user_opr_count_down_time = default;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"user_opr_count_down_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int user_opr_count_down_time
    {
      get => _user_opr_count_down_time;
      set => _user_opr_count_down_time = value;
    }

    /// <summary>
    /// Repeated ints declared without packing, so each element carries its own tag 0x60. For
    /// example, the list 1, 2, 5 is written as 60 01 60 02 60 05, six bytes. Order is kept as
    /// listed.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _bet_multi_list = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(12, Name=@"bet_multi_list", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> bet_multi_list => _bet_multi_list;

    private long _min_ante = default;
    /// <summary>
    /// Stored exactly as set or decoded. Nothing in this class requires min_ante to be at most
    /// max_bet or either to be positive.
    /// </summary>
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"min_ante", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long min_ante
    {
      get => _min_ante;
      set => _min_ante = value;
    }

    private long _max_bet = default;
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"max_bet", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long max_bet
    {
      get => _max_bet;
      set => _max_bet = value;
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
  }

  /// <summary>
  /// One group of cards with its area, values, type and point total. All four values are set
  /// independently, and no code here derives card_point or card_type from card_char_array.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CBJCardsInfo")]
  public class CBJCardsInfo : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    
    private int _card_area = default;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"card_area", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int card_area
    {
      get => _card_area;
      set => _card_area = value;
    }

    private readonly global::System.Collections.Generic.List<int> _card_char_array = new global::System.Collections.Generic.List<int>();
    /// <summary>
    /// Unpacked repeated int under tag 0x10 per element. For example, the values 5, 10 and 11
    /// encode as 10 05 10 0A 10 0B. Zero elements are still written, because the default-skipping
    /// rule applies only to single fields, not to list items.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"card_char_array", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> card_char_array => _card_char_array;

    private int _card_type = default;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"card_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int card_type
    {
      get => _card_type;
      set => _card_type = value;
    }

    private int _card_point = default;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"card_point", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int card_point
    {
      get => _card_point;
      set => _card_point = value;
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
  }

  /// <summary>
  /// Snapshot of one table. Its scalar fields take numbers 1 to 8, and its lists and player count
  /// take 12 to 15. Numbers 9 to 11 are not declared, so data under them goes to the extension
  /// store. Every number here is 15 or lower, which keeps each tag to one byte.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CBJTableData")]
  public class CBJTableData : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    
    private int _game_id = default;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"game_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int game_id
    {
      get => _game_id;
      set => _game_id = value;
    }

    private int _game_serid = default;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"game_serid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int game_serid
    {
      get => _game_serid;
      set => _game_serid = value;
    }

    private int _tid = default;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"tid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int tid
    {
      get => _tid;
      set => _tid = value;
    }

    /// <summary>
    /// The default BJ_GAME_WAIT is both the initializer and the DefaultValue. A table in that state
    /// sends no status field, and a decoded table without field 4 reads back as BJ_GAME_WAIT.
    /// </summary>
    private BJ_GAME_STATE _status = BJ_GAME_STATE.BJ_GAME_WAIT;
    [global::ProtoBuf. ProtoMember(4, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(BJ_GAME_STATE.BJ_GAME_WAIT)]
    public BJ_GAME_STATE status
    {
      get => _status;
      set => _status = value;
    }

    private int _start_count_down_time = default;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"start_count_down_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int start_count_down_time
    {
      get => _start_count_down_time;
      set => _start_count_down_time = value;
    }

    private int _first_deal_card_index = default;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"first_deal_card_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int first_deal_card_index
    {
      get => _first_deal_card_index;
      set => _first_deal_card_index = value;
    }

    private long _table_pot_total_money = default;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"table_pot_total_money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long table_pot_total_money
    {
      get => _table_pot_total_money;
      set => _table_pot_total_money = value;
    }

    private long _table_bet_total_money = default;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"table_bet_total_money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long table_bet_total_money
    {
      get => _table_bet_total_money;
      set => _table_bet_total_money = value;
    }

    /// <summary>
    /// Card groups, each written as a nested message under tag 0x62. The list is never null, and it
    /// appends when merged into an existing instance.
    /// </summary>
    private readonly global::System.Collections.Generic.List<CBJCardsInfo> _cards_array = new global::System.Collections.Generic.List<CBJCardsInfo>();
    [global::ProtoBuf.ProtoMember(12, Name=@"cards_array")]
    public global::System.Collections.Generic.List<CBJCardsInfo> cards_array => _cards_array;

    private readonly global::System.Collections.Generic.List<CBJBetInfo> _bet_area_array = new global::System.Collections.Generic.List<CBJBetInfo>();
    /// <summary>
    /// Bet entries for the table as a whole, kept separate from each player's bet_array under the
    /// different field number 13.
    /// </summary>
    [global::ProtoBuf.ProtoMember(13, Name=@"bet_area_array")]
    public global::System.Collections.Generic.List<CBJBetInfo> bet_area_array => _bet_area_array;

    private int _player_count = default;
    /// <summary>
    /// Stored independently of player_list. Nothing in this class keeps this count equal to
    /// player_list.Count, so code that reads both should decide which one it trusts.
    /// </summary>
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"player_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int player_count
    {
      get => _player_count;
      set => _player_count = value;
    }

    /// <summary>
    /// Nested player records under tag 0x7A. Each one carries its own bet_array, so a table
    /// snapshot can hold two levels of lists.
    /// </summary>
    private readonly global::System.Collections.Generic.List<CBJPlayerInfo> _player_list = new global::System.Collections.Generic.List<CBJPlayerInfo>();
    [global::ProtoBuf.ProtoMember(15, Name=@"player_list")]
    public global::System.Collections.Generic.List<CBJPlayerInfo> player_list => _player_list;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
  }

  /// <summary>
  /// Wraps a single integer list in a message. Protobuf cannot repeat a repeated field directly, so
  /// this wrapper lets CBJCardWinsList hold a list of lists.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CBJCardWinsInfo")]
  public class CBJCardWinsInfo : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    /// <summary>
    /// Unpacked repeated int at field 1, tag 0x08 per element. An empty wrapper serializes to zero
    /// bytes but still counts as one entry in the outer list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _wins_array = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(1, Name=@"wins_array", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> wins_array => _wins_array;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
  }

  /// <summary>
  /// Outer list of CBJCardWinsInfo entries. Each entry is written length-delimited under tag 0x0A,
  /// so an empty inner list still shows up as the two bytes 0A 00.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CBJCardWinsList")]
  public class CBJCardWinsList : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    private readonly global::System.Collections.Generic.List<CBJCardWinsInfo> _wins_list = new global::System.Collections.Generic.List<CBJCardWinsInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"wins_list")]
    public global::System.Collections.Generic.List<CBJCardWinsInfo> wins_list => _wins_list;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
  }

  /// <summary>
  /// Five fields numbered 1 to 5. tid, uid and game_id reuse names from CBJTableData but under
  /// different numbers; for example, game_id is 4 here and 1 there. The two messages are therefore
  /// not interchangeable on the wire despite the shared names.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BJReqParaLoginRoom")]
  public class BJReqParaLoginRoom : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    
    private int _tid = default;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"tid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int tid
    {
      get => _tid;
      set => _tid = value;
    }

    private int _uid = default;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int uid
    {
      get => _uid;
      set => _uid = value;
    }

    /// <summary>
    /// Length-delimited bytes at field 3, tag 0x1A. The rules match CBJPlayerInfo.strinfo: null is
    /// not sent, and a missing field leaves the property null.
    /// </summary>
    private byte[] _strinfo = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"strinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] strinfo
    {
      get => _strinfo;
      set => _strinfo = value;
    }

    private int _game_id = default;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"game_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int game_id
    {
      get => _game_id;
      set => _game_id = value;
    }

    private int _game_serid = default;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"game_serid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int game_serid
    {
      get => _game_serid;
      set => _game_serid = value;
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
  }

  /// <summary>
  /// A result code plus up to four nested messages. Each nested one stays null unless set or
  /// present in the input, so a reply carrying only a result decodes with all four references null.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BJRespParaLoginRoom")]
  public class BJRespParaLoginRoom : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    
    /// <summary>
    /// Zero is the default and is not written. A result of 0 and an absent result therefore decode
    /// the same way.
    /// </summary>
    private int _result = default;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int result
    {
      get => _result;
      set => _result = value;
    }

    /// <summary>
    /// Nested message at field 2, tag 0x12. When the field is absent it stays null rather than
    /// becoming an empty CBJTableData.
    /// </summary>
    private CBJTableData _table_data = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"table_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CBJTableData table_data
    {
      get => _table_data;
      set => _table_data = value;
    }

    private CBJGameConfig _game_config = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"game_config", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CBJGameConfig game_config
    {
      get => _game_config;
      set => _game_config = value;
    }

    private CBJCardWinsList _wins_log_list = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"wins_log_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CBJCardWinsList wins_log_list
    {
      get => _wins_log_list;
      set => _wins_log_list = value;
    }

    /// <summary>
    /// Nested message at field 5, null when not received. Its contents come from the
    /// CBJPlayerPotWinInfo contract and are serialized by that type's own attributes.
    /// </summary>
    private CBJPlayerPotWinInfo _max_winner_log = null;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"max_winner_log", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CBJPlayerPotWinInfo max_winner_log
    {
      get => _max_winner_log;
      set => _max_winner_log = value;
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
  }

  /// <summary>
  /// Holds only a reserve int. An instance with reserve 0 serializes to zero bytes, and an empty
  /// payload decodes to a valid instance with reserve 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BJReqParaLogoutRoom")]
  public class BJReqParaLogoutRoom : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    
    private int _reserve = default;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"reserve", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int reserve
    {
      get => _reserve;
      set => _reserve = value;
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
  }

  /// <summary>
  /// Same single-field layout as the logout request. The two messages encode identically, so the
  /// bytes alone do not say which of them was sent.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BJRespParaLogoutRoom")]
  public class BJRespParaLogoutRoom : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    
    private int _reserve = default;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"reserve", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int reserve
    {
      get => _reserve;
      set => _reserve = value;
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
  }

  /// <summary>
  /// Contains only the reserve field at number 1. A default instance serializes to an empty byte
  /// sequence.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BJReqParaStand")]
  public class BJReqParaStand : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    
    private int _reserve = default;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"reserve", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int reserve
    {
      get => _reserve;
      set => _reserve = value;
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
  }

  /// <summary>
  /// Only reserve is carried. With its default of 0, the encoded message is empty.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BJRespParaStand")]
  public class BJRespParaStand : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    
    private int _reserve = default;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"reserve", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int reserve
    {
      get => _reserve;
      set => _reserve = value;
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
  }

  /// <summary>
  /// Carries one seat number. A seat_id of 0 is skipped as the default, so on receipt seat 0 and an
  /// omitted seat both read as 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BJReqParaSitDown")]
  public class BJReqParaSitDown : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    
    private int _seat_id = default;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"seat_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int seat_id
    {
      get => _seat_id;
      set => _seat_id = value;
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
  }

  /// <summary>
  /// Single result field. When the result is 0 the message encodes to zero bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BJRespParaSitDown")]
  public class BJRespParaSitDown : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    
    private int _result = default;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int result
    {
      get => _result;
      set => _result = value;
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
  }

  /// <summary>
  /// Carries only reserve. A default instance produces an empty payload.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BJReqParaChangeRoom")]
  public class BJReqParaChangeRoom : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    
    private int _reserve = default;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"reserve", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int reserve
    {
      get => _reserve;
      set => _reserve = value;
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
  }

  /// <summary>
  /// Uses the same numbers as BJRespParaLoginRoom for result, table_data, wins_log_list and
  /// max_winner_log, but declares no field 3. If bytes from a login response are decoded with this
  /// type, its game_config lands in the extension store instead of in a property.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BJRespParaChangeRoom")]
  public class BJRespParaChangeRoom : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    
    private int _result = default;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int result
    {
      get => _result;
      set => _result = value;
    }

    private CBJTableData _table_data = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"table_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CBJTableData table_data
    {
      get => _table_data;
      set => _table_data = value;
    }

    /// <summary>
    /// Nested list wrapper at field 4, tag 0x22. It stays null when absent, so callers must check
    /// before reading wins_list.
    /// </summary>
    private CBJCardWinsList _wins_log_list = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"wins_log_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CBJCardWinsList wins_log_list
    {
      get => _wins_log_list;
      set => _wins_log_list = value;
    }

    private CBJPlayerPotWinInfo _max_winner_log = null;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"max_winner_log", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CBJPlayerPotWinInfo max_winner_log
    {
      get => _max_winner_log;
      set => _max_winner_log = value;
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
  }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
