/*
 * Holds the client's view of one classic blackjack table: its config, the server's table snapshot
 * and two leave flags. Assigning TableData rebuilds the shared GameInfo player-info map from each
 * seat's UTF-8 JSON blob, syncs the local player's balance and fixes the seat offset that
 * GetPlayerPosIndx rotates by. Money updates fan out to the pocket info, GameInfo, the seat entry
 * and the map entry. Clear resets per-hand fields between rounds.
 */
using Newtonsoft.Json;
using pocket.orange.com;
using System.Text;
using strange.extensions.signal.impl;

public class BJackClassicalModel
{
	[Inject]
	public IPlayerModel PlayerModel
	{
		get;
		set;
	}
	// Local
	public bool IsOutRoom;
	public bool IsLeaving;

	/// <summary>
	/// Rotation added to server seat ids; recomputed on each TableData assignment, and 0 when the
	/// local player has no seat.
	/// </summary>
	private int _offset;

	private BJackClassicalTableData _tableData;
	public BJackClassicalTableData TableData
	{
		get { return _tableData; }
		set
		{
			_tableData = value;
			_offset = 0;

            // The map is emptied even when the new value is null, so entries from the previous
            // table do not survive the change.
            GameInfo.Instance().palyerID2Info.Clear();
			if (_tableData == null)
				return;

			for (int index = 0; index < TableData.player_list.Count; index++)
			{
				var strInfo = Encoding.UTF8.GetString(TableData.player_list[index].strinfo);
                PlayerInfo info = JsonConvert.DeserializeObject<PlayerInfo>(strInfo);
                if(info != null)
                {
                    GameInfo.Instance().palyerID2Info.Add(info.UserID, info);
                }
				if ((long)GameInfo.Instance().Uin == TableData.player_list[index].uid)
				{
					UpdatePlayerMoney((uint)TableData.player_list[index].uid, TableData.player_list[index].money); 
					// For seat ids 0 to 4 this puts the local seat on index 2: seat 4 gives
					// 2-4=-2, plus 5 is 3, and (4+3)%5 is 2.
					_offset = 2 - TableData.player_list[index].seat_id;
					if (_offset < 0)
						_offset += 5;
				}
			}

		}
	}

	public BJackClassicalGameConfig GameConfig { get; set; }

	public BJackClassicalModel()
	{
	}

	public BJackClassicalPlayerInfo GetPlayerInfo(uint id)
	{
		if (TableData == null)
			return null;
		for (int index = 0; index < TableData.player_list.Count; index++)
		{
			if (TableData.player_list[index].uid == id)
				return TableData.player_list[index];
		}
		return null;
	}

	public bool IsInGame(uint id)
	{
		if (TableData == null || GameConfig == null)
			return false;
		BJackClassicalPlayerInfo player = GetPlayerInfo(id);
		if (player == null)
			return false;
		// A player counts as in the game only while some bet on the main hand or on either split
		// hand is above zero.
		return player.bet_money > 0 || player.bet_money_s1 > 0 || player.bet_money_s2 > 0;
	}

	public void UpdatePlayerMoney(uint id, long money)
	{
		if (GameInfo.Instance().Uin == id)
		{
			PlayerModel.PlayerPocketInfo.llCoin64 = money;
            GameInfo.Instance().money = money;
		}
		BJackClassicalPlayerInfo player = GetPlayerInfo(id);
		if (player != null)
			player.money = money;
        if (GameInfo.Instance().palyerID2Info.ContainsKey(id))
        {
            PlayerInfo info = GameInfo.Instance().palyerID2Info[id];
            if(info != null)
            {
                // Takes the value from the seat entry when seated, else the given balance.
                info.money = player != null ? player.money : money;
            }
        }
	}

	/// <summary>
	/// Adds a delta, possibly negative, to each balance that exists. When seated, the map entry is
	/// then overwritten from the seat balance, not added to.
	/// </summary>
	public void AddPlayerMoney(uint id, long money)
	{
		if (GameInfo.Instance().Uin == id)
		{
			PlayerModel.PlayerPocketInfo.llCoin64 += money;
			GameInfo.Instance().money += money;
		}
		BJackClassicalPlayerInfo player = GetPlayerInfo(id);
		if (player != null)
			player.money += money;
        if (GameInfo.Instance().palyerID2Info.ContainsKey(id))
        {
            PlayerInfo info = GameInfo.Instance().palyerID2Info[id];
            if (info != null)
            {
                info.money = player != null ? player.money : info.money + money;
            }
        }
	}

	public int GetPlayerPosIndx(int seatNum)
	{
		// Relies on the offset from the TableData setter; with offset 3, seat 0 goes to 3 and seat
		// 2 goes to (2+3)%5=0.
		return (seatNum + _offset) % 5;
	}

	public int GetPlayerOldPosIndx(int seatNum)
	{
		// Fixed mapping around index 2 that ignores the local seat: seat 0 gives 2, and seat 4
		// gives 2-4+5=3.
		seatNum %= 5;
		int axisPoint = 2;
		int pos = axisPoint - seatNum;
		if (pos < 0) pos += 5;
		return pos;
	}

	public BJackClassicalPlayerInfo GetPlayerBySeat(int seatNum)
	{
		for (int index = 0; index < TableData.player_list.Count; index++)
		{
			if (TableData.player_list[index].seat_id == seatNum)
				return TableData.player_list[index];
		}
		return null;
	}

	public void Clear()
	{

		// Resets only hand, bet and split state; uid, seat_id and money stay, so the seats persist
		// between rounds.
		foreach (BJackClassicalPlayerInfo info in TableData.player_list)
		{
			info.card_count = 0;
			info.is_splited = false;
			info.card_char_array.Clear();
			info.card_char_array_s1.Clear();
			info.card_char_array_s2.Clear();
			info.bet_money = 0;
			info.bet_money_s1 = 0;
			info.bet_money_s2 = 0;
			info.insurance_money = 0;
			info.thirteen_money = 0;

		}
		TableData.banker_card_char_array.Clear();
	}
}
