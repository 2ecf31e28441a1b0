using System;
using System.Collections.Generic;

/// <summary>The share reward interface call (HTTP, see GameSvrLogic.Post).</summary>
public partial class GameSvrLogic
{
    /// <summary>
    /// Share.reward: the daily share's coins; callback(ok, coins added, new balance), ok false when
    /// the server refuses (already rewarded today) or does not answer.
    /// </summary>
    public void ShareReward(Action<bool, long, long> callback)
    {
        Post("Share.reward", new Dictionary<string, object>(), delegate(int code, Dictionary<string, object> data)
        {
            if (callback != null)
            {
                bool ok = code == 1 && data != null;
                callback(ok, ok ? Long(data, "addMoney") : 0, ok ? Long(data, "money") : 0);
            }
        });
    }
}
