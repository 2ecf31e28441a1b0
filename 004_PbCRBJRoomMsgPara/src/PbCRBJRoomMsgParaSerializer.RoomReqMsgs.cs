/*
 * Serializes and deserializes room request and response messages in the protobuf wire format
 * through protobuf-net's ProtoWriter and ProtoReader, with one static Write and, for most types,
 * one Read per message type, picked by overload on the message's static type. Each Write checks
 * the exact runtime type, emits only non-default scalars and non-null sub-messages in ascending
 * field order, and ends with any extension data kept from an earlier read. Each Read loops over
 * field headers until the reader reports none left, creating the target object on first need and
 * registering it with NoteObject. Container messages nest their children as length-delimited
 * sub-items, so Write and Read must each pair StartSubItem with EndSubItem around the recursive
 * call.
 */
using System;
using ProtoBuf.Meta;

public sealed partial class PbCRBJRoomMsgParaSerializer : TypeModel
{
	/// <summary>
	/// Writes the heartbeat response body; an object whose now_time is 0 and that holds no
	/// extension data produces zero bytes.
	/// </summary>
	private static void Write(PbCRBJRoomMsgPara.BJRespParaUserHeartBeat obj, ProtoBuf.ProtoWriter dest)
	{
		// Only the exact declared type is accepted; a derived instance throws rather than being
		// written with just the base fields.
		if (obj.GetType() != typeof(PbCRBJRoomMsgPara.BJRespParaUserHeartBeat)) TypeModel.ThrowUnexpectedSubtype(typeof(PbCRBJRoomMsgPara.BJRespParaUserHeartBeat), obj.GetType());
		var oid__now_time = obj.now_time;
		// Zero is the default and is left out, so a reader sees it as absent and keeps its own
		// default; for now_time = 5 the bytes are 0x08 (field 1, varint) then 0x05.
		if (oid__now_time != default(int))
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(oid__now_time, dest);
		}
		// Re-emits unknown fields that Read stored on the object, so a message from a peer with a
		// newer schema survives a read-write round trip; it runs after all known fields.
		ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
	}

	/// <summary>
	/// Reads a heartbeat response, merging into obj when one is passed, or creating one when obj is
	/// null.
	/// </summary>
	private static PbCRBJRoomMsgPara.BJRespParaUserHeartBeat Read(PbCRBJRoomMsgPara.BJRespParaUserHeartBeat obj, ProtoBuf.ProtoReader source)
	{
		int fieldNumber;
		// ReadFieldHeader returns 0 at the end of the stream or of the enclosing sub-item, which
		// ends the loop.
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
				case 1:
					// The object is created only once a field is seen and registered with
					// NoteObject so the reader can track it; every branch repeats this check
					// because any field may come first.
					if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PbCRBJRoomMsgPara.BJRespParaUserHeartBeat(), source);
					var tmp__now_time = source.ReadInt32();
					// If field 1 appears more than once, the last value read wins.
					obj.now_time = tmp__now_time;
					break;
				// Any field number other than 1 is kept as extension data rather than dropped, for
				// AppendExtensionData to write back later.
				default:
					if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PbCRBJRoomMsgPara.BJRespParaUserHeartBeat(), source);
					source.AppendExtensionData(obj);
					break;
			}
		}
		// Empty input still yields a fresh default object, so callers never get null back from
		// this method.
		if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PbCRBJRoomMsgPara.BJRespParaUserHeartBeat(), source);
		return obj;
	}

	/// <summary>
	/// Writes an operation response with four scalars, each omitted when zero.
	/// </summary>
	private static void Write(PbCRBJRoomMsgPara.BJRespParaUserOpr obj, ProtoBuf.ProtoWriter dest)
	{
		if (obj.GetType() != typeof(PbCRBJRoomMsgPara.BJRespParaUserOpr)) TypeModel.ThrowUnexpectedSubtype(typeof(PbCRBJRoomMsgPara.BJRespParaUserOpr), obj.GetType());
		var oid__opr_type = obj.opr_type;
		// Standard protobuf varint encoding applies here, so a negative opr_type or error_code is
		// sign-extended and takes ten bytes on the wire.
		if (oid__opr_type != default(int))
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(oid__opr_type, dest);
		}
		var oid__error_code = obj.error_code;
		if (oid__error_code != default(int))
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(oid__error_code, dest);
		}
		var oid__opr_param = obj.opr_param;
		if (oid__opr_param != default(int))
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(oid__opr_param, dest);
		}
		var oid__opr_money = obj.opr_money;
		// opr_money is a 64-bit field and uses WriteInt64, so values above the int32 range
		// survive; the default checked against is 0L.
		if (oid__opr_money != default(long))
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt64(oid__opr_money, dest);
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
	}

	/// <summary>
	/// Reads an operation response; fields 1 to 4 map to opr_type, error_code, opr_param and
	/// opr_money, and anything else goes to extension data.
	/// </summary>
	private static PbCRBJRoomMsgPara.BJRespParaUserOpr Read(PbCRBJRoomMsgPara.BJRespParaUserOpr obj, ProtoBuf.ProtoReader source)
	{
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
				case 1:
					if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PbCRBJRoomMsgPara.BJRespParaUserOpr(), source);
					var tmp__opr_type = source.ReadInt32();
					obj.opr_type = tmp__opr_type;
					break;
				case 2:
					if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PbCRBJRoomMsgPara.BJRespParaUserOpr(), source);
					var tmp__error_code = source.ReadInt32();
					obj.error_code = tmp__error_code;
					break;
				case 3:
					if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PbCRBJRoomMsgPara.BJRespParaUserOpr(), source);
					var tmp__opr_param = source.ReadInt32();
					obj.opr_param = tmp__opr_param;
					break;
				case 4:
					if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PbCRBJRoomMsgPara.BJRespParaUserOpr(), source);
					// Field 4 is read as a 64-bit value to match WriteInt64 on the write side.
					var tmp__opr_money = source.ReadInt64();
					obj.opr_money = tmp__opr_money;
					break;
				default:
					if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PbCRBJRoomMsgPara.BJRespParaUserOpr(), source);
					source.AppendExtensionData(obj);
					break;
			}
		}
		if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PbCRBJRoomMsgPara.BJRespParaUserOpr(), source);
		return obj;
	}

	/// <summary>
	/// Writes the room request container, where each request kind is an optional nested message;
	/// all non-null members are written, in ascending field number order.
	/// </summary>
	private static void Write(PbCRBJRoomMsgPara.BJRoomReqMsg obj, ProtoBuf.ProtoWriter dest)
	{
		if (obj.GetType() != typeof(PbCRBJRoomMsgPara.BJRoomReqMsg)) TypeModel.ThrowUnexpectedSubtype(typeof(PbCRBJRoomMsgPara.BJRoomReqMsg), obj.GetType());
		var oid__fetch_room_req = obj.fetch_room_req; 
		// A null member is skipped entirely, so the reader leaves the matching property untouched.
		if (oid__fetch_room_req != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
			// StartSubItem returns a token that must be handed back to EndSubItem, which finishes
			// the length-delimited block once the child's bytes are known.
			var token__fetch_room_req = ProtoBuf.ProtoWriter.StartSubItem(oid__fetch_room_req, dest);
			// The overload chosen here follows the field's static type, so each child type needs
			// its own Write.
			Write(oid__fetch_room_req, dest);
			ProtoBuf.ProtoWriter.EndSubItem(token__fetch_room_req, dest);
		}
		var oid__login_room_req = obj.login_room_req; 
		if (oid__login_room_req != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
			var token__login_room_req = ProtoBuf.ProtoWriter.StartSubItem(oid__login_room_req, dest);
			Write(oid__login_room_req, dest);
			ProtoBuf.ProtoWriter.EndSubItem(token__login_room_req, dest);
		}
		var oid__logout_room_req = obj.logout_room_req; 
		if (oid__logout_room_req != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
			var token__logout_room_req = ProtoBuf.ProtoWriter.StartSubItem(oid__logout_room_req, dest);
			Write(oid__logout_room_req, dest);
			ProtoBuf.ProtoWriter.EndSubItem(token__logout_room_req, dest);
		}
		var oid__stand_req = obj.stand_req; 
		if (oid__stand_req != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
			var token__stand_req = ProtoBuf.ProtoWriter.StartSubItem(oid__stand_req, dest);
			Write(oid__stand_req, dest);
			ProtoBuf.ProtoWriter.EndSubItem(token__stand_req, dest);
		}
		var oid__sitdown_req = obj.sitdown_req; 
		if (oid__sitdown_req != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, dest);
			var token__sitdown_req = ProtoBuf.ProtoWriter.StartSubItem(oid__sitdown_req, dest);
			Write(oid__sitdown_req, dest);
			ProtoBuf.ProtoWriter.EndSubItem(token__sitdown_req, dest);
		}
		var oid__change_room_req = obj.change_room_req; 
		if (oid__change_room_req != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, dest);
			var token__change_room_req = ProtoBuf.ProtoWriter.StartSubItem(oid__change_room_req, dest);
			Write(oid__change_room_req, dest);
			ProtoBuf.ProtoWriter.EndSubItem(token__change_room_req, dest);
		}
		var oid__user_heartbeat_req = obj.user_heartbeat_req; 
		if (oid__user_heartbeat_req != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, dest);
			var token__user_heartbeat_req = ProtoBuf.ProtoWriter.StartSubItem(oid__user_heartbeat_req, dest);
			Write(oid__user_heartbeat_req, dest);
			ProtoBuf.ProtoWriter.EndSubItem(token__user_heartbeat_req, dest);
		}
		var oid__user_opr_req = obj.user_opr_req; 
		if (oid__user_opr_req != null)
		{
			// Field numbers jump from 7 to 10 here; the header byte for field 10 with
			// length-delimited wire type is (10 << 3) | 2 = 0x52.
			ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.String, dest);
			var token__user_opr_req = ProtoBuf.ProtoWriter.StartSubItem(oid__user_opr_req, dest);
			Write(oid__user_opr_req, dest);
			ProtoBuf.ProtoWriter.EndSubItem(token__user_opr_req, dest);
		}
		var oid__chat_on_table_req = obj.chat_on_table_req; 
		if (oid__chat_on_table_req != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.String, dest);
			var token__chat_on_table_req = ProtoBuf.ProtoWriter.StartSubItem(oid__chat_on_table_req, dest);
			Write(oid__chat_on_table_req, dest);
			ProtoBuf.ProtoWriter.EndSubItem(token__chat_on_table_req, dest);
		}
		var oid__player_info_req = obj.player_info_req; 
		if (oid__player_info_req != null)
		{
			// Field 13 with wire type 2 gives header byte (13 << 3) | 2 = 0x6A.
			ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.String, dest);
			var token__player_info_req = ProtoBuf.ProtoWriter.StartSubItem(oid__player_info_req, dest);
			Write(oid__player_info_req, dest);
			ProtoBuf.ProtoWriter.EndSubItem(token__player_info_req, dest);
		}
		// Extension data goes after the nested members, so any unknown fields it carries are
		// written after all the known ones.
		ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
	}

	/// <summary>
	/// Reads the room request container; a sub-message field that appears repeatedly merges into
	/// the child object already on obj instead of replacing it.
	/// </summary>
	private static PbCRBJRoomMsgPara.BJRoomReqMsg Read(PbCRBJRoomMsgPara.BJRoomReqMsg obj, ProtoBuf.ProtoReader source)
	{
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
				case 1:
					if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PbCRBJRoomMsgPara.BJRoomReqMsg(), source);
					// The current child, possibly null, is passed to Read so that a second
					// occurrence of field 1 merges into it, as protobuf merge semantics require.
					var oid_fetch_room_req = obj.fetch_room_req;
					// StartSubItem limits the reader to the child's length prefix, so the nested
					// Read loop stops at the child's end and not at the end of the stream.
					var key_fetch_room_req = ProtoBuf.ProtoReader.StartSubItem(source);
					var tmp_fetch_room_req = Read(oid_fetch_room_req, source);
					// EndSubItem must get the same token; it checks that the reader is positioned
					// at the end of the sub-item and restores the outer limit.
					ProtoBuf.ProtoReader.EndSubItem(key_fetch_room_req, source);
					var tmp__fetch_room_req = tmp_fetch_room_req;
					// The child is assigned only when non-null, so an existing value on obj is
					// never cleared by a null result.
					if (tmp__fetch_room_req != null) obj.fetch_room_req = tmp__fetch_room_req;
					break;
				case 2:
					if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PbCRBJRoomMsgPara.BJRoomReqMsg(), source);
					var oid_login_room_req = obj.login_room_req;
					var key_login_room_req = ProtoBuf.ProtoReader.StartSubItem(source);
					var tmp_login_room_req = Read(oid_login_room_req, source);
					ProtoBuf.ProtoReader.EndSubItem(key_login_room_req, source);
					var tmp__login_room_req = tmp_login_room_req;
					if (tmp__login_room_req != null) obj.login_room_req = tmp__login_room_req;
					break;
				case 3:
					if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PbCRBJRoomMsgPara.BJRoomReqMsg(), source);
					var oid_logout_room_req = obj.logout_room_req;
					var key_logout_room_req = ProtoBuf.ProtoReader.StartSubItem(source);
					var tmp_logout_room_req = Read(oid_logout_room_req, source);
					ProtoBuf.ProtoReader.EndSubItem(key_logout_room_req, source);
					var tmp__logout_room_req = tmp_logout_room_req;
					if (tmp__logout_room_req != null) obj.logout_room_req = tmp__logout_room_req;
					break;
				case 4:
					if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PbCRBJRoomMsgPara.BJRoomReqMsg(), source);
					var oid_stand_req = obj.stand_req;
					var key_stand_req = ProtoBuf.ProtoReader.StartSubItem(source);
					var tmp_stand_req = Read(oid_stand_req, source);
					ProtoBuf.ProtoReader.EndSubItem(key_stand_req, source);
					var tmp__stand_req = tmp_stand_req;
					if (tmp__stand_req != null) obj.stand_req = tmp__stand_req;
					break;
				case 5:
					if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PbCRBJRoomMsgPara.BJRoomReqMsg(), source);
					var oid_sitdown_req = obj.sitdown_req;
					var key_sitdown_req = ProtoBuf.ProtoReader.StartSubItem(source);
					var tmp_sitdown_req = Read(oid_sitdown_req, source);
					ProtoBuf.ProtoReader.EndSubItem(key_sitdown_req, source);
					var tmp__sitdown_req = tmp_sitdown_req;
					if (tmp__sitdown_req != null) obj.sitdown_req = tmp__sitdown_req;
					break;
				case 6:
					if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PbCRBJRoomMsgPara.BJRoomReqMsg(), source);
					var oid_change_room_req = obj.change_room_req;
					var key_change_room_req = ProtoBuf.ProtoReader.StartSubItem(source);
					var tmp_change_room_req = Read(oid_change_room_req, source);
					ProtoBuf.ProtoReader.EndSubItem(key_change_room_req, source);
					var tmp__change_room_req = tmp_change_room_req;
					if (tmp__change_room_req != null) obj.change_room_req = tmp__change_room_req;
					break;
				case 7:
					if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PbCRBJRoomMsgPara.BJRoomReqMsg(), source);
					var oid_user_heartbeat_req = obj.user_heartbeat_req;
					var key_user_heartbeat_req = ProtoBuf.ProtoReader.StartSubItem(source);
					var tmp_user_heartbeat_req = Read(oid_user_heartbeat_req, source);
					ProtoBuf.ProtoReader.EndSubItem(key_user_heartbeat_req, source);
					var tmp__user_heartbeat_req = tmp_user_heartbeat_req;
					if (tmp__user_heartbeat_req != null) obj.user_heartbeat_req = tmp__user_heartbeat_req;
					break;
				// Request field 10 carries the user operation; the response container writes
				// user_opr_resp under 11, so request and response numbers differ and must not be
				// copied across.
				case 10:
					if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PbCRBJRoomMsgPara.BJRoomReqMsg(), source);
					var oid_user_opr_req = obj.user_opr_req;
					var key_user_opr_req = ProtoBuf.ProtoReader.StartSubItem(source);
					var tmp_user_opr_req = Read(oid_user_opr_req, source);
					ProtoBuf.ProtoReader.EndSubItem(key_user_opr_req, source);
					var tmp__user_opr_req = tmp_user_opr_req;
					if (tmp__user_opr_req != null) obj.user_opr_req = tmp__user_opr_req;
					break;
				case 11:
					if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PbCRBJRoomMsgPara.BJRoomReqMsg(), source);
					var oid_chat_on_table_req = obj.chat_on_table_req;
					var key_chat_on_table_req = ProtoBuf.ProtoReader.StartSubItem(source);
					var tmp_chat_on_table_req = Read(oid_chat_on_table_req, source);
					ProtoBuf.ProtoReader.EndSubItem(key_chat_on_table_req, source);
					var tmp__chat_on_table_req = tmp_chat_on_table_req;
					if (tmp__chat_on_table_req != null) obj.chat_on_table_req = tmp__chat_on_table_req;
					break;
				case 13:
					if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PbCRBJRoomMsgPara.BJRoomReqMsg(), source);
					var oid_player_info_req = obj.player_info_req;
					var key_player_info_req = ProtoBuf.ProtoReader.StartSubItem(source);
					var tmp_player_info_req = Read(oid_player_info_req, source);
					ProtoBuf.ProtoReader.EndSubItem(key_player_info_req, source);
					var tmp__player_info_req = tmp_player_info_req;
					if (tmp__player_info_req != null) obj.player_info_req = tmp__player_info_req;
					break;
				// Field numbers this switch does not list, such as 8, 9 and 12, fall here and are
				// kept as extension data.
				default:
					if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PbCRBJRoomMsgPara.BJRoomReqMsg(), source);
					source.AppendExtensionData(obj);
					break;
			}
		}
		if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PbCRBJRoomMsgPara.BJRoomReqMsg(), source);
		return obj;
	}

	/// <summary>
	/// Writes the outer request envelope: lid and cmd as varints when non-zero, then the room
	/// request container as a nested message.
	/// </summary>
	private static void Write(PbCRBJRoomMsgPara.BJRoomReqProtocol obj, ProtoBuf.ProtoWriter dest)
	{
		if (obj.GetType() != typeof(PbCRBJRoomMsgPara.BJRoomReqProtocol)) TypeModel.ThrowUnexpectedSubtype(typeof(PbCRBJRoomMsgPara.BJRoomReqProtocol), obj.GetType());
		var oid__lid = obj.lid;
		// A zero lid or cmd is not written, so it cannot be told apart from one left unset when
		// read back.
		if (oid__lid != default(int))
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(oid__lid, dest);
		}
		var oid__cmd = obj.cmd;
		if (oid__cmd != default(int))
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(oid__cmd, dest);
		}
		// The payload is written only when present; an envelope with no payload and zero lid and
		// cmd carries nothing but extension data.
		var oid__room_req_data = obj.room_req_data; 
		if (oid__room_req_data != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
			var token__room_req_data = ProtoBuf.ProtoWriter.StartSubItem(oid__room_req_data, dest);
			Write(oid__room_req_data, dest);
			ProtoBuf.ProtoWriter.EndSubItem(token__room_req_data, dest);
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
	}

	/// <summary>
	/// Reads the outer request envelope; field 3 descends into the room request container through
	/// the Read overload above.
	/// </summary>
	private static PbCRBJRoomMsgPara.BJRoomReqProtocol Read(PbCRBJRoomMsgPara.BJRoomReqProtocol obj, ProtoBuf.ProtoReader source)
	{
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
				case 1:
					if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PbCRBJRoomMsgPara.BJRoomReqProtocol(), source);
					var tmp__lid = source.ReadInt32();
					obj.lid = tmp__lid;
					break;
				case 2:
					if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PbCRBJRoomMsgPara.BJRoomReqProtocol(), source);
					var tmp__cmd = source.ReadInt32();
					obj.cmd = tmp__cmd;
					break;
				case 3:
					if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PbCRBJRoomMsgPara.BJRoomReqProtocol(), source);
					var oid_room_req_data = obj.room_req_data;
					var key_room_req_data = ProtoBuf.ProtoReader.StartSubItem(source);
					// The existing room_req_data is passed in so that repeated occurrences of
					// field 3 merge into one container.
					var tmp_room_req_data = Read(oid_room_req_data, source);
					ProtoBuf.ProtoReader.EndSubItem(key_room_req_data, source);
					var tmp__room_req_data = tmp_room_req_data;
					if (tmp__room_req_data != null) obj.room_req_data = tmp__room_req_data;
					break;
				default:
					if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PbCRBJRoomMsgPara.BJRoomReqProtocol(), source);
					source.AppendExtensionData(obj);
					break;
			}
		}
		if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PbCRBJRoomMsgPara.BJRoomReqProtocol(), source);
		return obj;
	}

	/// <summary>
	/// Writes the room response container; it mirrors the request layout for fields 1 to 7 but uses
	/// 8 for game_notify and shifts user operation and chat to 11 and 12.
	/// </summary>
	private static void Write(PbCRBJRoomMsgPara.BJRoomRespMsg obj, ProtoBuf.ProtoWriter dest)
	{
		if (obj.GetType() != typeof(PbCRBJRoomMsgPara.BJRoomRespMsg)) TypeModel.ThrowUnexpectedSubtype(typeof(PbCRBJRoomMsgPara.BJRoomRespMsg), obj.GetType());
		var oid__fetch_room_resp = obj.fetch_room_resp; 
		if (oid__fetch_room_resp != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
			var token__fetch_room_resp = ProtoBuf.ProtoWriter.StartSubItem(oid__fetch_room_resp, dest);
			Write(oid__fetch_room_resp, dest);
			ProtoBuf.ProtoWriter.EndSubItem(token__fetch_room_resp, dest);
		}
		var oid__login_room_resp = obj.login_room_resp; 
		if (oid__login_room_resp != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
			var token__login_room_resp = ProtoBuf.ProtoWriter.StartSubItem(oid__login_room_resp, dest);
			Write(oid__login_room_resp, dest);
			ProtoBuf.ProtoWriter.EndSubItem(token__login_room_resp, dest);
		}
		var oid__logout_room_resp = obj.logout_room_resp; 
		if (oid__logout_room_resp != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
			var token__logout_room_resp = ProtoBuf.ProtoWriter.StartSubItem(oid__logout_room_resp, dest);
			Write(oid__logout_room_resp, dest);
			ProtoBuf.ProtoWriter.EndSubItem(token__logout_room_resp, dest);
		}
		var oid__stand_resp = obj.stand_resp; 
		if (oid__stand_resp != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
			var token__stand_resp = ProtoBuf.ProtoWriter.StartSubItem(oid__stand_resp, dest);
			Write(oid__stand_resp, dest);
			ProtoBuf.ProtoWriter.EndSubItem(token__stand_resp, dest);
		}
		var oid__sitdown_resp = obj.sitdown_resp; 
		if (oid__sitdown_resp != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, dest);
			var token__sitdown_resp = ProtoBuf.ProtoWriter.StartSubItem(oid__sitdown_resp, dest);
			Write(oid__sitdown_resp, dest);
			ProtoBuf.ProtoWriter.EndSubItem(token__sitdown_resp, dest);
		}
		var oid__change_room_resp = obj.change_room_resp; 
		if (oid__change_room_resp != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, dest);
			var token__change_room_resp = ProtoBuf.ProtoWriter.StartSubItem(oid__change_room_resp, dest);
			Write(oid__change_room_resp, dest);
			ProtoBuf.ProtoWriter.EndSubItem(token__change_room_resp, dest);
		}
		var oid__user_heartbeat_resp = obj.user_heartbeat_resp; 
		if (oid__user_heartbeat_resp != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, dest);
			var token__user_heartbeat_resp = ProtoBuf.ProtoWriter.StartSubItem(oid__user_heartbeat_resp, dest);
			Write(oid__user_heartbeat_resp, dest);
			ProtoBuf.ProtoWriter.EndSubItem(token__user_heartbeat_resp, dest);
		}
		// game_notify uses field 8, which the request container's Read does not list, so a
		// response read as a request would keep it only as extension data.
		var oid__game_notify = obj.game_notify; 
		if (oid__game_notify != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, dest);
			var token__game_notify = ProtoBuf.ProtoWriter.StartSubItem(oid__game_notify, dest);
			Write(oid__game_notify, dest);
			ProtoBuf.ProtoWriter.EndSubItem(token__game_notify, dest);
		}
		var oid__user_opr_resp = obj.user_opr_resp; 
		if (oid__user_opr_resp != null)
		{
			// The user operation response is written under field 11, one higher than the request's
			// user_opr_req at 10.
			ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.String, dest);
			var token__user_opr_resp = ProtoBuf.ProtoWriter.StartSubItem(oid__user_opr_resp, dest);
			Write(oid__user_opr_resp, dest);
			ProtoBuf.ProtoWriter.EndSubItem(token__user_opr_resp, dest);
		}
		var oid__chat_on_table_resp = obj.chat_on_table_resp; 
		if (oid__chat_on_table_resp != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.String, dest);
			var token__chat_on_table_resp = ProtoBuf.ProtoWriter.StartSubItem(oid__chat_on_table_resp, dest);
			Write(oid__chat_on_table_resp, dest);
			ProtoBuf.ProtoWriter.EndSubItem(token__chat_on_table_resp, dest);
		}
		var oid__player_info_resp = obj.player_info_resp; 
		if (oid__player_info_resp != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.String, dest);
			var token__player_info_resp = ProtoBuf.ProtoWriter.StartSubItem(oid__player_info_resp, dest);
			Write(oid__player_info_resp, dest);
			ProtoBuf.ProtoWriter.EndSubItem(token__player_info_resp, dest);
		}
		// As in the other Write methods, unknown fields kept from an earlier read are emitted
		// last, after the nested members.
		ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
	}
}
