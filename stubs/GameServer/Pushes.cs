// Stands in for the game's server: the lobby pushes (28754) that LobbyNotifyProtocolHandler reads,
// the system broadcast, the share reward call, and the "logged in elsewhere" notice.
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json.Nodes;
using PbHallMsgPara;

namespace GameServer
{
    public static class Pushes
    {
        // Lobby push types, as the client's handler reads them.
        public const int Money = 1, FriendApply = 2, Broadcast = 3, Task = 5, FriendAgree = 6, LevelUp = 12,
            Mail = 13, Activity = 14, RankAward = 16, MoneyChange = 99, LoggedElsewhere = 101, Banned = 102;

        /// <summary>Coins of the daily share reward.</summary>
        public const long ShareCoins = 2000;

        // uid → day of the last share reward, per server.
        private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<Server, Dictionary<int, DateTime>> _shared =
            new System.Runtime.CompilerServices.ConditionalWeakTable<Server, Dictionary<int, DateTime>>();

        public static void Register(Server server)
        {
            server.HttpMethods["Share.reward"] = ShareReward;
            // A second hall login of the same player tells the first connection it was replaced.
            TcpHandler login = server.TcpHandlers[ProctolId.ID_JOKER_PLAYER_LOGIN_HALL];
            server.TcpHandlers[ProctolId.ID_JOKER_PLAYER_LOGIN_HALL] = (srv, s, cmd, body) =>
            {
                int uid = Server.Decode<ReqParaLoginHall>(body).uid;
                if (s.Uid != uid && srv.Connected(uid))
                {
                    Hall.Notify(srv, uid, LoggedElsewhere, new Dictionary<string, object>());
                }
                login(srv, s, cmd, body);
            };
        }

        /// <summary>Share.reward: once a calendar day per player; {addMoney, money}.</summary>
        private static object ShareReward(Server server, PlayerData player, JsonObject p)
        {
            if (player == null)
                throw new CodeException(0, "not signed in");
            lock (server.State.Lock)
            {
                Dictionary<int, DateTime> days = _shared.GetOrCreateValue(server);
                DateTime last;
                if (days.TryGetValue(player.uid, out last) && last == DateTime.Today)
                    throw new CodeException(-1, "rewarded today");
                days[player.uid] = DateTime.Today;
                player.money += ShareCoins;
                return new Dictionary<string, object> { { "addMoney", ShareCoins }, { "money", player.money } };
            }
        }

        /// <summary>Credits coins (or takes them, add &lt; 0) and tells the player: type 1 or 99 {addMoney, money}.</summary>
        public static void AddMoney(Server server, int uid, long add, int type = Money)
        {
            long money;
            lock (server.State.Lock)
            {
                PlayerData pl = server.State.Player(uid);
                pl.money += add;
                money = pl.money;
            }
            Hall.Notify(server, uid, type, new Dictionary<string, object> { { "addMoney", add }, { "money", money } });
        }

        /// <summary>Raises the player one level with its coin award: type 12 {level, nextlevelexp, money, addMoney}.</summary>
        public static void RaiseLevel(Server server, int uid, long award, int nextLevelExp)
        {
            Dictionary<string, object> m;
            lock (server.State.Lock)
            {
                PlayerData pl = server.State.Player(uid);
                pl.level++;
                pl.money += award;
                m = new Dictionary<string, object> { { "level", pl.level }, { "nextlevelexp", nextLevelExp }, { "money", pl.money }, { "addMoney", award } };
            }
            Hall.Notify(server, uid, LevelUp, m);
        }

        /// <summary>Pays a rank place its award: type 16 {rank_index, addMoney, money}.</summary>
        public static void PayRankAward(Server server, int uid, int index, long award)
        {
            long money;
            lock (server.State.Lock)
            {
                PlayerData pl = server.State.Player(uid);
                pl.money += award;
                money = pl.money;
            }
            Hall.Notify(server, uid, RankAward, new Dictionary<string, object> { { "rank_index", index }, { "addMoney", award }, { "money", money } });
        }

        /// <summary>A notice with no content (friend apply/agree, task, mail, activity, banned).</summary>
        public static void Signal(Server server, int uid, int type)
        {
            Hall.Notify(server, uid, type, new Dictionary<string, object>());
        }

        // config version → the IntVersion file the client fetches on a newer heartbeat version, per server.
        private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<Server, Dictionary<int, string>> _versions =
            new System.Runtime.CompilerServices.ConditionalWeakTable<Server, Dictionary<int, string>>();

        /// <summary>
        /// Publishes a new config version: heartbeats answer it from now on, and GET
        /// /IntVersions/IntVersion_&lt;version&gt;.xml gives its resource version and notice picture.
        /// </summary>
        public static void PublishVersion(Server server, int version, string resVersion, string noticePic)
        {
            lock (server.State.Lock)
            {
                _versions.GetOrCreateValue(server)[version] = new System.Xml.Linq.XElement("IntVersion",
                    new System.Xml.Linq.XAttribute("resversion", resVersion), new System.Xml.Linq.XAttribute("noticepic", noticePic)).ToString();
                server.State.configVersion = version;
            }
        }

        /// <summary>A plain GET (the client's CDN address points here): a published IntVersion file, else "".</summary>
        public static string File(Server server, string path)
        {
            const string prefix = "/IntVersions/IntVersion_";
            int version;
            string text;
            lock (server.State.Lock)
            {
                if (path.StartsWith(prefix) && path.EndsWith(".xml") && int.TryParse(path.Substring(prefix.Length, path.Length - prefix.Length - 4), out version)
                    && _versions.GetOrCreateValue(server).TryGetValue(version, out text))
                    return text;
            }
            return string.Empty;
        }

        /// <summary>A system broadcast to every player online: type 3, the text itself.</summary>
        public static void SendBroadcast(Server server, string text)
        {
            List<int> uids = new List<int>();
            lock (server.State.Lock)
            {
                server.State.players.ForEach(pl => uids.Add(pl.uid));
            }
            NotifyParaBroadcastSingle n = new NotifyParaBroadcastSingle();
            n.type = Broadcast;
            n.message = Encoding.UTF8.GetBytes(text);
            foreach (int uid in uids)
            {
                server.Push(uid, ProctolId.ID_LOBBY_NOTIFY, n);
            }
        }
    }
}
