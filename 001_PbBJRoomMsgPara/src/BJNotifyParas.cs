// Messages of the normal room that BJNotifyGameNotifyDetail, BJRoomReqMsg and BJRoomRespMsg name,
// with the fields the client reads and writes (shapes shared with the classical room where they agree).
namespace PbBJRoomMsgPara
{

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BJNotifyParaCountDown")]
  public partial class BJNotifyParaCountDown : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// BJNotifyParaCountDown carries one optional varint field at tag 1. Like every member in these
    /// contracts, it is not required and has a DefaultValue equal to its field initializer.
    /// protobuf-net therefore skips writing it while it holds that default, and a reader that finds
    /// it absent keeps the initializer, so a count of 0 and a missing field look the same. Example:
    /// 15 is written as the key byte 8, from (1 &lt;&lt; 3) | 0 for a varint, followed by the byte
    /// 15, two bytes in all.
    /// </summary>
    public BJNotifyParaCountDown() {}
    
    /// <summary>
    /// The backing field starts at the value the DefaultValue attribute names. The two must stay
    /// equal, or a value skipped on write would not read back as itself.
    /// </summary>
    private int _start_count_down_time = default(int);
    /// <summary>
    /// The tag number, not the property name, identifies the field on the wire, so it has to match
    /// the sender's schema. TwosComplement writes a plain varint, so negative values take ten
    /// bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"start_count_down_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int start_count_down_time
    {
      get { return _start_count_down_time; }
      set { _start_count_down_time = value; }
    }
    /// <summary>
    /// Holds fields whose tags this class does not declare, so a message that is decoded and
    /// encoded again keeps them. It stays null until protobuf-net asks for it with createIfMissing
    /// true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// This explicit interface implementation is reachable only through an IExtensible reference.
    /// When asked to, Extensible.GetExtensionObject creates the buffer in place through the ref
    /// argument.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BJNotifyParaGameStart")]
  public partial class BJNotifyParaGameStart : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// BJNotifyParaGameStart has three optional fields at tags 1-3. The table snapshot at tag 3 is
    /// a nested message, written with the key (3 &lt;&lt; 3) | 2 = 26 and a length prefix.
    /// </summary>
    public BJNotifyParaGameStart() {}
    
