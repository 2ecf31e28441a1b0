using System;
using System.Collections.Generic;
using pocket.orange.com;

/// <summary>
/// The lobby's reward and shop interface calls (HTTP, see GameSvrLogic.Call): tasks, the
/// treasure box, the day login, the lucky wheel, achievement prizes, the pay list and pay orders,
/// and event reports. Replies go on through the Messenger events and models their listeners
/// read; the box's state comes with Player.get (PlayerGet, GameSvrLogic.Normal.cs).
/// </summary>
public partial class GameSvrLogic
{
    #region Tasks and treasure box

    /// <summary>
    /// Task.getAllTask: the task list ("inroom" 1: the daily tasks a table shows) to
    /// Messenger "Event_509" as its rows.
    /// </summary>
    public void PlayerGetAllTask(bool inRoom)
    {
        Dictionary<string, object> p = new Dictionary<string, object>();
        p.Add("inroom", inRoom ? 1 : 0);
        Call("Task.getAllTask", p, delegate(Dictionary<string, object> data)
        {
            Messenger<List<object>>.Broadcast("Event_509", Rows(data, "list"));
        });
    }

    /// <summary>
    /// The quest timers (HeartBeatProcessMediator) ran out: the player's task list again, for the
    /// task views open now.
    /// </summary>
    public void PlayerFetchQuestInfoRequest(uint uin)
    {
        PlayerGetAllTask(TreasurePanel.IsInGame);
    }

    /// <summary>Task.getReward: claims task id; the reply {tid, money, addMoney} goes to "Event_4029".</summary>
    public void PlayerGetReward(string id)
    {
        Dictionary<string, object> p = new Dictionary<string, object>();
        p.Add("tid", id);
        Call("Task.getReward", p, delegate(Dictionary<string, object> data)
        {
            if (data != null)
            {
                Messenger<object>.Broadcast("Event_4029", data);
            }
        });
    }

    /// <summary>The task panel's "GetPrize": claims quest id for player uin, answered like PlayerGetReward.</summary>
    public void GetQuestPrizeRequest(uint uin, int id)
    {
        PlayerGetReward(id.ToString());
    }

    /// <summary>Treasure.reward: opens the box; success is "Event_4032".</summary>
    public void PlayerReward()
    {
        Call("Treasure.reward", new Dictionary<string, object>(), delegate(Dictionary<string, object> data)
        {
            Messenger.Broadcast("Event_4032");
        });
    }

    /// <summary>
    /// Achieve.getPrize: the prize of an achievement level; the coins are shown and the balance
    /// follows.
    /// </summary>
    public void GetAchievePrizeRequest(int level)
    {
        Dictionary<string, object> p = new Dictionary<string, object>();
        p.Add("level", level);
        Call("Achieve.getPrize", p, delegate(Dictionary<string, object> data)
        {
            if (data == null)
            {
                return;
            }
            MessageManager.GetInstance().AwardGetMoney(Long(data, "addMoney"));
            DataReader.GetInstance().GetSignal<UpdateMainPlayerMoney_Signal>().Dispatch(Long(data, "money"));
        });
    }

    #endregion

    #region Day login and lucky wheel

    /// <summary>
    /// Login.dayReward: signs in today (the new player's 3-day run or the weekly run);
    /// callback(ok, day of the run, coins added, new balance).
    /// </summary>
    public void DayLoginReward(bool isRegist, Action<bool, int, long, long> callback)
    {
        Dictionary<string, object> p = new Dictionary<string, object>();
        p.Add("regist", isRegist ? 1 : 0);
        Post("Login.dayReward", p, delegate(int code, Dictionary<string, object> data)
        {
            if (callback != null)
            {
                bool ok = code == 1 && data != null;
                callback(ok, ok ? (int)Long(data, "days") : 0, ok ? Long(data, "addMoney") : 0, ok ? Long(data, "money") : -1);
            }
        });
    }

