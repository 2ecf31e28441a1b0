/*
 * Defines the protobuf-net message contracts for logging into the hall, finding a table,
 * heartbeats and single broadcast notifications. These come in request/response pairs, except the
 * broadcast, which has no request type. Each class is a plain set of optional fields tagged with
 * wire numbers. The serializer reads those attributes to encode and decode the messages, so the
 * classes hold no logic of their own. Every class also implements IExtensible and keeps fields it
 * does not recognise in a private extension object, so those fields survive a decode and
 * re-encode.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using ProtoBuf.Meta;

namespace PbHallMsgPara
{
    /// <summary>
    /// The tag numbers 1 to 4 are the wire identity of each member. Changing or reusing a number
    /// breaks decoding against a peer that still uses the old layout.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ReqParaLoginHall")]
    public class ReqParaLoginHall : IExtensible
    {
        /// <summary>
        /// Each backing field starts at the value named in its DefaultValue attribute, so a freshly
        /// built message writes none of these members.
        /// </summary>
        private int _uid = default(int);
        private int _terminal_type = default(int);
        private int _version = default(int);
        private string _guid = "";
        /// <summary>
        /// TwosComplement writes the int as a plain varint. Small non-negative values take one or
        /// two bytes, but a negative value such as -1 is sign-extended to 64 bits and takes ten
        /// bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"uid", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int uid
        {
            get { return _uid; }
            set { _uid = value; }
        }
        [ProtoMember(2, IsRequired = false, Name = @"terminal_type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int terminal_type
        {
            get { return _terminal_type; }
            set { _terminal_type = value; }
        }
        [ProtoMember(3, IsRequired = false, Name = @"version", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int version
        {
            get { return _version; }
            set { _version = value; }
        }
        /// <summary>
        /// The DefaultValue here matches the initial value of _guid. A guid left unchanged is
        /// therefore left out of the output and reads back as that same initial value.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"guid", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string guid
        {
            get { return _guid; }
            set { _guid = value; }
        }
        /// <summary>
        /// Holds the unknown fields. It stays null until the serializer or a caller asks for it
        /// with createIfMissing set to true.
        /// </summary>
        private IExtension extensionObject;

        /// <summary>
        /// The explicit interface implementation keeps the extension plumbing off the public
        /// surface. The helper creates the store on demand through the ref parameter; otherwise it
        /// returns the existing store or null.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Response to ReqParaLoginHall. All five members are optional, so a reply that leaves one out
    /// decodes it as zero.
    /// </summary>
    [Serializable, ProtoContract(Name = @"RespParaLoginHall")]
    public class RespParaLoginHall : IExtensible
    {
        private int _is_in_table = default(int);
        private int _game_id = default(int);
        private int _game_serid = default(int);
        private int _tid = default(int);
        private int _server_level = default(int);
        /// <summary>
        /// Zero is the default and is never written. A receiver therefore cannot tell a field sent
        /// as zero from one that was never sent.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"is_in_table", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int is_in_table
        {
            get { return _is_in_table; }
            set { _is_in_table = value; }
        }
        [ProtoMember(2, IsRequired = false, Name = @"game_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int game_id
        {
            get { return _game_id; }
            set { _game_id = value; }
        }
        [ProtoMember(3, IsRequired = false, Name = @"game_serid", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int game_serid
        {
            get { return _game_serid; }
            set { _game_serid = value; }
        }
        [ProtoMember(4, IsRequired = false, Name = @"tid", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int tid
        {
            get { return _tid; }
            set { _tid = value; }
        }
        [ProtoMember(5, IsRequired = false, Name = @"server_level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int server_level
        {
            get { return _server_level; }
            set { _server_level = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Carries game_level and game_id at tags 1 and 2. RespParaFindTable puts the same members at
    /// tags 3 and 4. Tags are scoped to each message, so the different order does no harm, but each
    /// side must keep it when editing.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ReqParaFindTable")]
    public class ReqParaFindTable : IExtensible
    {
        private int _game_level = default(int);
        private int _game_id = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"game_level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int game_level
        {
            get { return _game_level; }
            set { _game_level = value; }
        }
        [ProtoMember(2, IsRequired = false, Name = @"game_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int game_id
        {
            get { return _game_id; }
            set { _game_id = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [Serializable, ProtoContract(Name = @"RespParaFindTable")]
    public class RespParaFindTable : IExtensible
    {
        private int _tid = default(int);
        private int _is_in_table = default(int);
        private int _game_level = default(int);
        private int _game_id = default(int);
        /// <summary>
        /// tid is tag 1 here but tag 4 in RespParaLoginHall. Each contract has its own numbering,
        /// so tags cannot be copied between messages.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"tid", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int tid
        {
            get { return _tid; }
            set { _tid = value; }
        }
        [ProtoMember(2, IsRequired = false, Name = @"is_in_table", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int is_in_table
        {
            get { return _is_in_table; }
            set { _is_in_table = value; }
        }
        [ProtoMember(3, IsRequired = false, Name = @"game_level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int game_level
        {
            get { return _game_level; }
            set { _game_level = value; }
        }
        [ProtoMember(4, IsRequired = false, Name = @"game_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int game_id
        {
            get { return _game_id; }
            set { _game_id = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// The only member is uid. If uid is left at zero it is not written, and the encoded message is
    /// empty.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ReqParaHeartBeat")]
    public class ReqParaHeartBeat : IExtensible
    {
        private int _uid = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"uid", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int uid
        {
            get { return _uid; }
            set { _uid = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Reply to ReqParaHeartBeat. All three members are optional and decode as zero when absent.
    /// </summary>
    [Serializable, ProtoContract(Name = @"RespParaHeartBeat")]
    public class RespParaHeartBeat : IExtensible
    {
        private int _result = default(int);
        private long _server_time = default(long);
        private int _config_version = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"result", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int result
        {
            get { return _result; }
            set { _result = value; }
        }
        /// <summary>
        /// server_time is 64-bit but uses the same varint encoding. Any non-negative long fits in
        /// at most ten bytes, and a negative value always takes the full ten.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"server_time", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long server_time
        {
            get { return _server_time; }
            set { _server_time = value; }
        }
        [ProtoMember(3, IsRequired = false, Name = @"config_version", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int config_version
        {
            get { return _config_version; }
            set { _config_version = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// A notification sent on its own, with no request type paired to it in this set.
    /// </summary>
    [Serializable, ProtoContract(Name = @"NotifyParaBroadcastSingle")]
    public class NotifyParaBroadcastSingle : IExtensible
    {
        private int _type = default(int);
        /// <summary>
        /// message starts as null, which matches DefaultValue(null), so a broadcast without a
        /// payload writes only its type. A reader that finds no tag 2 leaves message null, so
        /// callers must check it before use.
        /// </summary>
        private byte[] _message = null;
        [ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// With DataFormat.Default, the byte array is written as a length-prefixed field and
        /// carried without change.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"message", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public byte[] message
        {
            get { return _message; }
            set { _message = value; }
        }
        private IExtension extensionObject;

        /// <summary>
        /// Same lazy extension store as the other contracts. Unknown tags from a peer with a larger
        /// layout are kept here and written back out on re-encode.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
