public sealed partial class PbCRBJRoomMsgParaSerializer : global::ProtoBuf.Meta.TypeModel
{

	/// <summary>
	/// Encodes one BJ_GAME_NOTIFY as a complete field. It writes the field-1 varint header itself,
	/// then the wire number picked by the switch. The numbers are literals, not casts of the enum,
	/// and skip 3 and 6 to 9, so PLAYER_NEED_OPR goes out as 4 and GAME_END as 10. Every value is
	/// below 128 and the header for field 1 is one byte (1 &lt;&lt; 3 | 0 = 0x08), so GAME_END is
	/// written as the two bytes 0x08 0x0A.
	/// </summary>
	static void Write(PbCRBJRoomMsgPara.BJ_GAME_NOTIFY val, global::ProtoBuf.ProtoWriter writer)
	{
		// The header must be written before the value, because WriteInt32 relies on the Variant
		// wire type just announced and emits the number as a varint.
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		switch (val)
		{
			default:
				// Any value that matches no case ends here, such as an int cast to the enum that
				// names no member. ThrowEnumException throws after the field header has already
				// been written, so no number follows it.
				global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, val);
				break;
			case PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_WAIT_COUNTDOWN:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)0, writer);
				break;
			case PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_GAME_START_COUNTDOWN:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)1, writer);
				break;
			case PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_GAME_START:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)2, writer);
				break;
			case PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_PLAYER_NEED_OPR:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)4, writer);
				break;
			case PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_PLAYER_OPR:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)5, writer);
				break;
			case PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_GAME_END:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)10, writer);
				break;
			case PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_PLAYER_ENTER:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)11, writer);
				break;
			case PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_PLAYER_LEAVE:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)12, writer);
				break;
			case PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_PLAYER_TALK:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)13, writer);
				break;
			case PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_USER_ATTR_CHANGE:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)14, writer);
				break;
			case PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_MSG_ON_TABLE:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)15, writer);
				break;
		}
	}
	/// <summary>
	/// Decodes only the value. It reads one Int32 at the current position and expects the caller to
	/// have consumed the field header already, unlike Write, which emits its own. Each case
	/// compares against the enum member's own numeric value, so the bytes Write produces come back
	/// only while those values equal the literals in Write. For example, 10 returns as GAME_END. A
	/// number with no matching member goes to ThrowEnumException.
	/// </summary>
	static PbCRBJRoomMsgPara.BJ_GAME_NOTIFY Read(PbCRBJRoomMsgPara.BJ_GAME_NOTIFY val, global::ProtoBuf.ProtoReader reader)
	{
		PbCRBJRoomMsgPara.BJ_GAME_NOTIFY result = default(PbCRBJRoomMsgPara.BJ_GAME_NOTIFY);
		// The varint announced by the header is decoded here as a signed 32-bit integer before the
		// switch maps it.
		int value = reader.ReadInt32();
		switch (value)
		{
			default:
				reader.ThrowEnumException(typeof(PbCRBJRoomMsgPara.BJ_GAME_NOTIFY), value);
				break;
			case (int)PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_WAIT_COUNTDOWN:
				result = PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_WAIT_COUNTDOWN;
				break;
			case (int)PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_GAME_START_COUNTDOWN:
				result = PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_GAME_START_COUNTDOWN;
				break;
			case (int)PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_GAME_START:
				result = PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_GAME_START;
				break;
			case (int)PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_PLAYER_NEED_OPR:
				result = PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_PLAYER_NEED_OPR;
				break;
			case (int)PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_PLAYER_OPR:
				result = PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_PLAYER_OPR;
				break;
			case (int)PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_GAME_END:
				result = PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_GAME_END;
				break;
			case (int)PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_PLAYER_ENTER:
				result = PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_PLAYER_ENTER;
				break;
			case (int)PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_PLAYER_LEAVE:
				result = PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_PLAYER_LEAVE;
				break;
			case (int)PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_PLAYER_TALK:
				result = PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_PLAYER_TALK;
				break;
			case (int)PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_USER_ATTR_CHANGE:
				result = PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_USER_ATTR_CHANGE;
				break;
			case (int)PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_MSG_ON_TABLE:
				result = PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_MSG_ON_TABLE;
				break;
		}
		// This is only reached through a matching case, which has already overwritten the initial
		// default.
		return result;
	}
	/// <summary>
	/// Writes a BJ_GAME_STATE as field 1. Wire numbers 2 and 5 are not used, so BJ_GAME_CARD_DEAL
	/// goes out as 3 and BJ_GAME_SETTLE as 6.
	/// </summary>
	static void Write(PbCRBJRoomMsgPara.BJ_GAME_STATE val, global::ProtoBuf.ProtoWriter writer)
	{
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		switch (val)
		{
			default:
				// Any value that equals none of these five members lands here and throws before a
				// number is written.
				global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, val);
				break;
			case PbCRBJRoomMsgPara.BJ_GAME_STATE.BJ_GAME_WAIT:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)0, writer);
				break;
			case PbCRBJRoomMsgPara.BJ_GAME_STATE.BJ_GAME_COUNTDOWN:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)1, writer);
				break;
			case PbCRBJRoomMsgPara.BJ_GAME_STATE.BJ_GAME_CARD_DEAL:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)3, writer);
				break;
			case PbCRBJRoomMsgPara.BJ_GAME_STATE.BJ_GAME_USER_OPR:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)4, writer);
				break;
			case PbCRBJRoomMsgPara.BJ_GAME_STATE.BJ_GAME_SETTLE:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)6, writer);
				break;
		}
	}
	/// <summary>
	/// Mirrors the BJ_GAME_STATE writer without the header step, because the caller has already
	/// read the header of field 1. While the member values match Write's literals, wire 3 comes
	/// back as BJ_GAME_CARD_DEAL and 6 as BJ_GAME_SETTLE.
	/// </summary>
	static PbCRBJRoomMsgPara.BJ_GAME_STATE Read(PbCRBJRoomMsgPara.BJ_GAME_STATE val, global::ProtoBuf.ProtoReader reader)
	{
		PbCRBJRoomMsgPara.BJ_GAME_STATE result = default(PbCRBJRoomMsgPara.BJ_GAME_STATE);
		int value = reader.ReadInt32();
		switch (value)
		{
			default:
				// A number that equals no listed member, for example anything from a newer state
				// list, throws here instead of being returned as an unnamed value.
				reader.ThrowEnumException(typeof(PbCRBJRoomMsgPara.BJ_GAME_STATE), value);
				break;
			case (int)PbCRBJRoomMsgPara.BJ_GAME_STATE.BJ_GAME_WAIT:
				result = PbCRBJRoomMsgPara.BJ_GAME_STATE.BJ_GAME_WAIT;
				break;
			case (int)PbCRBJRoomMsgPara.BJ_GAME_STATE.BJ_GAME_COUNTDOWN:
				result = PbCRBJRoomMsgPara.BJ_GAME_STATE.BJ_GAME_COUNTDOWN;
				break;
			case (int)PbCRBJRoomMsgPara.BJ_GAME_STATE.BJ_GAME_CARD_DEAL:
				result = PbCRBJRoomMsgPara.BJ_GAME_STATE.BJ_GAME_CARD_DEAL;
				break;
			case (int)PbCRBJRoomMsgPara.BJ_GAME_STATE.BJ_GAME_USER_OPR:
				result = PbCRBJRoomMsgPara.BJ_GAME_STATE.BJ_GAME_USER_OPR;
				break;
			case (int)PbCRBJRoomMsgPara.BJ_GAME_STATE.BJ_GAME_SETTLE:
				result = PbCRBJRoomMsgPara.BJ_GAME_STATE.BJ_GAME_SETTLE;
				break;
		}
		return result;
	}
	/// <summary>
	/// Writes a BJ_INTER_MSGID as field 1. The IDs run from 100 to 107 and then 110 to 112, so
	/// BJ_MSGID_BJSVR_USER_OPR is 110, not 108. All of them are below 128, so each value takes one
	/// varint byte.
	/// </summary>
	static void Write(PbCRBJRoomMsgPara.BJ_INTER_MSGID val, global::ProtoBuf.ProtoWriter writer)
	{
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		switch (val)
		{
			default:
				global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, val);
				break;
			case PbCRBJRoomMsgPara.BJ_INTER_MSGID.BJ_MSGID_BJSVR_FETCH_ROOM:
				// The header byte 0x08 plus 0x64 for 100 makes FETCH_ROOM two bytes on the wire,
				// and each other ID here is the same size.
				global::ProtoBuf.ProtoWriter.WriteInt32((int)100, writer);
				break;
			case PbCRBJRoomMsgPara.BJ_INTER_MSGID.BJ_MSGID_BJSVR_ENTER_ROOM:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)101, writer);
				break;
			case PbCRBJRoomMsgPara.BJ_INTER_MSGID.BJ_MSGID_BJSVR_LEAVE_ROOM:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)102, writer);
				break;
			case PbCRBJRoomMsgPara.BJ_INTER_MSGID.BJ_MSGID_BJSVR_STAND:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)103, writer);
				break;
			case PbCRBJRoomMsgPara.BJ_INTER_MSGID.BJ_MSGID_BJSVR_SITDOWN:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)104, writer);
				break;
			case PbCRBJRoomMsgPara.BJ_INTER_MSGID.BJ_MSGID_BJSVR_SWITCH_TABLE:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)105, writer);
				break;
			case PbCRBJRoomMsgPara.BJ_INTER_MSGID.BJ_MSGID_BJSVR_HEARTBEAT:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)106, writer);
				break;
			case PbCRBJRoomMsgPara.BJ_INTER_MSGID.BJ_MSGID_BJSVR_GAME_NOTIFY:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)107, writer);
				break;
			case PbCRBJRoomMsgPara.BJ_INTER_MSGID.BJ_MSGID_BJSVR_USER_OPR:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)110, writer);
				break;
			case PbCRBJRoomMsgPara.BJ_INTER_MSGID.BJ_MSGID_BJSVR_TALK:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)111, writer);
				break;
			case PbCRBJRoomMsgPara.BJ_INTER_MSGID.BJ_MSGID_BJSVR_PLAYER_INFO:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)112, writer);
				break;
		}
	}
	/// <summary>
	/// Reads a message ID with the header already consumed by the caller. Only numbers equal to one
	/// of the eleven listed members are accepted. Any other value throws through the default branch
	/// instead of being passed on as an unknown ID, including 108, 109 or anything outside 100 to
	/// 112 when no member carries it.
	/// </summary>
	static PbCRBJRoomMsgPara.BJ_INTER_MSGID Read(PbCRBJRoomMsgPara.BJ_INTER_MSGID val, global::ProtoBuf.ProtoReader reader)
	{
		PbCRBJRoomMsgPara.BJ_INTER_MSGID result = default(PbCRBJRoomMsgPara.BJ_INTER_MSGID);
		int value = reader.ReadInt32();
		switch (value)
		{
			default:
				reader.ThrowEnumException(typeof(PbCRBJRoomMsgPara.BJ_INTER_MSGID), value);
				break;
			case (int)PbCRBJRoomMsgPara.BJ_INTER_MSGID.BJ_MSGID_BJSVR_FETCH_ROOM:
				result = PbCRBJRoomMsgPara.BJ_INTER_MSGID.BJ_MSGID_BJSVR_FETCH_ROOM;
				break;
			case (int)PbCRBJRoomMsgPara.BJ_INTER_MSGID.BJ_MSGID_BJSVR_ENTER_ROOM:
				result = PbCRBJRoomMsgPara.BJ_INTER_MSGID.BJ_MSGID_BJSVR_ENTER_ROOM;
				break;
			case (int)PbCRBJRoomMsgPara.BJ_INTER_MSGID.BJ_MSGID_BJSVR_LEAVE_ROOM:
				result = PbCRBJRoomMsgPara.BJ_INTER_MSGID.BJ_MSGID_BJSVR_LEAVE_ROOM;
				break;
			case (int)PbCRBJRoomMsgPara.BJ_INTER_MSGID.BJ_MSGID_BJSVR_STAND:
				result = PbCRBJRoomMsgPara.BJ_INTER_MSGID.BJ_MSGID_BJSVR_STAND;
				break;
			case (int)PbCRBJRoomMsgPara.BJ_INTER_MSGID.BJ_MSGID_BJSVR_SITDOWN:
				result = PbCRBJRoomMsgPara.BJ_INTER_MSGID.BJ_MSGID_BJSVR_SITDOWN;
				break;
			case (int)PbCRBJRoomMsgPara.BJ_INTER_MSGID.BJ_MSGID_BJSVR_SWITCH_TABLE:
				result = PbCRBJRoomMsgPara.BJ_INTER_MSGID.BJ_MSGID_BJSVR_SWITCH_TABLE;
				break;
			case (int)PbCRBJRoomMsgPara.BJ_INTER_MSGID.BJ_MSGID_BJSVR_HEARTBEAT:
				result = PbCRBJRoomMsgPara.BJ_INTER_MSGID.BJ_MSGID_BJSVR_HEARTBEAT;
				break;
			case (int)PbCRBJRoomMsgPara.BJ_INTER_MSGID.BJ_MSGID_BJSVR_GAME_NOTIFY:
				result = PbCRBJRoomMsgPara.BJ_INTER_MSGID.BJ_MSGID_BJSVR_GAME_NOTIFY;
				break;
			case (int)PbCRBJRoomMsgPara.BJ_INTER_MSGID.BJ_MSGID_BJSVR_USER_OPR:
				result = PbCRBJRoomMsgPara.BJ_INTER_MSGID.BJ_MSGID_BJSVR_USER_OPR;
				break;
			case (int)PbCRBJRoomMsgPara.BJ_INTER_MSGID.BJ_MSGID_BJSVR_TALK:
				result = PbCRBJRoomMsgPara.BJ_INTER_MSGID.BJ_MSGID_BJSVR_TALK;
				break;
			case (int)PbCRBJRoomMsgPara.BJ_INTER_MSGID.BJ_MSGID_BJSVR_PLAYER_INFO:
				result = PbCRBJRoomMsgPara.BJ_INTER_MSGID.BJ_MSGID_BJSVR_PLAYER_INFO;
				break;
		}
		return result;
	}
	/// <summary>
	/// Leave reasons map onto 0 through 9 with no gaps, in case order, so BJ_PLR_OFFLINE, the ninth
	/// case, goes out as 8. As in the other writers, the field header for field 1 comes first.
	/// </summary>
	static void Write(PbCRBJRoomMsgPara.BJ_PLAYER_LEAVE_REASON val, global::ProtoBuf.ProtoWriter writer)
	{
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		switch (val)
		{
			default:
				global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, val);
				break;
			case PbCRBJRoomMsgPara.BJ_PLAYER_LEAVE_REASON.BJ_PLR_NORMAL:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)0, writer);
				break;
			case PbCRBJRoomMsgPara.BJ_PLAYER_LEAVE_REASON.BJ_PLR_NO_START:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)1, writer);
				break;
			case PbCRBJRoomMsgPara.BJ_PLAYER_LEAVE_REASON.BJ_PLR_NO_MONEY:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)2, writer);
				break;
			case PbCRBJRoomMsgPara.BJ_PLAYER_LEAVE_REASON.BJ_PLR_END_ERROR:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)3, writer);
				break;
			case PbCRBJRoomMsgPara.BJ_PLAYER_LEAVE_REASON.BJ_PLR_TENDERKICK:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)4, writer);
				break;
			case PbCRBJRoomMsgPara.BJ_PLAYER_LEAVE_REASON.BJ_PLR_TOO_MUCH_MONEY:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)5, writer);
				break;
			case PbCRBJRoomMsgPara.BJ_PLAYER_LEAVE_REASON.BJ_PLR_NO_OPERATE:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)6, writer);
				break;
			case PbCRBJRoomMsgPara.BJ_PLAYER_LEAVE_REASON.BJ_PLR_STAND:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)7, writer);
				break;
			case PbCRBJRoomMsgPara.BJ_PLAYER_LEAVE_REASON.BJ_PLR_OFFLINE:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)8, writer);
				break;
			case PbCRBJRoomMsgPara.BJ_PLAYER_LEAVE_REASON.BJ_PLR_NO_LOOKON:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)9, writer);
				break;
		}
	}
	/// <summary>
	/// Accepts only wire numbers that match one of the ten listed members. A reason added to the
	/// enum without a case both here and in Write can be neither written nor read, because both
	/// switches send it to ThrowEnumException.
	/// </summary>
	static PbCRBJRoomMsgPara.BJ_PLAYER_LEAVE_REASON Read(PbCRBJRoomMsgPara.BJ_PLAYER_LEAVE_REASON val, global::ProtoBuf.ProtoReader reader)
	{
		PbCRBJRoomMsgPara.BJ_PLAYER_LEAVE_REASON result = default(PbCRBJRoomMsgPara.BJ_PLAYER_LEAVE_REASON);
		int value = reader.ReadInt32();
		switch (value)
		{
			default:
				reader.ThrowEnumException(typeof(PbCRBJRoomMsgPara.BJ_PLAYER_LEAVE_REASON), value);
				break;
			case (int)PbCRBJRoomMsgPara.BJ_PLAYER_LEAVE_REASON.BJ_PLR_NORMAL:
				result = PbCRBJRoomMsgPara.BJ_PLAYER_LEAVE_REASON.BJ_PLR_NORMAL;
				break;
			case (int)PbCRBJRoomMsgPara.BJ_PLAYER_LEAVE_REASON.BJ_PLR_NO_START:
				result = PbCRBJRoomMsgPara.BJ_PLAYER_LEAVE_REASON.BJ_PLR_NO_START;
				break;
			case (int)PbCRBJRoomMsgPara.BJ_PLAYER_LEAVE_REASON.BJ_PLR_NO_MONEY:
				result = PbCRBJRoomMsgPara.BJ_PLAYER_LEAVE_REASON.BJ_PLR_NO_MONEY;
				break;
			case (int)PbCRBJRoomMsgPara.BJ_PLAYER_LEAVE_REASON.BJ_PLR_END_ERROR:
				result = PbCRBJRoomMsgPara.BJ_PLAYER_LEAVE_REASON.BJ_PLR_END_ERROR;
				break;
			case (int)PbCRBJRoomMsgPara.BJ_PLAYER_LEAVE_REASON.BJ_PLR_TENDERKICK:
				result = PbCRBJRoomMsgPara.BJ_PLAYER_LEAVE_REASON.BJ_PLR_TENDERKICK;
				break;
			case (int)PbCRBJRoomMsgPara.BJ_PLAYER_LEAVE_REASON.BJ_PLR_TOO_MUCH_MONEY:
				result = PbCRBJRoomMsgPara.BJ_PLAYER_LEAVE_REASON.BJ_PLR_TOO_MUCH_MONEY;
				break;
			case (int)PbCRBJRoomMsgPara.BJ_PLAYER_LEAVE_REASON.BJ_PLR_NO_OPERATE:
				result = PbCRBJRoomMsgPara.BJ_PLAYER_LEAVE_REASON.BJ_PLR_NO_OPERATE;
				break;
			case (int)PbCRBJRoomMsgPara.BJ_PLAYER_LEAVE_REASON.BJ_PLR_STAND:
				result = PbCRBJRoomMsgPara.BJ_PLAYER_LEAVE_REASON.BJ_PLR_STAND;
				break;
			case (int)PbCRBJRoomMsgPara.BJ_PLAYER_LEAVE_REASON.BJ_PLR_OFFLINE:
				result = PbCRBJRoomMsgPara.BJ_PLAYER_LEAVE_REASON.BJ_PLR_OFFLINE;
				break;
			case (int)PbCRBJRoomMsgPara.BJ_PLAYER_LEAVE_REASON.BJ_PLR_NO_LOOKON:
				result = PbCRBJRoomMsgPara.BJ_PLAYER_LEAVE_REASON.BJ_PLR_NO_LOOKON;
				break;
		}
		return result;
	}
	/// <summary>
	/// Only two player states exist on the wire, 0 and 1. With the header, BJ_PLAYER_IN_GAME_NORMAL
	/// becomes the bytes 0x08 0x01.
	/// </summary>
	static void Write(PbCRBJRoomMsgPara.BJ_PLAYER_STATE val, global::ProtoBuf.ProtoWriter writer)
	{
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		switch (val)
		{
			default:
				global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, val);
				break;
			case PbCRBJRoomMsgPara.BJ_PLAYER_STATE.BJ_PLAYER_NOT_IN_GAME:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)0, writer);
				break;
			case PbCRBJRoomMsgPara.BJ_PLAYER_STATE.BJ_PLAYER_IN_GAME_NORMAL:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)1, writer);
				break;
		}
	}
	/// <summary>
	/// Reads the state value after the caller has taken the header. Any number other than the
	/// values of the two members throws.
	/// </summary>
	static PbCRBJRoomMsgPara.BJ_PLAYER_STATE Read(PbCRBJRoomMsgPara.BJ_PLAYER_STATE val, global::ProtoBuf.ProtoReader reader)
	{
		PbCRBJRoomMsgPara.BJ_PLAYER_STATE result = default(PbCRBJRoomMsgPara.BJ_PLAYER_STATE);
		int value = reader.ReadInt32();
		switch (value)
		{
			default:
				reader.ThrowEnumException(typeof(PbCRBJRoomMsgPara.BJ_PLAYER_STATE), value);
				break;
			case (int)PbCRBJRoomMsgPara.BJ_PLAYER_STATE.BJ_PLAYER_NOT_IN_GAME:
				result = PbCRBJRoomMsgPara.BJ_PLAYER_STATE.BJ_PLAYER_NOT_IN_GAME;
				break;
			case (int)PbCRBJRoomMsgPara.BJ_PLAYER_STATE.BJ_PLAYER_IN_GAME_NORMAL:
				result = PbCRBJRoomMsgPara.BJ_PLAYER_STATE.BJ_PLAYER_IN_GAME_NORMAL;
				break;
		}
		return result;
	}
	/// <summary>
	/// Talk types start at 1, not 0. Express is 1, quick talk is 2 and magic express is 3, so the
	/// smallest encoded field is 0x08 0x01.
	/// </summary>
	static void Write(PbCRBJRoomMsgPara.BJ_TALK_TYPE val, global::ProtoBuf.ProtoWriter writer)
	{
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		switch (val)
		{
			default:
				global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, val);
				break;
			case PbCRBJRoomMsgPara.BJ_TALK_TYPE.BJ_TALK_EXPRESS:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)1, writer);
				break;
			case PbCRBJRoomMsgPara.BJ_TALK_TYPE.BJ_TALK_QUICK_TALK:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)2, writer);
				break;
			case PbCRBJRoomMsgPara.BJ_TALK_TYPE.BJ_TALK_MAGIC_EXPRESS:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)3, writer);
				break;
		}
	}
	static PbCRBJRoomMsgPara.BJ_TALK_TYPE Read(PbCRBJRoomMsgPara.BJ_TALK_TYPE val, global::ProtoBuf.ProtoReader reader)
	{
		// Here default is the zero value, which none of Write's talk-type numbers use. A matching
		// case always overwrites it, and every other input throws, so callers never receive this
		// initial value.
		PbCRBJRoomMsgPara.BJ_TALK_TYPE result = default(PbCRBJRoomMsgPara.BJ_TALK_TYPE);
		int value = reader.ReadInt32();
		switch (value)
		{
			default:
				reader.ThrowEnumException(typeof(PbCRBJRoomMsgPara.BJ_TALK_TYPE), value);
				break;
			case (int)PbCRBJRoomMsgPara.BJ_TALK_TYPE.BJ_TALK_EXPRESS:
				result = PbCRBJRoomMsgPara.BJ_TALK_TYPE.BJ_TALK_EXPRESS;
				break;
			case (int)PbCRBJRoomMsgPara.BJ_TALK_TYPE.BJ_TALK_QUICK_TALK:
				result = PbCRBJRoomMsgPara.BJ_TALK_TYPE.BJ_TALK_QUICK_TALK;
				break;
			case (int)PbCRBJRoomMsgPara.BJ_TALK_TYPE.BJ_TALK_MAGIC_EXPRESS:
				result = PbCRBJRoomMsgPara.BJ_TALK_TYPE.BJ_TALK_MAGIC_EXPRESS;
				break;
		}
		return result;
	}
	/// <summary>
	/// Serializes a whole BJNotifyGameNotify message. It writes notify_type as field 1, detail_data
	/// as a nested message in field 2, and then any unknown fields kept from decoding. Either field
	/// is left out when it holds its skip value, which is WAIT_COUNTDOWN for the type and null for
	/// the detail.
	/// </summary>
	static void Write(PbCRBJRoomMsgPara.BJNotifyGameNotify val, global::ProtoBuf.ProtoWriter writer)
    {
        // Only the exact type is accepted. A subclass instance is rejected through
        // ThrowUnexpectedSubtype before anything is written, because this method writes only this
        // type's two fields.
        if (val.GetType() != typeof(PbCRBJRoomMsgPara.BJNotifyGameNotify))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PbCRBJRoomMsgPara.BJNotifyGameNotify), val.GetType());
        }
		PbCRBJRoomMsgPara.BJ_GAME_NOTIFY __pbn__notify_type = val.notify_type;
		// WAIT_COUNTDOWN is not written at all. A message holding it, with a null detail_data and
		// no extension data, therefore encodes to zero bytes. A reader that sees no field 1 keeps
		// whatever notify_type its object already holds.
		if (__pbn__notify_type != PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_WAIT_COUNTDOWN)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
			// This uses the same literal wire numbers as the standalone BJ_GAME_NOTIFY writer.
			// Both switches, and both readers, must change together if a member is added or
			// renumbered.
			switch (__pbn__notify_type)
			{
				default:
					global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, __pbn__notify_type);
					break;
				case PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_WAIT_COUNTDOWN:
					global::ProtoBuf.ProtoWriter.WriteInt32((int)0, writer);
					break;
				case PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_GAME_START_COUNTDOWN:
					global::ProtoBuf.ProtoWriter.WriteInt32((int)1, writer);
					break;
				case PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_GAME_START:
					global::ProtoBuf.ProtoWriter.WriteInt32((int)2, writer);
					break;
				case PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_PLAYER_NEED_OPR:
					global::ProtoBuf.ProtoWriter.WriteInt32((int)4, writer);
					break;
				case PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_PLAYER_OPR:
					global::ProtoBuf.ProtoWriter.WriteInt32((int)5, writer);
					break;
				case PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_GAME_END:
					global::ProtoBuf.ProtoWriter.WriteInt32((int)10, writer);
					break;
				case PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_PLAYER_ENTER:
					global::ProtoBuf.ProtoWriter.WriteInt32((int)11, writer);
					break;
				case PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_PLAYER_LEAVE:
					global::ProtoBuf.ProtoWriter.WriteInt32((int)12, writer);
					break;
				case PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_PLAYER_TALK:
					global::ProtoBuf.ProtoWriter.WriteInt32((int)13, writer);
					break;
				case PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_USER_ATTR_CHANGE:
					global::ProtoBuf.ProtoWriter.WriteInt32((int)14, writer);
					break;
				case PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_MSG_ON_TABLE:
					global::ProtoBuf.ProtoWriter.WriteInt32((int)15, writer);
					break;
			}
		}
		PbCRBJRoomMsgPara.BJNotifyGameNotifyDetail __pbn__detail_data = val.detail_data;
		// A null detail_data leaves field 2 out entirely, so the reader keeps whatever detail_data
		// its object already has.
		if (__pbn__detail_data != null)
		{
			// Field 2 uses the length-delimited wire type, so its header byte is 2 << 3 | 2 =
			// 0x12.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
			// StartSubItem and EndSubItem bracket the nested write so the writer can put the
			// nested message's length in front of its bytes. The token returned here must be
			// passed to the matching EndSubItem after the detail overload of Write has run.
			var token = global::ProtoBuf.ProtoWriter.StartSubItem(__pbn__detail_data, writer);
            Write(__pbn__detail_data, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		}
		// Unknown fields captured by an earlier Read on this object are written last, after the
		// known fields, so they survive a decode and re-encode.
		global::ProtoBuf.ProtoWriter.AppendExtensionData(val, writer);
    }
	/// <summary>
	/// Decodes a BJNotifyGameNotify, either filling the instance passed in or creating one when val
	/// is null. It loops over field headers until ReadFieldHeader returns 0, which marks the end of
	/// the message or of the enclosing sub-item. Field 1 goes through the same enum mapping as the
	/// standalone reader. Field 2 is decoded as a nested message. Any other field number is kept as
	/// extension data, so a later Write emits it again.
	/// </summary>
	static PbCRBJRoomMsgPara.BJNotifyGameNotify Read(PbCRBJRoomMsgPara.BJNotifyGameNotify val, global::ProtoBuf.ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				default:
					// The object is created lazily on the first field of any kind. It is
					// registered with the reader through NoteObject right after construction,
					// before any field is stored in it.
					if (val == null)
                    {
                        val = new PbCRBJRoomMsgPara.BJNotifyGameNotify();
                        global::ProtoBuf.ProtoReader.NoteObject(val, reader);
                    }
					// This keeps the raw bytes of an unrecognised field on val, which is why val
					// must exist before the call.
					reader.AppendExtensionData(val);
					break;
				case 1:
					if (val == null)
                    {
                        val = new PbCRBJRoomMsgPara.BJNotifyGameNotify();
                        global::ProtoBuf.ProtoReader.NoteObject(val, reader);
                    }
					{
						PbCRBJRoomMsgPara.BJ_GAME_NOTIFY __pbn__notify_type = default(PbCRBJRoomMsgPara.BJ_GAME_NOTIFY);
						// If field 1 appears more than once, each occurrence overwrites
						// notify_type, so the last one wins.
						int value = reader.ReadInt32();
						switch (value)
						{
							default:
								// A number that matches no member throws here, before notify_type
								// is assigned, so the field keeps its previous value.
								reader.ThrowEnumException(typeof(PbCRBJRoomMsgPara.BJ_GAME_NOTIFY), value);
								break;
							case (int)PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_WAIT_COUNTDOWN:
								__pbn__notify_type = PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_WAIT_COUNTDOWN;
								break;
							case (int)PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_GAME_START_COUNTDOWN:
								__pbn__notify_type = PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_GAME_START_COUNTDOWN;
								break;
							case (int)PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_GAME_START:
								__pbn__notify_type = PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_GAME_START;
								break;
							case (int)PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_PLAYER_NEED_OPR:
								__pbn__notify_type = PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_PLAYER_NEED_OPR;
								break;
							case (int)PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_PLAYER_OPR:
								__pbn__notify_type = PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_PLAYER_OPR;
								break;
							case (int)PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_GAME_END:
								__pbn__notify_type = PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_GAME_END;
								break;
							case (int)PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_PLAYER_ENTER:
								__pbn__notify_type = PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_PLAYER_ENTER;
								break;
							case (int)PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_PLAYER_LEAVE:
								__pbn__notify_type = PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_PLAYER_LEAVE;
								break;
							case (int)PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_PLAYER_TALK:
								__pbn__notify_type = PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_PLAYER_TALK;
								break;
							case (int)PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_USER_ATTR_CHANGE:
								__pbn__notify_type = PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_USER_ATTR_CHANGE;
								break;
							case (int)PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_MSG_ON_TABLE:
								__pbn__notify_type = PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_MSG_ON_TABLE;
								break;
						}
						val.notify_type = __pbn__notify_type;
					}
					break;
				case 2:
					if (val == null)
                    {
                        val = new PbCRBJRoomMsgPara.BJNotifyGameNotify();
                        global::ProtoBuf.ProtoReader.NoteObject(val, reader);
                    }
	                {
		                // The existing detail_data is handed to the nested reader rather than a
		                // fresh object, so a repeated field 2 is decoded on top of the value
		                // already held.
		                PbCRBJRoomMsgPara.BJNotifyGameNotifyDetail subval = val.detail_data;
		                // The token from StartSubItem limits the nested Read to the length prefix
		                // of field 2. It must be handed back to EndSubItem, which moves the reader
		                // past the nested bytes.
		                var token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
		                subval = Read(subval, reader);
		                global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
		                // The result is stored only when it is not null, so a null return from the
		                // nested Read never clears a detail_data that is already set.
		                if (subval != null) val.detail_data = subval;
	                }
					break;
			}
		}
		// An empty message, or one whose sub-item has no fields, reaches here with val still null.
		// Creating the object now means this method never returns null, and an empty input yields
		// a fresh object.
		if (val == null)
        {
            val = new PbCRBJRoomMsgPara.BJNotifyGameNotify();
            global::ProtoBuf.ProtoReader.NoteObject(val, reader);
        }
		return val;
	}

}
