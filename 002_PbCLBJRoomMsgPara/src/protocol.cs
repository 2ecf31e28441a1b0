/*
 * Defines the protobuf-net wire contracts for a room protocol: outer request and response
 * envelopes, the payload holders they wrap, and several notification payloads. A BJRoomReqProtocol
 * carries lid, cmd and a BJRoomReqMsg, whose members each hold one kind of request. A
 * BJRoomRespProtocol carries result, cmd and a BJRoomRespMsg, whose game_notify member wraps a
 * BJNotifyGameNotify; that points to a BJNotifyGameNotifyDetail holding the concrete notification.
 * Every class implements IExtensible, so fields with undeclared tags survive a read followed by a
 * rewrite. The classes hold no logic, and their encoding depends only on the tag numbers and data
 * formats in the attributes.
 */
namespace PbCLBJRoomMsgPara {

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BJNotifyParaTalkOnTable")]
  public partial class BJNotifyParaTalkOnTable : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Public parameterless constructor, which protobuf-net uses by default to create an instance
    /// before it assigns the members read from the stream. Until then, every member holds its field
    /// initialiser.
    /// </summary>
    public BJNotifyParaTalkOnTable() {}
    
    /// <summary>
    /// The backing field starts at 0, matching the DefaultValue attribute below. protobuf-net skips
    /// writing a member whose value equals its DefaultValue, so after a round trip an unset tid and
    /// a tid of 0 look the same.
    /// </summary>
    private int _tid = default(int);
    /// <summary>
    /// Tag 1 with TwosComplement is a plain varint: key byte (1&lt;&lt;3)|0 = 0x08, then the value,
    /// so tid = 5 encodes as 08 05. A negative int is sign-extended to 64 bits and takes ten value
    /// bytes, so tid = -1 costs eleven bytes in all.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"tid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int tid
    {
      get { return _tid; }
      set { _tid = value; }
    }
    /// <summary>
    /// Only this chat class carries room_id; BJNotifyParaMsgOnTable has no such field. With tag 2
    /// the key byte is 0x10, so room_id = 300 encodes as 10 AC 02: 300 splits into 7-bit groups,
    /// low group first (0x2C with the continuation bit set gives 0xAC), then 0x02.
    /// </summary>
    private int _room_id = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"room_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int room_id
    {
      get { return _room_id; }
      set { _room_id = value; }
    }
    /// <summary>
    /// src_uid and dst_uid are plain ints with default 0. A value of 0 in either is not sent at
    /// all, so a reader cannot tell a sent 0 from an absent field.
    /// </summary>
    private int _src_uid = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"src_uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int src_uid
    {
      get { return _src_uid; }
      set { _src_uid = value; }
    }
    private int _dst_uid = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"dst_uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int dst_uid
    {
      get { return _dst_uid; }
      set { _dst_uid = value; }
    }
    /// <summary>
    /// chat_type and chat_id are opaque ints here. Nothing in this class checks them against each
    /// other or against chat_message, so any combination round-trips unchanged.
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
    /// Bytes are written length-delimited as wire type 2, with key (7&lt;&lt;3)|2 = 0x3A. The
    /// default is null, so a message without tag 7 leaves chat_message null, and readers must check
    /// for that before touching Length.
    /// </summary>
    private byte[] _chat_message = null;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"chat_message", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] chat_message
    {
      get { return _chat_message; }
      set { _chat_message = value; }
    }
    /// <summary>
    /// Holds fields whose tag numbers this class does not declare, filled by protobuf-net while
    /// reading. It stays null until such a field appears or the extension object is requested with
    /// createIfMissing set to true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// This is an explicit interface implementation, so it can be called only through an
    /// IExtensible reference. Extensible.GetExtensionObject takes the field by ref, so it can
    /// create and store the buffer on first need and return the same instance afterwards.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BJNotifyParaUserAttrChange")]
  public partial class BJNotifyParaUserAttrChange : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Carries one user's changed values: an int id, two 64-bit amounts and a free-form JSON
    /// string. The class neither parses nor validates the JSON.
    /// </summary>
    public BJNotifyParaUserAttrChange() {}
    
    /// <summary>
    /// uid is an int while both amounts are long. Values above int.MaxValue (2147483647) fit in
    /// turn_money and money but not in uid.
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
    /// A long with TwosComplement is a varint, just like an int. A negative turn_money such as -50
    /// is sign-extended and takes ten value bytes, while a positive 50 takes one: key 0x10, value
    /// 0x32.
    /// </summary>
    private long _turn_money = default(long);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"turn_money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long turn_money
    {
      get { return _turn_money; }
      set { _turn_money = value; }
    }
    /// <summary>
    /// money = 0 is not written because it equals the DefaultValue. A receiver therefore cannot
    /// tell a money value of 0 from a message that left the field out.
    /// </summary>
    private long _money = default(long);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long money
    {
      get { return _money; }
      set { _money = value; }
    }
    /// <summary>
    /// Starts as the empty string rather than null, so a new or decoded instance returns null from
    /// json only if a caller assigned null. An empty json equals the DefaultValue, is not written
    /// and costs no bytes on the wire.
    /// </summary>
    private string _json = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"json", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string json
    {
      get { return _json; }
      set { _json = value; }
    }
    /// <summary>
    /// Unknown-field buffer, following the same pattern as the other classes. Each instance owns
    /// its own buffer.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BJNotifyParaMsgOnTable")]
  public partial class BJNotifyParaMsgOnTable : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Table message with a source user, a target user, an int type and a text message. Unlike
    /// BJNotifyParaTalkOnTable, it has no room_id and carries its text as a UTF-8 string rather
    /// than raw bytes. Its tag numbers therefore differ: src_uid is tag 2 here but tag 3 in the
    /// chat class.
    /// </summary>
    public BJNotifyParaMsgOnTable() {}
    
    /// <summary>
    /// tid is tag 1 in both table classes, so the first field decodes the same way in each, even
    /// though the later tags differ.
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
    /// <summary>
    /// dst_uid uses tag 3 here, the tag that src_uid uses in BJNotifyParaTalkOnTable. Bytes encoded
    /// as one class and decoded as the other would therefore swap meanings silently.
    /// </summary>
    private int _dst_uid = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"dst_uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int dst_uid
    {
      get { return _dst_uid; }
      set { _dst_uid = value; }
    }
    /// <summary>
    /// type is a plain int, not an enum. Any value decodes without error, and the class sets no
    /// limit on its range.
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
    /// Written as UTF-8 and length-delimited under tag 5, with key 0x2A, so "hi" encodes as 2A 02
    /// 68 69. The empty-string default is skipped on write.
    /// </summary>
    private string _message = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"message", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string message
    {
      get { return _message; }
      set { _message = value; }
    }
    /// <summary>
    /// Unknown-field buffer, private to this instance.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BJNotifyGameNotifyDetail")]
  public partial class BJNotifyGameNotifyDetail : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Holds one slot per notification kind; each slot is a nested message that stays null unless
    /// set. Nothing here requires exactly one slot to be filled. A reader must null-check the slot
    /// it expects, and if several slots are set, all of them are written.
    /// </summary>
    public BJNotifyGameNotifyDetail() {}
    
    /// <summary>
    /// Nested messages use DataFormat.Default, which protobuf-net writes as a length-prefixed
    /// sub-message. For tag 1 that is key 0x0A, then the byte length, then the child's own fields.
    /// </summary>
    private global::PbCLBJRoomMsgPara.BJNotifyParaCountDown _game_start_count_down_data = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"game_start_count_down_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::PbCLBJRoomMsgPara.BJNotifyParaCountDown game_start_count_down_data
    {
      get { return _game_start_count_down_data; }
      set { _game_start_count_down_data = value; }
    }
    private global::PbCLBJRoomMsgPara.BJNotifyParaGameStart _game_start_data = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"game_start_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::PbCLBJRoomMsgPara.BJNotifyParaGameStart game_start_data
    {
      get { return _game_start_data; }
      set { _game_start_data = value; }
    }
    private global::PbCLBJRoomMsgPara.BJNotifyParaPlayerBet _player_bet_data = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"player_bet_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::PbCLBJRoomMsgPara.BJNotifyParaPlayerBet player_bet_data
    {
      get { return _player_bet_data; }
      set { _player_bet_data = value; }
    }
    private global::PbCLBJRoomMsgPara.BJNotifyParaBetEnd _bet_end_data = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"bet_end_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::PbCLBJRoomMsgPara.BJNotifyParaBetEnd bet_end_data
    {
      get { return _bet_end_data; }
      set { _bet_end_data = value; }
    }
    /// <summary>
    /// Each slot is independent of the others. Setting player_need_opr_data does not clear
    /// player_opr_data or any other member.
    /// </summary>
    private global::PbCLBJRoomMsgPara.BJNotifyParaPlayerNeedOpr _player_need_opr_data = null;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"player_need_opr_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::PbCLBJRoomMsgPara.BJNotifyParaPlayerNeedOpr player_need_opr_data
    {
      get { return _player_need_opr_data; }
      set { _player_need_opr_data = value; }
    }
    private global::PbCLBJRoomMsgPara.BJNotifyParaPlayerOpr _player_opr_data = null;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"player_opr_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::PbCLBJRoomMsgPara.BJNotifyParaPlayerOpr player_opr_data
    {
      get { return _player_opr_data; }
      set { _player_opr_data = value; }
    }
    /// <summary>
    /// Tags jump from 6 to 8 here, and no member uses tag 7. A tag 7 field arriving from a peer is
    /// therefore kept in extensionObject rather than bound to a property. Renumbering any existing
    /// tag would break compatibility with data already encoded under the old numbers.
    /// </summary>
    private global::PbCLBJRoomMsgPara.BJNotifyParaBankerCard _banker_card_data = null;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"banker_card_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::PbCLBJRoomMsgPara.BJNotifyParaBankerCard banker_card_data
    {
      get { return _banker_card_data; }
      set { _banker_card_data = value; }
    }
    /// <summary>
    /// game_end_data is tag 9, so its key byte is (9&lt;&lt;3)|2 = 0x4A.
    /// </summary>
    private global::PbCLBJRoomMsgPara.BJNotifyParaGameEnd _game_end_data = null;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"game_end_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::PbCLBJRoomMsgPara.BJNotifyParaGameEnd game_end_data
    {
      get { return _game_end_data; }
      set { _game_end_data = value; }
    }
    private global::PbCLBJRoomMsgPara.BJNotifyParaPlayerEnter _player_enter_data = null;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"player_enter_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::PbCLBJRoomMsgPara.BJNotifyParaPlayerEnter player_enter_data
    {
      get { return _player_enter_data; }
      set { _player_enter_data = value; }
    }
    private global::PbCLBJRoomMsgPara.BJNotifyParaPlayerExit _player_exit_data = null;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"player_exit_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::PbCLBJRoomMsgPara.BJNotifyParaPlayerExit player_exit_data
    {
      get { return _player_exit_data; }
      set { _player_exit_data = value; }
    }
    /// <summary>
    /// player_chat_data reuses BJNotifyParaTalkOnTable, so a chat notification carries that class's
    /// room_id and raw-byte chat_message. The string message of BJNotifyParaMsgOnTable arrives
    /// separately, through table_msg_data.
    /// </summary>
    private global::PbCLBJRoomMsgPara.BJNotifyParaTalkOnTable _player_chat_data = null;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"player_chat_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::PbCLBJRoomMsgPara.BJNotifyParaTalkOnTable player_chat_data
    {
      get { return _player_chat_data; }
      set { _player_chat_data = value; }
    }
    /// <summary>
    /// user_attr_change_data embeds BJNotifyParaUserAttrChange, so the 64-bit turn_money and money
    /// values travel inside this detail wrapper.
    /// </summary>
    private global::PbCLBJRoomMsgPara.BJNotifyParaUserAttrChange _user_attr_change_data = null;
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"user_attr_change_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::PbCLBJRoomMsgPara.BJNotifyParaUserAttrChange user_attr_change_data
    {
      get { return _user_attr_change_data; }
      set { _user_attr_change_data = value; }
    }
    /// <summary>
    /// Tag 14 is the highest in this class. Every tag in this document is at most 15, so each field
    /// key fits in one byte; for example (14&lt;&lt;3)|2 = 114 = 0x72.
    /// </summary>
    private global::PbCLBJRoomMsgPara.BJNotifyParaMsgOnTable _table_msg_data = null;
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"table_msg_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::PbCLBJRoomMsgPara.BJNotifyParaMsgOnTable table_msg_data
    {
      get { return _table_msg_data; }
      set { _table_msg_data = value; }
    }
    /// <summary>
    /// Unknown-field buffer, which also receives any tag 7 field.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BJNotifyGameNotify")]
  public partial class BJNotifyGameNotify : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Pairs a notification kind with its detail payload.
    /// </summary>
    public BJNotifyGameNotify() {}
    
    /// <summary>
    /// Starts at BJ_GAME_NOTIFY_GAME_START_COUNTDOWN, which is also the DefaultValue. A notify_type
    /// equal to it therefore omits tag 1, and a message lacking tag 1 reads back as that value. The
    /// enum is written as a varint of its numeric value.
    /// </summary>
    private global::PbCLBJRoomMsgPara.BJ_GAME_NOTIFY _notify_type = global::PbCLBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_GAME_START_COUNTDOWN;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"notify_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(global::PbCLBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_GAME_START_COUNTDOWN)]
    public global::PbCLBJRoomMsgPara.BJ_GAME_NOTIFY notify_type
    {
      get { return _notify_type; }
      set { _notify_type = value; }
    }
    /// <summary>
    /// The code does not tie notify_type to which slot of detail_data is set; the two are
    /// independent fields. detail_data may also be null on a decoded message.
    /// </summary>
    private global::PbCLBJRoomMsgPara.BJNotifyGameNotifyDetail _detail_data = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"detail_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::PbCLBJRoomMsgPara.BJNotifyGameNotifyDetail detail_data
    {
      get { return _detail_data; }
      set { _detail_data = value; }
    }
    /// <summary>
    /// Unknown-field buffer for this wrapper.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BJRoomReqMsg")]
  public partial class BJRoomReqMsg : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Request payload holder in which each member is one kind of request, null unless set. As with
    /// the detail class, nothing prevents several members from being filled at once.
    /// </summary>
    public BJRoomReqMsg() {}
    
    /// <summary>
    /// Tags 1 through 11 are consecutive here. They match the response tags in BJRoomRespMsg from
    /// fetch room through heartbeat (tags 1 to 7). From 8 on they diverge, because the response
    /// inserts game_notify at 8 and so moves bet to 9, thirteen to 10, user operation to 11 and
    /// chat to 12.
    /// </summary>
    private global::PbCLBJRoomMsgPara.BJReqParaFetchRoom _fetch_room_req = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"fetch_room_req", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::PbCLBJRoomMsgPara.BJReqParaFetchRoom fetch_room_req
    {
      get { return _fetch_room_req; }
      set { _fetch_room_req = value; }
    }
    private global::PbCLBJRoomMsgPara.BJReqParaLoginRoom _login_room_req = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"login_room_req", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::PbCLBJRoomMsgPara.BJReqParaLoginRoom login_room_req
    {
      get { return _login_room_req; }
      set { _login_room_req = value; }
    }
    private global::PbCLBJRoomMsgPara.BJReqParaLogoutRoom _logout_room_req = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"logout_room_req", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::PbCLBJRoomMsgPara.BJReqParaLogoutRoom logout_room_req
    {
      get { return _logout_room_req; }
      set { _logout_room_req = value; }
    }
    private global::PbCLBJRoomMsgPara.BJReqParaStand _stand_req = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"stand_req", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::PbCLBJRoomMsgPara.BJReqParaStand stand_req
    {
      get { return _stand_req; }
      set { _stand_req = value; }
    }
    private global::PbCLBJRoomMsgPara.BJReqParaSitDown _sitdown_req = null;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"sitdown_req", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::PbCLBJRoomMsgPara.BJReqParaSitDown sitdown_req
    {
      get { return _sitdown_req; }
      set { _sitdown_req = value; }
    }
    private global::PbCLBJRoomMsgPara.BJReqParaChangeRoom _change_room_req = null;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"change_room_req", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::PbCLBJRoomMsgPara.BJReqParaChangeRoom change_room_req
    {
      get { return _change_room_req; }
      set { _change_room_req = value; }
    }
    private global::PbCLBJRoomMsgPara.BJReqParaUserHeartBeat _user_heartbeat_req = null;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"user_heartbeat_req", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::PbCLBJRoomMsgPara.BJReqParaUserHeartBeat user_heartbeat_req
    {
      get { return _user_heartbeat_req; }
      set { _user_heartbeat_req = value; }
    }
    /// <summary>
    /// bet_req at tag 8 shares its number with game_notify in BJRoomRespMsg. From bet onward, a tag
    /// number alone does not identify the same operation in both holders.
    /// </summary>
    private global::PbCLBJRoomMsgPara.BJReqParaBet _bet_req = null;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"bet_req", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::PbCLBJRoomMsgPara.BJReqParaBet bet_req
    {
      get { return _bet_req; }
      set { _bet_req = value; }
    }
    private global::PbCLBJRoomMsgPara.BJReqParaThirteen _thirteen_req = null;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"thirteen_req", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::PbCLBJRoomMsgPara.BJReqParaThirteen thirteen_req
    {
      get { return _thirteen_req; }
      set { _thirteen_req = value; }
    }
    private global::PbCLBJRoomMsgPara.BJReqParaUserOpr _user_opr_req = null;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"user_opr_req", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::PbCLBJRoomMsgPara.BJReqParaUserOpr user_opr_req
    {
      get { return _user_opr_req; }
      set { _user_opr_req = value; }
    }
    /// <summary>
    /// chat_on_table_req is a BJReqParaTalkOnTable, a different type from BJNotifyParaTalkOnTable,
    /// which is used in BJNotifyGameNotifyDetail.
    /// </summary>
    private global::PbCLBJRoomMsgPara.BJReqParaTalkOnTable _chat_on_table_req = null;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"chat_on_table_req", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::PbCLBJRoomMsgPara.BJReqParaTalkOnTable chat_on_table_req
    {
      get { return _chat_on_table_req; }
      set { _chat_on_table_req = value; }
    }
    /// <summary>
    /// Unknown-field buffer for the request holder.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BJRoomRespMsg")]
  public partial class BJRoomRespMsg : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Response payload holder, structured like the request holder. It can also carry game_notify,
    /// so one BJRoomRespMsg type holds either a reply member or a notification wrapped in
    /// BJNotifyGameNotify.
    /// </summary>
    public BJRoomRespMsg() {}
    
    private global::PbCLBJRoomMsgPara.BJRespParaFetchRoom _fetch_room_resp = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"fetch_room_resp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::PbCLBJRoomMsgPara.BJRespParaFetchRoom fetch_room_resp
    {
      get { return _fetch_room_resp; }
      set { _fetch_room_resp = value; }
    }
    private global::PbCLBJRoomMsgPara.BJRespParaLoginRoom _login_room_resp = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"login_room_resp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::PbCLBJRoomMsgPara.BJRespParaLoginRoom login_room_resp
    {
      get { return _login_room_resp; }
      set { _login_room_resp = value; }
    }
    private global::PbCLBJRoomMsgPara.BJRespParaLogoutRoom _logout_room_resp = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"logout_room_resp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::PbCLBJRoomMsgPara.BJRespParaLogoutRoom logout_room_resp
    {
      get { return _logout_room_resp; }
      set { _logout_room_resp = value; }
    }
    private global::PbCLBJRoomMsgPara.BJRespParaStand _stand_resp = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"stand_resp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::PbCLBJRoomMsgPara.BJRespParaStand stand_resp
    {
      get { return _stand_resp; }
      set { _stand_resp = value; }
    }
    private global::PbCLBJRoomMsgPara.BJRespParaSitDown _sitdown_resp = null;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"sitdown_resp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::PbCLBJRoomMsgPara.BJRespParaSitDown sitdown_resp
    {
      get { return _sitdown_resp; }
      set { _sitdown_resp = value; }
    }
    private global::PbCLBJRoomMsgPara.BJRespParaChangeRoom _change_room_resp = null;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"change_room_resp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::PbCLBJRoomMsgPara.BJRespParaChangeRoom change_room_resp
    {
      get { return _change_room_resp; }
      set { _change_room_resp = value; }
    }
    private global::PbCLBJRoomMsgPara.BJRespParaUserHeartBeat _user_heartbeat_resp = null;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"user_heartbeat_resp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::PbCLBJRoomMsgPara.BJRespParaUserHeartBeat user_heartbeat_resp
    {
      get { return _user_heartbeat_resp; }
      set { _user_heartbeat_resp = value; }
    }
    /// <summary>
    /// game_notify takes tag 8, so the members after it sit one tag higher than their counterparts
    /// in BJRoomReqMsg.
    /// </summary>
    private global::PbCLBJRoomMsgPara.BJNotifyGameNotify _game_notify = null;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"game_notify", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::PbCLBJRoomMsgPara.BJNotifyGameNotify game_notify
    {
      get { return _game_notify; }
      set { _game_notify = value; }
    }
    /// <summary>
    /// bet_resp is tag 9, with key (9&lt;&lt;3)|2 = 0x4A.
    /// </summary>
    private global::PbCLBJRoomMsgPara.BJRespParaBet _bet_resp = null;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"bet_resp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::PbCLBJRoomMsgPara.BJRespParaBet bet_resp
    {
      get { return _bet_resp; }
      set { _bet_resp = value; }
    }
    private global::PbCLBJRoomMsgPara.BJRespParaThirteen _thirteen_resp = null;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"thirteen_resp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::PbCLBJRoomMsgPara.BJRespParaThirteen thirteen_resp
    {
      get { return _thirteen_resp; }
      set { _thirteen_resp = value; }
    }
    private global::PbCLBJRoomMsgPara.BJRespParaUserOpr _user_opr_resp = null;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"user_opr_resp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::PbCLBJRoomMsgPara.BJRespParaUserOpr user_opr_resp
    {
      get { return _user_opr_resp; }
      set { _user_opr_resp = value; }
    }
    /// <summary>
    /// chat_on_table_resp is tag 12, with key byte 0x62.
    /// </summary>
    private global::PbCLBJRoomMsgPara.BJRespParaTalkOnTable _chat_on_table_resp = null;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"chat_on_table_resp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::PbCLBJRoomMsgPara.BJRespParaTalkOnTable chat_on_table_resp
    {
      get { return _chat_on_table_resp; }
      set { _chat_on_table_resp = value; }
    }
    /// <summary>
    /// Unknown-field buffer for the response holder.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BJRoomReqProtocol")]
  public partial class BJRoomReqProtocol : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Outer request envelope: two int headers plus the request payload holder.
    /// </summary>
    public BJRoomReqProtocol() {}
    
    /// <summary>
    /// lid is a plain varint that defaults to 0. A value of 0 is not written, so a decoded envelope
    /// with lid 0 may simply have left the field out.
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
    /// This class never compares cmd with which member of room_req_data is set. Keeping the two
    /// consistent is left to the code that builds the envelope.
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
    /// room_req_data is length-delimited under key 0x1A. If it is null, tag 3 is omitted and the
    /// decoded envelope also has a null room_req_data.
    /// </summary>
    private global::PbCLBJRoomMsgPara.BJRoomReqMsg _room_req_data = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"room_req_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::PbCLBJRoomMsgPara.BJRoomReqMsg room_req_data
    {
      get { return _room_req_data; }
      set { _room_req_data = value; }
    }
    /// <summary>
    /// Unknown-field buffer for the request envelope.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BJRoomRespProtocol")]
  public partial class BJRoomRespProtocol : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Outer response envelope, laid out like BJRoomReqProtocol, with result in place of lid.
    /// </summary>
    public BJRoomRespProtocol() {}
    
    /// <summary>
    /// result is tag 1 with default 0, so a result of 0 is never written. A reader of a decoded
    /// envelope sees 0 both when 0 was sent and when the field was missing.
    /// </summary>
    private int _result = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int result
    {
      get { return _result; }
      set { _result = value; }
    }
    /// <summary>
    /// cmd uses tag 2 in both envelopes, so its key byte is 0x10 in each.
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
    /// A response's contents are reached through room_resp_data and then one of its members. For a
    /// notification, the path is room_resp_data.game_notify.detail_data and then the matching slot,
    /// and any step may be null.
    /// </summary>
    private global::PbCLBJRoomMsgPara.BJRoomRespMsg _room_resp_data = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"room_resp_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::PbCLBJRoomMsgPara.BJRoomRespMsg room_resp_data
    {
      get { return _room_resp_data; }
      set { _room_resp_data = value; }
    }
    /// <summary>
    /// Unknown-field buffer for the response envelope.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
