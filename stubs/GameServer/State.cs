// Stands in for the game's server: what it knows (players, rooms, tables, the social and rewards
// data), in memory, seeded from its data file.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using com.orange.ixvelin.bgame;

namespace GameServer
{
    public class PlayerData
    {
        public int uid;
        public string name;
        public string sesskey;
        public long money;
        public int level;
        public int exp;
    }

    /// <summary>One room of a game: the client's RoomShow row, plus the table size.</summary>
    public class RoomData : RoomShow
    {
        public int Seats;
    }

    public class Table
    {
        public int Tid;
        public int GameId;
        public RoomData Room;
        public readonly List<int> Players = new List<int>();
    }

    /// <summary>
    /// What the server knows, in memory, seeded from the data file beside it. Callers hold Lock
    /// while they read or change it (TCP sessions and HTTP requests run on their own threads).
    /// </summary>
    public class State
    {
        public readonly object Lock = new object();
        public int configVersion;
        public List<PlayerData> players = new List<PlayerData>();
        public Dictionary<int, List<RoomData>> rooms = new Dictionary<int, List<RoomData>>();
        public SocialData social = new SocialData();
        public RewardsData rewards = new RewardsData();
        public readonly Dictionary<int, Table> Tables = new Dictionary<int, Table>();
        private int _nextTid = 1;

        public static readonly JsonSerializerOptions Json = new JsonSerializerOptions { IncludeFields = true };

        public static State Load(string path)
        {
            return JsonSerializer.Deserialize<State>(File.ReadAllText(path), Json);
        }

        public PlayerData Player(int uid)
        {
            return players.FirstOrDefault(p => p.uid == uid);
        }

        public PlayerData PlayerBySession(string sesskey)
        {
            return string.IsNullOrEmpty(sesskey) ? null : players.FirstOrDefault(p => p.sesskey == sesskey);
        }

        public List<RoomData> Rooms(int gameId)
        {
            List<RoomData> list;
            return rooms.TryGetValue(gameId, out list) ? list : new List<RoomData>();
        }

        public RoomData RoomByScene(int gameId, int sceneId)
        {
            return Rooms(gameId).FirstOrDefault(r => r.SceneId == sceneId);
        }

        public Table TableOf(int uid)
        {
            return Tables.Values.FirstOrDefault(t => t.Players.Contains(uid));
        }

        /// <summary>A table of that room with a free seat, or a new one; null for an unknown room.</summary>
        public Table FindTable(int gameId, int sceneId)
        {
            RoomData room = RoomByScene(gameId, sceneId);
            if (room == null)
            {
                return null;
            }
            Table t = Tables.Values.FirstOrDefault(x => x.GameId == gameId && x.Room == room && x.Players.Count < room.Seats);
            if (t == null)
            {
                t = new Table { Tid = _nextTid++, GameId = gameId, Room = room };
                Tables[t.Tid] = t;
            }
            return t;
        }

        /// <summary>The room's seeded count plus the players seated at its tables.</summary>
        public int Online(int gameId, RoomData room)
        {
            return room.OnlineNum + Tables.Values.Where(t => t.GameId == gameId && t.Room == room).Sum(t => t.Players.Count);
        }

        /// <summary>
        /// Quick start: the dearest room the money admits (entry fee paid, under the cap, 0 = no
        /// cap); with none, the cheapest room, so the client offers to buy coins.
        /// </summary>
        public RoomData QuickRoom(int gameId, long money)
        {
            List<RoomData> list = Rooms(gameId);
            RoomData fit = list.Where(r => money >= r.EntryFee && (r.EntryMaxGold == 0 || money < r.EntryMaxGold))
                .OrderByDescending(r => r.EntryFee).FirstOrDefault();
            return fit ?? list.OrderBy(r => r.EntryFee).FirstOrDefault();
        }
    }
}
