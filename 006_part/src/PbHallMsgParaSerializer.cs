/// <summary>
/// Turns seven fixed message types to and from the protobuf wire format through hand-written
/// routines, with no reflection. The base TypeModel first asks GetKeyImpl for a key, which is the
/// type's index in knownTypes, and then calls Serialize or Deserialize with that key. Those two
/// methods switch on the key to reach the matching static Write or Read overload. Each Write emits
/// only fields whose values differ from the default, in ascending field number, and then appends
/// any stored unknown fields. Each Read creates the target on demand, loops over field headers
/// until the reader reports none, and keeps unrecognised fields as extension data so they survive a
/// round trip.
/// </summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
public sealed class @PbHallMsgParaSerializer : global::ProtoBuf.Meta.TypeModel {
    /// <summary>
    /// A type's position in this array is its integer key, and the case labels in Serialize and
    /// Deserialize assume this exact order. For example, ReqParaLoginHall at index 3 must stay
    /// paired with case 3. Inserting or reordering an entry without renumbering both switches would
    /// send a value to the wrong Write or Read and fail at the cast.
    /// </summary>
    private static readonly global::System.Type[] knownTypes = new global::System.Type[] {
            typeof(global::PbHallMsgPara.NotifyParaBroadcastSingle)
            , typeof(global::PbHallMsgPara.ReqParaFindTable)
            , typeof(global::PbHallMsgPara.ReqParaHeartBeat)
            , typeof(global::PbHallMsgPara.ReqParaLoginHall)
            , typeof(global::PbHallMsgPara.RespParaFindTable)
            , typeof(global::PbHallMsgPara.RespParaHeartBeat)
            , typeof(global::PbHallMsgPara.RespParaLoginHall)
    };
	/// <summary>
	/// Writes type as field 1 and message as field 2, then appends the unknown fields. The receiver
	/// of obj must not be null, because GetType is called on it first.
	/// </summary>
	private static void Write(global::PbHallMsgPara.NotifyParaBroadcastSingle obj, global::ProtoBuf.ProtoWriter dest) {
		// The check compares the runtime type exactly, so a subclass is rejected by
		// ThrowUnexpectedSubtype rather than written with only the base fields.
		if (((object)obj).GetType() != typeof(global::PbHallMsgPara.NotifyParaBroadcastSingle)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PbHallMsgPara.NotifyParaBroadcastSingle), ((object)obj).GetType());
		int num;
		byte[] buffer;
		// A zero type is omitted and reads back as zero on a fresh object. A value of 5 is written
		// as the header byte 0x08 (field 1 shifted left three bits, varint wire type 0) followed
		// by 0x05.
		if((num = obj.@type) != default(int)) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest); 
			global::ProtoBuf.ProtoWriter.WriteInt32(num, dest); }
		// Only a null array is skipped, so a non-null empty array is still written as field 2 with
		// length zero.
		if((buffer = obj.@message) != null) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest); 
			global::ProtoBuf.ProtoWriter.WriteBytes(buffer, dest); }
		// This comes after the known fields, so any fields captured by an earlier Read are written
		// back unchanged after them.
		global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
	}
	/// <summary>
	/// obj may be null when the caller has no instance to merge into. In that case the object is
	/// created on the first field seen, or after the loop if there are no fields. The loop ends
	/// when ReadFieldHeader returns 0, which marks the end of the message.
	/// </summary>
	private static global::PbHallMsgPara.NotifyParaBroadcastSingle Read(global::PbHallMsgPara.NotifyParaBroadcastSingle obj, global::ProtoBuf.ProtoReader source) {
		int num;
		byte[] buffer;
		while ((num = source.ReadFieldHeader()) > 0) {
			switch (num) {
			    case 1: if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PbHallMsgPara.NotifyParaBroadcastSingle(), source); obj.@type = source.ReadInt32(); break;
			// AppendBytes receives the current message array, so merging into an instance that
			// already holds bytes combines them with the new data rather than discarding them. The
			// field is assigned only when the result is non-null.
			case 2: if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PbHallMsgPara.NotifyParaBroadcastSingle(), source); if((buffer = global::ProtoBuf.ProtoReader.AppendBytes(obj.@message, source)) != null) { obj.@message = buffer; } break;
				// A field number not handled above is stored on obj as extension data. The
				// matching Write later emits it again through AppendExtensionData.
				default: if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PbHallMsgPara.NotifyParaBroadcastSingle(), source); source.AppendExtensionData(obj); break;
			}
		}
		// An empty input still yields a new default instance, so this method does not return null.
		if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PbHallMsgPara.NotifyParaBroadcastSingle(), source);
		return obj;
	}

    /// <summary>
    /// game_level is written as field 1 and game_id as field 2, and a zero value is left out. For
    /// example, game_level 0 and game_id 7 produce only the header 0x10 (field 2, varint) followed
    /// by 0x07.
    /// </summary>
    private static void Write(global::PbHallMsgPara.ReqParaFindTable obj, global::ProtoBuf.ProtoWriter dest) {
		if (((object)obj).GetType() != typeof(global::PbHallMsgPara.ReqParaFindTable)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PbHallMsgPara.ReqParaFindTable), ((object)obj).GetType());
		int num;
        if((num = obj.@game_level) != default(int)) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(num, dest); }
        if((num = obj.@game_id) != default(int)) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(num, dest); }
		global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
	}
	/// <summary>
	/// If a field number appears more than once in the stream, each occurrence overwrites the
	/// value, so the last one wins.
	/// </summary>
	private static global::PbHallMsgPara.ReqParaFindTable Read(global::PbHallMsgPara.ReqParaFindTable obj, global::ProtoBuf.ProtoReader source) {
		int num;
        while ((num = source.ReadFieldHeader()) > 0) {
			switch (num) {
			    case 1: if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PbHallMsgPara.ReqParaFindTable(), source); num = source.ReadInt32(); obj.@game_level = num; break;
                case 2: if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PbHallMsgPara.ReqParaFindTable(), source); num = source.ReadInt32(); obj.@game_id = num; break;
				default: if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PbHallMsgPara.ReqParaFindTable(), source); source.AppendExtensionData(obj); break;
			}
		}
		if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PbHallMsgPara.ReqParaFindTable(), source);
		return obj;
	}

    /// <summary>
    /// This message has a single known field. When uid is 0, only any stored extension data is
    /// written, which can mean an empty message.
    /// </summary>
    private static void Write(global::PbHallMsgPara.ReqParaHeartBeat obj, global::ProtoBuf.ProtoWriter dest) {
		if (((object)obj).GetType() != typeof(global::PbHallMsgPara.ReqParaHeartBeat)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PbHallMsgPara.ReqParaHeartBeat), ((object)obj).GetType());
		int num;
        // A negative uid is non-zero and is written. As a negative 32-bit varint it takes the full
        // ten-byte encoding.
        if((num = obj.@uid) != default(int)) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(num, dest); }
		global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
	}
	/// <summary>
	/// Reads uid from field 1 and keeps every other field as extension data. With no input at all
	/// it returns a new instance whose uid is 0.
	/// </summary>
	private static global::PbHallMsgPara.ReqParaHeartBeat Read(global::PbHallMsgPara.ReqParaHeartBeat obj, global::ProtoBuf.ProtoReader source) {
		int num;
        while ((num = source.ReadFieldHeader()) > 0) {
			switch (num) {
			    case 1: if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PbHallMsgPara.ReqParaHeartBeat(), source); num = source.ReadInt32(); obj.@uid = num; break;
				default: if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PbHallMsgPara.ReqParaHeartBeat(), source); source.AppendExtensionData(obj); break;
			}
		}
		if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PbHallMsgPara.ReqParaHeartBeat(), source);
		return obj;
	}

    /// <summary>
    /// The three int fields 1 to 3 use varint encoding and guid uses length-delimited field 4. Each
    /// is skipped when it holds its default value.
    /// </summary>
    private static void Write(global::PbHallMsgPara.ReqParaLoginHall obj, global::ProtoBuf.ProtoWriter dest) {
		if (((object)obj).GetType() != typeof(global::PbHallMsgPara.ReqParaLoginHall)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PbHallMsgPara.ReqParaLoginHall), ((object)obj).GetType());
		int num;
		string str;
        if((num = obj.@uid) != default(int)) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(num, dest); }
        if((num = obj.@terminal_type) != default(int)) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(num, dest); }
        if((num = obj.@version) != default(int)) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(num, dest); }
        // Both null and the empty string are skipped, so after a round trip the receiver cannot
        // tell them apart. A fresh instance keeps whatever guid its constructor set.
        if((str = obj.@guid) != null && !string.Equals(str, "")) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.ProtoWriter.WriteString(str, dest); }
		global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
	}
	/// <summary>
	/// Reads the three ints and the guid string from fields 1 to 4. Any other field numbers are
	/// kept as extension data.
	/// </summary>
	private static global::PbHallMsgPara.ReqParaLoginHall Read(global::PbHallMsgPara.ReqParaLoginHall obj, global::ProtoBuf.ProtoReader source) {
		int num;
		string str;
        while ((num = source.ReadFieldHeader()) > 0) {
			switch (num) {
			    case 1: if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PbHallMsgPara.ReqParaLoginHall(), source); num = source.ReadInt32(); obj.@uid = num; break;
                case 2: if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PbHallMsgPara.ReqParaLoginHall(), source); num = source.ReadInt32(); obj.@terminal_type = num; break;
                case 3: if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PbHallMsgPara.ReqParaLoginHall(), source); num = source.ReadInt32(); obj.@version = num; break;
                // The null check leaves the existing guid in place if the reader yields no string.
                case 4: if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PbHallMsgPara.ReqParaLoginHall(), source); str = source.ReadString(); if(str != null) obj.@guid = str; break;
                default: if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PbHallMsgPara.ReqParaLoginHall(), source); source.AppendExtensionData(obj); break;
			}
		}
		if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PbHallMsgPara.ReqParaLoginHall(), source);
		return obj;
	}

    /// <summary>
    /// The field numbers here differ from ReqParaFindTable: game_level is field 3 and game_id is
    /// field 4, not 1 and 2. The two types are therefore not wire-compatible with each other.
    /// </summary>
    private static void Write(global::PbHallMsgPara.RespParaFindTable obj, global::ProtoBuf.ProtoWriter dest) {
		if (((object)obj).GetType() != typeof(global::PbHallMsgPara.RespParaFindTable)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PbHallMsgPara.RespParaFindTable), ((object)obj).GetType());
		int num;
        if((num = obj.@tid) != default(int)) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(num, dest); }
        // is_in_table is an int, not a bool, so any non-zero value is written as is and read back
        // unchanged.
        if((num = obj.@is_in_table) != default(int)) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(num, dest); }
        if((num = obj.@game_level) != default(int)) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(num, dest); }
        if((num = obj.@game_id) != default(int)) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(num, dest); }
		global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
	}
	/// <summary>
	/// Reads tid, is_in_table, game_level and game_id from fields 1 to 4 into the same int
	/// variable. A missing field keeps its current value.
	/// </summary>
	private static global::PbHallMsgPara.RespParaFindTable Read(global::PbHallMsgPara.RespParaFindTable obj, global::ProtoBuf.ProtoReader source) {
		int num;
        while ((num = source.ReadFieldHeader()) > 0) {
			switch (num) {
			    case 1: if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PbHallMsgPara.RespParaFindTable(), source); num = source.ReadInt32(); obj.@tid = num; break;
                case 2: if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PbHallMsgPara.RespParaFindTable(), source); num = source.ReadInt32(); obj.@is_in_table = num; break;
                case 3: if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PbHallMsgPara.RespParaFindTable(), source); num = source.ReadInt32(); obj.@game_level = num; break;
                case 4: if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PbHallMsgPara.RespParaFindTable(), source); num = source.ReadInt32(); obj.@game_id = num; break;
                default: if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PbHallMsgPara.RespParaFindTable(), source); source.AppendExtensionData(obj); break;
			}
		}
		if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PbHallMsgPara.RespParaFindTable(), source);
		return obj;
	}

    /// <summary>
    /// Mixes 32-bit and 64-bit fields. Field 2 holds a long, so it uses WriteInt64 while fields 1
    /// and 3 use WriteInt32.
    /// </summary>
    private static void Write(global::PbHallMsgPara.RespParaHeartBeat obj, global::ProtoBuf.ProtoWriter dest) {
		if (((object)obj).GetType() != typeof(global::PbHallMsgPara.RespParaHeartBeat)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PbHallMsgPara.RespParaHeartBeat), ((object)obj).GetType());
		int num;
		long l;
        if((num = obj.@result) != default(int)) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(num, dest); }
        // The comparison is against default(long), so a server_time of 0 is omitted like the int
        // fields.
        if((l = obj.@server_time) != default(long)) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt64(l, dest); }
        if((num = obj.@config_version) != default(int)) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(num, dest); }
		global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
	}
	/// <summary>
	/// num holds both the field number and the int values, while the separate long l carries
	/// server_time. This keeps the 64-bit value from being narrowed through an int.
	/// </summary>
	private static global::PbHallMsgPara.RespParaHeartBeat Read(global::PbHallMsgPara.RespParaHeartBeat obj, global::ProtoBuf.ProtoReader source) {
		int num;
		long l;
        while ((num = source.ReadFieldHeader()) > 0) {
			switch (num) {
			    case 1: if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PbHallMsgPara.RespParaHeartBeat(), source); num = source.ReadInt32(); obj.@result = num; break;
                // ReadInt64 matches the WriteInt64 call on the write side. Reading field 2 with
                // ReadInt32 would break on values outside the int range.
                case 2: if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PbHallMsgPara.RespParaHeartBeat(), source); l = source.ReadInt64(); obj.@server_time = l; break;
                case 3: if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PbHallMsgPara.RespParaHeartBeat(), source); num = source.ReadInt32(); obj.@config_version = num; break;
                default: if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PbHallMsgPara.RespParaHeartBeat(), source); source.AppendExtensionData(obj); break;
			}
		}
		if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PbHallMsgPara.RespParaHeartBeat(), source);
		return obj;
	}

    /// <summary>
    /// Writes five int fields numbered 1 to 5, in the order is_in_table, game_id, game_serid, tid,
    /// server_level. Each is skipped when it is zero.
    /// </summary>
    private static void Write(global::PbHallMsgPara.RespParaLoginHall obj, global::ProtoBuf.ProtoWriter dest) {
		if (((object)obj).GetType() != typeof(global::PbHallMsgPara.RespParaLoginHall)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PbHallMsgPara.RespParaLoginHall), ((object)obj).GetType());
		int num;
        if((num = obj.@is_in_table) != default(int)) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(num, dest); }
        if((num = obj.@game_id) != default(int)) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(num, dest); }
        if((num = obj.@game_serid) != default(int)) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(num, dest); }
        if((num = obj.@tid) != default(int)) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(num, dest); }
        if((num = obj.@server_level) != default(int)) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(num, dest); }
		global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
	}
	/// <summary>
	/// Each case maps one field number to one member. A new field needs a case here and a matching
	/// write in the method above, under the same number.
	/// </summary>
	private static global::PbHallMsgPara.RespParaLoginHall Read(global::PbHallMsgPara.RespParaLoginHall obj, global::ProtoBuf.ProtoReader source) {
		int num;
        while ((num = source.ReadFieldHeader()) > 0) {
			switch (num) {
			    case 1: if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PbHallMsgPara.RespParaLoginHall(), source); num = source.ReadInt32(); obj.@is_in_table = num; break;
                case 2: if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PbHallMsgPara.RespParaLoginHall(), source); num = source.ReadInt32(); obj.@game_id = num; break;
                case 3: if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PbHallMsgPara.RespParaLoginHall(), source); num = source.ReadInt32(); obj.@game_serid = num; break;
                case 4: if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PbHallMsgPara.RespParaLoginHall(), source); num = source.ReadInt32(); obj.@tid = num; break;
                case 5: if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PbHallMsgPara.RespParaLoginHall(), source); num = source.ReadInt32(); obj.@server_level = num; break;
                default: if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PbHallMsgPara.RespParaLoginHall(), source); source.AppendExtensionData(obj); break;
			}
		}
		if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PbHallMsgPara.RespParaLoginHall(), source);
		return obj;
	}


	/// <summary>
	/// Array.IndexOf uses exact type equality, so an unregistered type, including a subclass of a
	/// registered one, gets -1. That key then falls to the default branch of both switches.
	/// </summary>
	protected override int GetKeyImpl(global::System.Type type) {
        return global::System.Array.IndexOf(knownTypes, type);
	}
	/// <summary>
	/// Serialize receives value as object and casts it to the type for the key. With an unknown
	/// key, the default branch writes nothing and raises no error.
	/// </summary>
	protected override void Serialize(int key, object value, global::ProtoBuf.ProtoWriter dest) {
		switch(key) {
			case 0: Write((global::PbHallMsgPara.NotifyParaBroadcastSingle)value, dest); break;

            case 1: Write((global::PbHallMsgPara.ReqParaFindTable)value, dest); break;

            case 2: Write((global::PbHallMsgPara.ReqParaHeartBeat)value, dest); break;

            case 3: Write((global::PbHallMsgPara.ReqParaLoginHall)value, dest); break;

            case 4: Write((global::PbHallMsgPara.RespParaFindTable)value, dest); break;

            case 5: Write((global::PbHallMsgPara.RespParaHeartBeat)value, dest); break;

            case 6: Write((global::PbHallMsgPara.RespParaLoginHall)value, dest); break;

			default: break;
		}
	}
	/// <summary>
	/// value is the instance to merge into, or null. The matching Read creates a new object when it
	/// is null. An unknown key returns null without reading anything from source.
	/// </summary>
	protected override object Deserialize(int key, object value, global::ProtoBuf.ProtoReader source) {
		switch(key) {
		    case 0: return Read((global::PbHallMsgPara.NotifyParaBroadcastSingle)value, source);

            case 1: return Read((global::PbHallMsgPara.ReqParaFindTable)value, source);

            case 2: return Read((global::PbHallMsgPara.ReqParaHeartBeat)value, source);

            case 3: return Read((global::PbHallMsgPara.ReqParaLoginHall)value, source);

            case 4: return Read((global::PbHallMsgPara.RespParaFindTable)value, source);

            case 5: return Read((global::PbHallMsgPara.RespParaHeartBeat)value, source);

            case 6: return Read((global::PbHallMsgPara.RespParaLoginHall)value, source);

			default: return null;
		}
	}
}
