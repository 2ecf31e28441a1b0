using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Pocket;
using pocket.orange.com;

/// <summary>
/// The lobby's social interface calls (HTTP, see GameSvrLogic.Call): mail, friends and their
/// requests, chips between friends, notifications, rank boards, and equipping an item.
/// </summary>
public partial class GameSvrLogic
{
    /// <summary>
    /// Posts one interface call and always answers: done(code, data), code 0 when there was no
    /// usable reply.
    /// </summary>
    private static void Post(string method, Dictionary<string, object> gameParam, Action<int, Dictionary<string, object>> done)
    {
        Dictionary<string, object> req = new Dictionary<string, object>();
        req.Add("method", method);
        req.Add("sesskey", GameInfo.Instance().SessKey);
        req.Add("game_param", gameParam);
        HttpHelper.RequestSend(GameInfo.Instance().ReqInterfaceUrl, req, delegate(string result, Dictionary<string, object> rsp)
        {
            int code = rsp != null && rsp.ContainsKey("code") ? Convert.ToInt32(rsp["code"]) : 0;
            object data = null;
            if (rsp != null)
            {
                rsp.TryGetValue("data", out data);
            }
            done(code, data as Dictionary<string, object>);
        });
    }

    /// <summary>The rows of data[key], each turned into T by its field names.</summary>
    private static List<T> RowsAs<T>(Dictionary<string, object> data, string key)
    {
        List<T> list = new List<T>();
        foreach (object row in Rows(data, key))
        {
            list.Add(JsonConvert.DeserializeObject<T>(MiniJSON.Json.Serialize(row)));
        }
        return list;
    }

    #region Mail

    /// <summary>Message.getList: the player's mail, newest first.</summary>
    public void GetUserMessage(Action<List<MailDetailInfo>> callback)
    {
        Call("Message.getList", new Dictionary<string, object>(), delegate(Dictionary<string, object> data)
        {
            if (callback != null)
            {
                callback(RowsAs<MailDetailInfo>(data, "list"));
            }
        });
    }

    /// <summary>
    /// Message.reward: reads mail id and receives its coins; callback(ok, coins added, new
    /// balance), the balance -1 when the call failed.
    /// </summary>
    public void RewardUserMessage(string id, Action<bool, long, long> callback)
    {
        Dictionary<string, object> p = new Dictionary<string, object>();
        p.Add("id", id);
        Post("Message.reward", p, delegate(int code, Dictionary<string, object> data)
        {
            if (callback != null)
            {
                bool ok = code == 1 && data != null;
                callback(ok, ok ? Long(data, "addMoney") : 0, ok ? Long(data, "money") : -1);
            }
        });
    }

    /// <summary>Loads the mail list again into the open mail panel.</summary>
    public void RequestMailIndex(uint uin)
    {
        GetUserMessage(delegate(List<MailDetailInfo> list)
        {
            if (MailUI.Instance != null)
            {
                MailUI.Instance.RefreshMail(list);
            }
        });
    }

    #endregion

    #region Friends

    /// <summary>Friends.getList: the game friends keyed by fid.</summary>
    public void GetFriendsList(Action<Dictionary<int, FriendInfo>> callback)
    {
        Call("Friends.getList", new Dictionary<string, object>(), delegate(Dictionary<string, object> data)
        {
            Dictionary<int, FriendInfo> friends = new Dictionary<int, FriendInfo>();
            foreach (FriendInfo f in RowsAs<FriendInfo>(data, "list"))
            {
                friends[f.fid] = f;
            }
            callback(friends);
        });
    }

    /// <summary>Friends.getApplyList: the friend requests received, keyed by the sender's fid.</summary>
    public void GetApplyFriendsList(Action<Dictionary<int, ApplyAddFriendInfo>> callback)
    {
        Call("Friends.getApplyList", new Dictionary<string, object>(), delegate(Dictionary<string, object> data)
        {
            Dictionary<int, ApplyAddFriendInfo> requests = new Dictionary<int, ApplyAddFriendInfo>();
            foreach (ApplyAddFriendInfo a in RowsAs<ApplyAddFriendInfo>(data, "list"))
            {
                requests[a.fid] = a;
            }
            callback(requests);
        });
    }

