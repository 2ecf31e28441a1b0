/*
 * Defines the protobuf-net message classes for a room. They cover request and reply pairs for
 * fetching the room, heartbeat, player operations, table chat and paged player info, plus server
 * notifications and the record types nested inside them. Each class only holds data, and the
 * ProtoMember tag numbers, not the property names, identify fields on the wire. Renumbering a tag
 * therefore breaks compatibility with any peer that still uses the old number. Scalars equal to
 * their declared default are skipped when written and read back as that default, so a zero or
 * false value cannot be told apart from an absent one.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace PbCRBJRoomMsgPara
{
	/// <summary>
	/// Request to fetch the room; with reserve left at 0 nothing is written, so the serialized
	/// message is zero bytes long.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"BJReqParaFetchRoom")]
	public class BJReqParaFetchRoom : IExtensible
	{
		private int _reserve = default(int);
		/// <summary>
		/// TwosComplement writes the int as a plain varint. For example, 300 takes two bytes, while
		/// any negative value such as -1 takes ten, because the int is sign-extended to 64 bits
		/// first.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name = @"reserve", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int reserve
		{
			get { return _reserve; }
			set { _reserve = value; }
		}
		/// <summary>
		/// Holds fields whose tags this class does not declare, so they survive a read and are
		/// written again on the next serialize. Extensible.GetExtensionObject creates it only when
		/// createIfMissing is true, so it stays null for messages without unknown fields.
		/// </summary>
		private IExtension extensionObject;
		/// <summary>
		/// Explicit interface implementation that protobuf-net calls during reads and writes;
		/// ordinary callers cannot reach it through a class reference without casting to
		/// IExtensible.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Reply to the fetch request. Its four object-typed fields start null, a null field is not
	/// written, and an absent tag leaves the property null, so a reader must null-check each one.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"BJRespParaFetchRoom")]
	public class BJRespParaFetchRoom : IExtensible
	{
		/// <summary>
		/// The backing fields are grouped here, away from their properties; the wire order follows
		/// the tags 1 to 5, not this declaration order.
		/// </summary>
		private bool _is_in_table = default(bool);
		private CBJTableData _table_data = null;
		private CBJGameConfig _game_config = null;
		private CBJCardWinsList _wins_log_list = null;
		private CBJPlayerPotWinInfo _max_winner_log = null;
		private IExtension extensionObject;

		/// <summary>
		/// Because false is the default and is skipped, a reply that omits tag 1 reads as false.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name = @"is_in_table", DataFormat = DataFormat.Default)]
		[DefaultValue(default(bool))]
		public bool is_in_table
		{
			get { return _is_in_table; }
			set { _is_in_table = value; }
		}


		/// <summary>
		/// Written as a length-delimited nested field; when tag 2 is missing the property keeps its
		/// initial null.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name = @"table_data", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CBJTableData table_data
		{
			get { return _table_data; }
			set { _table_data = value; }
		}


		[ProtoMember(3, IsRequired = false, Name = @"game_config", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CBJGameConfig game_config
		{
			get { return _game_config; }
			set { _game_config = value; }
		}


		/// <summary>
		/// Same null rule as table_data: if tag 4 is missing, the property stays null rather than
		/// an empty list object.
		/// </summary>
		[ProtoMember(4, IsRequired = false, Name = @"wins_log_list", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CBJCardWinsList wins_log_list
		{
			get { return _wins_log_list; }
			set { _wins_log_list = value; }
		}


		[ProtoMember(5, IsRequired = false, Name = @"max_winner_log", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CBJPlayerPotWinInfo max_winner_log
		{
			get { return _max_winner_log; }
			set { _max_winner_log = value; }
		}


		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	
	}

	/// <summary>
	/// Heartbeat request; like the fetch request, it is empty on the wire while reserve is 0.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"BJReqParaUserHeartBeat")]
	public class BJReqParaUserHeartBeat : IExtensible
	{
		private int _reserve = default(int);
		[ProtoMember(1, IsRequired = false, Name = @"reserve", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int reserve
		{
			get { return _reserve; }
			set { _reserve = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Heartbeat reply carrying a single signed 32-bit value; no unit is fixed by this class.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"BJRespParaUserHeartBeat")]
	public class BJRespParaUserHeartBeat : IExtensible
	{
		private int _now_time = default(int);
		/// <summary>
		/// A value of 0 is never sent, so a receiver sees 0 for both a zero value and an empty
		/// reply.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name = @"now_time", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int now_time
		{
			get { return _now_time; }
			set { _now_time = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Player operation request; opr_type and opr_param are plain ints whose meanings are not
	/// defined here.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"BJReqParaUserOpr")]
	public class BJReqParaUserOpr : IExtensible
	{
		private int _opr_type = default(int);
		[ProtoMember(1, IsRequired = false, Name = @"opr_type", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int opr_type
		{
			get { return _opr_type; }
			set { _opr_type = value; }
		}
		private int _opr_param = default(int);
		[ProtoMember(2, IsRequired = false, Name = @"opr_param", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int opr_param
		{
			get { return _opr_param; }
			set { _opr_param = value; }
		}
		/// <summary>
		/// 64-bit amount encoded as a varint, taking up to ten bytes. Amounts beyond the int range,
		/// such as 3000000000, fit here but would not fit opr_param.
		/// </summary>
		private long _opr_money = default(long);
		[ProtoMember(3, IsRequired = false, Name = @"opr_money", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long opr_money
		{
			get { return _opr_money; }
			set { _opr_money = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Reply to a player operation. Tag 2 is error_code here, while the request uses tag 2 for
	/// opr_param, so the two classes share field names but not a wire layout.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"BJRespParaUserOpr")]
	public class BJRespParaUserOpr : IExtensible
	{
		private int _opr_type = default(int);
		[ProtoMember(1, IsRequired = false, Name = @"opr_type", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int opr_type
		{
			get { return _opr_type; }
			set { _opr_type = value; }
		}
		/// <summary>
		/// 0 is the default and is omitted, so a reply without tag 2 reads as error_code 0.
		/// </summary>
		private int _error_code = default(int);
		[ProtoMember(2, IsRequired = false, Name = @"error_code", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int error_code
		{
			get { return _error_code; }
			set { _error_code = value; }
		}
		/// <summary>
		/// Tag 3 here versus tag 2 in the request: copying by name is fine, but copying by tag is
		/// not.
		/// </summary>
		private int _opr_param = default(int);
		[ProtoMember(3, IsRequired = false, Name = @"opr_param", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int opr_param
		{
			get { return _opr_param; }
			set { _opr_param = value; }
		}
		private long _opr_money = default(long);
		[ProtoMember(4, IsRequired = false, Name = @"opr_money", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long opr_money
		{
			get { return _opr_money; }
			set { _opr_money = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Chat request; the ids and type codes are all optional signed ints, and the message body is
	/// raw bytes.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"BJReqParaTalkOnTable")]
	public class BJReqParaTalkOnTable : IExtensible
	{
		private int _lid = default(int);
		[ProtoMember(1, IsRequired = false, Name = @"lid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int lid
		{
			get { return _lid; }
			set { _lid = value; }
		}
		private int _dst_uid = default(int);
		[ProtoMember(2, IsRequired = false, Name = @"dst_uid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int dst_uid
		{
			get { return _dst_uid; }
			set { _dst_uid = value; }
		}
		private int _tid = default(int);
		[ProtoMember(3, IsRequired = false, Name = @"tid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int tid
		{
			get { return _tid; }
			set { _tid = value; }
		}
		private int _chat_type = default(int);
		[ProtoMember(4, IsRequired = false, Name = @"chat_type", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int chat_type
		{
			get { return _chat_type; }
			set { _chat_type = value; }
		}
		private int _chat_id = default(int);
		[ProtoMember(5, IsRequired = false, Name = @"chat_id", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int chat_id
		{
			get { return _chat_id; }
			set { _chat_id = value; }
		}
		/// <summary>
		/// Bytes go out unchanged, with no text encoding applied in this class, so sender and
		/// receiver must agree on how to decode them. A null array is skipped and reads back as
		/// null.
		/// </summary>
		private byte[] _chat_message = null;
		[ProtoMember(6, IsRequired = false, Name = @"chat_message", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public byte[] chat_message
		{
			get { return _chat_message; }
			set { _chat_message = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Chat reply with one result code, which reads as 0 when tag 1 is absent.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"BJRespParaTalkOnTable")]
	public class BJRespParaTalkOnTable : IExtensible
	{
		private int _res = default(int);
		[ProtoMember(1, IsRequired = false, Name = @"res", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int res
		{
			get { return _res; }
			set { _res = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Paged player-info request; offset 0 is not written, so the first page is requested with an
	/// empty message.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"BJReqParaPlayerInfo")]
	public class BJReqParaPlayerInfo : IExtensible
	{
		private int _offset = default(int);
		[ProtoMember(1, IsRequired = false, Name = @"offset", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int offset
		{
			get { return _offset; }
			set { _offset = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Player-info reply pairing a count with the list of entries.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"BJRespParaPlayerInfo")]
	public class BJRespParaPlayerInfo : IExtensible
	{
		private int _player_count = default(int);
		/// <summary>
		/// The list is readonly and created up front. protobuf-net appends decoded entries through
		/// the getter, so player_list is never null and callers add to it or clear it rather than
		/// replace it. Deserializing into an instance that already has entries appends after them.
		/// </summary>
		private readonly List<CBJPlayerInfo> _player_list = new List<CBJPlayerInfo>();
		private IExtension extensionObject;

		/// <summary>
		/// Set separately from player_list; nothing here keeps it equal to player_list.Count.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name = @"player_count", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int player_count
		{
			get { return _player_count; }
			set { _player_count = value; }
		}

		/// <summary>
		/// No IsRequired or DefaultValue here. Each element is written as its own tag-2 entry, and
		/// an empty list writes nothing.
		/// </summary>
		[ProtoMember(2, Name = @"player_list", DataFormat = DataFormat.Default)]
		public List<CBJPlayerInfo> player_list
		{
			get { return _player_list; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Notification that a player entered, carrying the player's uid and an optional table
	/// snapshot.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"BJNotifyParaPlayerEnter")]
	public class BJNotifyParaPlayerEnter : IExtensible
	{
		private int _uid = default(int);
		private CBJTableData _table_data = null;
		[ProtoMember(1, IsRequired = false, Name = @"uid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int uid
		{
			get { return _uid; }
			set { _uid = value; }
		}

		/// <summary>
		/// If the sender leaves this null, tag 2 is skipped and receivers get null.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name = @"table_data", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CBJTableData table_data
		{
			get { return _table_data; }
			set { _table_data = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Countdown notification with one signed value, which reads as 0 when absent.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"BJNotifyParaCountDown")]
	public class BJNotifyParaCountDown : IExtensible
	{
		private int _start_count_down_time = default(int);
		[ProtoMember(1, IsRequired = false, Name = @"start_count_down_time", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int start_count_down_time
		{
			get { return _start_count_down_time; }
			set { _start_count_down_time = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Game-start notification; the countdown value uses tag 2 here but tag 1 in
	/// BJNotifyParaCountDown and BJNotifyParaPlayerNeedOpr.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"BJNotifyParaGameStart")]
	public class BJNotifyParaGameStart : IExtensible
	{
		private int _ticket = default(int);
		[ProtoMember(1, IsRequired = false, Name = @"ticket", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int ticket
		{
			get { return _ticket; }
			set { _ticket = value; }
		}
		private int _start_count_down_time = default(int);
		[ProtoMember(2, IsRequired = false, Name = @"start_count_down_time", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int start_count_down_time
		{
			get { return _start_count_down_time; }
			set { _start_count_down_time = value; }
		}
		/// <summary>
		/// Optional nested snapshot; it stays null when tag 3 is missing.
		/// </summary>
		private CBJTableData _table_data = null;
		[ProtoMember(3, IsRequired = false, Name = @"table_data", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CBJTableData table_data
		{
			get { return _table_data; }
			set { _table_data = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Notification asking for a player operation; its layout is identical to
	/// BJNotifyParaCountDown, so the two types are told apart by context, not by content.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"BJNotifyParaPlayerNeedOpr")]
	public class BJNotifyParaPlayerNeedOpr : IExtensible
	{
		private int _start_count_down_time = default(int);
		[ProtoMember(1, IsRequired = false, Name = @"start_count_down_time", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int start_count_down_time
		{
			get { return _start_count_down_time; }
			set { _start_count_down_time = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}


	/// <summary>
	/// One player's operation as broadcast in BJNotifyParaPlayerOpr. It holds the same three
	/// operation fields as BJReqParaUserOpr but puts uid at tag 1, which moves each of them up one
	/// tag.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"CBJPlayerOprInfo")]
	public class CBJPlayerOprInfo : IExtensible
	{
		private int _uid = default(int);
		[ProtoMember(1, IsRequired = false, Name = @"uid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int uid
		{
			get { return _uid; }
			set { _uid = value; }
		}
		private int _opr_type = default(int);
		[ProtoMember(2, IsRequired = false, Name = @"opr_type", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int opr_type
		{
			get { return _opr_type; }
			set { _opr_type = value; }
		}
		private int _opr_param = default(int);
		[ProtoMember(3, IsRequired = false, Name = @"opr_param", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int opr_param
		{
			get { return _opr_param; }
			set { _opr_param = value; }
		}
		private long _opr_money = default(long);
		[ProtoMember(4, IsRequired = false, Name = @"opr_money", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long opr_money
		{
			get { return _opr_money; }
			set { _opr_money = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Operation broadcast holding two independent repeated fields; nothing here ties an entry in
	/// one list to a position in the other.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"BJNotifyParaPlayerOpr")]
	public class BJNotifyParaPlayerOpr : IExtensible
	{
		/// <summary>
		/// A readonly list that decoding fills in place, so it is never null and an empty list
		/// sends nothing for tag 1.
		/// </summary>
		private readonly List<CBJPlayerOprInfo> _player_bet_array = new List<CBJPlayerOprInfo>();
		[ProtoMember(1, Name = @"player_bet_array", DataFormat = DataFormat.Default)]
		public List<CBJPlayerOprInfo> player_bet_array
		{
			get { return _player_bet_array; }
		}
  
		/// <summary>
		/// Same in-place fill rule for tag 2; its elements are CBJBetInfo records.
		/// </summary>
		private readonly List<CBJBetInfo> _bet_area_array = new List<CBJBetInfo>();
		[ProtoMember(2, Name = @"bet_area_array", DataFormat = DataFormat.Default)]
		public List<CBJBetInfo> bet_area_array
		{
			get { return _bet_area_array; }
		}
  
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Per-player result record. Its tags run from 1 to 8 and then from 10 to 12, so tag 9 is
	/// unused. A peer sending tag 9 has that field kept in the extension object rather than
	/// dropped.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"CBJPlayerResInfo")]
	public class CBJPlayerResInfo : IExtensible
	{
		private int _uid = default(int);
		[ProtoMember(1, IsRequired = false, Name = @"uid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int uid
		{
			get { return _uid; }
			set { _uid = value; }
		}
		/// <summary>
		/// All money fields in this record are 64-bit varints and may be negative, each costing ten
		/// bytes when negative.
		/// </summary>
		private long _money = default(long);
		[ProtoMember(2, IsRequired = false, Name = @"money", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long money
		{
			get { return _money; }
			set { _money = value; }
		}
		private long _turn_money = default(long);
		[ProtoMember(3, IsRequired = false, Name = @"turn_money", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long turn_money
		{
			get { return _turn_money; }
			set { _turn_money = value; }
		}
		private long _bet_total_money = default(long);
		[ProtoMember(4, IsRequired = false, Name = @"bet_total_money", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long bet_total_money
		{
			get { return _bet_total_money; }
			set { _bet_total_money = value; }
		}
		private long _bet_turn_money = default(long);
		[ProtoMember(5, IsRequired = false, Name = @"bet_turn_money", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long bet_turn_money
		{
			get { return _bet_turn_money; }
			set { _bet_turn_money = value; }
		}
		private long _fee_money = default(long);
		[ProtoMember(6, IsRequired = false, Name = @"fee_money", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long fee_money
		{
			get { return _fee_money; }
			set { _fee_money = value; }
		}
		private long _fee_pot_money = default(long);
		[ProtoMember(7, IsRequired = false, Name = @"fee_pot_money", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long fee_pot_money
		{
			get { return _fee_pot_money; }
			set { _fee_pot_money = value; }
		}
		private long _win_pot_money = default(long);
		[ProtoMember(8, IsRequired = false, Name = @"win_pot_money", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long win_pot_money
		{
			get { return _win_pot_money; }
			set { _win_pot_money = value; }
		}
		/// <summary>
		/// The experience values are 32-bit ints, unlike the 64-bit money fields.
		/// </summary>
		private int _exp = default(int);
		[ProtoMember(10, IsRequired = false, Name = @"exp", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int exp
		{
			get { return _exp; }
			set { _exp = value; }
		}
		private int _turn_exp = default(int);
		[ProtoMember(11, IsRequired = false, Name = @"turn_exp", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int turn_exp
		{
			get { return _turn_exp; }
			set { _turn_exp = value; }
		}
  
		/// <summary>
		/// Readonly list that decoding fills in place, with each bet written as a separate tag-12
		/// entry.
		/// </summary>
		private readonly List<CBJBetInfo> _bet_array = new List<CBJBetInfo>();
		[ProtoMember(12, Name = @"bet_array", DataFormat = DataFormat.Default)]
		public List<CBJBetInfo> bet_array
		{
			get { return _bet_array; }
		}
  
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Pot-win record whose uid, money and win_pot_money use the same tags, 1, 2 and 8, as the
	/// same-named fields in CBJPlayerResInfo. Tag 12, however, is a byte array here and a repeated
	/// CBJBetInfo there.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"CBJPlayerPotWinInfo")]
	public class CBJPlayerPotWinInfo : IExtensible
	{
		private int _uid = default(int);
		[ProtoMember(1, IsRequired = false, Name = @"uid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int uid
		{
			get { return _uid; }
			set { _uid = value; }
		}
		private long _money = default(long);
		[ProtoMember(2, IsRequired = false, Name = @"money", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long money
		{
			get { return _money; }
			set { _money = value; }
		}
		private long _win_pot_money = default(long);
		[ProtoMember(8, IsRequired = false, Name = @"win_pot_money", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long win_pot_money
		{
			get { return _win_pot_money; }
			set { _win_pot_money = value; }
		}
		/// <summary>
		/// Raw bytes with no encoding fixed by this class; null is skipped on write and read back
		/// as null.
		/// </summary>
		private byte[] _strinfo = null;
		[ProtoMember(12, IsRequired = false, Name = @"strinfo", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public byte[] strinfo
		{
			get { return _strinfo; }
			set { _strinfo = value; }
		}
		/// <summary>
		/// Same unknown-field store as in every class above, created only on demand.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
