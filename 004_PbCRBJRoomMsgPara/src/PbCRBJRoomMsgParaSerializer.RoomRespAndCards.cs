/*
 * Converts a blackjack room's response messages, bet records and card records to and from the
 * protocol-buffers wire format through protobuf-net's ProtoReader and ProtoWriter, with one static
 * Write and one static Read overload per message type. The outer BJRoomRespProtocol carries a
 * result code, a command number and one nested BJRoomRespMsg. That message holds up to one
 * sub-response per field number, each parsed by a type-specific Read overload inside a
 * StartSubItem/EndSubItem bracket. Every Read creates its target object lazily, registers it with
 * NoteObject, and keeps unknown fields as extension data, which the matching Write emits again
 * after the known fields. Nested Read calls must be bracketed by StartSubItem and EndSubItem so
 * each inner loop stops at the end of its own length-delimited region.
 */
using System;
using System.Collections.Generic;

public sealed partial class PbCRBJRoomMsgParaSerializer : global::ProtoBuf.Meta.TypeModel
{

    /// <summary>
    /// Builds or updates a BJRoomRespMsg by reading field headers until the current message or
    /// sub-item ends. When value is non-null, fields found on the wire overwrite or merge into it,
    /// and fields absent from the wire keep their previous contents. The result is never null: a
    /// message with no fields still yields a fresh instance.
    /// </summary>
    private static global::PbCRBJRoomMsgPara.BJRoomRespMsg Read(global::PbCRBJRoomMsgPara.BJRoomRespMsg value, global::ProtoBuf.ProtoReader source)
    {
        int num;
        // ReadFieldHeader returns 0 at the end of the enclosing message or sub-item, so this loop
        // stops at the boundary that the caller's StartSubItem set up.
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1: {
                        // The instance is only created once the first field arrives, so a
                        // caller-supplied object is reused instead of being replaced.
                        if (value == null)
                        {
                            global::PbCRBJRoomMsgPara.BJRoomRespMsg newValue = new global::PbCRBJRoomMsgPara.BJRoomRespMsg();
                            // Registers the new object with the reader before any child is read,
                            // so reference tracking in the reader can see it while its children
                            // are still being parsed.
                            global::ProtoBuf.ProtoReader.NoteObject(newValue, source);
                            value = newValue;
                        }
                        {
                            // The current child is passed into its Read overload, so a sub-message
                            // that appears twice on the wire merges into the same object instead
                            // of replacing it.
                            global::PbCRBJRoomMsgPara.BJRespParaFetchRoom tmp = value.fetch_room_resp;
                            // A sub-message is length-delimited; StartSubItem reads the length and
                            // limits the reader to that region until EndSubItem restores the outer
                            // limit.
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            global::PbCRBJRoomMsgPara.BJRespParaFetchRoom ret = Read(tmp, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            global::PbCRBJRoomMsgPara.BJRespParaFetchRoom tmpAssign = ret;
                            // The child is only stored when the nested Read produced an object, so
                            // a null result leaves any existing fetch_room_resp in place.
                            if (tmpAssign != null)
                            {
                                value.fetch_room_resp = tmpAssign;
                            }
                        }} break;
                case 2: {
                        if (value == null)
                        {
                            global::PbCRBJRoomMsgPara.BJRoomRespMsg newValue = new global::PbCRBJRoomMsgPara.BJRoomRespMsg();
                            global::ProtoBuf.ProtoReader.NoteObject(newValue, source);
                            value = newValue;
                        }
                        {
                            // Same merge pattern as field 1, applied to the login response; each
                            // case below differs only in the field number, the child type and the
                            // member it fills.
                            global::PbCRBJRoomMsgPara.BJRespParaLoginRoom tmp = value.login_room_resp;
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            global::PbCRBJRoomMsgPara.BJRespParaLoginRoom ret = Read(tmp, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            global::PbCRBJRoomMsgPara.BJRespParaLoginRoom tmpAssign = ret;
                            if (tmpAssign != null)
                            {
                                value.login_room_resp = tmpAssign;
                            }
                        }} break;
                case 3: {
                        if (value == null)
                        {
                            global::PbCRBJRoomMsgPara.BJRoomRespMsg newValue = new global::PbCRBJRoomMsgPara.BJRoomRespMsg();
                            global::ProtoBuf.ProtoReader.NoteObject(newValue, source);
                            value = newValue;
                        }
                        {
                            global::PbCRBJRoomMsgPara.BJRespParaLogoutRoom tmp = value.logout_room_resp;
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            global::PbCRBJRoomMsgPara.BJRespParaLogoutRoom ret = Read(tmp, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            global::PbCRBJRoomMsgPara.BJRespParaLogoutRoom tmpAssign = ret;
                            if (tmpAssign != null)
                            {
                                value.logout_room_resp = tmpAssign;
                            }
                        }} break;
                case 4: {
                        if (value == null)
                        {
                            global::PbCRBJRoomMsgPara.BJRoomRespMsg newValue = new global::PbCRBJRoomMsgPara.BJRoomRespMsg();
                            global::ProtoBuf.ProtoReader.NoteObject(newValue, source);
                            value = newValue;
                        }
                        {
                            global::PbCRBJRoomMsgPara.BJRespParaStand tmp = value.stand_resp;
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            global::PbCRBJRoomMsgPara.BJRespParaStand ret = Read(tmp, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            global::PbCRBJRoomMsgPara.BJRespParaStand tmpAssign = ret;
                            if (tmpAssign != null)
                            {
                                value.stand_resp = tmpAssign;
                            }
                        }} break;
                case 5: {
                        if (value == null)
                        {
                            global::PbCRBJRoomMsgPara.BJRoomRespMsg newValue = new global::PbCRBJRoomMsgPara.BJRoomRespMsg();
                            global::ProtoBuf.ProtoReader.NoteObject(newValue, source);
                            value = newValue;
                        }
                        {
                            global::PbCRBJRoomMsgPara.BJRespParaSitDown tmp = value.sitdown_resp;
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            global::PbCRBJRoomMsgPara.BJRespParaSitDown ret = Read(tmp, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            global::PbCRBJRoomMsgPara.BJRespParaSitDown tmpAssign = ret;
                            if (tmpAssign != null)
                            {
                                value.sitdown_resp = tmpAssign;
                            }
                        }} break;
                case 6: {
                        if (value == null)
                        {
                            global::PbCRBJRoomMsgPara.BJRoomRespMsg newValue = new global::PbCRBJRoomMsgPara.BJRoomRespMsg();
                            global::ProtoBuf.ProtoReader.NoteObject(newValue, source);
                            value = newValue;
                        }
                        {
                            global::PbCRBJRoomMsgPara.BJRespParaChangeRoom tmp = value.change_room_resp;
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            global::PbCRBJRoomMsgPara.BJRespParaChangeRoom ret = Read(tmp, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            global::PbCRBJRoomMsgPara.BJRespParaChangeRoom tmpAssign = ret;
                            if (tmpAssign != null)
                            {
                                value.change_room_resp = tmpAssign;
                            }
                        }} break;
                case 7: {
                        if (value == null)
                        {
                            global::PbCRBJRoomMsgPara.BJRoomRespMsg newValue = new global::PbCRBJRoomMsgPara.BJRoomRespMsg();
                            global::ProtoBuf.ProtoReader.NoteObject(newValue, source);
                            value = newValue;
                        }
                        {
                            global::PbCRBJRoomMsgPara.BJRespParaUserHeartBeat tmp = value.user_heartbeat_resp;
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            global::PbCRBJRoomMsgPara.BJRespParaUserHeartBeat ret = Read(tmp, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            global::PbCRBJRoomMsgPara.BJRespParaUserHeartBeat tmpAssign = ret;
                            if (tmpAssign != null)
                            {
                                value.user_heartbeat_resp = tmpAssign;
                            }
                        }} break;
                case 8: {
                        if (value == null)
                        {
                            global::PbCRBJRoomMsgPara.BJRoomRespMsg newValue = new global::PbCRBJRoomMsgPara.BJRoomRespMsg();
                            global::ProtoBuf.ProtoReader.NoteObject(newValue, source);
                            value = newValue;
                        }
                        {
                            // Field 8 holds a notification object rather than a response, but it
                            // is read with the same nested-merge steps.
                            global::PbCRBJRoomMsgPara.BJNotifyGameNotify tmp = value.game_notify;
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            global::PbCRBJRoomMsgPara.BJNotifyGameNotify ret = Read(tmp, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            global::PbCRBJRoomMsgPara.BJNotifyGameNotify tmpAssign = ret;
                            if (tmpAssign != null)
                            {
                                value.game_notify = tmpAssign;
                            }
                        }} break;
                // Field numbers 9 and 10 have no case here, so if they appear they fall through to
                // the default branch and are kept as extension data.
                case 11: {
                        if (value == null)
                        {
                            global::PbCRBJRoomMsgPara.BJRoomRespMsg newValue = new global::PbCRBJRoomMsgPara.BJRoomRespMsg();
                            global::ProtoBuf.ProtoReader.NoteObject(newValue, source);
                            value = newValue;
                        }
                        {
                            global::PbCRBJRoomMsgPara.BJRespParaUserOpr tmp = value.user_opr_resp;
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            global::PbCRBJRoomMsgPara.BJRespParaUserOpr ret = Read(tmp, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            global::PbCRBJRoomMsgPara.BJRespParaUserOpr tmpAssign = ret;
                            if (tmpAssign != null)
                            {
                                value.user_opr_resp = tmpAssign;
                            }
                        }} break;
                case 12: {
                        if (value == null)
                        {
                            global::PbCRBJRoomMsgPara.BJRoomRespMsg newValue = new global::PbCRBJRoomMsgPara.BJRoomRespMsg();
                            global::ProtoBuf.ProtoReader.NoteObject(newValue, source);
                            value = newValue;
                        }
                        {
                            global::PbCRBJRoomMsgPara.BJRespParaTalkOnTable tmp = value.chat_on_table_resp;
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            global::PbCRBJRoomMsgPara.BJRespParaTalkOnTable ret = Read(tmp, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            global::PbCRBJRoomMsgPara.BJRespParaTalkOnTable tmpAssign = ret;
                            if (tmpAssign != null)
                            {
                                value.chat_on_table_resp = tmpAssign;
                            }
                        }} break;
                case 13: {
                        if (value == null)
                        {
                            global::PbCRBJRoomMsgPara.BJRoomRespMsg newValue = new global::PbCRBJRoomMsgPara.BJRoomRespMsg();
                            global::ProtoBuf.ProtoReader.NoteObject(newValue, source);
                            value = newValue;
                        }
                        {
                            global::PbCRBJRoomMsgPara.BJRespParaPlayerInfo tmp = value.player_info_resp;
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            global::PbCRBJRoomMsgPara.BJRespParaPlayerInfo ret = Read(tmp, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            global::PbCRBJRoomMsgPara.BJRespParaPlayerInfo tmpAssign = ret;
                            if (tmpAssign != null)
                            {
                                value.player_info_resp = tmpAssign;
                            }
                        }} break;
                // Any field number without a case ends up here, including numbers outside this
                // message's known set.
                default:  {
                        if (value == null)
                        {
                            global::PbCRBJRoomMsgPara.BJRoomRespMsg newValue = new global::PbCRBJRoomMsgPara.BJRoomRespMsg();
                            global::ProtoBuf.ProtoReader.NoteObject(newValue, source);
                            value = newValue;
                        }
                        // Stores the unrecognised field's raw bytes on the object so a later Write
                        // can send them back unchanged.
                        source.AppendExtensionData(value);} break;
            }

        }
        // Reached when the sub-item held no fields at all, for example a zero-length nested
        // message; an empty instance is returned so callers never see null.
        if (value == null)
        {
            global::PbCRBJRoomMsgPara.BJRoomRespMsg newValue = new global::PbCRBJRoomMsgPara.BJRoomRespMsg();
            global::ProtoBuf.ProtoReader.NoteObject(newValue, source);
            value = newValue;
        }
        return value;
    }

    /// <summary>
    /// Writes a BJRoomRespProtocol as fields 1, 2 and 3 in ascending order, followed by any
    /// preserved extension data.
    /// </summary>
    private static void Write(global::PbCRBJRoomMsgPara.BJRoomRespProtocol value, global::ProtoBuf.ProtoWriter dest)
    {
        // Only the exact declared type is handled; a derived instance is rejected here because its
        // extra members would otherwise be silently dropped.
        if (value.GetType() != (typeof(global::PbCRBJRoomMsgPara.BJRoomRespProtocol)))
        {
            ThrowUnexpectedSubtype(typeof(global::PbCRBJRoomMsgPara.BJRoomRespProtocol), value.GetType());
        }

        // A zero result is skipped, so on the wire it cannot be told apart from an absent field; a
        // reader leaves result at whatever the target object already held.
        if (value.result != default(int))
        {
            // Field 1 with wire type Variant gives the header byte (1 << 3) | 0 = 0x08; a result
            // of 5 is then written as the single byte 0x05.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            // A negative result such as -1 is sign-extended to 64 bits and takes ten bytes as a
            // varint.
            global::ProtoBuf.ProtoWriter.WriteInt32(value.result, dest);
        }

        if (value.cmd != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value.cmd, dest);
        }

        // The nested message is written only when present; with room_resp_data null, field 3 does
        // not appear on the wire at all.
        if(value.room_resp_data != null)
        {
            // Wire type String (length-delimited) gives the header (3 << 3) | 2 = 0x1A for this
            // nested message.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
            // StartSubItem reserves room for the length prefix and EndSubItem fills it in once the
            // nested Write has finished, so the inner Write must sit between the two calls.
            var tok = global::ProtoBuf.ProtoWriter.StartSubItem(value.room_resp_data, dest);
                Write(value.room_resp_data, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }

        // Re-emits unknown fields captured by an earlier Read, after all known fields.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(value, dest);
    }

    /// <summary>
    /// Reads a BJRoomRespProtocol field by field; fields missing from the wire keep their current
    /// values when an existing object is passed in.
    /// </summary>
    private static global::PbCRBJRoomMsgPara.BJRoomRespProtocol Read(global::PbCRBJRoomMsgPara.BJRoomRespProtocol value, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:{
                        if (value == null)
                        {
                            global::PbCRBJRoomMsgPara.BJRoomRespProtocol newValue = new global::PbCRBJRoomMsgPara.BJRoomRespProtocol();
                            global::ProtoBuf.ProtoReader.NoteObject(newValue, source);
                            value = newValue;
                        }
                        {
                            // The value is read as a varint and assigned directly, so a repeated
                            // field 1 leaves only the last value.
                            var tmpAssign_ = source.ReadInt32();
                            value.result = tmpAssign_;
                        }} break;
                case 2:{
                        if (value == null)
                        {
                            global::PbCRBJRoomMsgPara.BJRoomRespProtocol newValue = new global::PbCRBJRoomMsgPara.BJRoomRespProtocol();
                            global::ProtoBuf.ProtoReader.NoteObject(newValue, source);
                            value = newValue;
                        }
                        {
                            var tmpAssign_ = source.ReadInt32();
                            value.cmd = tmpAssign_;
                        }} break;
                case 3:{
                        if(value == null)
                        {
                            global::PbCRBJRoomMsgPara.BJRoomRespProtocol newValue = new global::PbCRBJRoomMsgPara.BJRoomRespProtocol();
                            global::ProtoBuf.ProtoReader.NoteObject(newValue, source);
                            value = newValue;
                        }

                        {
                            // Passing the existing room_resp_data lets a second field-3 occurrence
                            // merge into the earlier one through the BJRoomRespMsg Read above.
                            global::PbCRBJRoomMsgPara.BJRoomRespMsg tmp =  value.room_resp_data;
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            global::PbCRBJRoomMsgPara.BJRoomRespMsg ret = Read(tmp, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            global::PbCRBJRoomMsgPara.BJRoomRespMsg tmpAssign = ret;
                            if(tmpAssign != null)
                            {
                                value.room_resp_data = tmpAssign;
                            }
                        }} break;
                // Unknown field numbers are kept as extension data rather than rejected.
                default:{
                        if (value == null)
                        {
                            global::PbCRBJRoomMsgPara.BJRoomRespProtocol newValue = new global::PbCRBJRoomMsgPara.BJRoomRespProtocol();
                            global::ProtoBuf.ProtoReader.NoteObject(newValue, source);
                            value = newValue;
                        }
                        source.AppendExtensionData(value);} break;
            }

        }
        // Ensures a non-null result even when the input contained no fields.
        if (value == null)
        {
            global::PbCRBJRoomMsgPara.BJRoomRespProtocol newValue = new global::PbCRBJRoomMsgPara.BJRoomRespProtocol();
            global::ProtoBuf.ProtoReader.NoteObject(newValue, source);
            value = newValue;
        }
        return value;
    }

    /// <summary>
    /// Writes a CBJBetInfo as up to five varint fields in number order; each field equal to zero is
    /// skipped.
    /// </summary>
    private static void Write(global::PbCRBJRoomMsgPara.CBJBetInfo value, global::ProtoBuf.ProtoWriter dest)
    {
        if (value.GetType() != (typeof(global::PbCRBJRoomMsgPara.CBJBetInfo)))
        {
            ThrowUnexpectedSubtype(typeof(global::PbCRBJRoomMsgPara.CBJBetInfo), value.GetType());
        }

        if (value.bet_type != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value.bet_type, dest);
        }

        if (value.bet_param != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value.bet_param, dest);
        }

        // The two money fields are 64-bit; e.g. bet_money = 300 is written as header 0x18 ((3 <<
        // 3) | 0) followed by the varint bytes 0xAC 0x02.
        if (value.bet_money != default(long))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            // Using WriteInt64 here, not WriteInt32, keeps amounts above the 32-bit range intact.
            global::ProtoBuf.ProtoWriter.WriteInt64(value.bet_money, dest);
        }

        if (value.bet_win_money != default(long))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(value.bet_win_money, dest);
        }

        // bet_multiple goes out as field 5 and is read back by case 5 of the matching Read.
        if (value.bet_multiple != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value.bet_multiple, dest);
        }

        global::ProtoBuf.ProtoWriter.AppendExtensionData(value, dest);
    }

    /// <summary>
    /// Reads a CBJBetInfo; each case assigns one scalar, and the last occurrence of a field wins.
    /// </summary>
    private static global::PbCRBJRoomMsgPara.CBJBetInfo Read(global::PbCRBJRoomMsgPara.CBJBetInfo value, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:{
                        if (value == null)
                        {
                            global::PbCRBJRoomMsgPara.CBJBetInfo newValue = new global::PbCRBJRoomMsgPara.CBJBetInfo();
                            global::ProtoBuf.ProtoReader.NoteObject(newValue, source);
                            value = newValue;
                        }
                        {
                            var tmpAssign_ = source.ReadInt32();
                            value.bet_type = tmpAssign_;
                        }} break;
                case 2:{
                        if (value == null)
                        {
                            global::PbCRBJRoomMsgPara.CBJBetInfo newValue = new global::PbCRBJRoomMsgPara.CBJBetInfo();
                            global::ProtoBuf.ProtoReader.NoteObject(newValue, source);
                            value = newValue;
                        }
                        {
                            var tmpAssign_ = source.ReadInt32();
                            value.bet_param = tmpAssign_;
                        }} break;
                case 3:{
                        if (value == null)
                        {
                            global::PbCRBJRoomMsgPara.CBJBetInfo newValue = new global::PbCRBJRoomMsgPara.CBJBetInfo();
                            global::ProtoBuf.ProtoReader.NoteObject(newValue, source);
                            value = newValue;
                        }
                        {
                            // Field 3 is read as a 64-bit value to match WriteInt64; reading it
                            // with ReadInt32 would fail or truncate large amounts.
                            var tmpAssign_ = source.ReadInt64();
                            value.bet_money = tmpAssign_;
                        }} break;
                case 4:{
                        if (value == null)
                        {
                            global::PbCRBJRoomMsgPara.CBJBetInfo newValue = new global::PbCRBJRoomMsgPara.CBJBetInfo();
                            global::ProtoBuf.ProtoReader.NoteObject(newValue, source);
                            value = newValue;
                        }
                        {
                            var tmpAssign_ = source.ReadInt64();
                            // bet_win_money is the second 64-bit field, filled from field 4.
                            value.bet_win_money = tmpAssign_;
                        }} break;
                case 5:{
                        if (value == null)
                        {
                            global::PbCRBJRoomMsgPara.CBJBetInfo newValue = new global::PbCRBJRoomMsgPara.CBJBetInfo();
                            global::ProtoBuf.ProtoReader.NoteObject(newValue, source);
                            value = newValue;
                        }
                        {
                            var tmpAssign_ = source.ReadInt32();
                            value.bet_multiple = tmpAssign_;
                        }} break;
                default:{
                        if (value == null)
                        {
                            global::PbCRBJRoomMsgPara.CBJBetInfo newValue = new global::PbCRBJRoomMsgPara.CBJBetInfo();
                            global::ProtoBuf.ProtoReader.NoteObject(newValue, source);
                            value = newValue;
                        }
                        // Unrecognised fields are appended to the object's extension data.
                        source.AppendExtensionData(value);} break;
            }

        }
        if (value == null)
        {
            global::PbCRBJRoomMsgPara.CBJBetInfo newValue = new global::PbCRBJRoomMsgPara.CBJBetInfo();
            global::ProtoBuf.ProtoReader.NoteObject(newValue, source);
            value = newValue;
        }
        return value;
    }

    /// <summary>
    /// Writes a CBJCardsInfo: card area, the repeated card values, card type and card point, then
    /// extension data.
    /// </summary>
    private static void Write(global::PbCRBJRoomMsgPara.CBJCardsInfo value, global::ProtoBuf.ProtoWriter dest)
    {
        if (value.GetType() != (typeof(global::PbCRBJRoomMsgPara.CBJCardsInfo)))
        {
            ThrowUnexpectedSubtype(typeof(global::PbCRBJRoomMsgPara.CBJCardsInfo), value.GetType());
        }

        if (value.card_area != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value.card_area, dest);
        }

        // A null card_char_array writes nothing for field 2, the same as an empty list.
        if(value.card_char_array != null)
        {
                // Elements are written unpacked, each with its own header; e.g. [5, 7] becomes
                // 0x10 0x05 0x10 0x07, since field 2 with wire type Variant gives header 0x10.
                foreach (int i in value.card_char_array)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(i, dest);
                }
        }

