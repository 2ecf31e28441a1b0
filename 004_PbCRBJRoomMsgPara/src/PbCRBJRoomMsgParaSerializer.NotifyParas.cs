/*
 * Reads and writes the protobuf wire form of the PbCRBJRoomMsgPara notification messages, with one
 * private static Read or Write overload per message type in this partial TypeModel class. Each
 * Write first rejects subclasses, then emits known fields in ascending field-number order,
 * skipping scalar fields that are zero, strings that are null or empty, and nested or byte fields
 * that are null, and finally replays unknown fields kept from an earlier read. Each Read loops
 * over field headers until the reader reports none left. It creates the instance on the first
 * field, registers it with NoteObject, and returns a fresh instance when the message has no fields
 * and the caller passed null. Nested table data, player operation and bet entries are handed to
 * the matching overloads on this class between StartSubItem and EndSubItem, which bound each
 * length-prefixed sub-message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class PbCRBJRoomMsgParaSerializer : TypeModel
{
	/// <summary>
	/// Fills the caller's instance, or builds one when given null, and returns it so a caller that
	/// passed null gets the new object. If an int field appears twice in the input, the last value
	/// wins.
	/// </summary>
	private static PbCRBJRoomMsgPara.BJNotifyParaGameStart Read(PbCRBJRoomMsgPara.BJNotifyParaGameStart instance, ProtoReader reader)
	{
		int i;
		// ReadFieldHeader returns the field number, not the raw tag, and returns 0 at the end of
		// the current message or sub-message, which ends the loop.
		while ((i = reader.ReadFieldHeader()) > 0)
		{
			switch (i)
			{
			case 1:
			{
				// The object is created only once a field arrives, and NoteObject registers it
				// with the reader right after construction, before any nested read runs.
				if (instance == null)
				{
					instance = new PbCRBJRoomMsgPara.BJNotifyParaGameStart();
					ProtoReader.NoteObject(instance, reader);
				}
				instance.ticket = reader.ReadInt32();
				break;
			}
			case 2:
			{
				if (instance == null)
				{
					instance = new PbCRBJRoomMsgPara.BJNotifyParaGameStart();
					ProtoReader.NoteObject(instance, reader);
				}
				instance.start_count_down_time = reader.ReadInt32();
				break;
			}
			case 3:
			{
				if (instance == null)
				{
					instance = new PbCRBJRoomMsgPara.BJNotifyParaGameStart();
					ProtoReader.NoteObject(instance, reader);
				}
				// The current table_data is passed into the nested Read so that a repeated field 3
				// can fill the existing object. instance.table_data is replaced only by a non-null
				// result.
				PbCRBJRoomMsgPara.CBJTableData cbjtableData = instance.table_data;
				// StartSubItem reads the length prefix and limits the nested Read to those bytes.
				// EndSubItem must follow with the same token to close that limit before the outer
				// loop continues.
				SubItemToken token = ProtoReader.StartSubItem(reader);
				PbCRBJRoomMsgPara.CBJTableData u = PbCRBJRoomMsgParaSerializer.Read(cbjtableData, reader);
				ProtoReader.EndSubItem(token, reader);
				PbCRBJRoomMsgPara.CBJTableData v = u;
				if (v != null)
				{
					instance.table_data = v;
					break;
				}
				break;
			}
			// Unknown field numbers are kept as extension data on the instance instead of being
			// dropped, so the matching Write can emit them again through AppendExtensionData.
			default:
			{
				if (instance == null)
				{
					instance = new PbCRBJRoomMsgPara.BJNotifyParaGameStart();
					ProtoReader.NoteObject(instance, reader);
				}
				reader.AppendExtensionData(instance);
				break;
			}
			}
		}
		// A message with no field headers at all still yields a registered instance when the
		// caller passed null, so this method never returns null.
		if (instance == null)
		{
			instance = new PbCRBJRoomMsgPara.BJNotifyParaGameStart();
			ProtoReader.NoteObject(instance, reader);
		}
		return instance;
	}

	/// <summary>
	/// Only the exact type is accepted. ThrowUnexpectedSubtype is called for any derived instance
	/// because only this type's fields are written here.
	/// </summary>
	private static void Write(PbCRBJRoomMsgPara.BJNotifyParaMsgOnTable instance, ProtoWriter writer)
	{
		if (instance.GetType() != typeof(PbCRBJRoomMsgPara.BJNotifyParaMsgOnTable))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(PbCRBJRoomMsgPara.BJNotifyParaMsgOnTable), instance.GetType());
		}
		// Zero is skipped, so a zero tid leaves no bytes on the wire. For example, tid = 7 writes
		// tag byte 0x08 (field 1 shifted left three, wire type 0) followed by the varint 0x07.
		int num = instance.tid;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num, writer);
		}
		int num2 = instance.src_uid;
		if (num2 != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num2, writer);
		}
		int num3 = instance.dst_uid;
		if (num3 != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num3, writer);
		}
		// WriteInt32 with WireType.Variant sign-extends, so a negative type costs ten varint bytes
		// while small positive values take one.
		int num4 = instance.type;
		if (num4 != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num4, writer);
		}
		// Both null and the empty string are skipped. For message = "hi" the output is tag 0x2A (5
		// << 3 | 2), then length 2, then the two UTF-8 bytes.
		string text = instance.message;
		if (text != null && text != "")
		{
			ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
			ProtoWriter.WriteString(text, writer);
		}
		// Extension data gathered by Read from unknown fields is written last, after all known
		// fields.
		ProtoWriter.AppendExtensionData(instance, writer);
	}

	/// <summary>
	/// Uses the same lazy-creation loop as the other Read overloads. Fields 1 to 4 are plain int32
	/// varints, and a repeated field number overwrites the earlier value.
	/// </summary>
	private static PbCRBJRoomMsgPara.BJNotifyParaMsgOnTable Read(PbCRBJRoomMsgPara.BJNotifyParaMsgOnTable instance, ProtoReader reader)
	{
		int i;
		while ((i = reader.ReadFieldHeader()) > 0)
		{
			switch (i)
			{
			case 1:
			{
				if (instance == null)
				{
					instance = new PbCRBJRoomMsgPara.BJNotifyParaMsgOnTable();
					ProtoReader.NoteObject(instance, reader);
				}
				instance.tid = reader.ReadInt32();
				break;
			}
			case 2:
			{
				if (instance == null)
				{
					instance = new PbCRBJRoomMsgPara.BJNotifyParaMsgOnTable();
					ProtoReader.NoteObject(instance, reader);
				}
				instance.src_uid = reader.ReadInt32();
				break;
			}
			case 3:
			{
				if (instance == null)
				{
					instance = new PbCRBJRoomMsgPara.BJNotifyParaMsgOnTable();
					ProtoReader.NoteObject(instance, reader);
				}
				instance.dst_uid = reader.ReadInt32();
				break;
			}
			case 4:
			{
				if (instance == null)
				{
					instance = new PbCRBJRoomMsgPara.BJNotifyParaMsgOnTable();
					ProtoReader.NoteObject(instance, reader);
				}
				instance.type = reader.ReadInt32();
				break;
			}
			case 5:
			{
				if (instance == null)
				{
					instance = new PbCRBJRoomMsgPara.BJNotifyParaMsgOnTable();
					ProtoReader.NoteObject(instance, reader);
				}
				// message is assigned only when ReadString returns a non-null value; otherwise the
				// current value stays.
				string text = reader.ReadString();
				if (text != null)
				{
					instance.message = text;
				}
				break;
			}
			default:
			{
				if (instance == null)
				{
					instance = new PbCRBJRoomMsgPara.BJNotifyParaMsgOnTable();
					ProtoReader.NoteObject(instance, reader);
				}
				reader.AppendExtensionData(instance);
				break;
			}
			}
		}
		if (instance == null)
		{
			instance = new PbCRBJRoomMsgPara.BJNotifyParaMsgOnTable();
			ProtoReader.NoteObject(instance, reader);
		}
		return instance;
	}

	/// <summary>
	/// Writes uid, then table_data as a length-prefixed sub-message under field 2, then any
	/// retained unknown fields.
	/// </summary>
	private static void Write(PbCRBJRoomMsgPara.BJNotifyParaPlayerEnter instance, ProtoWriter writer)
	{
		if (instance.GetType() != typeof(PbCRBJRoomMsgPara.BJNotifyParaPlayerEnter))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(PbCRBJRoomMsgPara.BJNotifyParaPlayerEnter), instance.GetType());
		}
		int num = instance.uid;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num, writer);
		}
		PbCRBJRoomMsgPara.CBJTableData cbjtableData = instance.table_data;
		if (cbjtableData != null)
		{
			// WireType.String is the length-delimited wire type, used here for a nested message.
			// StartSubItem and EndSubItem wrap the nested Write so its output is preceded by its
			// byte length.
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(cbjtableData, writer);
			PbCRBJRoomMsgParaSerializer.Write(cbjtableData, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		ProtoWriter.AppendExtensionData(instance, writer);
	}

	/// <summary>
	/// Field 2 follows the same rule as table_data in the game start Read: the existing object is
	/// passed in and is replaced only by a non-null result.
	/// </summary>
	private static PbCRBJRoomMsgPara.BJNotifyParaPlayerEnter Read(PbCRBJRoomMsgPara.BJNotifyParaPlayerEnter instance, ProtoReader reader)
	{
		int i;
		while ((i = reader.ReadFieldHeader()) > 0)
		{
			switch (i)
			{
			case 1:
			{
				if (instance == null)
				{
					instance = new PbCRBJRoomMsgPara.BJNotifyParaPlayerEnter();
					ProtoReader.NoteObject(instance, reader);
				}
				instance.uid = reader.ReadInt32();
				break;
			}
			case 2:
			{
				if (instance == null)
				{
					instance = new PbCRBJRoomMsgPara.BJNotifyParaPlayerEnter();
					ProtoReader.NoteObject(instance, reader);
				}
				PbCRBJRoomMsgPara.CBJTableData cbjtableData = instance.table_data;
				SubItemToken token = ProtoReader.StartSubItem(reader);
				PbCRBJRoomMsgPara.CBJTableData u = PbCRBJRoomMsgParaSerializer.Read(cbjtableData, reader);
				ProtoReader.EndSubItem(token, reader);
				PbCRBJRoomMsgPara.CBJTableData v = u;
				if (v != null)
				{
					instance.table_data = v;
					break;
				}
				break;
			}
			default:
			{
				if (instance == null)
				{
					instance = new PbCRBJRoomMsgPara.BJNotifyParaPlayerEnter();
					ProtoReader.NoteObject(instance, reader);
				}
				reader.AppendExtensionData(instance);
				break;
			}
			}
		}
		if (instance == null)
		{
			instance = new PbCRBJRoomMsgPara.BJNotifyParaPlayerEnter();
			ProtoReader.NoteObject(instance, reader);
		}
		return instance;
	}

	/// <summary>
	/// Same layout as the player enter Write, except reason takes field 2 and moves table_data to
	/// field 3. These numbers must stay in step with the Read below.
	/// </summary>
	private static void Write(PbCRBJRoomMsgPara.BJNotifyParaPlayerExit instance, ProtoWriter writer)
	{
		if (instance.GetType() != typeof(PbCRBJRoomMsgPara.BJNotifyParaPlayerExit))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(PbCRBJRoomMsgPara.BJNotifyParaPlayerExit), instance.GetType());
		}
		int num = instance.uid;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num, writer);
		}
		int num2 = instance.reason;
		if (num2 != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num2, writer);
		}
		PbCRBJRoomMsgPara.CBJTableData cbjtableData = instance.table_data;
		if (cbjtableData != null)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(cbjtableData, writer);
			PbCRBJRoomMsgParaSerializer.Write(cbjtableData, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		ProtoWriter.AppendExtensionData(instance, writer);
	}

	/// <summary>
	/// Mirrors the exit Write: field 1 is uid, field 2 is reason, field 3 is table_data, and
	/// anything else is kept as extension data.
	/// </summary>
	private static PbCRBJRoomMsgPara.BJNotifyParaPlayerExit Read(PbCRBJRoomMsgPara.BJNotifyParaPlayerExit instance, ProtoReader reader)
	{
		int i;
		while ((i = reader.ReadFieldHeader()) > 0)
		{
			switch (i)
			{
			case 1:
			{
				if (instance == null)
				{
					instance = new PbCRBJRoomMsgPara.BJNotifyParaPlayerExit();
					ProtoReader.NoteObject(instance, reader);
				}
				instance.uid = reader.ReadInt32();
				break;
			}
			case 2:
			{
				if (instance == null)
				{
					instance = new PbCRBJRoomMsgPara.BJNotifyParaPlayerExit();
					ProtoReader.NoteObject(instance, reader);
				}
				instance.reason = reader.ReadInt32();
				break;
			}
			case 3:
			{
				if (instance == null)
				{
					instance = new PbCRBJRoomMsgPara.BJNotifyParaPlayerExit();
					ProtoReader.NoteObject(instance, reader);
				}
				PbCRBJRoomMsgPara.CBJTableData cbjtableData = instance.table_data;
				SubItemToken token = ProtoReader.StartSubItem(reader);
				PbCRBJRoomMsgPara.CBJTableData u = PbCRBJRoomMsgParaSerializer.Read(cbjtableData, reader);
				ProtoReader.EndSubItem(token, reader);
				PbCRBJRoomMsgPara.CBJTableData v = u;
				if (v != null)
				{
					instance.table_data = v;
					break;
				}
				break;
			}
			default:
			{
				if (instance == null)
				{
					instance = new PbCRBJRoomMsgPara.BJNotifyParaPlayerExit();
					ProtoReader.NoteObject(instance, reader);
				}
				reader.AppendExtensionData(instance);
				break;
			}
			}
		}
		if (instance == null)
		{
			instance = new PbCRBJRoomMsgPara.BJNotifyParaPlayerExit();
			ProtoReader.NoteObject(instance, reader);
		}
		return instance;
	}

	/// <summary>
	/// There is only one known field, so a zero countdown produces a body holding nothing but
	/// extension data, which may be zero bytes long.
	/// </summary>
	private static void Write(PbCRBJRoomMsgPara.BJNotifyParaPlayerNeedOpr instance, ProtoWriter writer)
	{
		if (instance.GetType() != typeof(PbCRBJRoomMsgPara.BJNotifyParaPlayerNeedOpr))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(PbCRBJRoomMsgPara.BJNotifyParaPlayerNeedOpr), instance.GetType());
		}
		int num = instance.start_count_down_time;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num, writer);
		}
		ProtoWriter.AppendExtensionData(instance, writer);
	}

	private static PbCRBJRoomMsgPara.BJNotifyParaPlayerNeedOpr Read(PbCRBJRoomMsgPara.BJNotifyParaPlayerNeedOpr instance, ProtoReader reader)
	{
		int i;
		while ((i = reader.ReadFieldHeader()) > 0)
		{
			// An if/else takes the place of a switch because field 1 is the only known field. The
			// behaviour is the same as in the switch-based reads.
			if (i != 1)
			{
				if (instance == null)
				{
					instance = new PbCRBJRoomMsgPara.BJNotifyParaPlayerNeedOpr();
					ProtoReader.NoteObject(instance, reader);
				}
				reader.AppendExtensionData(instance);
			}
			else
			{
				if (instance == null)
				{
					instance = new PbCRBJRoomMsgPara.BJNotifyParaPlayerNeedOpr();
					ProtoReader.NoteObject(instance, reader);
				}
				instance.start_count_down_time = reader.ReadInt32();
			}
		}
		if (instance == null)
		{
			instance = new PbCRBJRoomMsgPara.BJNotifyParaPlayerNeedOpr();
			ProtoReader.NoteObject(instance, reader);
		}
		return instance;
	}

	/// <summary>
	/// Repeated fields are written unpacked: each element gets its own field header and length
	/// prefix. A list of three operations therefore emits field 1 three times, and a null or empty
	/// list emits nothing.
	/// </summary>
	private static void Write(PbCRBJRoomMsgPara.BJNotifyParaPlayerOpr instance, ProtoWriter writer)
	{
		if (instance.GetType() != typeof(PbCRBJRoomMsgPara.BJNotifyParaPlayerOpr))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(PbCRBJRoomMsgPara.BJNotifyParaPlayerOpr), instance.GetType());
		}
		List<PbCRBJRoomMsgPara.CBJPlayerOprInfo> list = instance.player_bet_array;
		if (list != null)
		{
			foreach (PbCRBJRoomMsgPara.CBJPlayerOprInfo cbjplayerOprInfo in list)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(cbjplayerOprInfo, writer);
				PbCRBJRoomMsgParaSerializer.Write(cbjplayerOprInfo, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		List<PbCRBJRoomMsgPara.CBJBetInfo> list2 = instance.bet_area_array;
		if (list2 != null)
		{
			foreach (PbCRBJRoomMsgPara.CBJBetInfo cbjbetInfo in list2)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(cbjbetInfo, writer);
				PbCRBJRoomMsgParaSerializer.Write(cbjbetInfo, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		ProtoWriter.AppendExtensionData(instance, writer);
	}

	/// <summary>
	/// Collects repeated sub-messages for fields 1 and 2. Each entry is decoded into a fresh object
	/// by passing null to the element Read.
	/// </summary>
	private static PbCRBJRoomMsgPara.BJNotifyParaPlayerOpr Read(PbCRBJRoomMsgPara.BJNotifyParaPlayerOpr instance, ProtoReader reader)
	{
		int i;
		while ((i = reader.ReadFieldHeader()) > 0)
		{
			int fieldNumber;
			if (i != 1)
			{
				if (i != 2)
				{
					if (instance == null)
					{
						instance = new PbCRBJRoomMsgPara.BJNotifyParaPlayerOpr();
						ProtoReader.NoteObject(instance, reader);
					}
					reader.AppendExtensionData(instance);
				}
				else
				{
					if (instance == null)
					{
						instance = new PbCRBJRoomMsgPara.BJNotifyParaPlayerOpr();
						ProtoReader.NoteObject(instance, reader);
					}
					List<PbCRBJRoomMsgPara.CBJBetInfo> bet_area_array = instance.bet_area_array;
					if (bet_area_array == null)
					{
						bet_area_array = new List<PbCRBJRoomMsgPara.CBJBetInfo>();
					}
					// The current field number is remembered so the do/while can keep reading
					// entries for as long as the next header repeats it.
					fieldNumber = reader.FieldNumber;
					// The first entry's header was already consumed by ReadFieldHeader, hence the
					// do/while. TryReadFieldHeader consumes the next header only when it matches
					// fieldNumber and otherwise leaves it for the outer loop. For headers 2, 2, 1,
					// 2, this loop reads two bet entries, the outer loop then handles field 1, and
					// the last entry re-enters here.
					do
					{
						List<PbCRBJRoomMsgPara.CBJBetInfo> list = bet_area_array;
						SubItemToken token = ProtoReader.StartSubItem(reader);
						PbCRBJRoomMsgPara.CBJBetInfo item = PbCRBJRoomMsgParaSerializer.Read((PbCRBJRoomMsgPara.CBJBetInfo)null, reader);
						ProtoReader.EndSubItem(token, reader);
						list.Add(item);
					}
					while (reader.TryReadFieldHeader(fieldNumber));
				}
			}
			else
			{
				if (instance == null)
				{
					instance = new PbCRBJRoomMsgPara.BJNotifyParaPlayerOpr();
					ProtoReader.NoteObject(instance, reader);
				}
				List<PbCRBJRoomMsgPara.CBJPlayerOprInfo> player_bet_array = instance.player_bet_array;
				if (player_bet_array == null)
				{
					player_bet_array = new List<PbCRBJRoomMsgPara.CBJPlayerOprInfo>();
				}
				// Same batching as for field 2, applied to player operation entries.
				fieldNumber = reader.FieldNumber;
				do
				{
					List<PbCRBJRoomMsgPara.CBJPlayerOprInfo> list2 = player_bet_array;
					SubItemToken token = ProtoReader.StartSubItem(reader);
					PbCRBJRoomMsgPara.CBJPlayerOprInfo item2 = PbCRBJRoomMsgParaSerializer.Read((PbCRBJRoomMsgPara.CBJPlayerOprInfo)null, reader);
					ProtoReader.EndSubItem(token, reader);
					list2.Add(item2);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
			}
		}
		if (instance == null)
		{
			instance = new PbCRBJRoomMsgPara.BJNotifyParaPlayerOpr();
			ProtoReader.NoteObject(instance, reader);
		}
		return instance;
	}

	/// <summary>
	/// Writes seven fields in ascending order. chat_message is raw bytes rather than a string.
	/// </summary>
	private static void Write(PbCRBJRoomMsgPara.BJNotifyParaTalkOnTable instance, ProtoWriter writer)
	{
		if (instance.GetType() != typeof(PbCRBJRoomMsgPara.BJNotifyParaTalkOnTable))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(PbCRBJRoomMsgPara.BJNotifyParaTalkOnTable), instance.GetType());
		}
		int num = instance.tid;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num, writer);
		}
		int num2 = instance.room_id;
		if (num2 != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num2, writer);
		}
		int num3 = instance.src_uid;
		if (num3 != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num3, writer);
		}
		int num4 = instance.dst_uid;
		if (num4 != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num4, writer);
		}
		int num5 = instance.chat_type;
		if (num5 != 0)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num5, writer);
		}
		int num6 = instance.chat_id;
		if (num6 != 0)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num6, writer);
		}
		byte[] array = instance.chat_message;
		// Only null is skipped here, so an empty array still writes field 7 with length 0, unlike
		// the string fields, which skip empty text.
		if (array != null)
		{
			ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
			ProtoWriter.WriteBytes(array, writer);
		}
		ProtoWriter.AppendExtensionData(instance, writer);
	}

	private static PbCRBJRoomMsgPara.BJNotifyParaTalkOnTable Read(PbCRBJRoomMsgPara.BJNotifyParaTalkOnTable instance, ProtoReader reader)
	{
		int i;
		while ((i = reader.ReadFieldHeader()) > 0)
		{
			switch (i)
			{
			case 1:
			{
				if (instance == null)
				{
					instance = new PbCRBJRoomMsgPara.BJNotifyParaTalkOnTable();
					ProtoReader.NoteObject(instance, reader);
				}
				instance.tid = reader.ReadInt32();
				break;
			}
			case 2:
			{
				if (instance == null)
				{
					instance = new PbCRBJRoomMsgPara.BJNotifyParaTalkOnTable();
					ProtoReader.NoteObject(instance, reader);
				}
				instance.room_id = reader.ReadInt32();
				break;
			}
			case 3:
			{
				if (instance == null)
				{
					instance = new PbCRBJRoomMsgPara.BJNotifyParaTalkOnTable();
					ProtoReader.NoteObject(instance, reader);
				}
				instance.src_uid = reader.ReadInt32();
				break;
			}
			case 4:
			{
				if (instance == null)
				{
					instance = new PbCRBJRoomMsgPara.BJNotifyParaTalkOnTable();
					ProtoReader.NoteObject(instance, reader);
				}
				instance.dst_uid = reader.ReadInt32();
				break;
			}
			case 5:
			{
				if (instance == null)
				{
					instance = new PbCRBJRoomMsgPara.BJNotifyParaTalkOnTable();
					ProtoReader.NoteObject(instance, reader);
				}
				instance.chat_type = reader.ReadInt32();
				break;
			}
			case 6:
			{
				if (instance == null)
				{
					instance = new PbCRBJRoomMsgPara.BJNotifyParaTalkOnTable();
					ProtoReader.NoteObject(instance, reader);
				}
				instance.chat_id = reader.ReadInt32();
				break;
			}
			case 7:
			{
				if (instance == null)
				{
					instance = new PbCRBJRoomMsgPara.BJNotifyParaTalkOnTable();
					ProtoReader.NoteObject(instance, reader);
				}
				// AppendBytes is given the current chat_message, so a repeated field 7 is appended
				// to it rather than replacing it. The result is stored only if it is non-null.
				byte[] array = ProtoReader.AppendBytes(instance.chat_message, reader);
				if (array != null)
				{
					instance.chat_message = array;
				}
				break;
			}
			default:
			{
				if (instance == null)
				{
					instance = new PbCRBJRoomMsgPara.BJNotifyParaTalkOnTable();
					ProtoReader.NoteObject(instance, reader);
				}
				reader.AppendExtensionData(instance);
				break;
			}
			}
		}
		if (instance == null)
		{
			instance = new PbCRBJRoomMsgPara.BJNotifyParaTalkOnTable();
			ProtoReader.NoteObject(instance, reader);
		}
		return instance;
	}

	/// <summary>
	/// Writes uid as an int32 varint and the two money amounts as int64 varints, then json as a
	/// length-delimited string when it is non-empty.
	/// </summary>
	private static void Write(PbCRBJRoomMsgPara.BJNotifyParaUserAttrChange instance, ProtoWriter writer)
	{
		if (instance.GetType() != typeof(PbCRBJRoomMsgPara.BJNotifyParaUserAttrChange))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(PbCRBJRoomMsgPara.BJNotifyParaUserAttrChange), instance.GetType());
		}
		int num = instance.uid;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num, writer);
		}
		// turn_money and money use WriteInt64, so values beyond the int32 range are kept intact.
		// 0L is skipped just like zero in the int fields.
		long num2 = instance.turn_money;
		if (num2 != 0L)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt64(num2, writer);
		}
		long num3 = instance.money;
		if (num3 != 0L)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt64(num3, writer);
		}
		string text = instance.json;
		if (text != null && text != "")
		{
			ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
			ProtoWriter.WriteString(text, writer);
		}
		ProtoWriter.AppendExtensionData(instance, writer);
	}
}
