/*
 * Defines protobuf-net wire contracts for a room protocol; ProtoBuf's serializer reads and writes
 * them from their attributes alone. A request travels as BJRoomReqProtocol, which carries lid, cmd
 * and a BJRoomReqMsg whose optional slots each hold one kind of request. A reply travels as
 * BJRoomRespProtocol, which carries result, cmd and a BJRoomRespMsg. A game notification rides in
 * BJRoomRespMsg.game_notify: BJNotifyGameNotify pairs a BJ_GAME_NOTIFY value with a
 * BJNotifyGameNotifyDetail that has one slot per notify kind. Every member is optional and is left
 * off the wire while it equals its declared default.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace PbBJRoomMsgPara
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BJNotifyParaMsgOnTable")]
    public partial class BJNotifyParaMsgOnTable : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Holds fields read from the wire whose tags this contract does not declare, so
        /// protobuf-net can write them back out when the object is serialized again. It stays null
        /// until such a field arrives or GetExtensionObject is called with createIfMissing true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Each backing field starts at the same value as its DefaultValue attribute. protobuf-net
        /// skips a member equal to that value when writing and leaves the field untouched when the
        /// tag is absent on read, so the two must stay equal or a round trip changes the value.
        /// </summary>
        private int _tid = default(int);
        private int _src_uid = default(int);
        private int _dst_uid = default(int);
        private int _type = default(int);
        /// <summary>
        /// Starts as the empty string rather than null, so a message with no tag 5 reads back as
        /// "". protobuf-net writes neither an empty nor a null message, so both arrive as "".
        /// </summary>
        private string _message = "";

        /// <summary>
        /// TwosComplement writes the int as a plain varint. A tid of 5 takes one byte after the
        /// tag, while a negative value such as -1 is sign-extended to 64 bits and takes ten bytes.
        /// A tid of 0 matches the default and is not written at all.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"tid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int tid
        {
            get { return _tid; }
            set { _tid = value; }
        }
        /// <summary>
        /// The tags 1 to 5 are the wire identity of these members. Renumbering or reusing one
        /// leaves this type unreadable by peers built with the old numbering; renaming the C#
        /// property does not change the bytes.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"src_uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int src_uid
        {
            get { return _src_uid; }
            set { _src_uid = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"dst_uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int dst_uid
        {
            get { return _dst_uid; }
            set { _dst_uid = value; }
        }
        /// <summary>
        /// type is a plain int rather than an enum, so any value passes through without a range
        /// check, and zero is omitted on the wire like the other ints.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// Strings go out length-prefixed in UTF-8, so the byte length, not the character count,
        /// sets the size: three characters that each need three UTF-8 bytes take nine.
        /// </summary>
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"message", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string message
        {
            get { return _message; }
            set { _message = value; }
        }
        /// <summary>
        /// protobuf-net calls this explicit IExtensible member. Extensible.GetExtensionObject takes
        /// the field by ref so it can create and store the extension on first use when
        /// createIfMissing is true. When the flag is false and nothing was stored, it returns null.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BJNotifyGameNotifyDetail")]
    public partial class BJNotifyGameNotifyDetail : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// Same role as in BJNotifyParaMsgOnTable: unknown tags read for this message are kept here
        /// for re-serialization.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Each slot is a nested message that stays null until set. protobuf-net writes every
        /// non-null slot and skips null ones, so nothing here stops several slots being filled at
        /// once, and a reader learns which are present only by testing each for null.
        /// </summary>
        private BJNotifyParaCountDown _wait_count_down_data = null;
        /// <summary>
        /// Shares BJNotifyParaCountDown with wait_count_down_data, so the tag (1 or 2), not the
        /// payload type, tells the two countdowns apart on the wire.
        /// </summary>
        private BJNotifyParaCountDown _game_start_count_down_data = null;
        private BJNotifyParaGameStart _game_start_data = null;
        private BJNotifyParaPlayerUpBanker _player_upbanker_data = null;
        private BJNotifyParaUpBankerEnd _upbanker_end_data = null;
        private BJNotifyParaPlayerBet _player_bet_data = null;
        private BJNotifyParaBetEnd _bet_end_data = null;
        private BJNotifyParaPlayerNeedGetCard _player_need_get_card_data = null;
        private BJNotifyParaGameGiveCard _game_give_card = null;
        private BJNotifyParaPlayerOut _player_out_end = null;
        private BJNotifyParaGameEnd _game_end_data = null;
        private BJNotifyParaPlayerEnter _player_enter_data = null;
        private BJNotifyParaPlayerExit _player_exit_data = null;
        private BJNotifyParaTalkOnTable _player_chat_data = null;
        private BJNotifyParaUserAttrChange _user_attr_change_data = null;
        private BJNotifyParaMsgOnTable _table_msg_data = null;

        /// <summary>
        /// The tags run in the same order as BJ_GAME_NOTIFY, each one above the matching enum
        /// value: this slot (1) sits beside BJ_GAME_NOTIFY_WAIT_COUNTDOWN (0), and table_msg_data
        /// (16) sits beside BJ_GAME_NOTIFY_MSG_ON_TABLE (15).
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"wait_count_down_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public BJNotifyParaCountDown wait_count_down_data
        {
            get { return _wait_count_down_data; }
            set { _wait_count_down_data = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"game_start_count_down_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public BJNotifyParaCountDown game_start_count_down_data
        {
            get { return _game_start_count_down_data; }
            set { _game_start_count_down_data = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"game_start_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public BJNotifyParaGameStart game_start_data
        {
            get { return _game_start_data; }
            set { _game_start_data = value; }
        }
        /// <summary>
        /// Tag 4 lines up with BJ_GAME_NOTIFY_PLAYER_QIANGZHUANG (3), and upbanker_end_data (5)
        /// lines up with BJ_GAME_NOTIFY_QIANGZHUANG_END (4). The enum and the slots use different
        /// words at the same positions, so search by number when pairing them.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"player_upbanker_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public BJNotifyParaPlayerUpBanker player_upbanker_data
        {
            get { return _player_upbanker_data; }
            set { _player_upbanker_data = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"upbanker_end_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public BJNotifyParaUpBankerEnd upbanker_end_data
        {
            get { return _upbanker_end_data; }
            set { _upbanker_end_data = value; }
        }
        /// <summary>
        /// Tag 6 lines up with BJ_GAME_NOTIFY_PLAYER_XIAZHU (5), and bet_end_data (7) lines up with
        /// BJ_GAME_NOTIFY_XIAZHU_END (6).
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"player_bet_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public BJNotifyParaPlayerBet player_bet_data
        {
            get { return _player_bet_data; }
            set { _player_bet_data = value; }
        }
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"bet_end_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public BJNotifyParaBetEnd bet_end_data
        {
            get { return _bet_end_data; }
            set { _bet_end_data = value; }
        }
        /// <summary>
        /// Tag 8 lines up with BJ_GAME_NOTIFY_PLAYER_NEEDREQCARD (7), and game_give_card (9) lines
        /// up with BJ_GAME_NOTIFY_GAME_GIVE_CARD (8).
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"player_need_get_card_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public BJNotifyParaPlayerNeedGetCard player_need_get_card_data
        {
            get { return _player_need_get_card_data; }
            set { _player_need_get_card_data = value; }
        }
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"game_give_card", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public BJNotifyParaGameGiveCard game_give_card
        {
            get { return _game_give_card; }
            set { _game_give_card = value; }
        }
        /// <summary>
        /// Despite its _end suffix, this slot sits at the position of BJ_GAME_NOTIFY_PLAYER_OUT
        /// (9). The game-end position (10) belongs to game_end_data at tag 11.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"player_out_end", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public BJNotifyParaPlayerOut player_out_end
        {
            get { return _player_out_end; }
            set { _player_out_end = value; }
        }
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"game_end_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public BJNotifyParaGameEnd game_end_data
        {
            get { return _game_end_data; }
            set { _game_end_data = value; }
        }
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"player_enter_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public BJNotifyParaPlayerEnter player_enter_data
        {
            get { return _player_enter_data; }
            set { _player_enter_data = value; }
        }
        /// <summary>
        /// Tag 13 lines up with BJ_GAME_NOTIFY_PLAYER_LEAVE (12), so exit here and leave in the
        /// enum occupy the same place.
        /// </summary>
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"player_exit_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public BJNotifyParaPlayerExit player_exit_data
        {
            get { return _player_exit_data; }
            set { _player_exit_data = value; }
        }
        /// <summary>
        /// Tag 14 lines up with BJ_GAME_NOTIFY_PLAYER_TALK (13); the slot is named chat and its
        /// type TalkOnTable.
        /// </summary>
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"player_chat_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public BJNotifyParaTalkOnTable player_chat_data
        {
            get { return _player_chat_data; }
            set { _player_chat_data = value; }
        }
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"user_attr_change_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public BJNotifyParaUserAttrChange user_attr_change_data
        {
            get { return _user_attr_change_data; }
            set { _user_attr_change_data = value; }
        }
        /// <summary>
        /// The only slot whose type is declared above, so a table message reaches a client as
        /// room_resp_data.game_notify.detail_data.table_msg_data. Its matching enum position is
        /// BJ_GAME_NOTIFY_MSG_ON_TABLE (15).
        /// </summary>
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name = @"table_msg_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public BJNotifyParaMsgOnTable table_msg_data
        {
            get { return _table_msg_data; }
            set { _table_msg_data = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BJNotifyGameNotify")]
    public partial class BJNotifyGameNotify : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// The field starts at BJ_GAME_NOTIFY_WAIT_COUNTDOWN, the enum's zero, to match its
        /// DefaultValue. A wait-countdown notify is therefore never written as tag 1, and a reader
        /// that gets no tag 1 sees that value, so a missing notify_type cannot be told from a wait
        /// countdown.
        /// </summary>
        private BJ_GAME_NOTIFY _notify_type = BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_WAIT_COUNTDOWN;
        /// <summary>
        /// Null unless set. A notify with null detail sends only its type, and a reader must check
        /// for null before reaching any slot.
        /// </summary>
        private BJNotifyGameNotifyDetail _detail_data = null;
        /// <summary>
        /// Enum values go on the wire as their integer value, for example BJ_GAME_NOTIFY_GAME_END
        /// as 10, so renumbering a member changes what peers read.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"notify_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_WAIT_COUNTDOWN)]
        public BJ_GAME_NOTIFY notify_type
        {
            get { return _notify_type; }
            set { _notify_type = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"detail_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public BJNotifyGameNotifyDetail detail_data
        {
            get { return _detail_data; }
            set { _detail_data = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BJRoomReqMsg")]
    public partial class BJRoomReqMsg : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Request slots, like the notify slots, are independent optional sub-messages: every
        /// non-null one is written, and the receiver has to test each for null.
        /// </summary>
        private BJReqParaFetchRoom _fetch_room_req = null;
        private BJReqParaLoginRoom _login_room_req = null;
        private BJReqParaLogoutRoom _logout_room_req = null;
        private BJReqParaChangeRoom _change_room_req = null;
        private BJReqParaUserHeartBeat _user_heartbeat_req = null;
        private BJReqParaUpBanker _upbanker_req = null;
        private BJReqParaBet _bet_req = null;
        private BJReqParaGetCard _get_card_req = null;
        private BJReqParaGetPlayerGameInfo _get_player_game_info_req = null;
        private BJReqParaTalkOnTable _chat_on_table_req = null;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"fetch_room_req", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public BJReqParaFetchRoom fetch_room_req
        {
            get { return _fetch_room_req; }
            set { _fetch_room_req = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"login_room_req", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public BJReqParaLoginRoom login_room_req
        {
            get { return _login_room_req; }
            set { _login_room_req = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"logout_room_req", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public BJReqParaLogoutRoom logout_room_req
        {
            get { return _logout_room_req; }
            set { _logout_room_req = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"change_room_req", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public BJReqParaChangeRoom change_room_req
        {
            get { return _change_room_req; }
            set { _change_room_req = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"user_heartbeat_req", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public BJReqParaUserHeartBeat user_heartbeat_req
        {
            get { return _user_heartbeat_req; }
            set { _user_heartbeat_req = value; }
        }
        /// <summary>
        /// From here on the request tags diverge from BJRoomRespMsg, which inserts game_notify at
        /// 6. upbanker is 6 in requests but 7 in responses, bet is 7 against 8, and so on to chat
        /// at 10 against 11, so pair requests and responses by property, not by number.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"upbanker_req", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public BJReqParaUpBanker upbanker_req
        {
            get { return _upbanker_req; }
            set { _upbanker_req = value; }
        }
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"bet_req", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public BJReqParaBet bet_req
        {
            get { return _bet_req; }
            set { _bet_req = value; }
        }
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"get_card_req", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public BJReqParaGetCard get_card_req
        {
            get { return _get_card_req; }
            set { _get_card_req = value; }
        }
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"get_player_game_info_req", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public BJReqParaGetPlayerGameInfo get_player_game_info_req
        {
            get { return _get_player_game_info_req; }
            set { _get_player_game_info_req = value; }
        }
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"chat_on_table_req", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public BJReqParaTalkOnTable chat_on_table_req
        {
            get { return _chat_on_table_req; }
            set { _chat_on_table_req = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BJRoomRespMsg")]
    public partial class BJRoomRespMsg : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        private BJRespParaFetchRoom _fetch_room_resp = null;
        private BJRespParaLoginRoom _login_room_resp = null;
        private BJRespParaLogoutRoom _logout_room_resp = null;
        private BJRespParaChangeRoom _change_room_resp = null;
        private BJRespParaUserHeartBeat _user_heartbeat_resp = null;
        /// <summary>
        /// The only response slot without a request counterpart. Taking tag 6, it pushes every
        /// later response tag one above the matching request tag.
        /// </summary>
        private BJNotifyGameNotify _game_notify = null;
        private BJRespParaUpBanker _upbanker_resp = null;
        private BJRespParaBet _bet_resp = null;
        private BJRespParaGetCard _get_card_resp = null;
        private BJRespParaGetPlayerGameInfo _get_player_game_info_resp = null;
        private BJRespParaTalkOnTable _chat_on_table_resp = null;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"fetch_room_resp", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public BJRespParaFetchRoom fetch_room_resp
        {
            get { return _fetch_room_resp; }
            set { _fetch_room_resp = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"login_room_resp", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public BJRespParaLoginRoom login_room_resp
        {
            get { return _login_room_resp; }
            set { _login_room_resp = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"logout_room_resp", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public BJRespParaLogoutRoom logout_room_resp
        {
            get { return _logout_room_resp; }
            set { _logout_room_resp = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"change_room_resp", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public BJRespParaChangeRoom change_room_resp
        {
            get { return _change_room_resp; }
            set { _change_room_resp = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"user_heartbeat_resp", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public BJRespParaUserHeartBeat user_heartbeat_resp
        {
            get { return _user_heartbeat_resp; }
            set { _user_heartbeat_resp = value; }
        }
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"game_notify", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public BJNotifyGameNotify game_notify
        {
            get { return _game_notify; }
            set { _game_notify = value; }
        }
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"upbanker_resp", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public BJRespParaUpBanker upbanker_resp
        {
            get { return _upbanker_resp; }
            set { _upbanker_resp = value; }
        }
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"bet_resp", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public BJRespParaBet bet_resp
        {
            get { return _bet_resp; }
            set { _bet_resp = value; }
        }
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"get_card_resp", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public BJRespParaGetCard get_card_resp
        {
            get { return _get_card_resp; }
            set { _get_card_resp = value; }
        }
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"get_player_game_info_resp", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public BJRespParaGetPlayerGameInfo get_player_game_info_resp
        {
            get { return _get_player_game_info_resp; }
            set { _get_player_game_info_resp = value; }
        }
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"chat_on_table_resp", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public BJRespParaTalkOnTable chat_on_table_resp
        {
            get { return _chat_on_table_resp; }
            set { _chat_on_table_resp = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BJRoomReqProtocol")]
    public partial class BJRoomReqProtocol : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// lid and cmd are plain ints with no checking here. A value of 0 is omitted on the wire,
        /// so a reader cannot tell a sent 0 from an absent field.
        /// </summary>
        private int _lid = default(int);
        private int _cmd = default(int);
        /// <summary>
        /// Carries the payload. If it is null, only the non-zero ones among lid and cmd are
        /// written.
        /// </summary>
        private BJRoomReqMsg _room_req_data = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"lid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int lid
        {
            get { return _lid; }
            set { _lid = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"cmd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int cmd
        {
            get { return _cmd; }
            set { _cmd = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"room_req_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public BJRoomReqMsg room_req_data
        {
            get { return _room_req_data; }
            set { _room_req_data = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BJRoomRespProtocol")]
    public partial class BJRoomRespProtocol : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// A result of 0 is never written and reads back as 0 when absent. Any non-zero value is
        /// written, and a negative one takes ten bytes as a sign-extended varint.
        /// </summary>
        private int _result = default(int);
        private int _cmd = default(int);
        /// <summary>
        /// When this is null, only result and cmd go out, so a receiver must handle a response with
        /// no payload.
        /// </summary>
        private BJRoomRespMsg _room_resp_data = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int result
        {
            get { return _result; }
            set { _result = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"cmd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int cmd
        {
            get { return _cmd; }
            set { _cmd = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"room_resp_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public BJRoomRespMsg room_resp_data
        {
            get { return _room_resp_data; }
            set { _room_resp_data = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Has no member at 0, so default(BJ_GAME_MODE) and any uninitialized field of this type hold
    /// 0, a value with no name here.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"BJ_GAME_MODE")]
    public enum BJ_GAME_MODE
    {
        [global::ProtoBuf.ProtoEnum(Name = @"BJ_GAME_MODE_CLASSIC", Value = 1)]
        BJ_GAME_MODE_CLASSIC = 1,
    }

    /// <summary>
    /// BJ_GAME_MODE_NORMAL is 0, so it is the value an uninitialized field of this type holds.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"BJ_GAME_MODE_STATE")]
    public enum BJ_GAME_MODE_STATE
    {
        [global::ProtoBuf.ProtoEnum(Name = @"BJ_GAME_MODE_NORMAL", Value = 0)]
        BJ_GAME_MODE_NORMAL = 0,
        [global::ProtoBuf.ProtoEnum(Name = @"BJ_GAME_MODE_LOCK", Value = 1)]
        BJ_GAME_MODE_LOCK = 1,
        [global::ProtoBuf.ProtoEnum(Name = @"BJ_GAME_MODE_CLOSED", Value = 2)]
        BJ_GAME_MODE_CLOSED = 2,
    }

    /// <summary>
    /// For each member the ProtoEnum Value equals the C# value, and protobuf-net writes and reads
    /// by that number. A new kind needs a new number here and a new slot in
    /// BJNotifyGameNotifyDetail to keep the positional pairing.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"BJ_GAME_NOTIFY")]
    public enum BJ_GAME_NOTIFY
    {
        [global::ProtoBuf.ProtoEnum(Name = @"BJ_GAME_NOTIFY_WAIT_COUNTDOWN", Value = 0)]
        BJ_GAME_NOTIFY_WAIT_COUNTDOWN = 0,
        [global::ProtoBuf.ProtoEnum(Name = @"BJ_GAME_NOTIFY_GAME_START_COUNTDOWN", Value = 1)]
        BJ_GAME_NOTIFY_GAME_START_COUNTDOWN = 1,
        [global::ProtoBuf.ProtoEnum(Name = @"BJ_GAME_NOTIFY_GAME_START", Value = 2)]
        BJ_GAME_NOTIFY_GAME_START = 2,
        [global::ProtoBuf.ProtoEnum(Name = @"BJ_GAME_NOTIFY_PLAYER_QIANGZHUANG", Value = 3)]
        BJ_GAME_NOTIFY_PLAYER_QIANGZHUANG = 3,
        [global::ProtoBuf.ProtoEnum(Name = @"BJ_GAME_NOTIFY_QIANGZHUANG_END", Value = 4)]
        BJ_GAME_NOTIFY_QIANGZHUANG_END = 4,
        [global::ProtoBuf.ProtoEnum(Name = @"BJ_GAME_NOTIFY_PLAYER_XIAZHU", Value = 5)]
        BJ_GAME_NOTIFY_PLAYER_XIAZHU = 5,
        [global::ProtoBuf.ProtoEnum(Name = @"BJ_GAME_NOTIFY_XIAZHU_END", Value = 6)]
        BJ_GAME_NOTIFY_XIAZHU_END = 6,
        [global::ProtoBuf.ProtoEnum(Name = @"BJ_GAME_NOTIFY_PLAYER_NEEDREQCARD", Value = 7)]
        BJ_GAME_NOTIFY_PLAYER_NEEDREQCARD = 7,
        [global::ProtoBuf.ProtoEnum(Name = @"BJ_GAME_NOTIFY_GAME_GIVE_CARD", Value = 8)]
        BJ_GAME_NOTIFY_GAME_GIVE_CARD = 8,
        [global::ProtoBuf.ProtoEnum(Name = @"BJ_GAME_NOTIFY_PLAYER_OUT", Value = 9)]
        BJ_GAME_NOTIFY_PLAYER_OUT = 9,
        [global::ProtoBuf.ProtoEnum(Name = @"BJ_GAME_NOTIFY_GAME_END", Value = 10)]
        BJ_GAME_NOTIFY_GAME_END = 10,
        [global::ProtoBuf.ProtoEnum(Name = @"BJ_GAME_NOTIFY_PLAYER_ENTER", Value = 11)]
        BJ_GAME_NOTIFY_PLAYER_ENTER = 11,
        [global::ProtoBuf.ProtoEnum(Name = @"BJ_GAME_NOTIFY_PLAYER_LEAVE", Value = 12)]
        BJ_GAME_NOTIFY_PLAYER_LEAVE = 12,
        [global::ProtoBuf.ProtoEnum(Name = @"BJ_GAME_NOTIFY_PLAYER_TALK", Value = 13)]
        BJ_GAME_NOTIFY_PLAYER_TALK = 13,
        [global::ProtoBuf.ProtoEnum(Name = @"BJ_GAME_NOTIFY_USER_ATTR_CHANGE", Value = 14)]
        BJ_GAME_NOTIFY_USER_ATTR_CHANGE = 14,
        [global::ProtoBuf.ProtoEnum(Name = @"BJ_GAME_NOTIFY_MSG_ON_TABLE", Value = 15)]
        BJ_GAME_NOTIFY_MSG_ON_TABLE = 15,
    }

    /// <summary>
    /// Only the seven members 0 to 6 carry ProtoEnum attributes, and the alias names below add no
    /// new numbers.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"BJ_GAME_STATE")]
    public enum BJ_GAME_STATE
    {
        [global::ProtoBuf.ProtoEnum(Name = @"BJ_GAME_WAIT", Value = 0)]
        BJ_GAME_WAIT = 0,
        [global::ProtoBuf.ProtoEnum(Name = @"BJ_GAME_COUNTDOWN", Value = 1)]
        BJ_GAME_COUNTDOWN = 1,
        [global::ProtoBuf.ProtoEnum(Name = @"BJ_GAME_QIANGZHUANG", Value = 2)]
        BJ_GAME_QIANGZHUANG = 2,
        [global::ProtoBuf.ProtoEnum(Name = @"BJ_GAME_XIAZHU", Value = 3)]
        BJ_GAME_XIAZHU = 3,
        [global::ProtoBuf.ProtoEnum(Name = @"BJ_GAME_CARD_PREPARE", Value = 4)]
        BJ_GAME_CARD_PREPARE = 4,
        [global::ProtoBuf.ProtoEnum(Name = @"BJ_GAME_GIVECARD", Value = 5)]
        BJ_GAME_GIVECARD = 5,
        [global::ProtoBuf.ProtoEnum(Name = @"BJ_GAME_SETTLE", Value = 6)]
        BJ_GAME_SETTLE = 6,
        // The same phases under the names the normal room's views and model use.
        BJ_GAME_PRE = BJ_GAME_COUNTDOWN,
        /// <summary>
        /// Because each alias equals an existing member, state == BJ_GAME_BET is true exactly when
        /// state is BJ_GAME_XIAZHU (3). A switch cannot list both as case labels, and ToString or
        /// Enum.GetName on 3 may return any name that shares it, so name text is no basis for logic
        /// or saved data.
        /// </summary>
        BJ_GAME_UNBAKING = BJ_GAME_QIANGZHUANG,
        BJ_GAME_STATE_QZ = BJ_GAME_QIANGZHUANG,
        BJ_GAME_BET = BJ_GAME_XIAZHU,
        BJ_GAME_STATE_BET = BJ_GAME_XIAZHU,
        BJ_GS_BETTING_START = BJ_GAME_XIAZHU,
        BJ_GAME_CARD = BJ_GAME_CARD_PREPARE,
        BJ_GAME_DRAW = BJ_GAME_GIVECARD,
        BJ_GAME_TALLY = BJ_GAME_SETTLE,
        /// <summary>
        /// The ten aliases cover values 1 to 6: BJ_GAME_TALLY and BJ_GS_CALCULATING both equal
        /// BJ_GAME_SETTLE (6), and no alias reaches BJ_GAME_WAIT (0).
        /// </summary>
        BJ_GS_CALCULATING = BJ_GAME_SETTLE,
    }
}
