/*
 * Client copy of one table, filled by name from the server's protobuf; the model looks up seats in
 * player_list by uid or seat_id.
 */
using System.Collections.Generic;

public class BJackClassicalTableData
{
    public int game_id;
    public int game_serid;
    public int tid;
    public BJackClassicalGameState status;
    public int start_count_down_time;
    public int left_card_count;
    public int first_need_card_seat;
    public int current_need_card_seat;
    public List<int> banker_card_char_array;
    public int player_count;
    public List<BJackClassicalPlayerInfo> player_list;
}