    /// <summary>
    /// ticket and start_count_down_time are both varints. A 0 in either is never written, so a
    /// receiver cannot tell an explicit 0 from a sender that left the field out.
    /// </summary>
    private int _ticket = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ticket", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int ticket
    {
      get { return _ticket; }
      set { _ticket = value; }
    }
    private int _start_count_down_time = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"start_count_down_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int start_count_down_time
    {
      get { return _start_count_down_time; }
      set { _start_count_down_time = value; }
    }
    /// <summary>
    /// Stays null when the message carries no tag 3, so readers must check it before use. A fresh
    /// decode creates a new CBJTableData only when the tag is present.
    /// </summary>
    private global::PbBJRoomMsgPara.CBJTableData _table_data = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"table_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::PbBJRoomMsgPara.CBJTableData table_data
    {
      get { return _table_data; }
      set { _table_data = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BJNotifyParaPlayerUpBanker")]
  public partial class BJNotifyParaPlayerUpBanker : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// BJNotifyParaPlayerUpBanker pairs a player id with a multiplier, both varints at tags 1 and
    /// 2.
    /// </summary>
    public BJNotifyParaPlayerUpBanker() {}
    
    private int _uid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    /// <summary>
    /// Zero is the default and is not sent, so a multiplier of 0 reads back the same as an absent
    /// one.
    /// </summary>
    private int _upbanker_multi = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"upbanker_multi", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BJNotifyParaUpBankerEnd")]
  public partial class BJNotifyParaUpBankerEnd : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Has the same two-int shape as BJNotifyParaPlayerUpBanker: an id at tag 1 and a multiplier at
    /// tag 2, both skipped at 0.
    /// </summary>
    public BJNotifyParaUpBankerEnd() {}
    
    private int _banker_uid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"banker_uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int banker_uid
    {
      get { return _banker_uid; }
      set { _banker_uid = value; }
    }
    private int _banker_multi = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"banker_multi", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int banker_multi
    {
      get { return _banker_multi; }
      set { _banker_multi = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BJNotifyParaPlayerBet")]
  public partial class BJNotifyParaPlayerBet : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// BJNotifyParaPlayerBet has uid at tag 1 and bet_multi at tag 2, both optional varints
    /// defaulting to 0.
    /// </summary>
    public BJNotifyParaPlayerBet() {}
    
    private int _uid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    /// <summary>
    /// A negative multiplier would still round-trip, but it costs ten bytes, since TwosComplement
    /// sign-extends to 64 bits before the varint.
    /// </summary>
    private int _bet_multi = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"bet_multi", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BJNotifyParaBetEnd")]
  public partial class BJNotifyParaBetEnd : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// BJNotifyParaBetEnd holds only the table snapshot, here at tag 1 rather than at tag 3 as in
    /// the game-start message. Tags are per message, so each class must keep its own.
    /// </summary>
    public BJNotifyParaBetEnd() {}
    
    private global::PbBJRoomMsgPara.CBJTableData _table_data = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"table_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::PbBJRoomMsgPara.CBJTableData table_data
    {
      get { return _table_data; }
      set { _table_data = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BJNotifyParaPlayerNeedGetCard")]
  public partial class BJNotifyParaPlayerNeedGetCard : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// BJNotifyParaPlayerNeedGetCard names the player at tag 1 and repeats the table snapshot at
    /// tag 2.
    /// </summary>
    public BJNotifyParaPlayerNeedGetCard() {}
    
    private int _uid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    /// <summary>
    /// Null unless the sender included tag 2.
    /// </summary>
    private global::PbBJRoomMsgPara.CBJTableData _table_data = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"table_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::PbBJRoomMsgPara.CBJTableData table_data
    {
      get { return _table_data; }
      set { _table_data = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// is_give_card false means the player took no card, so new_card is not set.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BJNotifyParaGameGiveCard")]
  public partial class BJNotifyParaGameGiveCard : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// BJNotifyParaGameGiveCard has uid, flag and card at tags 1-3. Because false and 0 are the
    /// defaults, a message with is_give_card false and no card may hold only the uid on the wire.
    /// </summary>
    public BJNotifyParaGameGiveCard() {}
    
    private int _uid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    /// <summary>
    /// A bool with DataFormat.Default is written as a varint 0 or 1. False is the default and is
    /// skipped.
    /// </summary>
    private bool _is_give_card = default(bool);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"is_give_card", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool is_give_card
    {
      get { return _is_give_card; }
      set { _is_give_card = value; }
    }
    /// <summary>
    /// When absent it reads back as 0, so a card value of 0 cannot be told apart from no card.
    /// </summary>
    private int _new_card = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"new_card", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int new_card
    {
      get { return _new_card; }
      set { _new_card = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// out_type 2 is a player who gave up (the view plays the give-up voice only for it).
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BJNotifyParaPlayerOut")]
  public partial class BJNotifyParaPlayerOut : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// BJNotifyParaPlayerOut has uid at tag 1 and out_type at tag 2, both varints.
    /// </summary>
    public BJNotifyParaPlayerOut() {}
    
    private int _uid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    /// <summary>
    /// An out_type of 0 is not sent and reads back as 0.
    /// </summary>
    private int _out_type = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"out_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int out_type
    {
      get { return _out_type; }
      set { _out_type = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// One player's result at game end. hidden_card is the card the server kept face down until now;
  /// money is the round's win (negative for a loss).
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CBJPlayerResInfo")]
  public partial class CBJPlayerResInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// CBJPlayerResInfo is not sent alone; it is the element type of
    /// BJNotifyParaGameEnd.players_res. All four of its fields are 32-bit ints, unlike the long
    /// money of BJNotifyParaUserAttrChange.
    /// </summary>
    public CBJPlayerResInfo() {}
    
    private int _uid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    /// <summary>
    /// Each loss costs ten bytes on the wire, because a negative int under TwosComplement is
    /// sign-extended to 64 bits. For instance, -100 takes ten bytes while 100 takes one.
    /// </summary>
    private int _money = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int money
    {
      get { return _money; }
      set { _money = value; }
    }
    private int _exp = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int exp
    {
      get { return _exp; }
      set { _exp = value; }
    }
    /// <summary>
    /// Defaults to 0 like the rest, so a card value of 0 is never written.
    /// </summary>
    private int _hidden_card = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"hidden_card", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int hidden_card
    {
      get { return _hidden_card; }
      set { _hidden_card = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BJNotifyParaGameEnd")]
  public partial class BJNotifyParaGameEnd : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// BJNotifyParaGameEnd is a repeated CBJPlayerResInfo at tag 1. Each element is encoded as its
    /// own length-delimited field with key (1 &lt;&lt; 3) | 2 = 10.
    /// </summary>
    public BJNotifyParaGameEnd() {}
    
    /// <summary>
    /// The list is readonly and created with the object, so players_res is never null. protobuf-net
    /// fills it by adding items, so decoding into an instance that already holds entries appends
    /// rather than replaces.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::PbBJRoomMsgPara.CBJPlayerResInfo> _players_res = new global::System.Collections.Generic.List<global::PbBJRoomMsgPara.CBJPlayerResInfo>();
    /// <summary>
    /// No IsRequired or DefaultValue here. An empty list writes nothing, and the getter-only
    /// property depends on the list being created up front.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"players_res", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::PbBJRoomMsgPara.CBJPlayerResInfo> players_res
    {
      get { return _players_res; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BJNotifyParaPlayerEnter")]
  public partial class BJNotifyParaPlayerEnter : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// BJNotifyParaPlayerEnter has the uid of the arriving player at tag 1 and a table snapshot at
    /// tag 2.
    /// </summary>
    public BJNotifyParaPlayerEnter() {}
    
    private int _uid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    /// <summary>
    /// Null when the sender left tag 2 out.
    /// </summary>
    private global::PbBJRoomMsgPara.CBJTableData _table_data = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"table_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::PbBJRoomMsgPara.CBJTableData table_data
    {
      get { return _table_data; }
      set { _table_data = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// reason is a BJ_PLAYER_LEAVE_REASON value, or a server code 50-65 with its own text.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BJNotifyParaPlayerExit")]
  public partial class BJNotifyParaPlayerExit : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// BJNotifyParaPlayerExit has uid, reason and table snapshot at tags 1-3.
    /// </summary>
    public BJNotifyParaPlayerExit() {}
    
    private int _uid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    /// <summary>
    /// A reason of 0 is not written and reads back as 0.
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
    /// Optional nested message; null when absent.
    /// </summary>
    private global::PbBJRoomMsgPara.CBJTableData _table_data = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"table_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::PbBJRoomMsgPara.CBJTableData table_data
    {
      get { return _table_data; }
      set { _table_data = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BJNotifyParaTalkOnTable")]
  public partial class BJNotifyParaTalkOnTable : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// BJNotifyParaTalkOnTable carries a chat item to the table at tags 1-7: the ids of the table,
    /// room, sender and target, then the talk type, an item id and raw bytes.
    /// </summary>
    public BJNotifyParaTalkOnTable() {}
    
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
    /// A dst_uid of 0 is the default and is not sent.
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
    /// chat_type and chat_id default to 0 and are skipped at that value.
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
    /// Raw length-delimited bytes, with no text encoding fixed by the contract. A null array is not
    /// written, and a missing field reads back as null.
    /// </summary>
    private byte[] _chat_message = null;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"chat_message", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] chat_message
    {
      get { return _chat_message; }
      set { _chat_message = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BJNotifyParaUserAttrChange")]
  public partial class BJNotifyParaUserAttrChange : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// BJNotifyParaUserAttrChange has a uid, two 64-bit amounts and a string at tags 1-4.
    /// </summary>
    public BJNotifyParaUserAttrChange() {}
    
    private int _uid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    /// <summary>
    /// Long fields hold amounts past the int range, such as 3,000,000,000. The varint size grows
    /// with magnitude, up to ten bytes.
    /// </summary>
    private long _turn_money = default(long);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"turn_money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long turn_money
    {
      get { return _turn_money; }
      set { _turn_money = value; }
    }
    private long _money = default(long);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long money
    {
      get { return _money; }
      set { _money = value; }
    }
    /// <summary>
    /// The initializer and DefaultValue name the same string, so an unwritten json reads back as
    /// that value instead of null. When it is written, it goes out as UTF-8, length-delimited.
    /// </summary>
    private string _json = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"json", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string json
    {
      get { return _json; }
      set { _json = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BJReqParaGetPlayerGameInfo")]
  public partial class BJReqParaGetPlayerGameInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// BJReqParaGetPlayerGameInfo is a request with a single offset at tag 1. An offset of 0 writes
    /// no field, so the encoded body is empty.
    /// </summary>
    public BJReqParaGetPlayerGameInfo() {}
    
    private int _offset = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"offset", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int offset
    {
      get { return _offset; }
      set { _offset = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BJRespParaGetPlayerGameInfo")]
  public partial class BJRespParaGetPlayerGameInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// BJRespParaGetPlayerGameInfo answers it with a count at tag 1 and a repeated CBJPlayerInfo at
    /// tag 2.
    /// </summary>
    public BJRespParaGetPlayerGameInfo() {}
    
    /// <summary>
    /// player_count is sent as its own field, and nothing in the contract ties it to
    /// player_list.Count.
    /// </summary>
    private int _player_count = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"player_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int player_count
    {
      get { return _player_count; }
      set { _player_count = value; }
    }
    /// <summary>
    /// Created up front and readonly, as in the game-end message, so decoding appends to it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::PbBJRoomMsgPara.CBJPlayerInfo> _player_list = new global::System.Collections.Generic.List<global::PbBJRoomMsgPara.CBJPlayerInfo>();
    [global::ProtoBuf.ProtoMember(2, Name=@"player_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::PbBJRoomMsgPara.CBJPlayerInfo> player_list
    {
      get { return _player_list; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BJReqParaTalkOnTable")]
  public partial class BJReqParaTalkOnTable : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// BJReqParaTalkOnTable is the outgoing form of the table chat, with its own numbering: tid
    /// sits at tag 3 and chat_message at tag 6. Its bytes are therefore not interchangeable with
    /// BJNotifyParaTalkOnTable.
    /// </summary>
    public BJReqParaTalkOnTable() {}
    
    /// <summary>
    /// lid at tag 1 is optional like the rest and skipped at 0.
    /// </summary>
    private int _lid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"lid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int lid
    {
      get { return _lid; }
      set { _lid = value; }
    }
    private int _dst_uid = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"dst_uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int dst_uid
    {
      get { return _dst_uid; }
      set { _dst_uid = value; }
    }
    private int _tid = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"tid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int tid
    {
      get { return _tid; }
      set { _tid = value; }
    }
    private int _chat_type = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"chat_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int chat_type
    {
      get { return _chat_type; }
      set { _chat_type = value; }
    }
    private int _chat_id = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"chat_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int chat_id
    {
      get { return _chat_id; }
      set { _chat_id = value; }
    }
    /// <summary>
    /// Null is skipped on write, so a talk without bytes sends no tag 6.
    /// </summary>
    private byte[] _chat_message = null;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"chat_message", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] chat_message
    {
      get { return _chat_message; }
      set { _chat_message = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BJRespParaTalkOnTable")]
  public partial class BJRespParaTalkOnTable : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// BJRespParaTalkOnTable returns one result code at tag 1. A 0 result is not written, so an
    /// empty body decodes as res 0.
    /// </summary>
    public BJRespParaTalkOnTable() {}
    
    private int _res = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"res", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int res
    {
      get { return _res; }
      set { _res = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BJRespParaGetCard")]
  public partial class BJRespParaGetCard : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// BJRespParaGetCard holds only reserve at tag 1. Its default 0 is skipped, so with reserve 0
    /// the body is empty.
    /// </summary>
    public BJRespParaGetCard() {}
    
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
  
}
