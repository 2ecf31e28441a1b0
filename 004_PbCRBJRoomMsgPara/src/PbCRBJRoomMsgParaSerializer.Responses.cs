/*
 * Serializes and deserializes the room response messages of PbCRBJRoomMsgPara in protocol-buffer
 * wire format through protobuf-net's ProtoWriter and ProtoReader, as one part of a partial
 * TypeModel class. Each message type gets a Write/Read overload pair. Write emits each non-default
 * scalar and each non-null nested message under a fixed field number, then appends any stored
 * extension data. Read loops over field headers, dispatching on the field number to fill or merge
 * into an instance. Nested messages such as table data, game config, win lists, pot winner info
 * and player entries go to the Write/Read overloads for their own types, chosen by static type,
 * and each nested call is wrapped in a StartSubItem/EndSubItem pair so it becomes a
 * length-prefixed record. Field numbers and wire types in a Write must match the case labels in
 * the paired Read, or data written by one side lands in extension data on the other.
 */
#pragma warning disable CS1591, CS0612, CS3021
public sealed partial class PbCRBJRoomMsgParaSerializer : global::ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Writes a change-room response as fields 1 (result), 2 (table_data), 4 (wins_log_list) and 5
    /// (max_winner_log), in ascending order. Field number 3 has no case in the paired Read, so a
    /// field 3 in incoming data is kept only as extension data.
    /// </summary>
    static void Write(global::PbCRBJRoomMsgPara.BJRespParaChangeRoom obj, global::ProtoBuf.ProtoWriter writer)
    {
        // The exact-type comparison sends any subclass instance to ThrowUnexpectedSubtype instead
        // of writing it with this layout. A null obj fails before that, because calling GetType on
        // a null reference throws NullReferenceException.
        if (((object)obj).GetType() != typeof(global::PbCRBJRoomMsgPara.BJRespParaChangeRoom)) ThrowUnexpectedSubtype(typeof(global::PbCRBJRoomMsgPara.BJRespParaChangeRoom), ((object)obj).GetType());
        int tmp13 = obj.result;
        // Zero is treated as the default and skipped. With result = 0 this field writes no bytes
        // at all; with result = 3 it writes a Variant header for field 1 followed by the varint 3.
        // A reader that sees no field 1 keeps whatever result the target instance already holds.
        if(tmp13 != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(tmp13, writer);
        }
        else
        {
        }

        // A null table_data is omitted. A present one is written as a length-delimited
        // (WireType.String) record whose payload comes from the CBJTableData Write overload.
        global::PbCRBJRoomMsgPara.CBJTableData tmp18 = obj.table_data;
        if(tmp18 != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            // StartSubItem and EndSubItem must bracket the nested Write and receive the same
            // token, because the writer uses that token to close the record and settle its length
            // prefix. Writing the nested fields outside the bracket would break the framing of
            // every field after it.
            global::ProtoBuf.SubItemToken pntoken_tmp18 = global::ProtoBuf.ProtoWriter.StartSubItem(tmp18, writer);
            Write(tmp18, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(pntoken_tmp18, writer);
        }
        else
        {
        }

        // wins_log_list and, below it, max_winner_log follow the same null-skip and sub-item
        // pattern as table_data, under field numbers 4 and 5.
        global::PbCRBJRoomMsgPara.CBJCardWinsList tmp23 = obj.wins_log_list;
        if(tmp23 != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.SubItemToken pntoken_tmp23 = global::ProtoBuf.ProtoWriter.StartSubItem(tmp23, writer);
            Write(tmp23, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(pntoken_tmp23, writer);
        }
        else
        {
        }

        global::PbCRBJRoomMsgPara.CBJPlayerPotWinInfo tmp28 = obj.max_winner_log;
        if(tmp28 != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.SubItemToken pntoken_tmp28 = global::ProtoBuf.ProtoWriter.StartSubItem(tmp28, writer);
            Write(tmp28, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(pntoken_tmp28, writer);
        }
        else
        {
        }

        // Extension data that Read captured from unrecognised field numbers is re-emitted after
        // all known fields. Unknown fields therefore survive a read-then-write round trip, but
        // they may come out in a different position than they arrived. The cast requires the
        // message type to implement IExtensible, otherwise it throws InvalidCastException.
        global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, writer);
    }
    /// <summary>
    /// Reads a change-room response, merging into obj when one is passed and creating one
    /// otherwise, so the returned instance is not null. Fields may arrive in any order and may
    /// repeat: a repeated scalar overwrites the earlier value, while a repeated nested message is
    /// passed the instance already held.
    /// </summary>
    static global::PbCRBJRoomMsgPara.BJRespParaChangeRoom Read(global::PbCRBJRoomMsgPara.BJRespParaChangeRoom obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        // ReadFieldHeader returns 0 at the end of the current message, which ends the loop. For a
        // nested call, that end is the boundary opened by the caller's StartSubItem.
        while((num = reader.ReadFieldHeader()) > 0)
         switch(num)
        {
            case 1:
            {
                // The instance is created lazily on the first field and registered with the reader
                // through NoteObject before any member is filled. Every case repeats this guard
                // because any field may be the first one seen.
                if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PbCRBJRoomMsgPara.BJRespParaChangeRoom(), reader);
                // A later field-1 record replaces the earlier value, so only the last result on
                // the wire is kept.
                int tmp16 = reader.ReadInt32();
                obj.result = tmp16;
                break;
            }
            case 2:
            {
                if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PbCRBJRoomMsgPara.BJRespParaChangeRoom(), reader);
                // The current table_data is passed into the nested Read so a second field-2 record
                // is read against the same CBJTableData rather than starting from nothing. On the
                // first occurrence the member's current value, possibly null, is what gets passed.
                global::PbCRBJRoomMsgPara.CBJTableData tmp19 = obj.table_data;
                global::ProtoBuf.SubItemToken pntoken_tmp19 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                global::PbCRBJRoomMsgPara.CBJTableData tmp20 = Read(tmp19, reader);
                global::ProtoBuf.ProtoReader.EndSubItem(pntoken_tmp19, reader);
                global::PbCRBJRoomMsgPara.CBJTableData tmp21 = tmp20;
                // Assigning only a non-null result keeps the existing table_data if the nested
                // Read returns null.
                if(tmp21 != null)
                {
                    obj.table_data = tmp21;
                }

                break;
            }
            case 4:
            {
                if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PbCRBJRoomMsgPara.BJRespParaChangeRoom(), reader);
                // wins_log_list (field 4) and, below it, max_winner_log (field 5) use the same
                // pass-in-existing, assign-if-non-null pattern as table_data.
                global::PbCRBJRoomMsgPara.CBJCardWinsList tmp24 = obj.wins_log_list;
                global::ProtoBuf.SubItemToken pntoken_tmp24 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                global::PbCRBJRoomMsgPara.CBJCardWinsList tmp25 = Read(tmp24, reader);
                global::ProtoBuf.ProtoReader.EndSubItem(pntoken_tmp24, reader);
                global::PbCRBJRoomMsgPara.CBJCardWinsList tmp26 = tmp25;
                if(tmp26 != null)
                {
                    obj.wins_log_list = tmp26;
                }

                break;
            }
            case 5:
            {
                if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PbCRBJRoomMsgPara.BJRespParaChangeRoom(), reader);
                global::PbCRBJRoomMsgPara.CBJPlayerPotWinInfo tmp29 = obj.max_winner_log;
                global::ProtoBuf.SubItemToken pntoken_tmp29 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                global::PbCRBJRoomMsgPara.CBJPlayerPotWinInfo tmp30 = Read(tmp29, reader);
                global::ProtoBuf.ProtoReader.EndSubItem(pntoken_tmp29, reader);
                global::PbCRBJRoomMsgPara.CBJPlayerPotWinInfo tmp31 = tmp30;
                if(tmp31 != null)
                {
                    obj.max_winner_log = tmp31;
                }

                break;
            }
            default:
            {
                // Any field number without a case, including 3 for this message, is copied into
                // the instance's extension data instead of being dropped, so Write can emit it
                // again later.
                if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PbCRBJRoomMsgPara.BJRespParaChangeRoom(), reader);
                reader.AppendExtensionData((global::ProtoBuf.IExtensible)obj);
                break;
            }
        }

        // Covers an empty message: if the loop ends before any field is read, a fresh instance is
        // still created and registered. Callers get an object holding only what its constructor
        // sets, rather than null.
        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PbCRBJRoomMsgPara.BJRespParaChangeRoom(), reader);
        return obj;
    }

    /// <summary>
    /// Writes a fetch-room response with fields 1 to 5. is_in_table goes out as a boolean varint;
    /// table_data, game_config, wins_log_list and max_winner_log go out as nested records, each
    /// only when non-null.
    /// </summary>
    static void Write(global::PbCRBJRoomMsgPara.BJRespParaFetchRoom obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (((object)obj).GetType() != typeof(global::PbCRBJRoomMsgPara.BJRespParaFetchRoom)) ThrowUnexpectedSubtype(typeof(global::PbCRBJRoomMsgPara.BJRespParaFetchRoom), ((object)obj).GetType());
        bool tmp36 = obj.is_in_table;
        // false is the default and is not written. true becomes a Variant header for field 1
        // followed by the single varint 1. A reader that sees no field 1 leaves is_in_table
        // unchanged.
        if(tmp36 != default(bool))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteBoolean(tmp36, writer);
        }
        else
        {
        }

        // table_data uses field 2 with the same bracketed sub-item pattern as in the change-room
        // response, so both messages carry CBJTableData the same way.
        global::PbCRBJRoomMsgPara.CBJTableData tmp41 = obj.table_data;
        if(tmp41 != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.SubItemToken pntoken_tmp41 = global::ProtoBuf.ProtoWriter.StartSubItem(tmp41, writer);
            Write(tmp41, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(pntoken_tmp41, writer);
        }
        else
        {
        }

        // game_config takes field 3, a number the change-room response does not write; only this
        // message and the login response carry it.
        global::PbCRBJRoomMsgPara.CBJGameConfig tmp46 = obj.game_config;
        if(tmp46 != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.SubItemToken pntoken_tmp46 = global::ProtoBuf.ProtoWriter.StartSubItem(tmp46, writer);
            Write(tmp46, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(pntoken_tmp46, writer);
        }
        else
        {
        }

        global::PbCRBJRoomMsgPara.CBJCardWinsList tmp51 = obj.wins_log_list;
        if(tmp51 != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.SubItemToken pntoken_tmp51 = global::ProtoBuf.ProtoWriter.StartSubItem(tmp51, writer);
            Write(tmp51, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(pntoken_tmp51, writer);
        }
        else
        {
        }

        global::PbCRBJRoomMsgPara.CBJPlayerPotWinInfo tmp56 = obj.max_winner_log;
        if(tmp56 != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.SubItemToken pntoken_tmp56 = global::ProtoBuf.ProtoWriter.StartSubItem(tmp56, writer);
            Write(tmp56, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(pntoken_tmp56, writer);
        }
        else
        {
        }

        // Unknown fields collected by Read are appended last, as in the change-room Write.
        global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, writer);
    }
    /// <summary>
    /// Reads a fetch-room response field by field. As in the change-room Read, it creates the
    /// instance lazily, overwrites scalars on repeat and passes existing nested members into their
    /// Read calls.
    /// </summary>
    static global::PbCRBJRoomMsgPara.BJRespParaFetchRoom Read(global::PbCRBJRoomMsgPara.BJRespParaFetchRoom obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while((num = reader.ReadFieldHeader()) > 0)
         switch(num)
        {
            case 1:
            {
                if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PbCRBJRoomMsgPara.BJRespParaFetchRoom(), reader);
                bool tmp34 = reader.ReadBoolean();
                // A field 1 that arrives with value false still overwrites is_in_table, even
                // though Write itself never emits false.
                obj.is_in_table = tmp34;
                break;
            }
            case 2:
            {
                if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PbCRBJRoomMsgPara.BJRespParaFetchRoom(), reader);
                global::PbCRBJRoomMsgPara.CBJTableData tmp37 = obj.table_data;
                global::ProtoBuf.SubItemToken pntoken_tmp37 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                global::PbCRBJRoomMsgPara.CBJTableData tmp38 = Read(tmp37, reader);
                global::ProtoBuf.ProtoReader.EndSubItem(pntoken_tmp37, reader);
                global::PbCRBJRoomMsgPara.CBJTableData tmp39 = tmp38;
                if(tmp39 != null)
                {
                    obj.table_data = tmp39;
                }

                break;
            }
            case 3:
            {
                if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PbCRBJRoomMsgPara.BJRespParaFetchRoom(), reader);
                // The existing game_config is handed to the nested Read, mirroring field 2, and is
                // replaced only by a non-null result.
                global::PbCRBJRoomMsgPara.CBJGameConfig tmp42 = obj.game_config;
                global::ProtoBuf.SubItemToken pntoken_tmp42 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                global::PbCRBJRoomMsgPara.CBJGameConfig tmp43 = Read(tmp42, reader);
                global::ProtoBuf.ProtoReader.EndSubItem(pntoken_tmp42, reader);
                global::PbCRBJRoomMsgPara.CBJGameConfig tmp44 = tmp43;
                if(tmp44 != null)
                {
                    obj.game_config = tmp44;
                }

                break;
            }
            case 4:
            {
                if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PbCRBJRoomMsgPara.BJRespParaFetchRoom(), reader);
                global::PbCRBJRoomMsgPara.CBJCardWinsList tmp47 = obj.wins_log_list;
                global::ProtoBuf.SubItemToken pntoken_tmp47 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                global::PbCRBJRoomMsgPara.CBJCardWinsList tmp48 = Read(tmp47, reader);
                global::ProtoBuf.ProtoReader.EndSubItem(pntoken_tmp47, reader);
                global::PbCRBJRoomMsgPara.CBJCardWinsList tmp49 = tmp48;
                if(tmp49 != null)
                {
                    obj.wins_log_list = tmp49;
                }

                break;
            }
            case 5:
            {
                if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PbCRBJRoomMsgPara.BJRespParaFetchRoom(), reader);
                global::PbCRBJRoomMsgPara.CBJPlayerPotWinInfo tmp52 = obj.max_winner_log;
                global::ProtoBuf.SubItemToken pntoken_tmp52 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                global::PbCRBJRoomMsgPara.CBJPlayerPotWinInfo tmp53 = Read(tmp52, reader);
                global::ProtoBuf.ProtoReader.EndSubItem(pntoken_tmp52, reader);
                global::PbCRBJRoomMsgPara.CBJPlayerPotWinInfo tmp54 = tmp53;
                if(tmp54 != null)
                {
                    obj.max_winner_log = tmp54;
                }

                break;
            }
            default:
            {
                // Unhandled field numbers, for example any above 5, go to extension data instead
                // of raising an error.
                if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PbCRBJRoomMsgPara.BJRespParaFetchRoom(), reader);
                reader.AppendExtensionData((global::ProtoBuf.IExtensible)obj);
                break;
            }
        }

        // An empty payload still yields a new, registered instance rather than null.
        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PbCRBJRoomMsgPara.BJRespParaFetchRoom(), reader);
        return obj;
    }

    /// <summary>
    /// Writes a login-room response with the same five field numbers and wire types as the
    /// fetch-room response, except that field 1 is the int result rather than a boolean.
    /// </summary>
    static void Write(global::PbCRBJRoomMsgPara.BJRespParaLoginRoom obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (((object)obj).GetType() != typeof(global::PbCRBJRoomMsgPara.BJRespParaLoginRoom)) ThrowUnexpectedSubtype(typeof(global::PbCRBJRoomMsgPara.BJRespParaLoginRoom), ((object)obj).GetType());
        int tmp61 = obj.result;
        // As in the change-room response, result = 0 is skipped and any other value, negatives
        // included, is written as a Variant under field 1.
        if(tmp61 != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(tmp61, writer);
        }
        else
        {
        }

        global::PbCRBJRoomMsgPara.CBJTableData tmp66 = obj.table_data;
        if(tmp66 != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.SubItemToken pntoken_tmp66 = global::ProtoBuf.ProtoWriter.StartSubItem(tmp66, writer);
            Write(tmp66, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(pntoken_tmp66, writer);
        }
        else
        {
        }

        // game_config is written under field 3, the same number the fetch-room Write uses.
        global::PbCRBJRoomMsgPara.CBJGameConfig tmp71 = obj.game_config;
        if(tmp71 != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.SubItemToken pntoken_tmp71 = global::ProtoBuf.ProtoWriter.StartSubItem(tmp71, writer);
            Write(tmp71, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(pntoken_tmp71, writer);
        }
        else
        {
        }

        global::PbCRBJRoomMsgPara.CBJCardWinsList tmp76 = obj.wins_log_list;
        if(tmp76 != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.SubItemToken pntoken_tmp76 = global::ProtoBuf.ProtoWriter.StartSubItem(tmp76, writer);
            Write(tmp76, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(pntoken_tmp76, writer);
        }
        else
        {
        }

        global::PbCRBJRoomMsgPara.CBJPlayerPotWinInfo tmp81 = obj.max_winner_log;
        if(tmp81 != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.SubItemToken pntoken_tmp81 = global::ProtoBuf.ProtoWriter.StartSubItem(tmp81, writer);
            Write(tmp81, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(pntoken_tmp81, writer);
        }
        else
        {
        }

        // Extension data goes last here too, after field 5.
        global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, writer);
    }
    /// <summary>
    /// Reads a login-room response. Its cases map fields 1 to 5 back onto result, table_data,
    /// game_config, wins_log_list and max_winner_log, passing each existing nested member into its
    /// Read.
    /// </summary>
    static global::PbCRBJRoomMsgPara.BJRespParaLoginRoom Read(global::PbCRBJRoomMsgPara.BJRespParaLoginRoom obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while((num = reader.ReadFieldHeader()) > 0)
         switch(num)
        {
            case 1:
            {
                if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PbCRBJRoomMsgPara.BJRespParaLoginRoom(), reader);
                // A later field-1 record replaces the earlier value; only the last result seen is
                // kept.
                int tmp59 = reader.ReadInt32();
                obj.result = tmp59;
                break;
            }
            case 2:
            {
                if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PbCRBJRoomMsgPara.BJRespParaLoginRoom(), reader);
                global::PbCRBJRoomMsgPara.CBJTableData tmp62 = obj.table_data;
                global::ProtoBuf.SubItemToken pntoken_tmp62 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                global::PbCRBJRoomMsgPara.CBJTableData tmp63 = Read(tmp62, reader);
                global::ProtoBuf.ProtoReader.EndSubItem(pntoken_tmp62, reader);
                global::PbCRBJRoomMsgPara.CBJTableData tmp64 = tmp63;
                if(tmp64 != null)
                {
                    obj.table_data = tmp64;
                }

                break;
            }
            case 3:
            {
                if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PbCRBJRoomMsgPara.BJRespParaLoginRoom(), reader);
                // The current game_config is passed into the nested Read so repeated field-3
                // records are read against the same object.
                global::PbCRBJRoomMsgPara.CBJGameConfig tmp67 = obj.game_config;
                global::ProtoBuf.SubItemToken pntoken_tmp67 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                global::PbCRBJRoomMsgPara.CBJGameConfig tmp68 = Read(tmp67, reader);
                global::ProtoBuf.ProtoReader.EndSubItem(pntoken_tmp67, reader);
                global::PbCRBJRoomMsgPara.CBJGameConfig tmp69 = tmp68;
                if(tmp69 != null)
                {
                    obj.game_config = tmp69;
                }

                break;
            }
            case 4:
            {
                if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PbCRBJRoomMsgPara.BJRespParaLoginRoom(), reader);
                global::PbCRBJRoomMsgPara.CBJCardWinsList tmp72 = obj.wins_log_list;
                global::ProtoBuf.SubItemToken pntoken_tmp72 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                global::PbCRBJRoomMsgPara.CBJCardWinsList tmp73 = Read(tmp72, reader);
                global::ProtoBuf.ProtoReader.EndSubItem(pntoken_tmp72, reader);
                global::PbCRBJRoomMsgPara.CBJCardWinsList tmp74 = tmp73;
                if(tmp74 != null)
                {
                    obj.wins_log_list = tmp74;
                }

                break;
            }
            case 5:
            {
                if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PbCRBJRoomMsgPara.BJRespParaLoginRoom(), reader);
                global::PbCRBJRoomMsgPara.CBJPlayerPotWinInfo tmp77 = obj.max_winner_log;
                global::ProtoBuf.SubItemToken pntoken_tmp77 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                global::PbCRBJRoomMsgPara.CBJPlayerPotWinInfo tmp78 = Read(tmp77, reader);
                global::ProtoBuf.ProtoReader.EndSubItem(pntoken_tmp77, reader);
                global::PbCRBJRoomMsgPara.CBJPlayerPotWinInfo tmp79 = tmp78;
                if(tmp79 != null)
                {
                    obj.max_winner_log = tmp79;
                }

                break;
            }
            default:
            {
                // Field numbers other than 1 to 5 are stored as extension data on the instance.
                if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PbCRBJRoomMsgPara.BJRespParaLoginRoom(), reader);
                reader.AppendExtensionData((global::ProtoBuf.IExtensible)obj);
                break;
            }
        }

        // Empty input yields a new instance instead of null.
        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PbCRBJRoomMsgPara.BJRespParaLoginRoom(), reader);
        return obj;
    }

    /// <summary>
    /// Writes a logout-room response whose only known member is reserve, as field 1, only when
    /// non-zero. An instance with reserve = 0 and no extension data serializes to zero bytes.
    /// </summary>
    static void Write(global::PbCRBJRoomMsgPara.BJRespParaLogoutRoom obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (((object)obj).GetType() != typeof(global::PbCRBJRoomMsgPara.BJRespParaLogoutRoom)) ThrowUnexpectedSubtype(typeof(global::PbCRBJRoomMsgPara.BJRespParaLogoutRoom), ((object)obj).GetType());
        int tmp82 = obj.reserve;
        if(tmp82 != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(tmp82, writer);
        }
        else
        {
        }

        global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, writer);
    }
    /// <summary>
    /// Reads a logout-room response. Field 1 sets reserve, every other field number is kept as
    /// extension data, and zero-byte input returns a new instance.
    /// </summary>
    static global::PbCRBJRoomMsgPara.BJRespParaLogoutRoom Read(global::PbCRBJRoomMsgPara.BJRespParaLogoutRoom obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while((num = reader.ReadFieldHeader()) > 0)
         switch(num)
        {
            case 1:
            {
                if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PbCRBJRoomMsgPara.BJRespParaLogoutRoom(), reader);
                int tmp84 = reader.ReadInt32();
                obj.reserve = tmp84;
                break;
            }
            default:
            {
                if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PbCRBJRoomMsgPara.BJRespParaLogoutRoom(), reader);
                reader.AppendExtensionData((global::ProtoBuf.IExtensible)obj);
                break;
            }
        }

        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PbCRBJRoomMsgPara.BJRespParaLogoutRoom(), reader);
        return obj;
    }

    /// <summary>
    /// Writes the player-info response: player_count as field 1, then one field-2 record per
    /// element of player_list, each framed as its own sub-item. player_count is written from its
    /// own member, and nothing here compares it with the list's length.
    /// </summary>
    static void Write(global::PbCRBJRoomMsgPara.BJRespParaPlayerInfo obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (((object)obj).GetType() != typeof(global::PbCRBJRoomMsgPara.BJRespParaPlayerInfo)) ThrowUnexpectedSubtype(typeof(global::PbCRBJRoomMsgPara.BJRespParaPlayerInfo), ((object)obj).GetType());
        int tmp87 = obj.player_count;
        if(tmp87 != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(tmp87, writer);
        }
        else
        {
        }

        // A null list and an empty list both produce no field-2 records, so the two cases look the
        // same on the wire. For a list of three players the output holds three consecutive field-2
        // headers, each followed by a length-prefixed CBJPlayerInfo.
        System.Collections.Generic.List<global::PbCRBJRoomMsgPara.CBJPlayerInfo> tmp92 = obj.player_list;
        if(tmp92 != null)
        {
            // Iterating with the List enumerator means that changing player_list during the loop
            // makes MoveNext throw InvalidOperationException.
            System.Collections.Generic.List<global::PbCRBJRoomMsgPara.CBJPlayerInfo>.Enumerator en = (tmp92).GetEnumerator();
            while(en.MoveNext())
            {
                global::PbCRBJRoomMsgPara.CBJPlayerInfo tmp88 = en.Current;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken pntoken_tmp88 = global::ProtoBuf.ProtoWriter.StartSubItem(tmp88, writer);
                Write(tmp88, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(pntoken_tmp88, writer);
            }
        }
        else
        {
        }

        global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, writer);
    }
    /// <summary>
    /// Reads the player-info response. Field 1 sets player_count, field 2 reads a run of
    /// CBJPlayerInfo records, and other fields go to extension data.
    /// </summary>
    static global::PbCRBJRoomMsgPara.BJRespParaPlayerInfo Read(global::PbCRBJRoomMsgPara.BJRespParaPlayerInfo obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while((num = reader.ReadFieldHeader()) > 0)
         switch(num)
        {
            case 1:
            {
                if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PbCRBJRoomMsgPara.BJRespParaPlayerInfo(), reader);
                int tmp85 = reader.ReadInt32();
                // player_count is set as received, whatever number of player records the message
                // holds.
                obj.player_count = tmp85;
                break;
            }
            case 2:
            {
                if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PbCRBJRoomMsgPara.BJRespParaPlayerInfo(), reader);
                global::System.Collections.Generic.List<global::PbCRBJRoomMsgPara.CBJPlayerInfo> tmp89 = obj.player_list;
                if (tmp89 == null) tmp89 = new System.Collections.Generic.List<global::PbCRBJRoomMsgPara.CBJPlayerInfo>();
                // expecting repeated
                int nextField = reader.FieldNumber;
                // reader.FieldNumber is the number of the header just read (2). TryReadFieldHeader
                // consumes the next header only when it carries that same number, so a run of
                // adjacent field-2 records is read in one pass. A field-2 record that appears
                // after some other field starts a new pass through this case.
                do {
                    global::System.Collections.Generic.List<global::PbCRBJRoomMsgPara.CBJPlayerInfo> tmp90 = tmp89;
                    global::ProtoBuf.SubItemToken pntoken_tmp89 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    // Passing null instead of an existing element means each record is read on its
                    // own rather than into an earlier element.
                    global::PbCRBJRoomMsgPara.CBJPlayerInfo tmp91 = Read((global::PbCRBJRoomMsgPara.CBJPlayerInfo)null, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(pntoken_tmp89, reader);
                    // Elements are added in wire order, so the writer's order is preserved. A
                    // duplicate player record is added again, not deduplicated.
                    tmp90.Add(tmp91);
                } while(reader.TryReadFieldHeader(nextField));
                break;
            }
            default:
            {
                if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PbCRBJRoomMsgPara.BJRespParaPlayerInfo(), reader);
                reader.AppendExtensionData((global::ProtoBuf.IExtensible)obj);
                break;
            }
        }

        // Empty input yields a new instance with no fields set beyond what its constructor sets.
        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PbCRBJRoomMsgPara.BJRespParaPlayerInfo(), reader);
        return obj;
    }

    /// <summary>
    /// Writes a sit-down response carrying only result as field 1, skipped when 0, followed by any
    /// extension data.
    /// </summary>
    static void Write(global::PbCRBJRoomMsgPara.BJRespParaSitDown obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (((object)obj).GetType() != typeof(global::PbCRBJRoomMsgPara.BJRespParaSitDown)) ThrowUnexpectedSubtype(typeof(global::PbCRBJRoomMsgPara.BJRespParaSitDown), ((object)obj).GetType());
        int tmp96 = obj.result;
        if(tmp96 != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(tmp96, writer);
        }
        else
        {
        }

        global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, writer);
    }
    /// <summary>
    /// Reads a sit-down response. Field 1 sets result, other field numbers go to extension data,
    /// and an empty payload returns a new instance.
    /// </summary>
    static global::PbCRBJRoomMsgPara.BJRespParaSitDown Read(global::PbCRBJRoomMsgPara.BJRespParaSitDown obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while((num = reader.ReadFieldHeader()) > 0)
         switch(num)
        {
            case 1:
            {
                if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PbCRBJRoomMsgPara.BJRespParaSitDown(), reader);
                int tmp97 = reader.ReadInt32();
                obj.result = tmp97;
                break;
            }
            default:
            {
                if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PbCRBJRoomMsgPara.BJRespParaSitDown(), reader);
                reader.AppendExtensionData((global::ProtoBuf.IExtensible)obj);
                break;
            }
        }

        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PbCRBJRoomMsgPara.BJRespParaSitDown(), reader);
        return obj;
    }

    /// <summary>
    /// Writes a stand response with the same shape as the logout response: reserve as field 1 when
    /// non-zero, then extension data.
    /// </summary>
    static void Write(global::PbCRBJRoomMsgPara.BJRespParaStand obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (((object)obj).GetType() != typeof(global::PbCRBJRoomMsgPara.BJRespParaStand)) ThrowUnexpectedSubtype(typeof(global::PbCRBJRoomMsgPara.BJRespParaStand), ((object)obj).GetType());
        int tmp99 = obj.reserve;
        if(tmp99 != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(tmp99, writer);
        }
        else
        {
        }

        global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, writer);
    }
    /// <summary>
    /// Reads a stand response. Field 1 overwrites reserve on each occurrence, and anything else is
    /// preserved as extension data.
    /// </summary>
    static global::PbCRBJRoomMsgPara.BJRespParaStand Read(global::PbCRBJRoomMsgPara.BJRespParaStand obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while((num = reader.ReadFieldHeader()) > 0)
         switch(num)
        {
            case 1:
            {
                if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PbCRBJRoomMsgPara.BJRespParaStand(), reader);
                int tmp101 = reader.ReadInt32();
                obj.reserve = tmp101;
                break;
            }
            default:
            {
                if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PbCRBJRoomMsgPara.BJRespParaStand(), reader);
                reader.AppendExtensionData((global::ProtoBuf.IExtensible)obj);
                break;
            }
        }

        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PbCRBJRoomMsgPara.BJRespParaStand(), reader);
        return obj;
    }

    /// <summary>
    /// Writes a talk-on-table response whose single known member res goes out as field 1 only when
    /// non-zero, so res = 0 leaves only extension data, if any.
    /// </summary>
    static void Write(global::PbCRBJRoomMsgPara.BJRespParaTalkOnTable obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (((object)obj).GetType() != typeof(global::PbCRBJRoomMsgPara.BJRespParaTalkOnTable)) ThrowUnexpectedSubtype(typeof(global::PbCRBJRoomMsgPara.BJRespParaTalkOnTable), ((object)obj).GetType());
        int tmp102 = obj.res;
        if(tmp102 != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(tmp102, writer);
        }
        else
        {
        }

        global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, writer);
    }
    /// <summary>
    /// Reads a talk-on-table response into res. Unknown fields are kept for later writes, and
    /// zero-byte input returns a new instance.
    /// </summary>
    static global::PbCRBJRoomMsgPara.BJRespParaTalkOnTable Read(global::PbCRBJRoomMsgPara.BJRespParaTalkOnTable obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while((num = reader.ReadFieldHeader()) > 0)
         switch(num)
        {
            case 1:
            {
                if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PbCRBJRoomMsgPara.BJRespParaTalkOnTable(), reader);
                int tmp104 = reader.ReadInt32();
                obj.res = tmp104;
                break;
            }
            default:
            {
                if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PbCRBJRoomMsgPara.BJRespParaTalkOnTable(), reader);
                reader.AppendExtensionData((global::ProtoBuf.IExtensible)obj);
                break;
            }
        }

        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PbCRBJRoomMsgPara.BJRespParaTalkOnTable(), reader);
        return obj;
    }
}


#pragma warning restore CS1591, CS0612, CS3021
