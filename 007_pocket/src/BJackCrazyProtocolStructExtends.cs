/*
 * Plain field-only message shapes for the crazy blackjack room protocol. Requests travel as
 * BJackCrazyRoomReqProtocol, which holds lid, cmd and a BJackCrazyRoomReqMsg with one field per
 * request kind. Replies travel as BJackCrazyRoomRespProtocol in the same way, and its message also
 * carries game_notify. Notifications pair notify_type with a detail object that has one field per
 * notification kind. Several messages reuse the table snapshot, player, bet and card records.
 */
using System.Collections.Generic;
/// <summary>
/// One bet entry, used per player in bet_array and per table area in bet_area_array. Money values
/// are long, while type, param and multiple are int.
/// </summary>
public class BJackCrazyBetInfo {
    public int bet_type;
    public int bet_param;
    public long bet_money;
    public long bet_win_money;
    public int bet_multiple;
}

/// <summary>
/// One seated or listed player. The all-players grid renders this record: strinfo is decoded as
/// UTF-8 JSON into PlayerInfo for the name and head, and money goes through
/// PlayerDataUtil.MoneyFormats.
/// </summary>
public class BJackCrazyPlayerInfo {
    public int lid;
    public int uid;
    public BJackCrazyPlayerState status;
    public int seat_id;
    public long money;
    public long bet_total_money;
    public List<BJackCrazyBetInfo> bet_array;
    public byte[] strinfo;
}

/// <summary>
/// Room settings sent only with the login and fetch room responses. The change room response
/// carries no config.
/// </summary>
public class BJackCrazyGameConfig {
    public int game_id;
    public int room_type;
    public int room_level;
    public int ticket;
    public int basic_score;
    public int game_start_count_down_time;
    public int deal_card_count_down_time;
    public int user_opr_count_down_time;
    public List<int> bet_multi_list;
    public long min_ante;
    public long max_bet;
}

/// <summary>
/// Cards for one area, as a list of int card codes with a type and a point value.
/// </summary>
public class BJackCrazyCardsInfo {
    public int card_area;
    public List<int> card_char_array;
    public int card_type;
    public int card_point;
}

/// <summary>
/// Full table snapshot. It is returned by the login, change room and fetch room responses, and it
/// also comes with the player enter, player exit and game start notifications. player_count is a
/// separate field from player_list.
/// </summary>
public class BJackCrazyTableData {
    public int game_id;
    public int game_serid;
    public int tid;
    public BJackCrazyGameState status;
    public int start_count_down_time;
    public int first_deal_card_index;
    public long table_pot_total_money;
    public long table_bet_total_money;
    public List<BJackCrazyCardsInfo> cards_array;
    public List<BJackCrazyBetInfo> bet_area_array;
    public int player_count;
    public List<BJackCrazyPlayerInfo> player_list;
}

/// <summary>
/// Win history as a list of int lists, carried as wins_log_list in the login, change room and fetch
/// room responses.
/// </summary>
public class BJackCrazyCardWinsInfo {
    public List<int> wins_array;
}

public class BJackCrazyCardWinsList {
    public List<BJackCrazyCardWinsInfo> wins_list;
}

/// <summary>
/// Login request. It carries its own strinfo byte array, like the player record, plus table, user
/// and game ids.
/// </summary>
public class BJackCrazyReqParaLoginRoom {
    public int tid;
    public int uid;
    public byte[] strinfo;
    public int game_id;
    public int game_serid;
}

/// <summary>
/// Login reply: a result code, the table snapshot, the game config, the win log and the max winner
/// record.
/// </summary>
public class BJackCrazyRespParaLoginRoom {
    public int result;
    public BJackCrazyTableData table_data;
    public BJackCrazyGameConfig game_config;
    public BJackCrazyCardWinsList wins_log_list;
    public BJackCrazyPlayerPotWinInfo max_winner_log;
}

/// <summary>
/// These request and response pairs carry only a reserve or result field.
/// </summary>
public class BJackCrazyReqParaLogoutRoom {
    public int reserve;
}

public class BJackCrazyRespParaLogoutRoom {
    public int reserve;
}

public class BJackCrazyReqParaStand {
    public int reserve;
}

public class BJackCrazyRespParaStand {
    public int reserve;
}

public class BJackCrazyReqParaSitDown {
    public int seat_id;
}

public class BJackCrazyRespParaSitDown {
    public int result;
}

public class BJackCrazyReqParaChangeRoom {
    public int reserve;
}

