/*
 * Holds the lucky-wheel state decoded from MiniJSON dictionaries: the prize table keyed by prize
 * id, the result of the latest draw and the remaining play count. SyncBigWheelDic and
 * SyncPlayerGet fill it, and BigWheelMediator reads BigWheelDic and PlayerGet through Instance()
 * inside its server callbacks, so both sides share one lazily created instance.
 */
using System;
using System.Collections.Generic;
using MiniJSON;

public class BigWheelModel : IBigWheelModel
{
    /// <summary>
    /// Created on the first call to Instance(); the public constructor can still make separate
    /// copies that are not shared.
    /// </summary>
    private static BigWheelModel instance = null;
    private Dictionary<string, Dictionary<string, object>> _bigWheelDic;
    private Dictionary<string, object> _playerGet;
    private int _availableNum;

    public BigWheelModel()
    {
        this._bigWheelDic = new Dictionary<string, Dictionary<string, object>>();
        this._playerGet = new Dictionary<string, object>();
    }

    public static BigWheelModel Instance()
    {
        if (instance == null)
        {
            instance = new BigWheelModel();
        }
        return instance;
    }

    public Dictionary<string, Dictionary<string, object>> BigWheelDic
    {
        get
        {
            return this._bigWheelDic;
        }
    }

    public int AvailableNum
    {
        get
        {
            return this._availableNum;
        }
    }

    public Dictionary<string, object> PlayerGet
    {
        get
        {
            return this._playerGet;
        }
    }

    /// <summary>
    /// Merges config entries: a prize id already present keeps its first dictionary, so later syncs
    /// only add new ids and never update existing ones, while availableNum, when sent, overwrites
    /// the count.
    /// </summary>
    public void SyncBigWheelDic(Dictionary<string, object> bigWheelDic)
    {
        if (bigWheelDic != null)
        {
            if (bigWheelDic.ContainsKey("availableNum"))
            {
                _availableNum = Convert.ToInt32(bigWheelDic["availableNum"]);
            }
            if (bigWheelDic.ContainsKey("config"))
            {
                object temp = bigWheelDic["config"];
                Type type = temp.GetType();
                // Exact type match, which is what MiniJSON produces for a JSON object; a config of
                // any other type is ignored.
                if (type == typeof(Dictionary<string, object>))
                {
                    Dictionary<string, object> dic = (Dictionary<string, object>)temp;
                    foreach(var t in dic.Keys)
                    {
                        Type type2 = dic[t].GetType();
                        if(type2 == typeof(Dictionary<string, object>) && !_bigWheelDic.ContainsKey(t)) 
                        {
                            _bigWheelDic.Add(t, (Dictionary<string, object>)dic[t]);
                        }
                    }
                }
            }
        }
    }

    public void SyncPlayerGet(Dictionary<string, object> playerGet)
    {
        if (playerGet.ContainsKey("availableNum"))
        {
            _availableNum = Convert.ToInt32(playerGet["availableNum"]);
        }
        // Keeps the caller's dictionary by reference rather than copying it.
        _playerGet = playerGet;
    }
}
