using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using com.orange.ixvelin.bgame;
using pocket.orange.com;

/// <summary>
/// The client's requests to the game's server, in two parts: socket requests through the
/// registered protocol handlers (their replies arrive in the handlers' OnRecv), and interface
/// calls over HTTP: XXTea-coded JSON {"method":"Class.method","sesskey",...,"game_param":{...}}
/// posted to GameInfo.ReqInterfaceUrl, answered with {"code":1,"data":{...}}.
/// </summary>
public partial class GameSvrLogic
{
    private static GameSvrLogic _instance;

    public static GameSvrLogic Instance()
    {
        if (_instance == null)
        {
            _instance = new GameSvrLogic();
        }
        return _instance;
    }

    #region Socket: sending

    /// <summary>
    /// Sends the request the protocol holds (GenRequestParam). No callback means the protocol's
    /// own OnRecv takes the reply. Returns the queue's result: 0 sent, below 0 not sent.
    /// </summary>
    public static int SendDefaultProtocol(JokerProtocol pro, Delegate callback = null, Delegate preCallback = null, Delegate postCallback = null)
    {
        if (pro == null)
        {
            return -1;
        }
        return ProtocolChannelManager.Instance().Send(pro, callback ?? pro.GetCallback(), ProtocolConfig.ProtocolType.Default, preCallback, postCallback);
    }

    #endregion

    #region Socket: hall and table requests

    /// <summary>Hall login (257); the reply goes to PlayerLoginHallProtocolHandler.</summary>
    public void PlayerLoginHallRequest(uint uin)
    {
        PlayerLoginHallProtocolHandler pro = ProtocolManager.Instance().GetProtocol<PlayerLoginHallProtocolHandler>();
        if (pro == null)
        {
            return;
        }
        PbHallMsgPara.ReqParaLoginHall req = pro.GenRequestParam();
        req.uid = (int)uin;
        req.terminal_type = (int)GameInfo.Instance().ClinetType;
        SendDefaultProtocol(pro);
    }

    /// <summary>
    /// Asks the server for a table of that room level (find table, 261); mode 0 keeps the current
    /// mode. The reply (FindTableProtocolHandler) enters the table or asks to go back to the one
    /// the player still sits at.
    /// </summary>
    public void ReqTOUserEnterRoom(int level, GameInfo.BlackJackMode mode)
    {
        if (mode == 0)
        {
            mode = GameInfo.Instance().CurBlackJackMode;
        }
        GameInfo.Instance().CurBlackJackMode = mode;
        GameInfo.Instance().CurBlackJackRoomLevel = level;

        FindTableProtocolHandler pro = ProtocolManager.Instance().GetProtocol<FindTableProtocolHandler>();
        if (pro == null)
        {
            return;
        }
        PbHallMsgPara.ReqParaFindTable req = pro.GenRequestParam();
        req.game_level = level;
        req.game_id = (int)mode;
        SendDefaultProtocol(pro);
    }

    /// <summary>Enters table tid through the handler of the game's mode (no game id: the current mode).</summary>
    public void ReqBJLoginRoom(int tid, int gameId = 0)
    {
        GameInfo.BlackJackMode mode = gameId != 0 ? (GameInfo.BlackJackMode)gameId : GameInfo.Instance().CurBlackJackMode;
        int roomLevel = GameInfo.Instance().CurBlackJackRoomLevel;
        switch (mode)
        {
            case GameInfo.BlackJackMode.BlackJack_Classical:
                ProtocolManager.Instance().GetProtocol<BJackClassicalNetHelper>().RequestLoginRoom(tid, (int)mode, roomLevel);
                break;
            case GameInfo.BlackJackMode.BlackJack_Crazy:
                ProtocolManager.Instance().GetProtocol<BJackCrazyNetHelper>().RequestLoginRoom(tid, (int)mode, roomLevel);
                break;
            default:
                ProtocolManager.Instance().GetProtocol<BJRoomProtocolHandler>().RequestLoginRoom(tid, (int)mode, roomLevel);
                break;
        }
    }

