/*
 * Plain data classes for classic blackjack room notifications with no logic of their own.
 * BJackClassicalGameNotify pairs a notify_type with a detail object that has one field for each
 * kind of message, and a reader picks the field that matches the type. Card hands travel as lists
 * of raw int codes, and money as long.
 */
using System.Collections.Generic;
using PbCLBJRoomMsgPara;
using ProtoBuf;

public class BJackClassicalGameNotify
{
    public BJackClassicalGameNotifyType notify_type;
    public BJackClassicalGameNotifyDetail detail_data;
}

public class BJackClassicalGameNotifyDetail
{
    public BJackClassicalCountDown game_start_count_down_data;
    public BJackClassicalGameStart game_start_data;
    public BJackClassicalPlayerBet player_bet_data;
    public BJackClassicalBetEnd bet_end_data;
    public BJackClassicalPlayerNeedOpr player_need_opr_data;
    public BJackClassicalPlayerOpr player_opr_data;
    public BJackClassicalBankerCard banker_card_data;
    public BJackClassicalGameEnd game_end_data;
    public BJackClassicalPlayerEnter player_enter_data;
    public BJackClassicalPlayerExit player_exit_data;
    public BJackClassicalTalk player_chat_data;
    public BJackClassicalUserAttrChange user_attr_change_data;
    public BJackClassicalMsgOnTable table_msg_data;
}

public class BJackClassicalPlayerEnter
{
    public int uid;
    public BJackClassicalTableData table_data;
}

public class BJackClassicalCountDown
{
    public int start_count_down_time;
}

public class BJackClassicalGameStart
{
    public int ticket;
    public int start_count_down_time;
    public BJackClassicalTableData table_data;
}

public class BJackClassicalPlayerBet
{
    public int uid;
    public long bet_money;
}

public class BJackClassicalBetEnd
{
    /// <summary>
    /// Per-player results sent when betting ends, together with a table snapshot.
    /// </summary>
    public List<BJackClassicalGameEndPlayerInfo> players_thirteen_res;
    public BJackClassicalTableData table_data;
}

public class BJackClassicalPlayerNeedOpr
{
    public int uid;
    public int seat_id;
    public int opr_param;
    public BJackClassicalTableData table_data;
}

/// <summary>
/// Carries both a single new_card and two full card lists with their own bets (the _s1 and _s2
/// fields).
/// </summary>
public class BJackClassicalPlayerOpr
{
    public int uid;
    public int opr_type;
    public int new_card;
    public bool is_explosion;
    public long opr_money;
    public int opr_param;
    public List<int> card_char_array_s1;
    public List<int> card_char_array_s2;
    public long bet_money_s1;
    public long bet_money_s2;
}

/// <summary>
/// The banker's card codes, the bust flag and per-player insurance results.
/// </summary>
public class BJackClassicalBankerCard
{
    /// <summary>
    /// Raw card codes that BJackClassicalUtil.GetTotalPoint can total.
    /// </summary>
    public List<int> card_char_array;
    public bool is_explosion;
    public List<BJackClassicalGameEndPlayerInfo> players_insurance_res;
}

public class BJackClassicalGameEndPlayerInfo
{
    public int uid;
    public long money = 2L;
    public long turn_money;
    public long bet_turn_money;
    public int exp;
    public int turn_exp;
}

public class BJackClassicalGameEnd
{
    public List<BJackClassicalGameEndPlayerInfo> players_res;
}

public class BJackClassicalPlayerExit
{
    public int uid;
    public int reason;
    public BJackClassicalTableData table_data;
}

/// <summary>
/// chat_message is kept as raw bytes and must be decoded by the reader.
/// </summary>
public class BJackClassicalTalk
{
    public int tid;
    public int room_id;
    public int src_uid;
    public int dst_uid;
    public int chat_type;
    public int chat_id;
    public byte[] chat_message;
}

public class BJackClassicalUserAttrChange
{
    public int uid;
    public long turn_money;
    public long money;
    /// <summary>
    /// Extra attribute data carried as a string.
    /// </summary>
    public string json;
}

public class BJackClassicalMsgOnTable
{
    public int tid;
    public int src_uid;
    public int dst_uid;
    public int type;
    public string message;
}