    /// <summary>
    /// Friends.dealApply: answers the friend requests received, the one from fid (GRANT_APPLY,
    /// REJECT_APPLY) or all of them (GRANT_ALL, REJECT_ALL); callback(code), 1 = done.
    /// </summary>
    public void GameFriendOper(uint fid, GameFriendOperType type, Action<int> callback)
    {
        Dictionary<string, object> p = new Dictionary<string, object>();
        p.Add("fid", fid);
        p.Add("type", (int)type);
        Post("Friends.dealApply", p, delegate(int code, Dictionary<string, object> data)
        {
            callback(code);
        });
    }

    /// <summary>
    /// Friends.sendChips: the day's chips from uin to friend fid (gameFriend: a game friend, not
    /// a platform one; type: the gift kind, 0 = chips). The friend receives them later.
    /// </summary>
    public void SendFriendGift(uint uin, ulong fid, bool gameFriend, int type)
    {
        Dictionary<string, object> p = new Dictionary<string, object>();
        p.Add("uid", uin);
        p.Add("fid", fid);
        p.Add("game_friend", gameFriend ? 1 : 0);
        p.Add("type", type);
        Call("Friends.sendChips", p, null);
    }

    /// <summary>
    /// Friends.pushNotification: a notification of that type (2 = help asked) to friend fid;
    /// callback(code), 1 = sent.
    /// </summary>
    public void PushNotification(int lid, int fid, int type, Action<int> callback)
    {
        Dictionary<string, object> p = new Dictionary<string, object>();
        p.Add("lid", lid);
        p.Add("fid", fid);
        p.Add("type", type);
        Post("Friends.pushNotification", p, delegate(int code, Dictionary<string, object> data)
        {
            if (callback != null)
            {
                callback(code);
            }
        });
    }

    #endregion

    #region Rank and items

    /// <summary>
    /// Rank.getList: the friend and world boards into IRankModel (rows keyed by uid, in rank
    /// order), the player's own rank on each, the world board's next refresh; then the rank list
    /// shows rankType again.
    /// </summary>
    public void GetRankList(RankType rankType)
    {
        Dictionary<string, object> p = new Dictionary<string, object>();
        p.Add("type", (int)rankType);
        Call("Rank.getList", p, delegate(Dictionary<string, object> data)
        {
            IRankModel model = DataReader.GetInstance().GetSignal<IRankModel>();
            if (model == null || data == null)
            {
                return;
            }
            foreach (RankTab tab in new RankTab[] { RankTab.friend, RankTab.world })
            {
                Dictionary<int, TRankNode> nodes = new Dictionary<int, TRankNode>();
                foreach (TRankNode node in RowsAs<TRankNode>(data, tab.ToString()))
                {
                    node.rankTab = tab;
                    nodes[node.uid] = node;
                }
                model.AddRankNodes_2(tab, nodes);
            }
            int friendRank = Int(data, "myFriendRank");
            int worldRank = Int(data, "myWorldRank");
            model.SetMyRank((int)RankType.FRankWealth, friendRank);
            model.SetMyRank((int)RankType.FRankWeekEarn, friendRank);
            model.SetMyRank((int)RankType.WRankWealth, worldRank);
            model.SetMyRank((int)RankType.WRankWeekEarn, worldRank);
            model.SetNextRefreshTime(Long(data, "next"));
            UpdateListUISignal signal = DataReader.GetInstance().GetSignal<UpdateListUISignal>();
            if (signal != null)
            {
                signal.Dispatch(ListType.RankList, (int)rankType);
            }
        });
    }

    /// <summary>Item.equip: op 0 puts item id (a title) on, 1 takes it off.</summary>
    public void EquipItem(uint uin, int op, int id, int para1, int para2)
    {
        Dictionary<string, object> p = new Dictionary<string, object>();
        p.Add("uid", uin);
        p.Add("op", op);
        p.Add("id", id);
        p.Add("para1", para1);
        p.Add("para2", para2);
        Call("Item.equip", p, null);
    }

    #endregion
}
