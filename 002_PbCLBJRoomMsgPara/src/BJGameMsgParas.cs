/*
 * Declares the protobuf-net message contracts that carry the parameters of one room's requests,
 * responses and notifications: heartbeat, bet, a choice named thirteen, user operations, table
 * chat, and notices for entering, countdown, game start, bets, bet end, a required operation, a
 * performed operation, the banker's cards, game end and exit. Senders create an instance, set its
 * properties and hand it to the serializer, which writes each member under its ProtoMember number.
 * Readers fill the properties back from those numbers and keep any unrecognised fields in the
 * per-instance extension object. CBJPlayerResInfo is shared as the list element of three notices,
 * and CBJTableData is embedded in five.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace PbCLBJRoomMsgPara
{
    /// <summary>
    /// The Name given to ProtoContract and ProtoMember is only the schema name; the wire carries
    /// field numbers and wire types. A class or property can therefore be renamed without affecting
    /// peers, but changing a member number or its data format breaks every peer using the old
    /// layout.
    /// </summary>
    [Serializable, global::ProtoBuf.ProtoContract(Name = @"BJRespParaUserHeartBeat")]
    public class BJRespParaUserHeartBeat : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Starts as null and stays null unless protobuf-net asks for extension storage, which
        /// happens when a message contains field numbers this class does not declare; those fields
        /// are kept here and written again on re-serialisation.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        private int _now_time = default(int);
        /// <summary>
        /// With IsRequired false and a DefaultValue of 0, a now_time of 0 is not written and a
        /// missing field reads back as 0, so a receiver cannot tell "unset" from zero.
        /// TwosComplement means a plain varint, where any negative int takes ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"now_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int now_time
        {
            get { return _now_time; }
            set { _now_time = value; }
        }
        /// <summary>
        /// Passes the field by ref so the library helper can create the storage on the first call
        /// with createIfMissing true and store it back into this instance; with false it returns
        /// whatever is already there, which may be null.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// A single int64 amount; a whole message whose amount is 0 serialises to zero bytes, because
    /// the only member equals its default.
    /// </summary>
    [Serializable, global::ProtoBuf.ProtoContract(Name = @"BJReqParaBet")]
    public class BJReqParaBet : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        private long _bet_money = default(long);
        /// <summary>
        /// Worked encoding: bet_money 500 is written as the tag byte 0x08 (field 1, varint)
        /// followed by 0xF4 0x03, three bytes in all. Because the member is a long, values beyond
        /// the int range survive the round trip; 0 is never written.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"bet_money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(long))]
        public long bet_money
        {
            get { return _bet_money; }
            set { _bet_money = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Its only member, reserve, defaults to 0 and is then omitted, so a default instance still
    /// deserialises on the other side, just from an empty payload.
    /// </summary>
    [Serializable, global::ProtoBuf.ProtoContract(Name = @"BJRespParaBet")]
    public class BJRespParaBet : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        private int _reserve = default(int);
        /// <summary>
        /// Same encoding rules as the other optional int members: a varint under field 1, skipped
        /// when 0.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"reserve", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int reserve
        {
            get { return _reserve; }
            set { _reserve = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Carries one int, thirteen_type; the meaning of its values is not defined in these contracts.
    /// </summary>
    [Serializable, global::ProtoBuf.ProtoContract(Name = @"BJReqParaThirteen")]
    public class BJReqParaThirteen : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        private int _thirteen_type = default(int);
        /// <summary>
        /// A thirteen_type of 0 is indistinguishable from an absent field, so a receiver that
        /// treats 0 as a real choice gets it whether or not the sender set it.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"thirteen_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int thirteen_type
        {
            get { return _thirteen_type; }
            set { _thirteen_type = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Has the same single reserve member under field 1 as BJRespParaBet, so the bytes of the two
    /// are identical; only the type the receiver asks the serializer for decides which one is
    /// produced.
    /// </summary>
    [Serializable, global::ProtoBuf.ProtoContract(Name = @"BJRespParaThirteen")]
    public class BJRespParaThirteen : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        private int _reserve = default(int);
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"reserve", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int reserve
        {
            get { return _reserve; }
            set { _reserve = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Two independent optional ints, opr_type under field 1 and opr_param under field 2; either,
    /// both or neither may be on the wire, and absent ones read as 0.
    /// </summary>
    [Serializable, global::ProtoBuf.ProtoContract(Name = @"BJReqParaUserOpr")]
    public class BJReqParaUserOpr : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        private int _opr_type = default(int);
        private int _opr_param = default(int);
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"opr_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int opr_type
        {
            get { return _opr_type; }
            set { _opr_type = value; }
        }
        /// <summary>
        /// Field 2 is read regardless of opr_type; these contracts do not tie the parameter's
        /// meaning to a particular operation type.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"opr_param", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int opr_param
        {
            get { return _opr_param; }
            set { _opr_param = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Pairs an operation type with an error code; each is omitted on the wire when 0, so a zero
    /// error_code and a missing one read back the same.
    /// </summary>
    [Serializable, global::ProtoBuf.ProtoContract(Name = @"BJRespParaUserOpr")]
    public class BJRespParaUserOpr : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        private int _opr_type = default(int);
        private int _error_code = default(int);
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"opr_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int opr_type
        {
            get { return _opr_type; }
            set { _opr_type = value; }
        }
        /// <summary>
        /// Field number 2 here is error_code, whereas in BJReqParaUserOpr it is opr_param; these
        /// are separate messages, so decoding bytes with the wrong type silently yields the wrong
        /// meaning rather than an error.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int error_code
        {
            get { return _error_code; }
            set { _error_code = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Five optional ints plus a byte payload, in fields 1 through 6; none is required, so a
    /// receiver can get any subset and sees 0 or null for the rest.
    /// </summary>
    [Serializable, global::ProtoBuf.ProtoContract(Name = @"BJReqParaTalkOnTable")]
    public class BJReqParaTalkOnTable : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        private int _lid = default(int);
        private int _dst_uid = default(int);
        private int _tid = default(int);
        private int _chat_type = default(int);
        private int _chat_id = default(int);
        /// <summary>
        /// Starts as null, unlike the list members elsewhere in this file, which are created at
        /// construction.
        /// </summary>
        private byte[] _chat_message = null;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"lid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int lid
        {
            get { return _lid; }
            set { _lid = value; }
        }
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"dst_uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int dst_uid
        {
            get { return _dst_uid; }
            set { _dst_uid = value; }
        }
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = @"tid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int tid
        {
            get { return _tid; }
            set { _tid = value; }
        }
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name = @"chat_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int chat_type
        {
            get { return _chat_type; }
            set { _chat_type = value; }
        }
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name = @"chat_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int chat_id
        {
            get { return _chat_id; }
            set { _chat_id = value; }
        }
        /// <summary>
        /// Written as a length-prefixed bytes field. A null array is not written, and a message
        /// without field 6 leaves the property null, so readers must handle null. The setter stores
        /// the caller's array reference itself, so later changes to that array show through this
        /// property.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name = @"chat_message", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public byte[] chat_message
        {
            get { return _chat_message; }
            set { _chat_message = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// A single result int, omitted when 0.
    /// </summary>
    [Serializable, global::ProtoBuf.ProtoContract(Name = @"BJRespParaTalkOnTable")]
    public class BJRespParaTalkOnTable : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        private int _res = default(int);
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"res", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int res
        {
            get { return _res; }
            set { _res = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Links a uid with an optional embedded CBJTableData.
    /// </summary>
    [Serializable, global::ProtoBuf.ProtoContract(Name = @"BJNotifyParaPlayerEnter")]
    public class BJNotifyParaPlayerEnter : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        private int _uid = default(int);
        private CBJTableData _table_data = null;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int uid
        {
            get { return _uid; }
            set { _uid = value; }
        }
        /// <summary>
        /// An embedded message is written as a length-prefixed sub-message under its field number.
        /// A null table_data is not written, and when the field is absent the property stays null,
        /// so every reader of this and the other table_data members must check for null before use.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"table_data", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public CBJTableData table_data
        {
            get { return _table_data; }
            set { _table_data = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// A single int under field 1; like the other ints here it is a varint and is omitted when 0.
    /// </summary>
    [Serializable, global::ProtoBuf.ProtoContract(Name = @"BJNotifyParaCountDown")]
    public class BJNotifyParaCountDown : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        private int _start_count_down_time = default(int);
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"start_count_down_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int start_count_down_time
        {
            get { return _start_count_down_time; }
            set { _start_count_down_time = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Combines a ticket, a countdown value and a table snapshot; the countdown member uses the
    /// same name and encoding as in BJNotifyParaCountDown but sits under field 2 here, not field 1.
    /// </summary>
    [Serializable, global::ProtoBuf.ProtoContract(Name = @"BJNotifyParaGameStart")]
    public class BJNotifyParaGameStart : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        private int _ticket = default(int);
        private int _start_count_down_time = default(int);
        private CBJTableData _table_data = null;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"ticket", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int ticket
        {
            get { return _ticket; }
            set { _ticket = value; }
        }
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"start_count_down_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int start_count_down_time
        {
            get { return _start_count_down_time; }
            set { _start_count_down_time = value; }
        }
        /// <summary>
        /// Field 3 here; table_data's number differs between contracts (2 in the enter, bet-end and
        /// player-enter notices, 3 here and in exit, 4 in need-operation), so the numbers must not
        /// be copied from one class to another.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = @"table_data", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public CBJTableData table_data
        {
            get { return _table_data; }
            set { _table_data = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Pairs a uid with an int64 amount, the same amount encoding as BJReqParaBet but under field 2
    /// instead of field 1.
    /// </summary>
    [Serializable, global::ProtoBuf.ProtoContract(Name = @"BJNotifyParaPlayerBet")]
    public class BJNotifyParaPlayerBet : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        private int _uid = default(int);
        private long _bet_money = default(long);
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int uid
        {
            get { return _uid; }
            set { _uid = value; }
        }
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"bet_money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(long))]
        public long bet_money
        {
            get { return _bet_money; }
            set { _bet_money = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Holds a list of per-player results and a table snapshot.
    /// </summary>
    [Serializable, global::ProtoBuf.ProtoContract(Name = @"BJNotifyParaBetEnd")]
    public class BJNotifyParaBetEnd : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// The list is created with the object and has no setter, so it is never null; protobuf-net
        /// fills it through the getter by adding items. Deserialising into an instance that already
        /// has entries therefore appends to them instead of replacing them.
        /// </summary>
        private readonly List<CBJPlayerResInfo> _players_thirteen_res = new List<CBJPlayerResInfo>();
        private CBJTableData _table_data = null;
        /// <summary>
        /// A repeated sub-message: each element is written as its own tagged, length-prefixed entry
        /// in list order, and an empty list writes nothing, so a receiver sees an empty list, not
        /// null.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, Name = @"players_thirteen_res", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<CBJPlayerResInfo> players_thirteen_res
        {
            get { return _players_thirteen_res; }
        }

        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"table_data", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public CBJTableData table_data
        {
            get { return _table_data; }
            set { _table_data = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Four optional members: a uid, a seat id, an operation parameter and a table snapshot under
    /// field 4.
    /// </summary>
    [Serializable, global::ProtoBuf.ProtoContract(Name = @"BJNotifyParaPlayerNeedOpr")]
    public class BJNotifyParaPlayerNeedOpr : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        private int _uid = default(int);
        private int _seat_id = default(int);
        private int _opr_param = default(int);
        private CBJTableData _table_data = null;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int uid
        {
            get { return _uid; }
            set { _uid = value; }
        }
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"seat_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int seat_id
        {
            get { return _seat_id; }
            set { _seat_id = value; }
        }
        /// <summary>
        /// opr_param is field 3 in this message, field 2 in BJReqParaUserOpr and field 6 in
        /// BJNotifyParaPlayerOpr; only the number matters on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = @"opr_param", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int opr_param
        {
            get { return _opr_param; }
            set { _opr_param = value; }
        }
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name = @"table_data", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public CBJTableData table_data
        {
            get { return _table_data; }
            set { _table_data = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// The widest contract here, with ten members: scalar ints, a bool, three int64 amounts and two
    /// int lists with the suffixes s1 and s2, each list paired with an amount of the same suffix.
    /// </summary>
    [Serializable, global::ProtoBuf.ProtoContract(Name = @"BJNotifyParaPlayerOpr")]
    public class BJNotifyParaPlayerOpr : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        private int _uid = default(int);
        private int _opr_type = default(int);
        private int _new_card = default(int);
        /// <summary>
        /// Written as a varint 0 or 1 under field 4; false is the default and is therefore omitted.
        /// </summary>
        private bool _is_explosion = default(bool);
        private long _opr_money = default(long);
        private int _opr_param = default(int);
        /// <summary>
        /// Both lists are readonly and pre-created, so they are never null and only ever grow
        /// through Add during deserialisation.
        /// </summary>
        private readonly List<int> _card_char_array_s1 = new List<int>();
        private readonly List<int> _card_char_array_s2 = new List<int>();
        private long _bet_money_s1 = default(long);
        private long _bet_money_s2 = default(long);
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int uid
        {
            get { return _uid; }
            set { _uid = value; }
        }
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"opr_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int opr_type
        {
            get { return _opr_type; }
            set { _opr_type = value; }
        }
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = @"new_card", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int new_card
        {
            get { return _new_card; }
            set { _new_card = value; }
        }
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name = @"is_explosion", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(default(bool))]
        public bool is_explosion
        {
            get { return _is_explosion; }
            set { _is_explosion = value; }
        }
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name = @"opr_money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(long))]
        public long opr_money
        {
            get { return _opr_money; }
            set { _opr_money = value; }
        }
        [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name = @"opr_param", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int opr_param
        {
            get { return _opr_param; }
            set { _opr_param = value; }
        }
        /// <summary>
        /// No IsPacked is set, so each element is written with its own tag. Example: [3, 10]
        /// becomes 0x38 0x03 0x38 0x0A, four bytes. A negative element costs eleven bytes, the tag
        /// plus a ten-byte varint.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(7, Name = @"card_char_array_s1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> card_char_array_s1
        {
            get { return _card_char_array_s1; }
        }

        [global::ProtoBuf.ProtoMemberAttribute(8, Name = @"card_char_array_s2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> card_char_array_s2
        {
            get { return _card_char_array_s2; }
        }

        /// <summary>
        /// The amount paired with card_char_array_s1; the s2 amount follows under field 10, and
        /// both are omitted when 0.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = false, Name = @"bet_money_s1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(long))]
        public long bet_money_s1
        {
            get { return _bet_money_s1; }
            set { _bet_money_s1 = value; }
        }
        [global::ProtoBuf.ProtoMemberAttribute(10, IsRequired = false, Name = @"bet_money_s2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(long))]
        public long bet_money_s2
        {
            get { return _bet_money_s2; }
            set { _bet_money_s2 = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Carries an int list, a bool and a list of CBJPlayerResInfo, under fields 1 to 3.
    /// </summary>
    [Serializable, global::ProtoBuf.ProtoContract(Name = @"BJNotifyParaBankerCard")]
    public class BJNotifyParaBankerCard : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        private readonly List<int> _card_char_array = new List<int>();
        private bool _is_explosion = default(bool);
        /// <summary>
        /// Another pre-created, setter-less list of the shared CBJPlayerResInfo type; the same
        /// element class serves here, in BJNotifyParaBetEnd and in BJNotifyParaGameEnd.
        /// </summary>
        private readonly List<CBJPlayerResInfo> _players_insurance_res = new List<CBJPlayerResInfo>();
        [global::ProtoBuf.ProtoMemberAttribute(1, Name = @"card_char_array", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> card_char_array
        {
            get { return _card_char_array; }
        }

        /// <summary>
        /// Same bool encoding as BJNotifyParaPlayerOpr.is_explosion, but under field 2 rather than
        /// field 4.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"is_explosion", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(default(bool))]
        public bool is_explosion
        {
            get { return _is_explosion; }
            set { _is_explosion = value; }
        }
        [global::ProtoBuf.ProtoMemberAttribute(3, Name = @"players_insurance_res", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<CBJPlayerResInfo> players_insurance_res
        {
            get { return _players_insurance_res; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// The shared per-player record: a uid, three int64 amounts and two int values. Because the
    /// same class appears in three different notice lists, adding or renumbering a member here
    /// changes the wire layout of all three.
    /// </summary>
    [Serializable, global::ProtoBuf.ProtoContract(Name = @"CBJPlayerResInfo")]
    public class CBJPlayerResInfo : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        private int _uid = default(int);
        private long _money = default(long);
        private long _turn_money = default(long);
        private long _bet_turn_money = default(long);
        private int _exp = default(int);
        private int _turn_exp = default(int);
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int uid
        {
            get { return _uid; }
            set { _uid = value; }
        }
        /// <summary>
        /// money, turn_money and bet_turn_money are all int64 varints under fields 2 to 4; each is
        /// omitted when 0, and negative values are accepted and cost ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(long))]
        public long money
        {
            get { return _money; }
            set { _money = value; }
        }
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = @"turn_money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(long))]
        public long turn_money
        {
            get { return _turn_money; }
            set { _turn_money = value; }
        }
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name = @"bet_turn_money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(long))]
        public long bet_turn_money
        {
            get { return _bet_turn_money; }
            set { _bet_turn_money = value; }
        }
        /// <summary>
        /// exp and turn_exp are int32 rather than int64, so values outside the int range cannot be
        /// carried in them.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name = @"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int exp
        {
            get { return _exp; }
            set { _exp = value; }
        }
        [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name = @"turn_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int turn_exp
        {
            get { return _turn_exp; }
            set { _turn_exp = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Only a list of per-player results; an empty list produces an empty message, which still
    /// deserialises into an instance with an empty, non-null players_res.
    /// </summary>
    [Serializable, global::ProtoBuf.ProtoContract(Name = @"BJNotifyParaGameEnd")]
    public class BJNotifyParaGameEnd : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        private readonly List<CBJPlayerResInfo> _players_res = new List<CBJPlayerResInfo>();
        [global::ProtoBuf.ProtoMemberAttribute(1, Name = @"players_res", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<CBJPlayerResInfo> players_res
        {
            get { return _players_res; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// A uid, a reason code and an optional table snapshot under field 3; a reason of 0 is not
    /// written and reads back as 0.
    /// </summary>
    [Serializable, global::ProtoBuf.ProtoContract(Name = @"BJNotifyParaPlayerExit")]
    public class BJNotifyParaPlayerExit : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        private int _uid = default(int);
        private int _reason = default(int);
        private CBJTableData _table_data = null;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int uid
        {
            get { return _uid; }
            set { _uid = value; }
        }
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"reason", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int reason
        {
            get { return _reason; }
            set { _reason = value; }
        }
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = @"table_data", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public CBJTableData table_data
        {
            get { return _table_data; }
            set { _table_data = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
