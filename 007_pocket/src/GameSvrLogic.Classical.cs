using System;
using System.Collections.Generic;

/// <summary>
/// The interface calls the rooms make around a table (HTTP, see GameSvrLogic.Call): seat status,
/// the dealer's tip, other players' details, friendship, and bankruptcy relief.
/// </summary>
public partial class GameSvrLogic
{
    private static Dictionary<string, object> TableParam()
    {
        Dictionary<string, object> p = GameParam((int)GameInfo.Instance().CurBlackJackMode);
        p.Add("tid", GameInfo.Instance().CurBlackJackTid);
        return p;
    }

    private static string Str(Dictionary<string, object> row, string key)
    {
        object v;
        return row != null && row.TryGetValue(key, out v) && v != null ? v.ToString() : string.Empty;
    }

    private static long Long(Dictionary<string, object> row, string key)
    {
        object v;
        return row != null && row.TryGetValue(key, out v) && v != null ? Convert.ToInt64(v) : 0;
    }

    /// <summary>Room.sitIn: the player now sits at the current table (friends see it).</summary>
    public void PlayerSitInRoom()
    {
        Call("Room.sitIn", TableParam(), null);
    }

    /// <summary>Room.stand: the player no longer sits at a table.</summary>
    public void PlayerStand()
    {
        Call("Room.stand", TableParam(), null);
    }

    /// <summary>Player.unLockGold: releases the coins the server holds for a table the player left.</summary>
    public void ReqUnLockGold(uint uin)
    {
        Dictionary<string, object> p = new Dictionary<string, object>();
        p.Add("uid", uin);
        Call("Player.unLockGold", p, null);
    }

    /// <summary>
    /// Room.sendMoney: tips the dealer of the current table; the table hears of it as a message
    /// on the table, and the money change comes as the player's attribute change.
    /// </summary>
    public void PlayerSendMoney(int money)
    {
        Dictionary<string, object> p = TableParam();
        p.Add("money", money);
        Call("Room.sendMoney", p, null);
    }

    /// <summary>Player.getInfo: (found, nick name, sex, money) of any player.</summary>
    public void GetOtherPlayerInfo(int uid, Action<bool, string, int, long> callback)
    {
        Dictionary<string, object> p = new Dictionary<string, object>();
        p.Add("uid", uid);
        Call("Player.getInfo", p, delegate(Dictionary<string, object> data)
        {
            if (callback != null)
            {
                callback(data != null && Int(data, "uid") == uid, Str(data, "name"), data != null ? Int(data, "sex") : 0, Long(data, "money"));
            }
        });
    }

    /// <summary>Friend.isFriend: (is a friend, cannot be deleted) for that player.</summary>
    public void GetIsFriends(int uid, Action<bool, bool> callback)
    {
        Dictionary<string, object> p = new Dictionary<string, object>();
        p.Add("uid", uid);
        Call("Friend.isFriend", p, delegate(Dictionary<string, object> data)
        {
            if (callback != null)
            {
                callback(data != null && Int(data, "is_friend") != 0, data != null && Int(data, "cannot_delete") != 0);
            }
        });
    }

    /// <summary>Bankruptcy.getInfo: the relief state (GoldBrokenModle.SyncBrokenMessage).</summary>
    public void GetBrokenMessage(Action<Dictionary<string, object>> callback)
    {
        Call("Bankruptcy.getInfo", new Dictionary<string, object>(), callback);
    }

    /// <summary>Bankruptcy.grant: receives one relief; data holds the new balance and counts.</summary>
    public void BankruptcyGrant(Action<Dictionary<string, object>> callback)
    {
        Call("Bankruptcy.grant", new Dictionary<string, object>(), callback);
    }
}
