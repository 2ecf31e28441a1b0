/*
 * Holds the client-side state of one crazy blackjack table and keeps player balances in step
 * across three places: the table's player_list entries, the shared GameInfo palyerID2Info map,
 * and, for the local user, PlayerModel's pocket coins and GameInfo.money. Assigning TableData
 * rebuilds the map and finds the local seat. The seat lookups, the bet-area lookup and
 * UpdateGameEndData all read that table, so TableData must be set before they are called.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using strange.extensions.injector.api;
using strange.extensions.mediation.impl;
using pocket.orange.com;
using Newtonsoft.Json;


public class BJackCrazyModel
{
    public bool IsOutRoom = false;      // 是否被挤出房间
    public bool IsLeaving = false;      // 主动离开房间，避免再次发送房间请求
    /// <summary>
    /// Seat id of the local user, found when TableData is set. It stays 0 when the user isn't in
    /// player_list, which makes GetPlayerPosIndx return the seat unchanged for seats 0 to 9.
    /// </summary>
    private int _offset = 0;            // 用户座号
    private BJackCrazyTableData _tableData = null;      // 桌子数据
    private List<BJackCrazyCardsInfo> _emptyCardList;   // 空牌数据

    [Inject]
    public IPlayerModel PlayerModel { get; set; }

    public BJackCrazyTableData TableData
    {
        get { return _tableData; }
        // Clears the shared player map and the seat first, so assigning null leaves no stale
        // entries. Each player's strinfo bytes are read as UTF-8 JSON into a PlayerInfo keyed by
        // UserID, and entries that deserialize to null are skipped.
        set
        {
            _tableData = value;
            _offset = 0;
            GameInfo.Instance().palyerID2Info.Clear();
            if (_tableData == null)
                return;
            for (int i = 0; i < TableData.player_list.Count; ++i)
            {
                string strInfo = Encoding.UTF8.GetString(TableData.player_list[i].strinfo);
                PlayerInfo info = JsonConvert.DeserializeObject<PlayerInfo>(strInfo);
                if (null != info)
                {
                    GameInfo.Instance().palyerID2Info.Add(info.UserID, info);
                }

                // The local user's map entry was added just above in this same iteration, so
                // UpdatePlayerMoney refreshes it along with the pocket coins. The user's seat then
                // becomes the display offset.
                if ((long)GameInfo.Instance().Uin == TableData.player_list[i].uid)
                {
                    UpdatePlayerMoney((uint)TableData.player_list[i].uid, TableData.player_list[i].money);
                    _offset = TableData.player_list[i].seat_id;
                }
            }
        }
    }
    public BJackCrazyGameConfig GameConfig { get; set; }
    public BJackCrazyCardWinsList CardWinsList { get; set; }
    public BJackCrazyPlayerPotWinInfo PlayerPotWinInfo { get; set; }
    public BJackCrazyNotifyParaGameEnd NotifyGameEndData { get; set; }
    public BJackCrazyRespParaPlayerInfo AllPlayerInfoData { get; set; }

    /// <summary>
    /// Linear search of player_list by uid that returns null when the user isn't seated. TableData
    /// must already be set, which IsInGame checks before calling.
    /// </summary>
    public BJackCrazyPlayerInfo GetPlayerInfo(uint id)
    {
        for (int i = 0; i < TableData.player_list.Count; ++i)
        {
            if (TableData.player_list[i].uid == id)
            {
                return TableData.player_list[i];
            }
        }
        return null;
    }

    public bool IsInGame(uint id)
    {
        if (TableData == null || GameConfig == null)
        {
            return false;
        }

        BJackCrazyPlayerInfo playerInfo = GetPlayerInfo(id);
        if (playerInfo == null)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Writes an absolute balance to each copy that exists: the pocket and GameInfo only when id is
    /// the local Uin, the table entry if the user is seated, and the map entry if present.
    /// </summary>
    public void UpdatePlayerMoney(uint id, long money)
    {
        if (GameInfo.Instance().Uin == id)
        {
            PlayerModel.PlayerPocketInfo.llCoin64 = money;
            GameInfo.Instance().money = money;
        }

        BJackCrazyPlayerInfo playerInfo = GetPlayerInfo(id);
        if (playerInfo != null)
        {
            playerInfo.money = money;
        }

        if (GameInfo.Instance().palyerID2Info.ContainsKey(id))
        {
            PlayerInfo playerInfo2 = GameInfo.Instance().palyerID2Info[id];
            if (playerInfo2 != null)
            {
                // Takes the value from the table entry when seated, else the given balance.
                playerInfo2.money = playerInfo != null ? playerInfo.money : money;
            }
        }
    }

    /// <summary>
    /// Same as UpdatePlayerMoney but adds a delta, so a negative amount deducts; when seated, the map
    /// copy takes the table entry's new total.
    /// </summary>
    public void AddPlayerMoney(uint id, long money)
    {
        if (GameInfo.Instance().Uin == id)
        {
            PlayerModel.PlayerPocketInfo.llCoin64 += money;
            GameInfo.Instance().money += money;
        }

        BJackCrazyPlayerInfo playerInfo = GetPlayerInfo(id);
        if (playerInfo != null)
        {
            playerInfo.money += money;
        }

        if (GameInfo.Instance().palyerID2Info.ContainsKey(id))
        {
            PlayerInfo playerInfo2 = GameInfo.Instance().palyerID2Info[id];
            if (playerInfo2 != null)
            {
                playerInfo2.money = playerInfo != null ? playerInfo.money : playerInfo2.money + money;
            }
        }
    }

    /// <summary>
    /// Maps a server seat to a display position so the local user always sits at position 0. The
    /// local seat and seat 0 swap places, other seats keep their number, and anything above 9
    /// clamps to 9. With _offset 3: seat 3 gives 0, seat 0 gives 3, seat 5 gives 5, seat 12 gives
    /// 9.
    /// </summary>
    public int GetPlayerPosIndx(int seatNum)
    {
        if (seatNum == _offset)
            return 0;
        if (seatNum == 0)
            return _offset;
        if (seatNum > 9)
            return 9;
        return seatNum;
    }

    public BJackCrazyPlayerInfo GetPlayerBySeat(int seatNum)
    {
        for (int i = 0; i < TableData.player_list.Count; ++i)
        {
            if (TableData.player_list[i].seat_id == seatNum)
            {
                return TableData.player_list[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Lazily builds four placeholder card areas numbered 0 to 3, each with two zero cards. The
    /// same list object is returned on every call, so a caller that edits it changes what later
    /// callers get.
    /// </summary>
    public List<BJackCrazyCardsInfo> GetEmptyCardInfo()
    {
        if (_emptyCardList == null)
        {
            _emptyCardList = new List<BJackCrazyCardsInfo>();
            for (int i = 0; i < 4; ++i)
            {
                var card = new BJackCrazyCardsInfo();
                card.card_area = i;
                card.card_char_array = new List<int>{ 0, 0 };
                card.card_point = 0;
                card.card_type = 0;
                _emptyCardList.Add(card);
            }
        }
        return _emptyCardList;
    }

    // 区域下注总额。区域总额未经过偏移，不受GetPlayerPosIndx影响
    public BJackCrazyBetInfo GetTotalBetInArea(int index)
    {
        // The area index is (bet_type - 1) * 2 + (bet_param - 1), so each bet type has two areas.
        // For bet_type 2 and bet_param 1 the index is 2. Returns null when there is no table, no
        // area array or no match.
        if (TableData == null || TableData.bet_area_array == null)
        {
            return null;
        }

        for (var i = 0; i < TableData.bet_area_array.Count; ++i)
        {
            var betInfo = TableData.bet_area_array[i];
            if (index == (betInfo.bet_type - 1) * 2 + (betInfo.bet_param - 1))
            {
                return betInfo;
            }
        }
        return null;
    }

    public void UpdateGameEndData(BJackCrazyNotifyParaGameEnd gameEndData)
    {
        // TableData and CardWinsList are written below without null checks, so both must be set
        // before a round ends.
        if (gameEndData == null)
        {
            return;
        }

        TableData.bet_area_array = gameEndData.bet_area_array;
        TableData.table_pot_total_money = gameEndData.table_pot_total_money;
        if (gameEndData.pot_win_array != null && gameEndData.pot_win_array.Count > 0)
        {
            //当pot_win_array 有多个值，为（结算玩家输赢金额按金额从高到低降序排序, 玩家名为null的机器人排在最后）
            gameEndData.pot_win_array.Sort((a, b) => {
                // Sorts by win_pot_money from highest to lowest. On equal amounts, an entry with
                // strinfo comes before one without it.
                if (a.win_pot_money > b.win_pot_money || (a.win_pot_money == b.win_pot_money && b.strinfo == null && a.strinfo != null)) {
                    return -1;
                } else if (a.win_pot_money < b.win_pot_money || (a.win_pot_money == b.win_pot_money && a.strinfo == null && b.strinfo != null)) {
                    return 1;}
                return 0;
            });
            PlayerPotWinInfo = gameEndData.pot_win_array[0];   // 本次赢钱最多的玩家
        }

        // A history entry holds one signed multiple per bet type at index bet_type - 1, positive
        // when bet_param is 1 and negative otherwise. For bet_type 2, bet_param 2 and bet_multiple
        // 3, slot 1 becomes -3. A later area with the same bet_type overwrites an earlier one.
        var winChoice = new BJackCrazyCardWinsInfo();
        winChoice.wins_array = new List<int> { 0, 0, 0 };
        int newMultiple = 0;
        for (int i = 0; i < gameEndData.bet_area_array.Count; ++i)
        {
            var betInfo = gameEndData.bet_area_array[i];
            newMultiple = betInfo.bet_multiple * (betInfo.bet_param == 1 ? 1 : -1);
            winChoice.wins_array[betInfo.bet_type - 1] = newMultiple;
        }
        CardWinsList.wins_list.Add(winChoice);
        // Keeps only the newest 10 entries: at 11 entries, RemoveRange drops the single oldest one
        // from the front.
        if (CardWinsList.wins_list.Count > 10)
        {
            CardWinsList.wins_list.RemoveRange(0, CardWinsList.wins_list.Count - 10);
        }

        //更新用户金币
        foreach (BJackCrazyPlayerResInfo info in gameEndData.players_res)
        {
            // Goes through UpdatePlayerMoney so the table, map and local copies all get the
            // settled balance.
            UpdatePlayerMoney((uint)info.uid, info.money);
        }
    }

    //==================== 数据清理 ====================
    public void Clear()
    {

    }
}
