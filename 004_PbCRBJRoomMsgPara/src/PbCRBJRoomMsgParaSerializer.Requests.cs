/*
 * Converts a set of room request messages, and one attribute-change notification, to and from
 * protobuf wire format using protobuf-net's ProtoWriter and ProtoReader. Each Write first rejects
 * any object whose runtime type is not exactly the declared type. It then emits each field whose
 * value differs from the default, tagged with its field number and wire type, and finally re-emits
 * any unknown fields kept on the object. Each Read loops over field headers until the reader
 * reports the end of the message, creating the target object only when it is first needed and
 * routing unknown field numbers into extension data. A Write and its Read agree on field numbers
 * and value types, so a round trip restores every non-default value.
 */
using System;
using ProtoBuf.Meta;
using global::System.Globalization;

public sealed partial class PbCRBJRoomMsgParaSerializer : TypeModel
{
    /// <summary>
    /// Merges stream values into obj when one is passed in, so fields absent from the stream keep
    /// their current values; with a null obj a new instance is built.
    /// </summary>
    private static PbCRBJRoomMsgPara.BJNotifyParaUserAttrChange Read(PbCRBJRoomMsgPara.BJNotifyParaUserAttrChange obj, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        // ReadFieldHeader yields the next field number and 0 at the end of the current message,
        // which ends the loop; a body holding fields 1 and 3 runs exactly two iterations.
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    // The object is created inside each case because any field may arrive first;
                    // NoteObject registers the new instance with the reader so its reference
                    // tracking can resolve it.
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new PbCRBJRoomMsgPara.BJNotifyParaUserAttrChange(), reader);
                    // uid is decoded as a varint into a 32-bit int; a later duplicate of field 1
                    // simply overwrites the earlier value.
                    obj.uid = reader.ReadInt32();
                    break;
                case 2:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new PbCRBJRoomMsgPara.BJNotifyParaUserAttrChange(), reader);
                    // turn_money and money are both 64-bit, so they are read with ReadInt64;
                    // reading them as 32-bit would truncate large balances.
                    obj.turn_money = reader.ReadInt64();
                    break;
                case 3:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new PbCRBJRoomMsgPara.BJNotifyParaUserAttrChange(), reader);
                    obj.money = reader.ReadInt64();
                    break;
                case 4:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new PbCRBJRoomMsgPara.BJNotifyParaUserAttrChange(), reader);
                    {
                        // The string is staged in a local so the null check below can run before
                        // obj.json is touched.
                        string __x = reader.ReadString();
                        // Assignment happens only for a non-null result, so a null can never
                        // overwrite a json value already on a passed-in object.
                        if(__x != null) obj.json = __x;
                    }
                    break;
                default:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new PbCRBJRoomMsgPara.BJNotifyParaUserAttrChange(), reader);
                    // Any field number other than 1 to 4 is kept on obj as extension data instead
                    // of being dropped, so its bytes are not lost when the object is read.
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        // Covers an empty message body, where the loop never runs: the caller still receives a
        // fresh instance, never null.
        if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new PbCRBJRoomMsgPara.BJNotifyParaUserAttrChange(), reader);
        return obj;
    }

    /// <summary>
    /// Serializes the single reserve field; a zero value produces no output apart from any stored
    /// extension data.
    /// </summary>
    private static void Write(PbCRBJRoomMsgPara.BJReqParaChangeRoom obj, global::ProtoBuf.ProtoWriter writer)
    {
        // Only the exact type is accepted; a subclass instance goes to ThrowUnexpectedSubtype
        // instead of being written with just the base type's fields.
        if (obj.GetType() != typeof(PbCRBJRoomMsgPara.BJReqParaChangeRoom)) ThrowUnexpectedSubtype(typeof(PbCRBJRoomMsgPara.BJReqParaChangeRoom), obj.GetType());
        {
            int __value = obj.reserve;
            // Zero is the default and is skipped, so reserve = 0 writes nothing and the reader
            // leaves the default 0, which gives the same value after a round trip.
            if((__value != default(int)))
            {
                // The protobuf key packs field number and wire type as (field << 3) | type, so
                // field 1 with Variant (0) is written as key 8.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                // Per protobuf varint encoding, a negative int such as -1 is sign-extended and
                // takes ten bytes, while small positive values take one.
                global::ProtoBuf.ProtoWriter.WriteInt32(__value, writer);
            }
        }
        // Extension data comes last, after the known fields, so unknown fields captured by a Read
        // are written back after the fields this code knows.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads field 1 into reserve; every other field number is preserved as extension data.
    /// </summary>
    private static PbCRBJRoomMsgPara.BJReqParaChangeRoom Read(PbCRBJRoomMsgPara.BJReqParaChangeRoom obj, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new PbCRBJRoomMsgPara.BJReqParaChangeRoom(), reader);
                    obj.reserve = reader.ReadInt32();
                    break;
                default:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new PbCRBJRoomMsgPara.BJReqParaChangeRoom(), reader);
                    // Unknown fields land in extension data, which the matching Write appends
                    // again at the end of its output.
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        // An empty body with no incoming object still yields a new object rather than null.
        if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new PbCRBJRoomMsgPara.BJReqParaChangeRoom(), reader);
        return obj;
    }

    /// <summary>
    /// Same single-field layout as the change-room request: reserve as field 1, skipped when zero.
    /// </summary>
    private static void Write(PbCRBJRoomMsgPara.BJReqParaFetchRoom obj, global::ProtoBuf.ProtoWriter writer)
    {
        // Exact-type guard; a derived instance is rejected rather than serialized partially.
        if (obj.GetType() != typeof(PbCRBJRoomMsgPara.BJReqParaFetchRoom)) ThrowUnexpectedSubtype(typeof(PbCRBJRoomMsgPara.BJReqParaFetchRoom), obj.GetType());
        {
            int __value = obj.reserve;
            if((__value != default(int)))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(__value, writer);
            }
        }
        // Re-emits unknown fields that an earlier Read stored on this object.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Decodes field 1 into reserve; a stream without field 1 leaves reserve at its existing or
    /// default value.
    /// </summary>
    private static PbCRBJRoomMsgPara.BJReqParaFetchRoom Read(PbCRBJRoomMsgPara.BJReqParaFetchRoom obj, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new PbCRBJRoomMsgPara.BJReqParaFetchRoom(), reader);
                    obj.reserve = reader.ReadInt32();
                    break;
                default:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new PbCRBJRoomMsgPara.BJReqParaFetchRoom(), reader);
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        // Guarantees a non-null result even when the message carries no fields.
        if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new PbCRBJRoomMsgPara.BJReqParaFetchRoom(), reader);
        return obj;
    }

    /// <summary>
    /// Writes five fields in ascending order 1 to 5: tid, uid, strinfo, game_id and game_serid.
    /// </summary>
    private static void Write(PbCRBJRoomMsgPara.BJReqParaLoginRoom obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(PbCRBJRoomMsgPara.BJReqParaLoginRoom)) ThrowUnexpectedSubtype(typeof(PbCRBJRoomMsgPara.BJReqParaLoginRoom), obj.GetType());
        {
            // tid is written only when non-zero; a zero tid cannot be told apart from a missing
            // one by the reader.
            int __value = obj.tid;
            if((__value != default(int)))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(__value, writer);
            }
        }
        {
            int __value = obj.uid;
            if((__value != default(int)))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(__value, writer);
            }
        }
        {
            // For the byte array only null is skipped; an empty but non-null array is still
            // written as field 3 with length 0, unlike the int fields where zero is dropped.
            byte[] __value = obj.strinfo;
            if(__value != null)
            {
                // String is the length-delimited wire type (2), giving key (3 << 3) | 2 = 26,
                // followed by the byte count and the raw bytes.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteBytes(__value, writer);
            }
        }
        {
            // game_id and game_serid follow the same skip-on-zero rule as tid and uid.
            int __value = obj.game_id;
            if((__value != default(int)))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(__value, writer);
            }
        }
        {
            int __value = obj.game_serid;
            if((__value != default(int)))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(__value, writer);
            }
        }
        // Unknown fields read earlier are appended after field 5.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Fills tid, uid, strinfo, game_id and game_serid by field number; unknown numbers go to
    /// extension data.
    /// </summary>
    private static PbCRBJRoomMsgPara.BJReqParaLoginRoom Read(PbCRBJRoomMsgPara.BJReqParaLoginRoom obj, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new PbCRBJRoomMsgPara.BJReqParaLoginRoom(), reader);
                    obj.tid = reader.ReadInt32();
                    break;
                case 2:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new PbCRBJRoomMsgPara.BJReqParaLoginRoom(), reader);
                    obj.uid = reader.ReadInt32();
                    break;
                case 3:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new PbCRBJRoomMsgPara.BJReqParaLoginRoom(), reader);
                    {
                        // AppendBytes adds the incoming bytes to whatever strinfo already holds,
                        // so a passed-in object with 2 bytes plus 3 read bytes ends with 5 bytes,
                        // and a repeated field 3 is concatenated instead of replaced.
                        byte[] __x = ProtoBuf.ProtoReader.AppendBytes(obj.strinfo, reader);
                        // Assigns only a non-null result, so an existing array is never cleared by
                        // this step.
                        if(__x != null) obj.strinfo = __x;
                    }
                    break;
                case 4:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new PbCRBJRoomMsgPara.BJReqParaLoginRoom(), reader);
                    obj.game_id = reader.ReadInt32();
                    break;
                case 5:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new PbCRBJRoomMsgPara.BJReqParaLoginRoom(), reader);
                    obj.game_serid = reader.ReadInt32();
                    break;
                default:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new PbCRBJRoomMsgPara.BJReqParaLoginRoom(), reader);
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        // An empty message still returns a fresh login request object.
        if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new PbCRBJRoomMsgPara.BJReqParaLoginRoom(), reader);
        return obj;
    }

    /// <summary>
    /// Single-field layout again: reserve as field 1, omitted when zero.
    /// </summary>
    private static void Write(PbCRBJRoomMsgPara.BJReqParaLogoutRoom obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(PbCRBJRoomMsgPara.BJReqParaLogoutRoom)) ThrowUnexpectedSubtype(typeof(PbCRBJRoomMsgPara.BJReqParaLogoutRoom), obj.GetType());
        {
            int __value = obj.reserve;
            if((__value != default(int)))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(__value, writer);
            }
        }
        // Stored extension data is emitted after the known field.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads reserve from field 1 and keeps every other field as extension data.
    /// </summary>
    private static PbCRBJRoomMsgPara.BJReqParaLogoutRoom Read(PbCRBJRoomMsgPara.BJReqParaLogoutRoom obj, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new PbCRBJRoomMsgPara.BJReqParaLogoutRoom(), reader);
                    obj.reserve = reader.ReadInt32();
                    break;
                default:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new PbCRBJRoomMsgPara.BJReqParaLogoutRoom(), reader);
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        // Prevents a null return when the body is empty.
        if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new PbCRBJRoomMsgPara.BJReqParaLogoutRoom(), reader);
        return obj;
    }

    /// <summary>
    /// Writes offset as field 1 only when it is non-zero.
    /// </summary>
    private static void Write(PbCRBJRoomMsgPara.BJReqParaPlayerInfo obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(PbCRBJRoomMsgPara.BJReqParaPlayerInfo)) ThrowUnexpectedSubtype(typeof(PbCRBJRoomMsgPara.BJReqParaPlayerInfo), obj.GetType());
        {
            // An offset of 0 produces no field at all; the reader then leaves offset at its
            // default 0, so the value survives the round trip.
            int __value = obj.offset;
            if((__value != default(int)))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(__value, writer);
            }
        }
        // Unknown fields captured on an earlier Read are written back here.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Decodes offset from field 1; negative offsets round-trip because ReadInt32 reverses the
    /// sign-extended varint.
    /// </summary>
    private static PbCRBJRoomMsgPara.BJReqParaPlayerInfo Read(PbCRBJRoomMsgPara.BJReqParaPlayerInfo obj, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new PbCRBJRoomMsgPara.BJReqParaPlayerInfo(), reader);
                    obj.offset = reader.ReadInt32();
                    break;
                default:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new PbCRBJRoomMsgPara.BJReqParaPlayerInfo(), reader);
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        // Returns a new instance when the stream held no fields and none was supplied.
        if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new PbCRBJRoomMsgPara.BJReqParaPlayerInfo(), reader);
        return obj;
    }

    /// <summary>
    /// Writes seat_id as field 1; seat 0 is the default and is not written.
    /// </summary>
    private static void Write(PbCRBJRoomMsgPara.BJReqParaSitDown obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(PbCRBJRoomMsgPara.BJReqParaSitDown)) ThrowUnexpectedSubtype(typeof(PbCRBJRoomMsgPara.BJReqParaSitDown), obj.GetType());
        {
            // Because 0 is skipped, seat_id = 0 and an absent seat_id read back the same, both as
            // 0 on a new object.
            int __value = obj.seat_id;
            if((__value != default(int)))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(__value, writer);
            }
        }
        // Re-emits preserved unknown fields after seat_id.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads seat_id from field 1; other field numbers become extension data.
    /// </summary>
    private static PbCRBJRoomMsgPara.BJReqParaSitDown Read(PbCRBJRoomMsgPara.BJReqParaSitDown obj, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new PbCRBJRoomMsgPara.BJReqParaSitDown(), reader);
                    obj.seat_id = reader.ReadInt32();
                    break;
                default:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new PbCRBJRoomMsgPara.BJReqParaSitDown(), reader);
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        // Empty body plus null obj still yields a fresh object.
        if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new PbCRBJRoomMsgPara.BJReqParaSitDown(), reader);
        return obj;
    }

    /// <summary>
    /// Single reserve field as field 1, omitted when zero.
    /// </summary>
    private static void Write(PbCRBJRoomMsgPara.BJReqParaStand obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(PbCRBJRoomMsgPara.BJReqParaStand)) ThrowUnexpectedSubtype(typeof(PbCRBJRoomMsgPara.BJReqParaStand), obj.GetType());
        {
            int __value = obj.reserve;
            if((__value != default(int)))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(__value, writer);
            }
        }
        // Appends stored unknown fields at the end of the output.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Decodes reserve from field 1 into a new or passed-in object.
    /// </summary>
    private static PbCRBJRoomMsgPara.BJReqParaStand Read(PbCRBJRoomMsgPara.BJReqParaStand obj, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new PbCRBJRoomMsgPara.BJReqParaStand(), reader);
                    obj.reserve = reader.ReadInt32();
                    break;
                default:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new PbCRBJRoomMsgPara.BJReqParaStand(), reader);
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        // Ensures a non-null result for an empty message.
        if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new PbCRBJRoomMsgPara.BJReqParaStand(), reader);
        return obj;
    }

    /// <summary>
    /// Writes up to six fields: five ints (lid, dst_uid, tid, chat_type, chat_id) as varints and
    /// chat_message as length-delimited bytes.
    /// </summary>
    private static void Write(PbCRBJRoomMsgPara.BJReqParaTalkOnTable obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(PbCRBJRoomMsgPara.BJReqParaTalkOnTable)) ThrowUnexpectedSubtype(typeof(PbCRBJRoomMsgPara.BJReqParaTalkOnTable), obj.GetType());
        {
            // Each int is skipped when zero, so only non-zero ids and types take space on the
            // wire.
            int __value = obj.lid;
            if((__value != default(int)))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(__value, writer);
            }
        }
        {
            int __value = obj.dst_uid;
            if((__value != default(int)))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(__value, writer);
            }
        }
        {
            int __value = obj.tid;
            if((__value != default(int)))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(__value, writer);
            }
        }
        {
            int __value = obj.chat_type;
            if((__value != default(int)))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(__value, writer);
            }
        }
        {
            int __value = obj.chat_id;
            if((__value != default(int)))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(__value, writer);
            }
        }
        {
            // A null chat_message is omitted, but an empty array is still written as field 6 with
            // length 0.
            byte[] __value = obj.chat_message;
            if(__value != null)
            {
                // Length-delimited key for field 6 is (6 << 3) | 2 = 50.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteBytes(__value, writer);
            }
        }
        // Unknown fields from an earlier Read are appended after field 6.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Maps fields 1 to 6 onto the chat request; any other number is kept as extension data.
    /// </summary>
    private static PbCRBJRoomMsgPara.BJReqParaTalkOnTable Read(PbCRBJRoomMsgPara.BJReqParaTalkOnTable obj, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new PbCRBJRoomMsgPara.BJReqParaTalkOnTable(), reader);
                    obj.lid = reader.ReadInt32();
                    break;
                case 2:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new PbCRBJRoomMsgPara.BJReqParaTalkOnTable(), reader);
                    obj.dst_uid = reader.ReadInt32();
                    break;
                case 3:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new PbCRBJRoomMsgPara.BJReqParaTalkOnTable(), reader);
                    obj.tid = reader.ReadInt32();
                    break;
                case 4:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new PbCRBJRoomMsgPara.BJReqParaTalkOnTable(), reader);
                    obj.chat_type = reader.ReadInt32();
                    break;
                case 5:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new PbCRBJRoomMsgPara.BJReqParaTalkOnTable(), reader);
                    obj.chat_id = reader.ReadInt32();
                    break;
                case 6:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new PbCRBJRoomMsgPara.BJReqParaTalkOnTable(), reader);
                    {
                        // Incoming bytes are appended to any existing chat_message, so a repeated
                        // field 6 or a pre-filled object gives concatenated bytes rather than a
                        // replacement.
                        byte[] __x = ProtoBuf.ProtoReader.AppendBytes(obj.chat_message, reader);
                        if(__x != null) obj.chat_message = __x;
                    }
                    break;
                default:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new PbCRBJRoomMsgPara.BJReqParaTalkOnTable(), reader);
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        // An empty body still returns a new chat request object.
        if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new PbCRBJRoomMsgPara.BJReqParaTalkOnTable(), reader);
        return obj;
    }

    /// <summary>
    /// Writes reserve as field 1 when non-zero; a zero heartbeat body consists only of stored
    /// extension data, which can be nothing.
    /// </summary>
    private static void Write(PbCRBJRoomMsgPara.BJReqParaUserHeartBeat obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(PbCRBJRoomMsgPara.BJReqParaUserHeartBeat)) ThrowUnexpectedSubtype(typeof(PbCRBJRoomMsgPara.BJReqParaUserHeartBeat), obj.GetType());
        {
            int __value = obj.reserve;
            if((__value != default(int)))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(__value, writer);
            }
        }
        // Stored unknown fields are emitted last.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads reserve from field 1; other numbers are preserved as extension data.
    /// </summary>
    private static PbCRBJRoomMsgPara.BJReqParaUserHeartBeat Read(PbCRBJRoomMsgPara.BJReqParaUserHeartBeat obj, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new PbCRBJRoomMsgPara.BJReqParaUserHeartBeat(), reader);
                    obj.reserve = reader.ReadInt32();
                    break;
                default:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new PbCRBJRoomMsgPara.BJReqParaUserHeartBeat(), reader);
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        // Guarantees a non-null heartbeat object for an empty message.
        if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new PbCRBJRoomMsgPara.BJReqParaUserHeartBeat(), reader);
        return obj;
    }

    /// <summary>
    /// Writes opr_type and opr_param as 32-bit varints and opr_money as a 64-bit varint, each
    /// skipped when zero.
    /// </summary>
    private static void Write(PbCRBJRoomMsgPara.BJReqParaUserOpr obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(PbCRBJRoomMsgPara.BJReqParaUserOpr)) ThrowUnexpectedSubtype(typeof(PbCRBJRoomMsgPara.BJReqParaUserOpr), obj.GetType());
        {
            int __value = obj.opr_type;
            if((__value != default(int)))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(__value, writer);
            }
        }
        {
            int __value = obj.opr_param;
            if((__value != default(int)))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(__value, writer);
            }
        }
        {
            // opr_money is a long, so the default check compares against 0L and the value is
            // written with WriteInt64.
            long __value = obj.opr_money;
            if((__value != default(long)))
            {
                // Field 3 with Variant gives key (3 << 3) | 0 = 24; the 64-bit value uses the same
                // varint format, so large amounts take up to ten bytes.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(__value, writer);
            }
        }
        // Unknown fields captured on an earlier Read are appended after opr_money.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Decodes the three operation fields by number; reading opr_money with ReadInt64 keeps values
    /// above the 32-bit range intact.
    /// </summary>
    private static PbCRBJRoomMsgPara.BJReqParaUserOpr Read(PbCRBJRoomMsgPara.BJReqParaUserOpr obj, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new PbCRBJRoomMsgPara.BJReqParaUserOpr(), reader);
                    obj.opr_type = reader.ReadInt32();
                    break;
                case 2:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new PbCRBJRoomMsgPara.BJReqParaUserOpr(), reader);
                    obj.opr_param = reader.ReadInt32();
                    break;
                case 3:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new PbCRBJRoomMsgPara.BJReqParaUserOpr(), reader);
                    obj.opr_money = reader.ReadInt64();
                    break;
                default:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new PbCRBJRoomMsgPara.BJReqParaUserOpr(), reader);
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        // Returns a new operation object when the message is empty and none was passed in.
        if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new PbCRBJRoomMsgPara.BJReqParaUserOpr(), reader);
        return obj;
    }
}
