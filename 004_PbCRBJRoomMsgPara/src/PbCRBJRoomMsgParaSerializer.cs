public sealed partial class PbCRBJRoomMsgParaSerializer : global::ProtoBuf.Meta.TypeModel
{
	static readonly global::System.Collections.Generic.Dictionary<global::System.Type, int> knownTypes;

	/// <summary>
	/// Writes a standalone BJ_GAME_NOTIFY as field 1 of a wrapper message. The value goes out as a
	/// varint, so the field header is the single byte 0x08.
	/// </summary>
	static void Write(PbCRBJRoomMsgPara.BJ_GAME_NOTIFY val, global::ProtoBuf.ProtoWriter writer)
	{
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		// These integer literals must equal the enum member values that Read compares against, or
		// a value will not survive a round trip. Wire numbers 3 and 6 to 9 are not used here.
		switch (val)
		{
			// A value with no listed case throws rather than being sent as its raw integer.
			default:
				global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, val);
				break;
			case PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_NOTIFY_CARD_DEALING_STARTED:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)0, writer);
				break;
			case PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_NOTIFY_CARD_DEALING_DEALER:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)1, writer);
				break;
			case PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_NOTIFY_CARD_DEALING_PLAYER:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)2, writer);
				break;
			case PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_NOTIFY_GAME_RESULT_START:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)4, writer);
				break;
			case PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_NOTIFY_CLEAN_BUFFER:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)5, writer);
				break;
			case PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_NOTIFY_BIG_WIN_INFO:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)10, writer);
				break;
			case PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_NOTIFY_BIG_WIN_PLAYER_GET_MONEY:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)11, writer);
				break;
			case PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_NOTIFY_YA_ZHU_PLAYER_GET_MONEY:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)12, writer);
				break;
			case PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_NOTIFY_BIAN_JIE_PUSH_INFO:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)13, writer);
				break;
			case PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_NOTIFY_HOST_STAKE_BUZHUANG:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)14, writer);
				break;
			case PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_NOTIFY_HOST_STAKE_CASH_BACK:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)15, writer);
				break;
		}
	}
	/// <summary>
	/// Reads one varint and maps it back to a named member. Any number with no listed case makes
	/// the whole read fail.
	/// </summary>
	static PbCRBJRoomMsgPara.BJ_GAME_NOTIFY Read(PbCRBJRoomMsgPara.BJ_GAME_NOTIFY val, global::ProtoBuf.ProtoReader reader)
	{
		// This default is returned only after a case below has assigned a member, because the
		// default branch throws.
		PbCRBJRoomMsgPara.BJ_GAME_NOTIFY result = default(PbCRBJRoomMsgPara.BJ_GAME_NOTIFY);
		int value = reader.ReadInt32();
		switch (value)
		{
			default:
				reader.ThrowEnumException(typeof(PbCRBJRoomMsgPara.BJ_GAME_NOTIFY), value);
				break;
			case (int)PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_NOTIFY_CARD_DEALING_STARTED:
				result = PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_NOTIFY_CARD_DEALING_STARTED;
				break;
			case (int)PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_NOTIFY_CARD_DEALING_DEALER:
				result = PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_NOTIFY_CARD_DEALING_DEALER;
				break;
			case (int)PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_NOTIFY_CARD_DEALING_PLAYER:
				result = PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_NOTIFY_CARD_DEALING_PLAYER;
				break;
			case (int)PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_NOTIFY_GAME_RESULT_START:
				result = PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_NOTIFY_GAME_RESULT_START;
				break;
			case (int)PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_NOTIFY_CLEAN_BUFFER:
				result = PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_NOTIFY_CLEAN_BUFFER;
				break;
			case (int)PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_NOTIFY_BIG_WIN_INFO:
				result = PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_NOTIFY_BIG_WIN_INFO;
				break;
			case (int)PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_NOTIFY_BIG_WIN_PLAYER_GET_MONEY:
				result = PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_NOTIFY_BIG_WIN_PLAYER_GET_MONEY;
				break;
			case (int)PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_NOTIFY_YA_ZHU_PLAYER_GET_MONEY:
				result = PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_NOTIFY_YA_ZHU_PLAYER_GET_MONEY;
				break;
			case (int)PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_NOTIFY_BIAN_JIE_PUSH_INFO:
				result = PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_NOTIFY_BIAN_JIE_PUSH_INFO;
				break;
			case (int)PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_NOTIFY_HOST_STAKE_BUZHUANG:
				result = PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_NOTIFY_HOST_STAKE_BUZHUANG;
				break;
			case (int)PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_NOTIFY_HOST_STAKE_CASH_BACK:
				result = PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_NOTIFY_HOST_STAKE_CASH_BACK;
				break;
		}
		return result;
	}
	/// <summary>
	/// Writes a BJ_GAME_STATE as field 1. Wire numbers 2 and 5 are not used, so BJ_SETTLE_STATE
	/// goes out as 3 and BJ_SHUFFLE_STATE as 6.
	/// </summary>
	static void Write(PbCRBJRoomMsgPara.BJ_GAME_STATE val, global::ProtoBuf.ProtoWriter writer)
	{
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		switch (val)
		{
			default:
				global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, val);
				break;
			case PbCRBJRoomMsgPara.BJ_GAME_STATE.BJ_STAKE_STATE:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)0, writer);
				break;
			case PbCRBJRoomMsgPara.BJ_GAME_STATE.BJ_OPPEN_STATE:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)1, writer);
				break;
			case PbCRBJRoomMsgPara.BJ_GAME_STATE.BJ_SETTLE_STATE:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)3, writer);
				break;
			case PbCRBJRoomMsgPara.BJ_GAME_STATE.BJ_STAKE_FREEZ:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)4, writer);
				break;
			case PbCRBJRoomMsgPara.BJ_GAME_STATE.BJ_SHUFFLE_STATE:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)6, writer);
				break;
		}
	}
	/// <summary>
	/// Accepts only the five game-state numbers 0, 1, 3, 4 and 6. Any other number throws.
	/// </summary>
	static PbCRBJRoomMsgPara.BJ_GAME_STATE Read(PbCRBJRoomMsgPara.BJ_GAME_STATE val, global::ProtoBuf.ProtoReader reader)
	{
		PbCRBJRoomMsgPara.BJ_GAME_STATE result = default(PbCRBJRoomMsgPara.BJ_GAME_STATE);
		int value = reader.ReadInt32();
		switch (value)
		{
			default:
				reader.ThrowEnumException(typeof(PbCRBJRoomMsgPara.BJ_GAME_STATE), value);
				break;
			case (int)PbCRBJRoomMsgPara.BJ_GAME_STATE.BJ_STAKE_STATE:
				result = PbCRBJRoomMsgPara.BJ_GAME_STATE.BJ_STAKE_STATE;
				break;
			case (int)PbCRBJRoomMsgPara.BJ_GAME_STATE.BJ_OPPEN_STATE:
				result = PbCRBJRoomMsgPara.BJ_GAME_STATE.BJ_OPPEN_STATE;
				break;
			case (int)PbCRBJRoomMsgPara.BJ_GAME_STATE.BJ_SETTLE_STATE:
				result = PbCRBJRoomMsgPara.BJ_GAME_STATE.BJ_SETTLE_STATE;
				break;
			case (int)PbCRBJRoomMsgPara.BJ_GAME_STATE.BJ_STAKE_FREEZ:
				result = PbCRBJRoomMsgPara.BJ_GAME_STATE.BJ_STAKE_FREEZ;
				break;
			case (int)PbCRBJRoomMsgPara.BJ_GAME_STATE.BJ_SHUFFLE_STATE:
				result = PbCRBJRoomMsgPara.BJ_GAME_STATE.BJ_SHUFFLE_STATE;
				break;
		}
		return result;
	}
	/// <summary>
	/// Writes a BJ_INTER_MSGID as field 1. The IDs run from 100 to 107 and then 110 to 112, so
	/// BJ_HOST_STAKE_INFO is 110, not 108. All of them are below 128, so each value takes one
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
			case PbCRBJRoomMsgPara.BJ_INTER_MSGID.BJ_GET_STAKE_INFO:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)100, writer);
				break;
			case PbCRBJRoomMsgPara.BJ_INTER_MSGID.BJ_GET_GAMELOG_INFO:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)101, writer);
				break;
			case PbCRBJRoomMsgPara.BJ_INTER_MSGID.BJ_GET_REC_INFO:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)102, writer);
				break;
			case PbCRBJRoomMsgPara.BJ_INTER_MSGID.BJ_BET:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)103, writer);
				break;
			case PbCRBJRoomMsgPara.BJ_INTER_MSGID.BJ_BET_MULTI:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)104, writer);
				break;
			case PbCRBJRoomMsgPara.BJ_INTER_MSGID.BJ_GET_RECONNECT_INFO:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)105, writer);
				break;
			case PbCRBJRoomMsgPara.BJ_INTER_MSGID.BJ_EXIT:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)106, writer);
				break;
			case PbCRBJRoomMsgPara.BJ_INTER_MSGID.BJ_HOST_INFO:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)107, writer);
				break;
			case PbCRBJRoomMsgPara.BJ_INTER_MSGID.BJ_HOST_STAKE_INFO:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)110, writer);
				break;
			case PbCRBJRoomMsgPara.BJ_INTER_MSGID.BJ_HOST_APPLY_RELEASE:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)111, writer);
				break;
			case PbCRBJRoomMsgPara.BJ_INTER_MSGID.BJ_HOST_APPLY_STAKE:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)112, writer);
				break;
		}
	}
	/// <summary>
	/// Reverses the ID mapping. A number in the 108 to 109 gap, or outside 100 to 112, throws.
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
			case (int)PbCRBJRoomMsgPara.BJ_INTER_MSGID.BJ_GET_STAKE_INFO:
				result = PbCRBJRoomMsgPara.BJ_INTER_MSGID.BJ_GET_STAKE_INFO;
				break;
			case (int)PbCRBJRoomMsgPara.BJ_INTER_MSGID.BJ_GET_GAMELOG_INFO:
				result = PbCRBJRoomMsgPara.BJ_INTER_MSGID.BJ_GET_GAMELOG_INFO;
				break;
			case (int)PbCRBJRoomMsgPara.BJ_INTER_MSGID.BJ_GET_REC_INFO:
				result = PbCRBJRoomMsgPara.BJ_INTER_MSGID.BJ_GET_REC_INFO;
				break;
			case (int)PbCRBJRoomMsgPara.BJ_INTER_MSGID.BJ_BET:
				result = PbCRBJRoomMsgPara.BJ_INTER_MSGID.BJ_BET;
				break;
			case (int)PbCRBJRoomMsgPara.BJ_INTER_MSGID.BJ_BET_MULTI:
				result = PbCRBJRoomMsgPara.BJ_INTER_MSGID.BJ_BET_MULTI;
				break;
			case (int)PbCRBJRoomMsgPara.BJ_INTER_MSGID.BJ_GET_RECONNECT_INFO:
				result = PbCRBJRoomMsgPara.BJ_INTER_MSGID.BJ_GET_RECONNECT_INFO;
				break;
			case (int)PbCRBJRoomMsgPara.BJ_INTER_MSGID.BJ_EXIT:
				result = PbCRBJRoomMsgPara.BJ_INTER_MSGID.BJ_EXIT;
				break;
			case (int)PbCRBJRoomMsgPara.BJ_INTER_MSGID.BJ_HOST_INFO:
				result = PbCRBJRoomMsgPara.BJ_INTER_MSGID.BJ_HOST_INFO;
				break;
			case (int)PbCRBJRoomMsgPara.BJ_INTER_MSGID.BJ_HOST_STAKE_INFO:
				result = PbCRBJRoomMsgPara.BJ_INTER_MSGID.BJ_HOST_STAKE_INFO;
				break;
			case (int)PbCRBJRoomMsgPara.BJ_INTER_MSGID.BJ_HOST_APPLY_RELEASE:
				result = PbCRBJRoomMsgPara.BJ_INTER_MSGID.BJ_HOST_APPLY_RELEASE;
				break;
			case (int)PbCRBJRoomMsgPara.BJ_INTER_MSGID.BJ_HOST_APPLY_STAKE:
				result = PbCRBJRoomMsgPara.BJ_INTER_MSGID.BJ_HOST_APPLY_STAKE;
				break;
		}
		return result;
	}
	/// <summary>
	/// Writes a BJ_PLAYER_LEAVE_REASON as field 1. The reasons use every wire number from 0 to 9.
	/// </summary>
	static void Write(PbCRBJRoomMsgPara.BJ_PLAYER_LEAVE_REASON val, global::ProtoBuf.ProtoWriter writer)
	{
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		switch (val)
		{
			default:
				global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, val);
				break;
			case PbCRBJRoomMsgPara.BJ_PLAYER_LEAVE_REASON.BJ_NORMAL_LEAVE_T:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)0, writer);
				break;
			case PbCRBJRoomMsgPara.BJ_PLAYER_LEAVE_REASON.BJ_AFK_LEAVE_T:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)1, writer);
				break;
			case PbCRBJRoomMsgPara.BJ_PLAYER_LEAVE_REASON.BJ_BETTOOLOW_LEAVE_T:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)2, writer);
				break;
			case PbCRBJRoomMsgPara.BJ_PLAYER_LEAVE_REASON.BJ_COINTOOLOW_LEAVE_T:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)3, writer);
				break;
			case PbCRBJRoomMsgPara.BJ_PLAYER_LEAVE_REASON.BJ_CHECKINFAILED_LEAVE_T:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)4, writer);
				break;
			case PbCRBJRoomMsgPara.BJ_PLAYER_LEAVE_REASON.BJ_STREAMERROR_LEAVE_T:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)5, writer);
				break;
			case PbCRBJRoomMsgPara.BJ_PLAYER_LEAVE_REASON.BJ_EXCHANGED_LEAVE_T:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)6, writer);
				break;
			case PbCRBJRoomMsgPara.BJ_PLAYER_LEAVE_REASON.BJ_SYSTEMTASK_LEAVE_T:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)7, writer);
				break;
			case PbCRBJRoomMsgPara.BJ_PLAYER_LEAVE_REASON.BJ_STRANGE_LEAVE_T:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)8, writer);
				break;
			case PbCRBJRoomMsgPara.BJ_PLAYER_LEAVE_REASON.BJ_BANKRUPT_LEAVE_T:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)9, writer);
				break;
		}
	}
	static PbCRBJRoomMsgPara.BJ_PLAYER_LEAVE_REASON Read(PbCRBJRoomMsgPara.BJ_PLAYER_LEAVE_REASON val, global::ProtoBuf.ProtoReader reader)
	{
		PbCRBJRoomMsgPara.BJ_PLAYER_LEAVE_REASON result = default(PbCRBJRoomMsgPara.BJ_PLAYER_LEAVE_REASON);
		int value = reader.ReadInt32();
		switch (value)
		{
			default:
				reader.ThrowEnumException(typeof(PbCRBJRoomMsgPara.BJ_PLAYER_LEAVE_REASON), value);
				break;
			case (int)PbCRBJRoomMsgPara.BJ_PLAYER_LEAVE_REASON.BJ_NORMAL_LEAVE_T:
				result = PbCRBJRoomMsgPara.BJ_PLAYER_LEAVE_REASON.BJ_NORMAL_LEAVE_T;
				break;
			case (int)PbCRBJRoomMsgPara.BJ_PLAYER_LEAVE_REASON.BJ_AFK_LEAVE_T:
				result = PbCRBJRoomMsgPara.BJ_PLAYER_LEAVE_REASON.BJ_AFK_LEAVE_T;
				break;
			case (int)PbCRBJRoomMsgPara.BJ_PLAYER_LEAVE_REASON.BJ_BETTOOLOW_LEAVE_T:
				result = PbCRBJRoomMsgPara.BJ_PLAYER_LEAVE_REASON.BJ_BETTOOLOW_LEAVE_T;
				break;
			case (int)PbCRBJRoomMsgPara.BJ_PLAYER_LEAVE_REASON.BJ_COINTOOLOW_LEAVE_T:
				result = PbCRBJRoomMsgPara.BJ_PLAYER_LEAVE_REASON.BJ_COINTOOLOW_LEAVE_T;
				break;
			case (int)PbCRBJRoomMsgPara.BJ_PLAYER_LEAVE_REASON.BJ_CHECKINFAILED_LEAVE_T:
				result = PbCRBJRoomMsgPara.BJ_PLAYER_LEAVE_REASON.BJ_CHECKINFAILED_LEAVE_T;
				break;
			case (int)PbCRBJRoomMsgPara.BJ_PLAYER_LEAVE_REASON.BJ_STREAMERROR_LEAVE_T:
				result = PbCRBJRoomMsgPara.BJ_PLAYER_LEAVE_REASON.BJ_STREAMERROR_LEAVE_T;
				break;
			case (int)PbCRBJRoomMsgPara.BJ_PLAYER_LEAVE_REASON.BJ_EXCHANGED_LEAVE_T:
				result = PbCRBJRoomMsgPara.BJ_PLAYER_LEAVE_REASON.BJ_EXCHANGED_LEAVE_T;
				break;
			case (int)PbCRBJRoomMsgPara.BJ_PLAYER_LEAVE_REASON.BJ_SYSTEMTASK_LEAVE_T:
				result = PbCRBJRoomMsgPara.BJ_PLAYER_LEAVE_REASON.BJ_SYSTEMTASK_LEAVE_T;
				break;
			case (int)PbCRBJRoomMsgPara.BJ_PLAYER_LEAVE_REASON.BJ_STRANGE_LEAVE_T:
				result = PbCRBJRoomMsgPara.BJ_PLAYER_LEAVE_REASON.BJ_STRANGE_LEAVE_T;
				break;
			case (int)PbCRBJRoomMsgPara.BJ_PLAYER_LEAVE_REASON.BJ_BANKRUPT_LEAVE_T:
				result = PbCRBJRoomMsgPara.BJ_PLAYER_LEAVE_REASON.BJ_BANKRUPT_LEAVE_T;
				break;
		}
		return result;
	}
	/// <summary>
	/// Writes a BJ_PLAYER_STATE as field 1. Only the wire numbers 0 and 1 are valid.
	/// </summary>
	static void Write(PbCRBJRoomMsgPara.BJ_PLAYER_STATE val, global::ProtoBuf.ProtoWriter writer)
	{
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		switch (val)
		{
			default:
				global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, val);
				break;
			case PbCRBJRoomMsgPara.BJ_PLAYER_STATE.BJ_INROOM_RECEIVING:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)0, writer);
				break;
			case PbCRBJRoomMsgPara.BJ_PLAYER_STATE.BJ_INROOM_STAKE_ERROR:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)1, writer);
				break;
		}
	}
	static PbCRBJRoomMsgPara.BJ_PLAYER_STATE Read(PbCRBJRoomMsgPara.BJ_PLAYER_STATE val, global::ProtoBuf.ProtoReader reader)
	{
		PbCRBJRoomMsgPara.BJ_PLAYER_STATE result = default(PbCRBJRoomMsgPara.BJ_PLAYER_STATE);
		int value = reader.ReadInt32();
		switch (value)
		{
			default:
				reader.ThrowEnumException(typeof(PbCRBJRoomMsgPara.BJ_PLAYER_STATE), value);
				break;
			case (int)PbCRBJRoomMsgPara.BJ_PLAYER_STATE.BJ_INROOM_RECEIVING:
				result = PbCRBJRoomMsgPara.BJ_PLAYER_STATE.BJ_INROOM_RECEIVING;
				break;
			case (int)PbCRBJRoomMsgPara.BJ_PLAYER_STATE.BJ_INROOM_STAKE_ERROR:
				result = PbCRBJRoomMsgPara.BJ_PLAYER_STATE.BJ_INROOM_STAKE_ERROR;
				break;
		}
		return result;
	}
	/// <summary>
	/// Writes a BJ_TALK_TYPE as field 1. The talk types start at 1, so no member is written as 0.
	/// </summary>
	static void Write(PbCRBJRoomMsgPara.BJ_TALK_TYPE val, global::ProtoBuf.ProtoWriter writer)
	{
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		switch (val)
		{
			default:
				global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, val);
				break;
			case PbCRBJRoomMsgPara.BJ_TALK_TYPE.BJ_ROOM_TALK_TEXT:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)1, writer);
				break;
			case PbCRBJRoomMsgPara.BJ_TALK_TYPE.BJ_ROOM_TALK_EXPRESSION:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)2, writer);
				break;
			case PbCRBJRoomMsgPara.BJ_TALK_TYPE.BJ_ROOM_TALK_EMOTION:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)3, writer);
				break;
		}
	}
	/// <summary>
	/// A wire value of 0 has no case here and throws, even though 0 is the varint default.
	/// </summary>
	static PbCRBJRoomMsgPara.BJ_TALK_TYPE Read(PbCRBJRoomMsgPara.BJ_TALK_TYPE val, global::ProtoBuf.ProtoReader reader)
	{
		PbCRBJRoomMsgPara.BJ_TALK_TYPE result = default(PbCRBJRoomMsgPara.BJ_TALK_TYPE);
		int value = reader.ReadInt32();
		switch (value)
		{
			default:
				reader.ThrowEnumException(typeof(PbCRBJRoomMsgPara.BJ_TALK_TYPE), value);
				break;
			case (int)PbCRBJRoomMsgPara.BJ_TALK_TYPE.BJ_ROOM_TALK_TEXT:
				result = PbCRBJRoomMsgPara.BJ_TALK_TYPE.BJ_ROOM_TALK_TEXT;
				break;
			case (int)PbCRBJRoomMsgPara.BJ_TALK_TYPE.BJ_ROOM_TALK_EXPRESSION:
				result = PbCRBJRoomMsgPara.BJ_TALK_TYPE.BJ_ROOM_TALK_EXPRESSION;
				break;
			case (int)PbCRBJRoomMsgPara.BJ_TALK_TYPE.BJ_ROOM_TALK_EMOTION:
				result = PbCRBJRoomMsgPara.BJ_TALK_TYPE.BJ_ROOM_TALK_EMOTION;
				break;
		}
		return result;
	}
	/// <summary>
	/// Writes the fields of a BJNotifyGameNotify into a message whose start the caller has already
	/// framed. Field 1 is notify_type and field 2 is detail_data, followed by any unknown fields
	/// kept from an earlier read.
	/// </summary>
	static void Write(PbCRBJRoomMsgPara.BJNotifyGameNotify val, global::ProtoBuf.ProtoWriter writer)
    {
        // This writer knows only the fields of this exact type. A derived instance would lose its
        // extra state, so it is rejected instead of being written in part.
        if (val.GetType() != typeof(PbCRBJRoomMsgPara.BJNotifyGameNotify))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PbCRBJRoomMsgPara.BJNotifyGameNotify), val.GetType());
        }
		PbCRBJRoomMsgPara.BJ_GAME_NOTIFY __pbn__notify_type = val.notify_type;
		// A notify_type that maps to wire 0 is left out of the output. On read, an absent field 1
		// leaves notify_type at the value of a freshly created instance.
		if (__pbn__notify_type != PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_NOTIFY_CARD_DEALING_STARTED)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
			switch (__pbn__notify_type)
			{
				default:
					global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, __pbn__notify_type);
					break;
				case PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_NOTIFY_CARD_DEALING_STARTED:
					global::ProtoBuf.ProtoWriter.WriteInt32((int)0, writer);
					break;
				case PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_NOTIFY_CARD_DEALING_DEALER:
					global::ProtoBuf.ProtoWriter.WriteInt32((int)1, writer);
					break;
				case PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_NOTIFY_CARD_DEALING_PLAYER:
					global::ProtoBuf.ProtoWriter.WriteInt32((int)2, writer);
					break;
				case PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_NOTIFY_GAME_RESULT_START:
					global::ProtoBuf.ProtoWriter.WriteInt32((int)4, writer);
					break;
				case PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_NOTIFY_CLEAN_BUFFER:
					global::ProtoBuf.ProtoWriter.WriteInt32((int)5, writer);
					break;
				case PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_NOTIFY_BIG_WIN_INFO:
					global::ProtoBuf.ProtoWriter.WriteInt32((int)10, writer);
					break;
				case PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_NOTIFY_BIG_WIN_PLAYER_GET_MONEY:
					global::ProtoBuf.ProtoWriter.WriteInt32((int)11, writer);
					break;
				case PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_NOTIFY_YA_ZHU_PLAYER_GET_MONEY:
					global::ProtoBuf.ProtoWriter.WriteInt32((int)12, writer);
					break;
				case PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_NOTIFY_BIAN_JIE_PUSH_INFO:
					global::ProtoBuf.ProtoWriter.WriteInt32((int)13, writer);
					break;
				case PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_NOTIFY_HOST_STAKE_BUZHUANG:
					global::ProtoBuf.ProtoWriter.WriteInt32((int)14, writer);
					break;
				case PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_NOTIFY_HOST_STAKE_CASH_BACK:
					global::ProtoBuf.ProtoWriter.WriteInt32((int)15, writer);
					break;
			}
		}
		PbCRBJRoomMsgPara.BJNotifyGameNotifyDetail __pbn__detail_data = val.detail_data;
		// When detail_data is null, field 2 is omitted completely instead of being written as an
		// empty sub-message.
		if (__pbn__detail_data != null)
		{
			// Field 2 is length-delimited, so its header byte is 0x12.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
			// The sub-item token brackets the nested write so that the writer can fill in the
			// length prefix. StartSubItem and EndSubItem must stay paired around the Write call.
			var token = global::ProtoBuf.ProtoWriter.StartSubItem(__pbn__detail_data, writer);
            Write(__pbn__detail_data, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		}
		// Unknown fields captured during a read are written back after the known fields, so data
		// from newer senders is passed through.
		global::ProtoBuf.ProtoWriter.AppendExtensionData(val, writer);
    }
	/// <summary>
	/// Reads fields until the end of the current message or sub-item. When val is null, a new
	/// instance is created only once a field is seen, or at the end.
	/// </summary>
	static PbCRBJRoomMsgPara.BJNotifyGameNotify Read(PbCRBJRoomMsgPara.BJNotifyGameNotify val, global::ProtoBuf.ProtoReader reader)
	{
		int num;
		// ReadFieldHeader returns 0 at the end of the message or sub-item, which stops the loop.
		// Field numbers are handled in the order they appear on the wire.
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				// Field numbers not known here go into extension data instead of being dropped, so
				// a later Write can reproduce them.
				default:
					if (val == null)
                    {
                        // NoteObject registers the new instance with the reader as soon as it
                        // exists. This happens before any of its fields are read.
                        val = new PbCRBJRoomMsgPara.BJNotifyGameNotify();
                        global::ProtoBuf.ProtoReader.NoteObject(val, reader);
                    }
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
						int value = reader.ReadInt32();
						// An unknown notify number throws, and the whole message fails to read. It
						// is not stored as extension data.
						switch (value)
						{
							default:
								reader.ThrowEnumException(typeof(PbCRBJRoomMsgPara.BJ_GAME_NOTIFY), value);
								break;
							case (int)PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_NOTIFY_CARD_DEALING_STARTED:
								__pbn__notify_type = PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_NOTIFY_CARD_DEALING_STARTED;
								break;
							case (int)PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_NOTIFY_CARD_DEALING_DEALER:
								__pbn__notify_type = PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_NOTIFY_CARD_DEALING_DEALER;
								break;
							case (int)PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_NOTIFY_CARD_DEALING_PLAYER:
								__pbn__notify_type = PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_NOTIFY_CARD_DEALING_PLAYER;
								break;
							case (int)PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_NOTIFY_GAME_RESULT_START:
								__pbn__notify_type = PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_NOTIFY_GAME_RESULT_START;
								break;
							case (int)PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_NOTIFY_CLEAN_BUFFER:
								__pbn__notify_type = PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_NOTIFY_CLEAN_BUFFER;
								break;
							case (int)PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_NOTIFY_BIG_WIN_INFO:
								__pbn__notify_type = PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_NOTIFY_BIG_WIN_INFO;
								break;
							case (int)PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_NOTIFY_BIG_WIN_PLAYER_GET_MONEY:
								__pbn__notify_type = PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_NOTIFY_BIG_WIN_PLAYER_GET_MONEY;
								break;
							case (int)PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_NOTIFY_YA_ZHU_PLAYER_GET_MONEY:
								__pbn__notify_type = PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_NOTIFY_YA_ZHU_PLAYER_GET_MONEY;
								break;
							case (int)PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_NOTIFY_BIAN_JIE_PUSH_INFO:
								__pbn__notify_type = PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_NOTIFY_BIAN_JIE_PUSH_INFO;
								break;
							case (int)PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_NOTIFY_HOST_STAKE_BUZHUANG:
								__pbn__notify_type = PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_NOTIFY_HOST_STAKE_BUZHUANG;
								break;
							case (int)PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_NOTIFY_HOST_STAKE_CASH_BACK:
								__pbn__notify_type = PbCRBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_NOTIFY_HOST_STAKE_CASH_BACK;
								break;
						}
						// If field 1 appears more than once, the last value read wins.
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
		                // The existing detail_data is passed in, so a repeated field 2 merges into
		                // the same object instead of replacing it.
		                PbCRBJRoomMsgPara.BJNotifyGameNotifyDetail subval = val.detail_data;
		                var token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
		                subval = Read(subval, reader);
		                global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
		                // A null result leaves the current detail_data as it was.
		                if (subval != null) val.detail_data = subval;
	                }
					break;
			}
		}
		// A message with no fields, or only a zero-length body, still returns a new instance, so
		// the caller never receives null.
		if (val == null)
        {
            val = new PbCRBJRoomMsgPara.BJNotifyGameNotify();
            global::ProtoBuf.ProtoReader.NoteObject(val, reader);
        }
		return val;
	}

}