/// <summary>
/// Change room reply. It has the same fields as the login reply except game_config.
/// </summary>
public class BJackCrazyRespParaChangeRoom {
    public int result;
    public BJackCrazyTableData table_data;
    public BJackCrazyCardWinsList wins_log_list;
    public BJackCrazyPlayerPotWinInfo max_winner_log;
}

public class BJackCrazyReqParaFetchRoom {
    public int reserve;
}

/// <summary>
/// Fetch room reply. It uses the is_in_table flag in place of a result code and carries the same
/// payload as the login reply.
/// </summary>
public class BJackCrazyRespParaFetchRoom {
    public bool is_in_table;
    public BJackCrazyTableData table_data;
    public BJackCrazyGameConfig game_config;
    public BJackCrazyCardWinsList wins_log_list;
    public BJackCrazyPlayerPotWinInfo max_winner_log;
}

public class BJackCrazyReqParaUserHeartBeat {
    public int reserve;
}

/// <summary>
/// The heartbeat reply returns now_time as an int.
/// </summary>
public class BJackCrazyRespParaUserHeartBeat {
    public int now_time;
}

public class BJackCrazyReqParaUserOpr {
    public int opr_type;
    public int opr_param;
    public long opr_money;
}

/// <summary>
/// Echoes the request's type, param and money with an added error_code.
/// </summary>
public class BJackCrazyRespParaUserOpr {
    public int opr_type;
    public int error_code;
    public int opr_param;
    public long opr_money;
}

/// <summary>
/// Chat request. The message is a byte array, while table text messages further down use a string.
/// </summary>
public class BJackCrazyReqParaTalkOnTable {
    public int lid;
    public int dst_uid;
    public int tid;
    public int chat_type;
    public int chat_id;
    public byte[] chat_message;
}

public class BJackCrazyRespParaTalkOnTable {
    public int res;
}

public class BJackCrazyReqParaPlayerInfo {
    public int offset;
}

/// <summary>
/// Player list reply, with a count beside the list. The request carries only an offset.
/// </summary>
public class BJackCrazyRespParaPlayerInfo {
    public int player_count;
    public List<BJackCrazyPlayerInfo> player_list;
}

public class BJackCrazyNotifyParaPlayerEnter {
    public int uid;
    public BJackCrazyTableData table_data;
}

/// <summary>
/// Shared by two detail fields, wait_count_down_data and game_start_count_down_data. The field
/// name, not the type, tells them apart.
/// </summary>
public class BJackCrazyNotifyParaCountDown {
    public int start_count_down_time;
}

public class BJackCrazyNotifyParaGameStart {
    public int ticket;
    public int start_count_down_time;
    public BJackCrazyTableData table_data;
}

public class BJackCrazyNotifyParaPlayerNeedOpr {
    public int start_count_down_time;
}

public class BJackCrazyPlayerOprInfo {
    public int uid;
    public int opr_type;
    public int opr_param;
    public long opr_money;
}

/// <summary>
/// Per-player operations plus area bet entries of the same shape as table_data.bet_area_array.
/// </summary>
public class BJackCrazyNotifyParaPlayerOpr {
    public List<BJackCrazyPlayerOprInfo> player_bet_array;
    public List<BJackCrazyBetInfo> bet_area_array;
}

/// <summary>
/// Per-player result at game end, with money, fee, pot and experience figures and the player's bet
/// entries.
/// </summary>
public class BJackCrazyPlayerResInfo {
    public int uid;
    public long money;
    public long turn_money;
    public long bet_total_money;
    public long bet_turn_money;
    public long fee_money;
    public long fee_pot_money;
    public long win_pot_money;
    public int exp;
    public int turn_exp;
    public List<BJackCrazyBetInfo> bet_array;
}

/// <summary>
/// Pot winner record. It is listed in pot_win_array at game end and sent as max_winner_log in the
/// login, change room and fetch room replies. It carries strinfo bytes like the player record.
/// </summary>
public class BJackCrazyPlayerPotWinInfo {
    public int uid;
    public long money;
    public long win_pot_money;
    public byte[] strinfo;
}

/// <summary>
/// Game end payload. It repeats the table totals, cards and area bets next to per-player results
/// and pot winners.
/// </summary>
public class BJackCrazyNotifyParaGameEnd {
    public List<BJackCrazyPlayerResInfo> players_res;
    public long table_pot_total_money;
    public long table_bet_total_money;
    public List<BJackCrazyCardsInfo> cards_array;
    public List<BJackCrazyBetInfo> bet_area_array;
    public long total_pot_money_before;
    public List<BJackCrazyPlayerPotWinInfo> pot_win_array;
}

