// Stands in for the game's server: the hall (login, heartbeat and find table over TCP) and the
// room-list interface calls (Room.getRoomConfig, Room.getOnlineNum, Room.quickIn).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using PbHallMsgPara;

namespace GameServer
{
    /// <summary>
    /// The hall: login (257), heartbeat (288), find table (261), the lobby push (28754), and the
    /// room-list interface calls.
    /// </summary>
    public static class Hall
    {
        public static void Register(Server server)
        {
            server.TcpHandlers[ProctolId.ID_JOKER_PLAYER_LOGIN_HALL] = LoginHall;
            server.TcpHandlers[ProctolId.ID_JOKER_HEART_BEAT] = HeartBeat;
            server.TcpHandlers[ProctolId.ID_JOKER_FIND_TABLE] = FindTable;
            server.HttpMethods["Room.getRoomConfig"] = RoomConfig;
            server.HttpMethods["Room.getOnlineNum"] = OnlineNum;
            server.HttpMethods["Room.quickIn"] = QuickIn;
            server.HttpMethods["GameServer.frontStatistics"] = (srv, player, p) => new Dictionary<string, object>();
        }

        /// <summary>Binds the connection to the uid; tells where the player still sits, if anywhere.</summary>
        private static void LoginHall(Server server, Session s, int cmd, byte[] body)
        {
            ReqParaLoginHall req = Server.Decode<ReqParaLoginHall>(body);
            s.Uid = req.uid;
            RespParaLoginHall resp = new RespParaLoginHall();
            lock (server.State.Lock)
            {
                Table t = server.State.TableOf(req.uid);
                if (t != null)
                {
                    resp.is_in_table = 1;
                    resp.tid = t.Tid;
                    resp.game_id = t.GameId;
                    resp.server_level = t.Room.ID;
                }
            }
            s.Send(server.ReplyCmd(cmd), resp);
        }

        private static void HeartBeat(Server server, Session s, int cmd, byte[] body)
        {
            if (!server.AnswerHeartbeats)
            {
                return;
            }
            RespParaHeartBeat resp = new RespParaHeartBeat();
            resp.server_time = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            resp.config_version = server.State.configVersion;
            s.Send(server.ReplyCmd(cmd), resp);
        }

        /// <summary>
        /// The table the player still sits at (is_in_table = 1), else a table of the asked room
        /// with a free seat; tid 0 for a room the game does not have.
        /// </summary>
        private static void FindTable(Server server, Session s, int cmd, byte[] body)
        {
            ReqParaFindTable req = Server.Decode<ReqParaFindTable>(body);
            RespParaFindTable resp = new RespParaFindTable();
            lock (server.State.Lock)
            {
                Table t = server.State.TableOf(s.Uid);
                if (t != null)
                {
                    resp.is_in_table = 1;
                }
                else
                {
                    t = server.State.FindTable(req.game_id, req.game_level);
                }
                if (t != null)
                {
                    resp.tid = t.Tid;
                    resp.game_level = t.Room.SceneId;
                    resp.game_id = t.GameId;
                }
                else
                {
                    resp.game_level = req.game_level;
                    resp.game_id = req.game_id;
                }
            }
            s.Send(server.ReplyCmd(cmd), resp);
        }

        /// <summary>Lobby push: type and a JSON message, as LobbyNotifyProtocolHandler reads them.</summary>
        public static void Notify(Server server, int uid, int type, object message)
        {
            NotifyParaBroadcastSingle n = new NotifyParaBroadcastSingle();
            n.type = type;
            n.message = Encoding.UTF8.GetBytes(JsonSerializer.Serialize(message, State.Json));
            server.Push(uid, ProctolId.ID_LOBBY_NOTIFY, n);
        }

        private static int GameId(JsonObject p)
        {
            return (int)p["game_id"];
        }

        private static object RoomConfig(Server server, PlayerData player, JsonObject p)
        {
            int gameId = GameId(p);
            List<JsonObject> rows = server.State.Rooms(gameId).Select(r =>
            {
                JsonObject row = JsonSerializer.SerializeToNode(r, State.Json).AsObject();
                row.Remove("Seats");
                row["OnlineNum"] = server.State.Online(gameId, r);
                return row;
            }).ToList();
            return new Dictionary<string, object> { { "game_id", gameId }, { "rooms", rows } };
        }

        private static object OnlineNum(Server server, PlayerData player, JsonObject p)
        {
            int gameId = GameId(p);
            List<Dictionary<string, object>> rows = server.State.Rooms(gameId).Select(r => new Dictionary<string, object>
            {
                { "ID", r.ID }, { "OnlineNum", server.State.Online(gameId, r) },
            }).ToList();
            return new Dictionary<string, object> { { "game_id", gameId }, { "rooms", rows } };
        }

        private static object QuickIn(Server server, PlayerData player, JsonObject p)
        {
            int gameId = GameId(p);
            RoomData room = server.State.QuickRoom(gameId, player != null ? player.money : 0);
            return new Dictionary<string, object> { { "game_id", gameId }, { "room_id", room != null ? room.ID : 0 } };
        }
    }
}