    /// <summary>Wheel.getConfig: the wheel's prizes and spins left into BigWheelModel, then callback.</summary>
    public void PlayerLckyWheel(int id, Action callback)
    {
        Dictionary<string, object> p = new Dictionary<string, object>();
        p.Add("id", id);
        Call("Wheel.getConfig", p, delegate(Dictionary<string, object> data)
        {
            BigWheelModel.Instance().SyncBigWheelDic(data);
            if (callback != null)
            {
                callback();
            }
        });
    }

    /// <summary>
    /// Wheel.play: one spin; the result {availableNum, id, money{money}, props, again} into
    /// BigWheelModel.PlayerGet, then callback.
    /// </summary>
    public void PlayerLuckyWheelGet(int id, Action callback)
    {
        Dictionary<string, object> p = new Dictionary<string, object>();
        p.Add("id", id);
        Call("Wheel.play", p, delegate(Dictionary<string, object> data)
        {
            if (data == null)
            {
                return;
            }
            BigWheelModel.Instance().SyncPlayerGet(data);
            if (callback != null)
            {
                callback();
            }
        });
    }

    #endregion

    #region Pay

    /// <summary>
    /// Posts a pay call and hands the whole reply on ({code, data}, failures too): as its JSON
    /// text when asText, otherwise as the decoded dictionary (null with no reply).
    /// </summary>
    private static void PayCall(string method, Dictionary<string, object> gameParam, Action<object> callback, bool asText)
    {
        Dictionary<string, object> req = new Dictionary<string, object>();
        req.Add("method", method);
        req.Add("sesskey", GameInfo.Instance().SessKey);
        req.Add("game_param", gameParam);
        HttpHelper.RequestSend(GameInfo.Instance().ReqInterfaceUrl, req, delegate(string result, Dictionary<string, object> rsp)
        {
            if (callback != null)
            {
                callback(rsp);
            }
        }, asText, delegate(string result, string rspStr)
        {
            if (callback != null && result != null)
            {
                callback(rspStr);
            }
        });
    }

    /// <summary>Pay.getAllPayList: the pay channels and their goods (AllPayListInfo).</summary>
    public void GetAllPayList(Action<object> callback, bool asText)
    {
        PayCall("Pay.getAllPayList", new Dictionary<string, object>(), callback, asText);
    }

    /// <summary>
    /// Pay.callPayOrder: opens an order for goods goodsId in pay mode pmode (a card or wallet
    /// number and its channel for card payments); the reply is a PayOrderInfo.
    /// </summary>
    public void CallPayOrder(long pmode, long goodsId, Action<object> callback, string cardNo, string serialNo, string channel)
    {
        Dictionary<string, object> p = new Dictionary<string, object>();
        p.Add("pmode", pmode);
        p.Add("id", goodsId);
        p.Add("cardNo", cardNo);
        p.Add("serialNo", serialNo);
        p.Add("channel", channel);
        PayCall("Pay.callPayOrder", p, callback, false);
    }

    /// <summary>
    /// Pay.callClientPayment: a store's receipt for the server to check (Checkout: signed data and
    /// signature; iOS: order id, deal number and receipt).
    /// </summary>
    public void CallClientPayment(long pmode, string signedData, string signature, string orderId, string pdealno, string receipt, Action<object> callback)
    {
        Dictionary<string, object> p = new Dictionary<string, object>();
        p.Add("pmode", pmode);
        p.Add("signedData", signedData);
        p.Add("signature", signature);
        p.Add("order_id", orderId);
        p.Add("pdealno", pdealno);
        p.Add("receipt", receipt);
        PayCall("Pay.callClientPayment", p, callback, false);
    }

    #endregion

    /// <summary>Stat.reportEvent: counts a client event (id, param) on the server.</summary>
    public void ReportEvent(int eventId, string param)
    {
        Dictionary<string, object> p = new Dictionary<string, object>();
        p.Add("id", eventId);
        p.Add("param", param);
        Call("Stat.reportEvent", p, null);
    }
}
