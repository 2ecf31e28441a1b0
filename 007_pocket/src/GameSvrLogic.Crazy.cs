using System;
using System.Collections.Generic;

/// <summary>The crazy room's interface calls (HTTP, see GameSvrLogic.Call).</summary>
public partial class GameSvrLogic
{
    /// <summary>
    /// Rank.crazyBetRank: the crazy room's bet ranking. The callback gets the whole reply
    /// {"code":1,"data":[{mid, name, msex, micon, bet_money, level}, ...]} (BJackCrazyRankPlayerInfoList);
    /// a failed call does not call it.
    /// </summary>
    public void GetPlayerRankList(Action<object> callback)
    {
        Dictionary<string, object> req = new Dictionary<string, object>();
        req.Add("method", "Rank.crazyBetRank");
        req.Add("sesskey", GameInfo.Instance().SessKey);
        req.Add("game_param", GameParam((int)GameInfo.BlackJackMode.BlackJack_Crazy));
        HttpHelper.RequestSend(GameInfo.Instance().ReqInterfaceUrl, req, delegate(string result, Dictionary<string, object> rsp)
        {
            if (result != null && callback != null)
            {
                callback(rsp);
            }
        });
    }
}