    /// <summary>The main player as the table shows it: PlayerInfo JSON (strinfo of the room login).</summary>
    public string GetMainPlayerStringInfo()
    {
        GameInfo info = GameInfo.Instance();
        PlayerInfo player = new PlayerInfo();
        player.UserID = info.Uin;
        player.NickName = info.NickName;
        player.msex = info.msex;
        player.micon = info.micon;
        player.Exp = info.Exp;
        player.money = info.money;
        player.level = info.level;
        player.wintimes = info.wintimes;
        player.losetimes = info.losetimes;
        player.maxmoney = info.maxmoney;
        player.maxwmoney = info.maxwmoney;
        player.RoomID = info.CurBlackJackRoomLevel;
        return JsonConvert.SerializeObject(player);
    }

    #endregion

    #region HTTP: interface calls

    /// <summary>
    /// Posts one interface call; onData gets the reply's "data" when the server answers code 1
    /// (a failed call is logged and onData is not called).
    /// </summary>
    private static void Call(string method, Dictionary<string, object> gameParam, Action<Dictionary<string, object>> onData)
    {
        Dictionary<string, object> req = new Dictionary<string, object>();
        req.Add("method", method);
        req.Add("sesskey", GameInfo.Instance().SessKey);
        req.Add("game_param", gameParam);
        HttpHelper.RequestSend(GameInfo.Instance().ReqInterfaceUrl, req, delegate(string result, Dictionary<string, object> rsp)
        {
            if (result == null || rsp == null)
            {
                Log.W(ELogTag.HttpReq, method + " failed: " + (rsp != null ? MiniJSON.Json.Serialize(rsp) : "no reply"));
                return;
            }
            if (onData != null)
            {
                object data;
                rsp.TryGetValue("data", out data);
                onData(data as Dictionary<string, object>);
            }
        });
    }

    private static Dictionary<string, object> GameParam(int gameId)
    {
        Dictionary<string, object> p = new Dictionary<string, object>();
        p.Add("game_id", gameId);
        return p;
    }

    private static List<object> Rows(Dictionary<string, object> data, string key)
    {
        object rows = null;
        if (data != null)
        {
            data.TryGetValue(key, out rows);
        }
        return rows as List<object> ?? new List<object>();
    }

    private static int Int(Dictionary<string, object> row, string key)
    {
        object v;
        return row.TryGetValue(key, out v) && v != null ? Convert.ToInt32(v) : 0;
    }

    /// <summary>Room.getRoomConfig: the game's room list into BJackModel.RoomListDic[gameId], then done.</summary>
    public void GetRoomConfig(int gameId, Action done = null)
    {
        Call("Room.getRoomConfig", GameParam(gameId), delegate(Dictionary<string, object> data)
        {
            List<RoomShow> rooms = new List<RoomShow>();
            foreach (object row in Rows(data, "rooms"))
            {
                // The rows carry RoomShow's field names.
                rooms.Add(JsonConvert.DeserializeObject<RoomShow>(MiniJSON.Json.Serialize(row)));
            }
            DataReader.GetInstance().GetBJackModel().RoomListDic[gameId] = rooms;
            if (done != null)
            {
                done();
            }
        });
    }

    /// <summary>Room.getOnlineNum: the players per room into the game's room list, then done(gameId).</summary>
    public void GetRoomOnlineNum(int gameId, Action<int> done)
    {
        Call("Room.getOnlineNum", GameParam(gameId), delegate(Dictionary<string, object> data)
        {
            List<RoomShow> rooms = DataReader.GetInstance().GetBJackModel().GetRoomListCfg((GameInfo.BlackJackMode)gameId);
            foreach (object o in Rows(data, "rooms"))
            {
                Dictionary<string, object> row = o as Dictionary<string, object>;
                if (row == null || rooms == null)
                {
                    continue;
                }
                int id = Int(row, "ID");
                RoomShow room = rooms.Find(r => r.ID == id);
                if (room != null)
                {
                    room.OnlineNum = Int(row, "OnlineNum");
                }
            }
            if (done != null)
            {
                done(gameId);
            }
        });
    }

    /// <summary>Room.quickIn: the room id the server picks for a quick start in that game.</summary>
    public void GetQuickInRoom(int gameId, Action<int> done)
    {
        Call("Room.quickIn", GameParam(gameId), delegate(Dictionary<string, object> data)
        {
            if (done != null)
            {
                done(data != null ? Int(data, "room_id") : 0);
            }
        });
    }

    #endregion
}
