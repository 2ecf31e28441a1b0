/*
 * Defines message classes for a room protocol, each read and written by protobuf-net from its
 * ProtoContract and ProtoMember attributes. Leaf payloads such as game end, player exit, table
 * chat and attribute changes nest inside BJNotifyGameNotifyDetail. BJNotifyGameNotify pairs that
 * detail with a notify_type and travels in BJRoomRespMsg beside the response payloads. Requests go
 * in BJRoomReqMsg, which BJRoomReqProtocol wraps together with lid and cmd. The ProtoMember
 * numbers, not the property names or their order, fix the wire layout, so both ends must agree on
 * every number.
 */
namespace PbCRBJRoomMsgPara
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BJNotifyParaGameEnd")]
  public partial class BJNotifyParaGameEnd : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Holds any fields whose tags this class does not declare, so a message read from a peer with
    /// more fields keeps them and writes them back out. It stays null until protobuf-net asks for
    /// it with createIfMissing set. The [Serializable] attribute on each class only concerns .NET
    /// runtime serializers; protobuf-net works from the Proto attributes alone.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Repeated field 1 with no setter. The list is created once per instance, so deserializing
    /// appends decoded entries to it, and merging into an instance that already holds entries adds
    /// to them instead of replacing them. An empty list puts nothing on the wire.
    /// </summary>
    private readonly global::System.Collections.Generic.List<CBJPlayerResInfo> _players_res = new global::System.Collections.Generic.List<CBJPlayerResInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"players_res", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CBJPlayerResInfo> players_res
    {
      get { return _players_res; }
    }

    /// <summary>
    /// Tag 4 follows tag 1 directly, leaving 2 and 3 unused in this class; a reader that meets them
    /// keeps them in the extension object. TwosComplement writes a plain varint: a value of 1500
    /// costs a one-byte key (4 &lt;&lt; 3 = 0x20) plus two value bytes, while any negative value
    /// takes ten value bytes.
    /// </summary>
    private long _table_pot_total_money = (long)0;
    /// <summary>
    /// Because this is not required and has DefaultValue 0, protobuf-net leaves a zero total off
    /// the wire. A reader that finds no tag 4 keeps the initializer value, so the initializer and
    /// the attribute must stay equal or a zero would read back as something else.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"table_pot_total_money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((long)0)]
    public long table_pot_total_money
    {
      get { return _table_pot_total_money; }
      set { _table_pot_total_money = value; }
    }

    /// <summary>
    /// Same zero-is-omitted rule as the pot total. The two totals are separate fields and neither
    /// is computed from the other here.
    /// </summary>
    private long _table_bet_total_money = (long)0;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"table_bet_total_money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((long)0)]
    public long table_bet_total_money
    {
      get { return _table_bet_total_money; }
      set { _table_bet_total_money = value; }
    }

    /// <summary>
    /// Repeated tag 8, append-only on read like players_res. No property in this class checks that
    /// its entries line up by index or count with those of players_res.
    /// </summary>
    private readonly global::System.Collections.Generic.List<CBJCardsInfo> _cards_array = new global::System.Collections.Generic.List<CBJCardsInfo>();
    [global::ProtoBuf.ProtoMember(8, Name=@"cards_array", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CBJCardsInfo> cards_array
    {
      get { return _cards_array; }
    }

    /// <summary>
    /// Repeated tag 9, leaving 6 and 7 unused between the two money totals and these lists.
    /// </summary>
    private readonly global::System.Collections.Generic.List<CBJBetInfo> _bet_area_array = new global::System.Collections.Generic.List<CBJBetInfo>();
    [global::ProtoBuf.ProtoMember(9, Name=@"bet_area_array", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CBJBetInfo> bet_area_array
    {
      get { return _bet_area_array; }
    }

    /// <summary>
    /// Every tag in these classes stays at or below 15, so each key fits in one byte; moving a
    /// field to tag 16 or higher would make its key two bytes.
    /// </summary>
    private long _total_pot_money_before = (long)0;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"total_pot_money_before", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((long)0)]
    public long total_pot_money_before
    {
      get { return _total_pot_money_before; }
      set { _total_pot_money_before = value; }
    }

    /// <summary>
    /// Repeated tag 13, the highest in this class; tags 10 and 11 are unused.
    /// </summary>
    private readonly global::System.Collections.Generic.List<CBJPlayerPotWinInfo> _pot_win_array = new global::System.Collections.Generic.List<CBJPlayerPotWinInfo>();
    [global::ProtoBuf.ProtoMember(13, Name=@"pot_win_array", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CBJPlayerPotWinInfo> pot_win_array
    {
      get { return _pot_win_array; }
    }

    /// <summary>
    /// Explicit IExtensible member through which protobuf-net reaches the unknown-field store.
    /// Extensible.GetExtensionObject creates the store through the ref only when createIfMissing is
    /// true, so a message that never saw an unknown field keeps extensionObject null.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BJNotifyParaPlayerExit")]
  public partial class BJNotifyParaPlayerExit : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// A uid of 0 equals the default and is not written, so a receiver cannot tell an explicit 0
    /// from a missing uid.
    /// </summary>
    private int _uid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int uid
    {
      get { return _uid; }
      set { _uid = value; }
    }

    /// <summary>
    /// This class gives reason's values no names. Any int round-trips unchanged, with 0 left off
    /// the wire like uid.
    /// </summary>
    private int _reason = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"reason", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int reason
    {
      get { return _reason; }
      set { _reason = value; }
    }

    /// <summary>
    /// Nested message at tag 3. It is written only when non-null, and a reader that gets no tag 3
    /// leaves it null, so code reading table_data must check for null first.
    /// </summary>
    private CBJTableData _table_data = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"table_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CBJTableData table_data
    {
      get { return _table_data; }
      set { _table_data = value; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BJNotifyParaTalkOnTable")]
  public partial class BJNotifyParaTalkOnTable : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// All four id fields here are ints under the zero-is-omitted rule; none is checked against
    /// another by this class.
    /// </summary>
    private int _tid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"tid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int tid
    {
      get { return _tid; }
      set { _tid = value; }
    }

    private int _room_id = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"room_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int room_id
    {
      get { return _room_id; }
      set { _room_id = value; }
    }

    private int _src_uid = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"src_uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int src_uid
    {
      get { return _src_uid; }
      set { _src_uid = value; }
    }

    /// <summary>
    /// With DefaultValue 0, a dst_uid left at 0 is not sent, so a reader sees the same 0 whether
    /// the sender set it to 0 or never set it.
    /// </summary>
    private int _dst_uid = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"dst_uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int dst_uid
    {
      get { return _dst_uid; }
      set { _dst_uid = value; }
    }

    /// <summary>
    /// chat_type and chat_id are independent ints at tags 5 and 6. This class does not tie which
    /// one is filled to the presence of chat_message.
    /// </summary>
    private int _chat_type = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"chat_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int chat_type
    {
      get { return _chat_type; }
      set { _chat_type = value; }
    }

    private int _chat_id = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"chat_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int chat_id
    {
      get { return _chat_id; }
      set { _chat_id = value; }
    }

    /// <summary>
    /// Raw bytes written length-prefixed with no text encoding applied, unlike
    /// BJNotifyParaMsgOnTable.message, which protobuf-net writes as UTF-8. A null array is left off
    /// the wire and reads back as null.
    /// </summary>
    private byte[] _chat_message = null;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"chat_message", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] chat_message
    {
      get { return _chat_message; }
      set { _chat_message = value; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BJNotifyParaUserAttrChange")]
  public partial class BJNotifyParaUserAttrChange : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    private int _uid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int uid
    {
      get { return _uid; }
      set { _uid = value; }
    }

    /// <summary>
    /// turn_money and money are separate tags 2 and 3; neither is derived from the other here, so a
    /// sender fills each on its own.
    /// </summary>
    private long _turn_money = (long)0;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"turn_money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((long)0)]
    public long turn_money
    {
      get { return _turn_money; }
      set { _turn_money = value; }
    }

    private long _money = (long)0;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((long)0)]
    public long money
    {
      get { return _money; }
      set { _money = value; }
    }

    /// <summary>
    /// Defaults to the empty string, so an empty json is not written and a reader that gets no tag
    /// 4 keeps "" rather than null. The text is carried as-is and is not parsed by this class.
    /// </summary>
    private string _json = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"json", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string json
    {
      get { return _json; }
      set { _json = value; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BJNotifyParaMsgOnTable")]
  public partial class BJNotifyParaMsgOnTable : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Tags run 1 to 5 with no gaps. This class has no room_id, which BJNotifyParaTalkOnTable
    /// carries at tag 2, so the same tag numbers mean different fields in the two chat classes.
    /// </summary>
    private int _tid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"tid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int tid
    {
      get { return _tid; }
      set { _tid = value; }
    }

    private int _src_uid = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"src_uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int src_uid
    {
      get { return _src_uid; }
      set { _src_uid = value; }
    }

    private int _dst_uid = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"dst_uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int dst_uid
    {
      get { return _dst_uid; }
      set { _dst_uid = value; }
    }

    /// <summary>
    /// A plain int at tag 4 with no enum attached; any value round-trips unchanged, and 0 is left
    /// off the wire.
    /// </summary>
    private int _type = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }

    /// <summary>
    /// Written as a UTF-8 string; the default "" is omitted on write and restored on read when tag
    /// 5 is absent.
    /// </summary>
    private string _message = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"message", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string message
    {
      get { return _message; }
      set { _message = value; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BJNotifyGameNotifyDetail")]
  public partial class BJNotifyGameNotifyDetail : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Holds one optional nested message per kind of game notification, each null until set and
    /// written only when non-null. The setters do not clear the other properties, so several
    /// payloads can be set at once and all of them are sent.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// wait_count_down_data and game_start_count_down_data share the type BJNotifyParaCountDown, so
    /// only the tag, 1 or 2, tells a reader which countdown it received.
    /// </summary>
    private BJNotifyParaCountDown _wait_count_down_data = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"wait_count_down_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public BJNotifyParaCountDown wait_count_down_data
    {
      get { return _wait_count_down_data; }
      set { _wait_count_down_data = value; }
    }

    private BJNotifyParaCountDown _game_start_count_down_data = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"game_start_count_down_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public BJNotifyParaCountDown game_start_count_down_data
    {
      get { return _game_start_count_down_data; }
      set { _game_start_count_down_data = value; }
    }

    private BJNotifyParaGameStart _game_start_data = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"game_start_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public BJNotifyParaGameStart game_start_data
    {
      get { return _game_start_data; }
      set { _game_start_data = value; }
    }

    /// <summary>
    /// Tag 4 is unused between game_start_data and this field, as are 7 and 8 before game_end_data.
    /// A new field given one of those numbers must match whatever every peer writes under it.
    /// </summary>
    private BJNotifyParaPlayerNeedOpr _player_need_opr_data = null;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"player_need_opr_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public BJNotifyParaPlayerNeedOpr player_need_opr_data
    {
      get { return _player_need_opr_data; }
      set { _player_need_opr_data = value; }
    }

    private BJNotifyParaPlayerOpr _player_opr_data = null;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"player_opr_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public BJNotifyParaPlayerOpr player_opr_data
    {
      get { return _player_opr_data; }
      set { _player_opr_data = value; }
    }

    /// <summary>
    /// Nests BJNotifyParaGameEnd, so its four repeated lists and money totals arrive inside this
    /// message and are read only when tag 9 is present.
    /// </summary>
    private BJNotifyParaGameEnd _game_end_data = null;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"game_end_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public BJNotifyParaGameEnd game_end_data
    {
      get { return _game_end_data; }
      set { _game_end_data = value; }
    }

    private BJNotifyParaPlayerEnter _player_enter_data = null;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"player_enter_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public BJNotifyParaPlayerEnter player_enter_data
    {
      get { return _player_enter_data; }
      set { _player_enter_data = value; }
    }

    private BJNotifyParaPlayerExit _player_exit_data = null;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"player_exit_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public BJNotifyParaPlayerExit player_exit_data
    {
      get { return _player_exit_data; }
      set { _player_exit_data = value; }
    }

    /// <summary>
    /// The property name player_chat_data differs from its type name BJNotifyParaTalkOnTable; the
    /// wire uses the tag and the Name in the attribute, not the type.
    /// </summary>
    private BJNotifyParaTalkOnTable _player_chat_data = null;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"player_chat_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public BJNotifyParaTalkOnTable player_chat_data
    {
      get { return _player_chat_data; }
      set { _player_chat_data = value; }
    }

    private BJNotifyParaUserAttrChange _user_attr_change_data = null;
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"user_attr_change_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public BJNotifyParaUserAttrChange user_attr_change_data
    {
      get { return _user_attr_change_data; }
      set { _user_attr_change_data = value; }
    }

    /// <summary>
    /// Tag 14 is the highest here; table_msg_data carries BJNotifyParaMsgOnTable, a second
    /// chat-style payload with its own tag layout.
    /// </summary>
    private BJNotifyParaMsgOnTable _table_msg_data = null;
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"table_msg_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public BJNotifyParaMsgOnTable table_msg_data
    {
      get { return _table_msg_data; }
      set { _table_msg_data = value; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BJNotifyGameNotify")]
  public partial class BJNotifyGameNotify : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// notify_type defaults to BJ_GAME_NOTIFY_WAIT_COUNTDOWN. Since the default is skipped on
    /// write, a notification of that type sends no tag 1 at all and the reader falls back to the
    /// same member through the initializer. Changing only the initializer or only the DefaultValue
    /// would make readers misread such messages.
    /// </summary>
    private BJ_GAME_NOTIFY _notify_type = BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_WAIT_COUNTDOWN;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"notify_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_WAIT_COUNTDOWN)]
    public BJ_GAME_NOTIFY notify_type
    {
      get { return _notify_type; }
      set { _notify_type = value; }
    }

    /// <summary>
    /// Set separately from notify_type. Neither setter checks that the payload filled in
    /// detail_data matches notify_type, so a sender must keep the two consistent.
    /// </summary>
    private BJNotifyGameNotifyDetail _detail_data = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"detail_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public BJNotifyGameNotifyDetail detail_data
    {
      get { return _detail_data; }
      set { _detail_data = value; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BJRoomReqMsg")]
  public partial class BJRoomReqMsg : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Carries one optional field per request kind; each is null by default and only non-null ones
    /// are written, so a reader tells the request kind by which property is non-null.
    /// </summary>
    private BJReqParaFetchRoom _fetch_room_req = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"fetch_room_req", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public BJReqParaFetchRoom fetch_room_req
    {
      get { return _fetch_room_req; }
      set { _fetch_room_req = value; }
    }

    private BJReqParaLoginRoom _login_room_req = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"login_room_req", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public BJReqParaLoginRoom login_room_req
    {
      get { return _login_room_req; }
      set { _login_room_req = value; }
    }

    private BJReqParaLogoutRoom _logout_room_req = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"logout_room_req", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public BJReqParaLogoutRoom logout_room_req
    {
      get { return _logout_room_req; }
      set { _logout_room_req = value; }
    }

    private BJReqParaStand _stand_req = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"stand_req", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public BJReqParaStand stand_req
    {
      get { return _stand_req; }
      set { _stand_req = value; }
    }

    private BJReqParaSitDown _sitdown_req = null;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"sitdown_req", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public BJReqParaSitDown sitdown_req
    {
      get { return _sitdown_req; }
      set { _sitdown_req = value; }
    }

    private BJReqParaChangeRoom _change_room_req = null;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"change_room_req", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public BJReqParaChangeRoom change_room_req
    {
      get { return _change_room_req; }
      set { _change_room_req = value; }
    }

    private BJReqParaUserHeartBeat _user_heartbeat_req = null;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"user_heartbeat_req", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public BJReqParaUserHeartBeat user_heartbeat_req
    {
      get { return _user_heartbeat_req; }
      set { _user_heartbeat_req = value; }
    }

    /// <summary>
    /// Tags jump from 7 to 10 here. The response side uses 11 for user_opr_resp and 12 for
    /// chat_on_table_resp, so a request and its response share the same tag number only for tags 1
    /// to 7 and 13.
    /// </summary>
    private BJReqParaUserOpr _user_opr_req = null;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"user_opr_req", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public BJReqParaUserOpr user_opr_req
    {
      get { return _user_opr_req; }
      set { _user_opr_req = value; }
    }

    /// <summary>
    /// Tag 11 here is the same number BJRoomRespMsg gives to user_opr_resp; the two messages are
    /// separate types, so the clash has no effect on the wire.
    /// </summary>
    private BJReqParaTalkOnTable _chat_on_table_req = null;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"chat_on_table_req", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public BJReqParaTalkOnTable chat_on_table_req
    {
      get { return _chat_on_table_req; }
      set { _chat_on_table_req = value; }
    }

    private BJReqParaPlayerInfo _player_info_req = null;
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"player_info_req", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public BJReqParaPlayerInfo player_info_req
    {
      get { return _player_info_req; }
      set { _player_info_req = value; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BJRoomRespMsg")]
  public partial class BJRoomRespMsg : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Carries one optional field per response kind plus game_notify; each is null by default and
    /// written only when set.
    /// </summary>
    private BJRespParaFetchRoom _fetch_room_resp = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"fetch_room_resp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public BJRespParaFetchRoom fetch_room_resp
    {
      get { return _fetch_room_resp; }
      set { _fetch_room_resp = value; }
    }

    private BJRespParaLoginRoom _login_room_resp = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"login_room_resp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public BJRespParaLoginRoom login_room_resp
    {
      get { return _login_room_resp; }
      set { _login_room_resp = value; }
    }

    private BJRespParaLogoutRoom _logout_room_resp = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"logout_room_resp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public BJRespParaLogoutRoom logout_room_resp
    {
      get { return _logout_room_resp; }
      set { _logout_room_resp = value; }
    }

    private BJRespParaStand _stand_resp = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"stand_resp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public BJRespParaStand stand_resp
    {
      get { return _stand_resp; }
      set { _stand_resp = value; }
    }

    private BJRespParaSitDown _sitdown_resp = null;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"sitdown_resp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public BJRespParaSitDown sitdown_resp
    {
      get { return _sitdown_resp; }
      set { _sitdown_resp = value; }
    }

    private BJRespParaChangeRoom _change_room_resp = null;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"change_room_resp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public BJRespParaChangeRoom change_room_resp
    {
      get { return _change_room_resp; }
      set { _change_room_resp = value; }
    }

    private BJRespParaUserHeartBeat _user_heartbeat_resp = null;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"user_heartbeat_resp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public BJRespParaUserHeartBeat user_heartbeat_resp
    {
      get { return _user_heartbeat_resp; }
      set { _user_heartbeat_resp = value; }
    }

    /// <summary>
    /// game_notify sits at tag 8, a number BJRoomReqMsg does not use. It shares this envelope with
    /// the responses, so a reader tells a notification from a response only by which properties are
    /// non-null.
    /// </summary>
    private BJNotifyGameNotify _game_notify = null;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"game_notify", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public BJNotifyGameNotify game_notify
    {
      get { return _game_notify; }
      set { _game_notify = value; }
    }

    /// <summary>
    /// Tag 11 follows game_notify with 9 and 10 unused; a reader keeps anything under those tags in
    /// the extension object.
    /// </summary>
    private BJRespParaUserOpr _user_opr_resp = null;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"user_opr_resp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public BJRespParaUserOpr user_opr_resp
    {
      get { return _user_opr_resp; }
      set { _user_opr_resp = value; }
    }

    private BJRespParaTalkOnTable _chat_on_table_resp = null;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"chat_on_table_resp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public BJRespParaTalkOnTable chat_on_table_resp
    {
      get { return _chat_on_table_resp; }
      set { _chat_on_table_resp = value; }
    }

    /// <summary>
    /// Tag 13 matches player_info_req in BJRoomReqMsg, the only tag above 7 that lines up between
    /// the two messages.
    /// </summary>
    private BJRespParaPlayerInfo _player_info_resp = null;
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"player_info_resp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public BJRespParaPlayerInfo player_info_resp
    {
      get { return _player_info_resp; }
      set { _player_info_resp = value; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BJRoomReqProtocol")]
  public partial class BJRoomReqProtocol : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// lid and cmd are plain ints sent beside the nested request. Each is omitted when 0 and reads
    /// back as 0 when absent.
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
    /// No property here checks cmd against which field of room_req_data is set; the two travel
    /// independently.
    /// </summary>
    private int _cmd = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"cmd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int cmd
    {
      get { return _cmd; }
      set { _cmd = value; }
    }

    /// <summary>
    /// The nested request at tag 3 is written only when non-null. A message with no tag 3 reads
    /// back with room_req_data null, so callers must check it before reaching into its fields.
    /// </summary>
    private BJRoomReqMsg _room_req_data = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"room_req_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public BJRoomReqMsg room_req_data
    {
      get { return _room_req_data; }
      set { _room_req_data = value; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

}
