/*
 * In-memory state of one blackjack table: the server's CBJTableData (players, banker, status), the
 * game config, room config lists per mode and pending notifications. SyncTableData replaces the
 * whole table and rebuilds GameInfo's player-id map from each player's JSON strinfo.
 * SyncPlayerInfo and RemovePlayerInfo patch single players. Lookups scan only the first
 * player_count entries of player_list. When the local player's record arrives, its seat goes to
 * SeadId, and GetPlayerPosIndx uses it to rotate seats so that the local player sits at position
 * 0. Player lookups and updates read _tableData directly, so they expect SyncTableData to have
 * supplied a table first.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using PbBJRoomMsgPara;
using pocket.orange.com;
using UnityEngine;
using com.orange.ixvelin.bgame;

namespace pocket.orange.com
{
public class BJackModel : IBJackModel
{

    private CBJGameConfig _gameConfig;
    private CBJTableData _tableData;
    /// <summary>
    /// Exposed as BJackNotifyList and emptied by Reset.
    /// </summary>
    private readonly List<BJNotifyGameNotify> _notifyList = new List<BJNotifyGameNotify>();
    /// <summary>
    /// Scratch buffer used only inside RemovePlayerInfo, which empties it before and after use.
    /// </summary>
    private readonly List<CBJPlayerInfo> _tempList = new List<CBJPlayerInfo>();
    /// <summary>
    /// -1 means no room yet, so the first assignment to RoomId always differs and triggers the room
    /// config lookup.
    /// </summary>
    private int _roomId = -1;
	public Dictionary<int,List<RoomShow>> _roomListDic = new Dictionary<int,List<RoomShow>>();
    /// <summary>
    /// Defaults to female until the local player's record is synced.
    /// </summary>
    private int iGender = (int) Pocket.Platform.eFemale;
	
	public int bCandidateCount = 1;//庄备选队位数
	public int[] CandidateArray = new int[1];//备选队列
	
	public int GetGender()
	{
		return iGender;
	}
    public void Init()
    {
        Initialized = true;
    }

    public void Destroy()
    {
        Reset();
        Initialized = false;
    }

    /// <summary>
    /// Compacts the player list in place. Non-matching players are copied to _tempList, then
    /// written back from slot 0. Example: uids A,B,C with count 3, removing B, leaves A,C in slots
    /// 0 and 1 with count 2. Slot 2 is untouched but lies beyond player_count.
    /// </summary>
    public void RemovePlayerInfo(uint uid)
    {
        _tempList.Clear();
        for (int i = 0; i < _tableData.player_count; i++)
        {
            if (_tableData.player_list[i].uid != uid)
            {
                _tempList.Add(_tableData.player_list[i]);
            }
        }
        _tableData.player_count = (byte)_tempList.Count;

        for (int i = 0; i < _tableData.player_count; i++)
        {
            _tableData.player_list[i] = _tempList[i];
        }
        _tempList.Clear();
    }


    /// <summary>
    /// Keeps only the local player, in slot 0 with count 1. It leaves the table unchanged if the
    /// local player is not listed.
    /// </summary>
    public void ClearPlayerInfoExceptMe()
    {
        CBJPlayerInfo info = GetPlayerByUin(GameInfo.Instance().Uin);
        if (info == null)
        {
            return;
        }

        _tableData.player_count = 1;
        _tableData.player_list[0] = info;
    }

    /// <summary>
    /// Assigns by index, so player_list must already hold at least BlackjackMaxPlayer entries.
    /// </summary>
    public void ClearPlayerInfo()
    {
        if (_tableData != null)
        {
            _tableData.player_count = 0;
            for (int i = 0; i < BJackDefine.BlackjackMaxPlayer; i++)
            {
                _tableData.player_list[i] =null;
            }
        }
    }
    
    public void Reset()
    {
        if (_tableData != null)
        {
            _tableData.player_count = 0;
            _tableData.player_list.Clear();
        }
        _notifyList.Clear();
        BJackNotifyList.Clear();
    }

    public CBJPlayerInfo GetPlayerBySeat(int seatId)
    {
        for (int i = 0; i < _tableData.player_count; i++)
        {
            // Entries with uid 0 are treated as empty seats and never match.
            if (_tableData.player_list[i].uid != 0 && _tableData.player_list[i].seat_id == seatId)
            {
                return _tableData.player_list[i];
            }
        }
        return null;
    }

    public CBJPlayerInfo GetPlayerByUin(uint uin)
    {
        for (int i = 0; i < _tableData.player_count; i++)
        {
            if (_tableData.player_list[i].uid == uin)
            {
                return _tableData.player_list[i];
            }
        }
        return null;
    }

    public int GetPlayerPosIndx(int seatNum)
    {
        // Rotates seat numbers relative to the local seat. Adding BlackjackMaxPlayer keeps the
        // left operand non-negative. Example: SeadId 3 and seat 1 give (1+5-3)%5=3; seat 3 itself
        // gives 0.
        return (seatNum + BJackDefine.BlackjackMaxPlayer - SeadId) % BJackDefine.BlackjackMaxPlayer;
    }

    public int GetPlayerPosByUin(uint uin)
    {
        CBJPlayerInfo info = GetPlayerByUin(uin);
        if (info != null)
        {
            return GetPlayerPosIndx(info.seat_id);
        }
        else
        {
            // -1 signals a uin that is not at the table.
            return -1;
        }
    }

    public bool IsPlayerInGame(uint uin)
    {
        CBJPlayerInfo info = GetPlayerByUin(uin);
        if (info == null)
        {
            return false;
        }

        // Relies on the enum order: any state at or after betting start counts, provided the
        // player's own status is not NONE.
        if (TableStatus >= (int)BJ_GAME_STATE.BJ_GS_BETTING_START
            && info.status != BJ_PLAYER_STATE.BJ_PS_NONE)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Replaces every entry with the same uid. If there is none, it appends at index player_count
    /// and increments the count, so player_list must already have a slot there. It then refreshes
    /// GameInfo's map and, for the local player, the seat and gender.
    /// </summary>
    public void SyncPlayerInfo(CBJPlayerInfo _playerInfo)
    {
        bool isFind = false;
        for (int i = 0; i < _tableData.player_count; i++)
        {
            if (_tableData.player_list[i].uid == _playerInfo.uid)
            {
                _tableData.player_list[i] = _playerInfo;
                isFind = true;
                
            }
        }
        if (!isFind)
        {
            _tableData.player_list[_tableData.player_count] = _playerInfo;
            _tableData.player_count++;
        }
        Log.W(ELogTag.StuffyBrand, "SyncPlayerInfo player:{0}  szCardCharArray:{1}|{2}", _playerInfo.uid,
            _playerInfo.card_char_array[0], _playerInfo.card_char_array[1]);
        // strinfo holds UTF-8 JSON for a PlayerInfo. Its UserID keys GameInfo.palyerID2Info.
        PlayerInfo playerInfo = JsonConvert.DeserializeObject<PlayerInfo>(System.Text.Encoding.UTF8.GetString(_playerInfo.strinfo));
        // An entry already present for the UserID is replaced with the latest info.
        GameInfo.Instance().palyerID2Info[playerInfo.UserID] = playerInfo;

        // 如果是自己的，记录座位号。
        if (_playerInfo.uid == GameInfo.Instance().Uin)
        {
            SeadId = _playerInfo.seat_id;
            // Any msex other than the female value is recorded as male.
            iGender = playerInfo.msex == (int)Pocket.Platform.eFemale ? (int)Pocket.Platform.eFemale : (int)Pocket.Platform.eMale;
        }
    }

    public void SyncTableData(CBJTableData tableData)
    {
        Log.D(ELogTag.BlackJack, "SyncTableData player player_count:{0},status:{1},Starttime:{2}.",
            tableData.player_count, tableData.status, tableData.start_count_down_time);
        // CBJTableData is a reference type, so later edits through this model change the same
        // object the caller passed in.
        _tableData = tableData;
        TableId = tableData.tid;
        RoundIdx = tableData.round_index;
        StartTime = (uint)tableData.start_count_down_time;
        TableStatus = (int) _tableData.status;
        // Keeps BJackController's game state in step with the synced table status.
        BJackController.GetInstance().GameState = (BJ_GAME_STATE) TableStatus;

        // Rebuilt with Add, which throws if two players decode to the same UserID.
        GameInfo.Instance().palyerID2Info.Clear();
        for (int i = 0; i < _tableData.player_count; i++)
        {
            CBJPlayerInfo info = _tableData.player_list[i];
            PlayerInfo playerInfo = JsonConvert.DeserializeObject<PlayerInfo>(System.Text.Encoding.UTF8.GetString(info.strinfo));
            GameInfo.Instance().palyerID2Info.Add(playerInfo.UserID, playerInfo);

            // 如果是自己的，记录座位号。
            if (info.uid == GameInfo.Instance().Uin)
            {
                SeadId = info.seat_id;
                iGender = playerInfo.msex == (int)Pocket.Platform.eFemale ? (int)Pocket.Platform.eFemale : (int)Pocket.Platform.eMale;
            }
            // Built only for the debug log below.
            string lotsofCards = " ";
            for (int j = 0; j < info.card_char_array.Count; j++)
            {
                lotsofCards = lotsofCards + info.card_char_array[j] +"| ";
            }
            Log.D(ELogTag.BlackJack, "SyncTableData player:{0}  szCardCharArray:{1}", info.uid, lotsofCards);
        }
    }

    /// <summary>
    /// Updates every listed entry whose uid matches. It does nothing when there is no table or the
    /// count is zero.
    /// </summary>
    public void SyncPlayerMoney(int uid, long money)
    {
        if (_tableData != null && _tableData.player_count > 0)
        {
            for (int i = 0; i < _tableData.player_count; i++)
            {
                if (_tableData.player_list[i].uid == uid)
                {
                    _tableData.player_list[i].money = money;
                }
            }
        }
    }

    public CBJTableData GetTableData()
    {
        return _tableData;
    }

    public void ClearTableData()
    {
        _tableData = null;
    }

    /// <summary>
    /// 计算玩家牌点数。夺宝赢牌---计算点数
    /// </summary>
    public int GetTotalPointByUin(uint uin, bool IsIgnorePrivateCard = false)
    {
        // Returns 0 when the uin is not at the table. When several entries match, the last one is
        // used.
        int point = 0;
        CBJPlayerInfo info = null;
        for (int i = 0; i < _tableData.player_count; i++)
        {
            if (_tableData.player_list[i].uid == uin)
            {
                info = _tableData.player_list[i];
            }
        }
        if (info != null)
        {
            int aceNum = 0;
            int i;
            // Starting at index 1 skips the first card, giving the total that excludes the private
            // card.
            if (IsIgnorePrivateCard)
            {
                
                i = 1;
            }
				
            else
            {
                i = 0;
            }
            for (; i < info.card_count; i++)
            {
                // Card index modulo 13: 0 is treated as 13, 1 is an ace counted as 11, 10 to 13
                // count as 10 and 2 to 9 count at face value. Example: ace, king, 5 gives
                // 11+10+5=26.
                int pokerId = BlackJackCardBase.tranformCardIndex(info.card_char_array[i]);
                int num = pokerId % 13;
                if(num == 0)
                {
                    num += 13;
                }
                if (num == 1)
                {
                    aceNum++;
                    point += 11;
                }
                else if (num >= 10)
                {
                    point += 10;
                }
                else
                {
                    point += num;
                }
            }

            // Each ace can drop from 11 to 1 once, and only while the total exceeds 21. Example:
            // ace, ace, 9 gives 31, and one demotion brings it to 21, after which the loop stops.
            // The 26 above becomes 16.
            for (i = 0; i < aceNum; i++)
            {
                if (point <= BJackDefine.FullPoint)
                {
                    break;
                }
                
                point -= 10;
            }
        }
        return point;
    }



    /// <summary>
    /// 结算数据同步
    /// </summary>
    /// <param name="endNotify"></param>
    public void SyncPlayerWinData(BJNotifyParaGameEnd endNotify)
    {
        // Moves the table to the calculating state and resets the round index before applying
        // results.
        _tableData.status = BJ_GAME_STATE.BJ_GS_CALCULATING;
        TableStatus = (int) _tableData.status;
        RoundIdx = 0;

        for (int i = 0; i < endNotify.players_res.Count; i++)
        {
            for (int j = 0; j < _tableData.player_count; j++)
            {
                if (_tableData.player_list[j].uid == endNotify.players_res[i].uid)
                {
                    // players_res money is added, so it is a per-round win or loss, not a balance.
                    _tableData.player_list[j].money += endNotify.players_res[i].money;
                    if ((long)GameInfo.Instance().Uin == _tableData.player_list[j].uid)
                    {
                        GameInfo.Instance().Exp = (uint)endNotify.players_res[i].exp;
                    }
                }
                // 同步账户金额显示 主页也要更新
                if ((long)GameInfo.Instance().Uin == _tableData.player_list[j].uid)
                {
                    // The local player's new table balance is pushed to the player model and
                    // GameInfo, so other screens show it.
                    DataReader.GetInstance().GetPlayerModel().PlayerPocketInfo.llCoin64 = _tableData.player_list[j].money;
                    GameInfo.Instance().money = (uint)_tableData.player_list[j].money;
                }
            }
        }
    }

    public void SyncGameConfigData(CBJGameConfig cfg)
    {
        _gameConfig = cfg;
    }

    public CBJGameConfig GetGameConfigData()
    {
        return _gameConfig;
    }

    #region 属性

    /// <summary>
    /// Only a changed value triggers a lookup of the normal-mode room list by SceneId.
    /// </summary>
    public int RoomId
    {
        get
        {
            return _roomId;
        }

        set
        {
            if (value != _roomId)
            {
                List<RoomShow> rooms = GetRoomListCfg(GameInfo.BlackJackMode.BlackJack_Normal);
                if (rooms != null)
                {
                    for (int i = 0; i < rooms.Count; i++)
                    {
                        if (rooms[i] != null && rooms[i].SceneId == value)
                        {
                            RoomCfg = rooms[i];
                            break;
                        }
                    }
                    // If no SceneId matches, RoomCfg keeps its earlier value. The first room is
                    // used only while RoomCfg is still null.
                    if (RoomCfg == null && rooms.Count > 0)
                    {
                        Log.W(ELogTag.UnityLog, "没找到房间配置");
                        RoomCfg = rooms[0];
                    }
                }
            }
            // Stored even when no room list exists for the normal mode.
            _roomId = value;
        }
    }

    public bool Initialized { get; set; }

    public int TableId { get; set; }

    /// <summary>
    /// 牌桌状态
    /// </summary>
    public int TableStatus { get; set; }

    public int RoundIdx { get; set; }

    public uint StartTime { get; set; }

    /// <summary>
    /// Set from the local player's record in SyncTableData or SyncPlayerInfo. It is the base for
    /// GetPlayerPosIndx.
    /// </summary>
    public int SeadId { get; set; }

    public bool Offline { get; set; }


    public Dictionary<int,List<RoomShow>> RoomListDic {

        get
        {
            return _roomListDic;
        }

        set
        {
            _roomListDic = value;
        }
    }

    public RoomShow RoomCfg { get; set; }
	
	/// <summary>
	/// Returns null both when the mode has no key and when its list is null.
	/// </summary>
	public List<RoomShow> GetRoomListCfg(GameInfo.BlackJackMode mode)
	{
        if (RoomListDic.ContainsKey((int)mode))
        {
            if (RoomListDic[(int)mode] != null)
            {
                return RoomListDic[(int)mode];
            }
        }
	    return null;
	}

    public RoomShow GetRoomCfgByID(int Id, GameInfo.BlackJackMode mode = GameInfo.BlackJackMode.BlackJack_Normal)
    {
        List<RoomShow> rooms = GetRoomListCfg(mode);
        if (rooms != null)
        {
            for (int i = 0; i < rooms.Count; i++)
            {
                if (rooms[i] != null && rooms[i].ID == Id)
                {
                    return rooms[i];
                }
            }
        }
	    return null;
    }
	
	/// <summary>
	/// Returns the first room in list order whose TaxGold is at least gold. Example: TaxGold 100,
	/// 500, 1000 and gold 300 give the 500 room. The result depends on the list's order.
	/// </summary>
	public RoomShow GetRoomCfgByTaxGold(int gold, GameInfo.BlackJackMode mode = GameInfo.BlackJackMode.BlackJack_Normal)
    {
        List<RoomShow> rooms = GetRoomListCfg(mode);
        if (rooms != null)
        {
            for (int i = 0; i < rooms.Count; i++)
            {
                if (rooms[i] != null && rooms[i].TaxGold >= gold)
                {
                    return rooms[i];
                }
            }
        }
	    return null;
    }
	

    

    public List<BJNotifyGameNotify> BJackNotifyList
    {
        get { return _notifyList; }
    }

    public bool BJackInitFinish { get; set; }

    /// <summary>
    /// Compares against the table's banker_uid, so the answer follows the last synced table.
    /// </summary>
    public bool IsBanker(uint uin)
    {
        return uin == _tableData.banker_uid;
    }

    public BJNotifyParaGameEnd GameEndData { get; set; }
    #endregion
}
}