public class BJackCrazyNotifyParaPlayerExit {
    public int uid;
    public int reason;
    public BJackCrazyTableData table_data;
}

public class BJackCrazyNotifyParaTalkOnTable {
    public int tid;
    public int room_id;
    public int src_uid;
    public int dst_uid;
    public int chat_type;
    public int chat_id;
    public byte[] chat_message;
}

/// <summary>
/// Attribute change. Unlike the byte array strinfo fields, extra data here arrives as a json
/// string.
/// </summary>
public class BJackCrazyNotifyParaUserAttrChange {
    public int uid;
    public long turn_money;
    public long money;
    public string json;
}

public class BJackCrazyNotifyParaMsgOnTable {
    public int tid;
    public int src_uid;
    public int dst_uid;
    public int type;
    public string message;
}

/// <summary>
/// One field per notification kind. Nothing in these classes maps a notify_type value to a field.
/// </summary>
public class BJackCrazyNotifyGameNotifyDetail {
    public BJackCrazyNotifyParaCountDown wait_count_down_data;
    public BJackCrazyNotifyParaCountDown game_start_count_down_data;
    public BJackCrazyNotifyParaGameStart game_start_data;
    public BJackCrazyNotifyParaPlayerNeedOpr player_need_opr_data;
    public BJackCrazyNotifyParaPlayerOpr player_opr_data;
    public BJackCrazyNotifyParaGameEnd game_end_data;
    public BJackCrazyNotifyParaPlayerEnter player_enter_data;
    public BJackCrazyNotifyParaPlayerExit player_exit_data;
    public BJackCrazyNotifyParaTalkOnTable player_chat_data;
    public BJackCrazyNotifyParaUserAttrChange user_attr_change_data;
    public BJackCrazyNotifyParaMsgOnTable table_msg_data;
}

public class BJackCrazyNotifyGameNotify {
    public BJackCrazyGameNotifyType notify_type;
    public BJackCrazyNotifyGameNotifyDetail detail_data;
}

/// <summary>
/// Rank reply. It uses a Code and a plain array instead of a List, and its nested entry holds msex
/// and micon as strings.
/// </summary>
public class BJackCrazyRankPlayerInfoList {
    public long Code;
    public BJackCrazyRankPlayerInfo[] Data;

    public class BJackCrazyRankPlayerInfo
    {
        public int mid;
        public string name;
        public string msex;
        public string micon;
        public long bet_money;
        public int level;
    }
}

public class BJackCrazyRoomReqMsg {
    public BJackCrazyReqParaFetchRoom fetch_room_req;
    public BJackCrazyReqParaLoginRoom login_room_req;
    public BJackCrazyReqParaLogoutRoom logout_room_req;
    public BJackCrazyReqParaStand stand_req;
    public BJackCrazyReqParaSitDown sitdown_req;
    public BJackCrazyReqParaChangeRoom change_room_req;
    public BJackCrazyReqParaUserHeartBeat user_heartbeat_req;
    public BJackCrazyReqParaUserOpr user_opr_req;
    public BJackCrazyReqParaTalkOnTable chat_on_table_req;
    public BJackCrazyReqParaPlayerInfo player_info_req;
}

/// <summary>
/// Besides the direct replies, this carries game_notify, so pushed notifications arrive through the
/// same wrapper.
/// </summary>
public class BJackCrazyRoomRespMsg {
    public BJackCrazyRespParaFetchRoom fetch_room_resp;
    public BJackCrazyRespParaLoginRoom login_room_resp;
    public BJackCrazyRespParaLogoutRoom logout_room_resp;
    public BJackCrazyRespParaStand stand_resp;
    public BJackCrazyRespParaSitDown sitdown_resp;
    public BJackCrazyRespParaChangeRoom change_room_resp;
    public BJackCrazyRespParaUserHeartBeat user_heartbeat_resp;
    public BJackCrazyNotifyGameNotify game_notify;
    public BJackCrazyRespParaUserOpr user_opr_resp;
    public BJackCrazyRespParaTalkOnTable chat_on_table_resp;
    public BJackCrazyRespParaPlayerInfo player_info_resp;
}

public class BJackCrazyRoomReqProtocol {
    public int lid;
    public int cmd;
    public BJackCrazyRoomReqMsg room_req_data;
}

public class BJackCrazyRoomRespProtocol {
    public int result;
    public int cmd;
    public BJackCrazyRoomRespMsg room_resp_data;
}