        // card_type and card_point follow the repeated field, so on the wire field 2 values come
        // before fields 3 and 4.
        if (value.card_type != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value.card_type, dest);
        }

        if (value.card_point != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value.card_point, dest);
        }

        global::ProtoBuf.ProtoWriter.AppendExtensionData(value, dest);
    }

    /// <summary>
    /// Reads a CBJCardsInfo; field 2 is accepted both unpacked and packed, so either encoding from
    /// a sender is understood.
    /// </summary>
    private static global::PbCRBJRoomMsgPara.CBJCardsInfo Read(global::PbCRBJRoomMsgPara.CBJCardsInfo value, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:{
                        if (value == null)
                        {
                            global::PbCRBJRoomMsgPara.CBJCardsInfo newValue = new global::PbCRBJRoomMsgPara.CBJCardsInfo();
                            global::ProtoBuf.ProtoReader.NoteObject(newValue, source);
                            value = newValue;
                        }
                        {
                            var tmpAssign_ = source.ReadInt32();
                            value.card_area = tmpAssign_;
                        }} break;
                case 2:{
                        if (value == null)
                        {
                            global::PbCRBJRoomMsgPara.CBJCardsInfo newValue = new global::PbCRBJRoomMsgPara.CBJCardsInfo();
                            global::ProtoBuf.ProtoReader.NoteObject(newValue, source);
                            value = newValue;
                        }
                        {
                            // The list already held by the object is reused so new values are
                            // appended after any existing ones.
                            System.Collections.Generic.List<int> tmpValue_ = value.card_char_array;
                            if (tmpValue_ == null)
                            {
                                tmpValue_ = new System.Collections.Generic.List<int>();
                            }

                            // A wire type other than String means the unpacked form: one header
                            // per element.
                            if (source.WireType != global::ProtoBuf.WireType.String)
                            {
                                int field = source.FieldNumber;
                                // After each value TryReadFieldHeader only consumes the next
                                // header when it carries the same field number, so consecutive
                                // field-2 entries are read in one pass; e.g. 0x10 0x05 0x10 0x07
                                // adds 5 and then 7.
                                do
                                {
                                    tmpValue_.Add(source.ReadInt32());
                                }
                                while (source.TryReadFieldHeader(field));
                            }
                            else
                            {
                                // Packed form: one length-delimited run of varints, e.g. 0x12 0x02
                                // 0x05 0x07 holds 5 and 7 under header 0x12 ((2 << 3) | 2).
                                var token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                                // HasSubValue reports true while bytes remain inside the packed
                                // run, so reading stops exactly at its length.
                                while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source))
                                {
                                    tmpValue_.Add(source.ReadInt32());
                                }
                                // Closes the packed region and returns the reader to the enclosing
                                // message's bounds.
                                global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            }
                        }} break;
                case 3:{
                        if (value == null)
                        {
                            global::PbCRBJRoomMsgPara.CBJCardsInfo newValue = new global::PbCRBJRoomMsgPara.CBJCardsInfo();
                            global::ProtoBuf.ProtoReader.NoteObject(newValue, source);
                            value = newValue;
                        }
                        {
                            // card_type is a single varint; a later field 3 overwrites an earlier
                            // one.
                            var tmpAssign_ = source.ReadInt32();
                            value.card_type = tmpAssign_;
                        }} break;
                case 4:{
                        if (value == null)
                        {
                            global::PbCRBJRoomMsgPara.CBJCardsInfo newValue = new global::PbCRBJRoomMsgPara.CBJCardsInfo();
                            global::ProtoBuf.ProtoReader.NoteObject(newValue, source);
                            value = newValue;
                        }
                        {
                            var tmpAssign_ = source.ReadInt32();
                            value.card_point = tmpAssign_;
                        }} break;
                default:{
                        if (value == null)
                        {
                            global::PbCRBJRoomMsgPara.CBJCardsInfo newValue = new global::PbCRBJRoomMsgPara.CBJCardsInfo();
                            global::ProtoBuf.ProtoReader.NoteObject(newValue, source);
                            value = newValue;
                        }
                        source.AppendExtensionData(value);} break;
            }

        }
        if (value == null)
        {
            global::PbCRBJRoomMsgPara.CBJCardsInfo newValue = new global::PbCRBJRoomMsgPara.CBJCardsInfo();
            global::ProtoBuf.ProtoReader.NoteObject(newValue, source);
            value = newValue;
        }
        return value;
    }

    /// <summary>
    /// Writes a CBJCardWinsInfo, whose only known field is the repeated integer wins_array.
    /// </summary>
    private static void Write(global::PbCRBJRoomMsgPara.CBJCardWinsInfo value, global::ProtoBuf.ProtoWriter dest)
    {
        if (value.GetType() != (typeof(global::PbCRBJRoomMsgPara.CBJCardWinsInfo)))
        {
            ThrowUnexpectedSubtype(typeof(global::PbCRBJRoomMsgPara.CBJCardWinsInfo), value.GetType());
        }

        if(value.wins_array != null)
        {
                // Each entry gets its own field-1 header in unpacked form; e.g. [1, 0] writes 0x08
                // 0x01 0x08 0x00, so zero entries are kept even though scalar zeros are skipped
                // elsewhere.
                foreach (int i in value.wins_array)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(i, dest);
                }
        }

        global::ProtoBuf.ProtoWriter.AppendExtensionData(value, dest);
    }

    /// <summary>
    /// Reads a CBJCardWinsInfo, accepting field 1 as either repeated varints or one packed run.
    /// </summary>
    private static global::PbCRBJRoomMsgPara.CBJCardWinsInfo Read(global::PbCRBJRoomMsgPara.CBJCardWinsInfo value, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:{
                        if (value == null)
                        {
                            global::PbCRBJRoomMsgPara.CBJCardWinsInfo newValue = new global::PbCRBJRoomMsgPara.CBJCardWinsInfo();
                            global::ProtoBuf.ProtoReader.NoteObject(newValue, source);
                            value = newValue;
                        }
                        {
                            // Starts from the object's current list so successive runs of field 1
                            // append rather than restart.
                            System.Collections.Generic.List<int> tmpValue_ = value.wins_array;
                            if (tmpValue_ == null)
                            {
                                tmpValue_ = new System.Collections.Generic.List<int>();
                            }

                            // Same encoding choice as the card values above: non-String means one
                            // header per element.
                            if (source.WireType != global::ProtoBuf.WireType.String)
                            {
                                int field = source.FieldNumber;
                                do
                                {
                                    tmpValue_.Add(source.ReadInt32());
                                }
                                while (source.TryReadFieldHeader(field));
                            }
                            else
                            {
                                // Packed run: the length prefix bounds the loop below.
                                var token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                                while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source))
                                {
                                    tmpValue_.Add(source.ReadInt32());
                                }
                                global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            }
                        }} break;
                // Any other field number is kept as extension data.
                default:{
                        if (value == null)
                        {
                            global::PbCRBJRoomMsgPara.CBJCardWinsInfo newValue = new global::PbCRBJRoomMsgPara.CBJCardWinsInfo();
                            global::ProtoBuf.ProtoReader.NoteObject(newValue, source);
                            value = newValue;
                        }
                        source.AppendExtensionData(value);} break;
            }

        }
        // A zero-length sub-message still produces an empty CBJCardWinsInfo.
        if (value == null)
        {
            global::PbCRBJRoomMsgPara.CBJCardWinsInfo newValue = new global::PbCRBJRoomMsgPara.CBJCardWinsInfo();
            global::ProtoBuf.ProtoReader.NoteObject(newValue, source);
            value = newValue;
        }
        return value;
    }

    /// <summary>
    /// Writes a CBJCardWinsList as a repeated nested message under field 1.
    /// </summary>
    private static void Write(global::PbCRBJRoomMsgPara.CBJCardWinsList value, global::ProtoBuf.ProtoWriter dest)
    {
        if (value.GetType() != (typeof(global::PbCRBJRoomMsgPara.CBJCardWinsList)))
        {
            ThrowUnexpectedSubtype(typeof(global::PbCRBJRoomMsgPara.CBJCardWinsList), value.GetType());
        }

        if(value.wins_list != null)
        {
                // Each element becomes its own length-delimited field-1 entry with header 0x0A ((1
                // << 3) | 2), holding that element's fields.
                foreach (global::PbCRBJRoomMsgPara.CBJCardWinsInfo i in value.wins_list)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                    // The inner Write must run between StartSubItem and EndSubItem so the
                    // element's length prefix covers exactly its bytes.
                    var tok = global::ProtoBuf.ProtoWriter.StartSubItem(i, dest);
                        Write(i, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
                }
        }

        global::ProtoBuf.ProtoWriter.AppendExtensionData(value, dest);
    }

    /// <summary>
    /// Reads a CBJCardWinsList; consecutive field-1 entries are each parsed into a new
    /// CBJCardWinsInfo and appended in wire order.
    /// </summary>
    private static global::PbCRBJRoomMsgPara.CBJCardWinsList Read(global::PbCRBJRoomMsgPara.CBJCardWinsList value, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:{
                        if (value == null)
                        {
                            global::PbCRBJRoomMsgPara.CBJCardWinsList newValue = new global::PbCRBJRoomMsgPara.CBJCardWinsList();
                            global::ProtoBuf.ProtoReader.NoteObject(newValue, source);
                            value = newValue;
                        }
                        {
                            // Reuses the object's current list so entries read in separate runs
                            // are appended after earlier ones.
                            var tmpValue_ = value.wins_list;
                            if (tmpValue_ == null)
                            {
                                tmpValue_ = new System.Collections.Generic.List<global::PbCRBJRoomMsgPara.CBJCardWinsInfo>();
                            }

                            // The field number is remembered so the loop below keeps reading only
                            // while the next header is also field 1.
                            int field = source.FieldNumber;
                            do
                            {
                                // Each element is bracketed separately, so the nested Read stops
                                // at the end of that element's own length.
                                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                                // Passing null makes the nested Read create a new element each
                                // time instead of merging into a previous one; since that Read
                                // never returns null, every entry adds one object.
                                global::PbCRBJRoomMsgPara.CBJCardWinsInfo item = Read((global::PbCRBJRoomMsgPara.CBJCardWinsInfo)null, source);
                                global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                                tmpValue_.Add(item);
                            }
                            while (source.TryReadFieldHeader(field));
                        }} break;
                // Unknown field numbers go to extension data.
                default:{
                        if (value == null)
                        {
                            global::PbCRBJRoomMsgPara.CBJCardWinsList newValue = new global::PbCRBJRoomMsgPara.CBJCardWinsList();
                            global::ProtoBuf.ProtoReader.NoteObject(newValue, source);
                            value = newValue;
                        }
                        source.AppendExtensionData(value);} break;
            }

        }
        // Returns an empty CBJCardWinsList when the input had no fields.
        if (value == null)
        {
            global::PbCRBJRoomMsgPara.CBJCardWinsList newValue = new global::PbCRBJRoomMsgPara.CBJCardWinsList();
            global::ProtoBuf.ProtoReader.NoteObject(newValue, source);
            value = newValue;
        }
        return value;
    }


}
