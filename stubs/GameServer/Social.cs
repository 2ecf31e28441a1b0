// Stands in for the game's server: the lobby's social interface calls (mail, friends, friend
// requests, chips between friends, help requests and notifications, rank boards and likes,
// invites to a table, equipping a title, other players' details).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using static GameServer.Call;

namespace GameServer
{
    /// <summary>An interface call that fails with that code (the reply's "code", not 1).</summary>
    public class CodeException : Exception
    {
        public readonly int Code;

        public CodeException(int code, string msg) : base(msg)
        {
            Code = code;
        }
    }

    /// <summary>What the interface calls read from their caller and their game_param.</summary>
    static class Call
    {
        /// <summary>The signed-in caller; a call without one fails with code 0.</summary>
        public static PlayerData Me(PlayerData player)
        {
            if (player == null)
                throw new CodeException(0, "not signed in");
            return player;
        }

        /// <summary>An int of game_param, sent as a number or a string.</summary>
        public static int Arg(JsonObject p, string key)
        {
            JsonNode n = p[key];
            return n == null ? 0 : n.GetValueKind() == System.Text.Json.JsonValueKind.String ? int.Parse((string)n) : (int)n;
        }
    }

    public class MailData
    {
        public int uid;
        public string id;
        public string type;
        public string content;
        public long coins;
        public string status;
        public long time;
    }

    /// <summary>What a player shows beyond PlayerData: sex, bests, rounds, the week's winnings, likes.</summary>
    public class ProfileData
    {
        public int msex = 1;
        public long maxmoney;
        public long maxwmoney;
        public int wintimes;
        public int losetimes;
        public long week;
        public int okCount;
        public int title;
    }

    /// <summary>
    /// The social part of State (data file key "social"). Pairs are [a, b]: friends both ways;
    /// requests, gifts and helps from a to b. online: players shown online besides those connected; inRoom: the room a
    /// player sits in.
    /// </summary>
    public class SocialData
    {
        public long chipAmount = 1000;
        public List<int> online = new List<int>();
        public Dictionary<int, int> inRoom = new Dictionary<int, int>();
        public List<int[]> friends = new List<int[]>();
        public List<int[]> requests = new List<int[]>();
        public List<int[]> gifts = new List<int[]>();
        public List<int[]> helps = new List<int[]>();
        public List<MailData> mail = new List<MailData>();
        public Dictionary<int, ProfileData> profiles = new Dictionary<int, ProfileData>();
        /// <summary>Who sent chips to whom today, who liked whom today, notifications sent [from, to, type].</summary>
        public readonly List<int[]> SentToday = new List<int[]>();
        public readonly List<int[]> LikedToday = new List<int[]>();
        public readonly List<int[]> Notifications = new List<int[]>();
    }

    public static class Social
    {
        public static void Register(Server server)
        {
            server.HttpMethods["Message.getList"] = MailList;
            server.HttpMethods["Message.reward"] = MailReward;
            server.HttpMethods["Friends.getList"] = FriendList;
            server.HttpMethods["Friends.getApplyList"] = ApplyList;
            server.HttpMethods["Friends.dealApply"] = DealApply;
            server.HttpMethods["Friends.sendChips"] = SendChips;
            server.HttpMethods["Friends.receiveAllChips"] = ReceiveAllChips;
            server.HttpMethods["Friends.askForHelp"] = AskForHelp;
            server.HttpMethods["Friends.pushNotification"] = PushNotification;
            server.HttpMethods["Friend.isFriend"] = IsFriend;
            server.HttpMethods["Player.getInfo"] = PlayerInfo;
            server.HttpMethods["Rank.getList"] = RankList;
            server.HttpMethods["Rank.likeUserRank"] = Like;
            server.HttpMethods["Room.inviteToPlay"] = Invite;
            server.HttpMethods["Item.equip"] = Equip;
        }

        static SocialData S(Server server)
        {
            return server.State.social;
        }

        static bool Has(List<int[]> pairs, int a, int b)
        {
            return pairs.Any(x => x[0] == a && x[1] == b);
        }

        public static bool AreFriends(SocialData s, int a, int b)
        {
            return Has(s.friends, a, b) || Has(s.friends, b, a);
        }

        static List<int> FriendsOf(SocialData s, int uid)
        {
            return s.friends.Where(x => x[0] == uid || x[1] == uid).Select(x => x[0] == uid ? x[1] : x[0]).ToList();
        }

        public static ProfileData Profile(SocialData s, int uid)
        {
            ProfileData p;
            if (!s.profiles.TryGetValue(uid, out p))
                s.profiles[uid] = p = new ProfileData();
            return p;
        }

        static bool Online(Server server, int uid)
        {
            return server.State.social.online.Contains(uid) || server.Connected(uid);
        }

        static int RoomOf(SocialData s, int uid)
        {
            int room;
            return s.inRoom.TryGetValue(uid, out room) ? room : 0;
        }

        // ---- mail ----

        static object MailList(Server server, PlayerData player, JsonObject p)
        {
            int uid = Me(player).uid;
            var rows = S(server).mail.Where(m => m.uid == uid).OrderByDescending(m => m.time).Select(m => new Dictionary<string, object>
            {
                { "Id", m.id }, { "Type", m.type }, { "Content", m.content }, { "Status", m.status },
                { "Reward", m.coins.ToString() }, { "From", "0" }, { "Time", m.time.ToString() },
            }).ToList();
            return new Dictionary<string, object> { { "list", rows } };
        }

        /// <summary>Reads the mail; its coins go to the player once (status "1" = not yet read).</summary>
        static object MailReward(Server server, PlayerData player, JsonObject p)
        {
            PlayerData me = Me(player);
            string id = (string)p["id"];
            MailData m = S(server).mail.FirstOrDefault(x => x.uid == me.uid && x.id == id);
            if (m == null)
                throw new CodeException(-1, "no mail " + id);
            long add = m.status == "1" ? m.coins : 0;
            m.status = "3";
            me.money += add;
            return new Dictionary<string, object> { { "addMoney", add }, { "money", me.money } };
        }

        // ---- friends ----

        static object FriendList(Server server, PlayerData player, JsonObject p)
        {
            PlayerData me = Me(player);
            SocialData s = S(server);
            var rows = FriendsOf(s, me.uid).Select(fid =>
            {
                PlayerData f = server.State.Player(fid);
                ProfileData pr = Profile(s, fid);
                int room = RoomOf(s, fid);
                return new Dictionary<string, object>
                {
                    { "fid", fid }, { "name", f.name }, { "msex", pr.msex }, { "micon", "" }, { "money", f.money },
                    { "exp", f.exp }, { "level", f.level }, { "isOnline", Online(server, fid) ? 1 : 0 },
                    { "canSendMoney", Has(s.SentToday, me.uid, fid) ? 0 : 1 },
                    { "receiveHelp", Has(s.helps, fid, me.uid) ? 1 : 0 },
                    { "canReceivemoney", s.gifts.Count(g => g[0] == fid && g[1] == me.uid) * s.chipAmount },
                    { "cannotDelete", 0 }, { "roomid", room }, { "gameid", room != 0 ? 1007 : 0 },
                    { "gameName", "" }, { "lv", room }, { "serverID", 0 },
                    { "maxmoney", pr.maxmoney }, { "maxwmoney", pr.maxwmoney }, { "wintimes", pr.wintimes }, { "losetimes", pr.losetimes },
                };
            }).ToList();
            return new Dictionary<string, object> { { "list", rows } };
        }

        static object ApplyList(Server server, PlayerData player, JsonObject p)
        {
            PlayerData me = Me(player);
            SocialData s = S(server);
            var rows = s.requests.Where(r => r[1] == me.uid).Select(r => new Dictionary<string, object>
            {
                { "fid", r[0] }, { "name", server.State.Player(r[0]).name }, { "micon", "" },
                { "isOnline", Online(server, r[0]) ? 1 : 0 }, { "gameid", Online(server, r[0]) ? RoomOf(s, r[0]) != 0 ? 1007 : 0 : -1 },
            }).ToList();
            return new Dictionary<string, object> { { "list", rows } };
        }

        /// <summary>
        /// Answers the caller's friend requests: type 2 grants fid's (both become friends), 3
        /// rejects it; 5 grants and 6 rejects them all. The answered requests go.
        /// </summary>
        static object DealApply(Server server, PlayerData player, JsonObject p)
        {
            PlayerData me = Me(player);
            SocialData s = S(server);
            int fid = Arg(p, "fid");
            int type = Arg(p, "type");
            if (type != 2 && type != 3 && type != 5 && type != 6)
                throw new CodeException(-2, "not an answer to a request");
            List<int[]> answered = s.requests.Where(r => r[1] == me.uid && (type >= 5 || r[0] == fid)).ToList();
            if (answered.Count == 0)
                throw new CodeException(-1, "no request");
            foreach (int[] r in answered)
            {
                if ((type == 2 || type == 5) && !AreFriends(s, me.uid, r[0]))
                    s.friends.Add(new[] { r[0], me.uid });
                s.requests.Remove(r);
            }
            return new Dictionary<string, object> { { "fid", fid }, { "type", type } };
        }

        /// <summary>Once a day per friend; the friend receives chipAmount later.</summary>
        static object SendChips(Server server, PlayerData player, JsonObject p)
        {
            PlayerData me = Me(player);
            SocialData s = S(server);
            int fid = Arg(p, "fid");
            if (!AreFriends(s, me.uid, fid))
                throw new CodeException(-1, "not a friend");
            if (Has(s.SentToday, me.uid, fid))
                throw new CodeException(-2, "sent today");
            s.SentToday.Add(new[] { me.uid, fid });
            s.gifts.Add(new[] { me.uid, fid });
            return new Dictionary<string, object> { { "fid", fid } };
        }

        static object ReceiveAllChips(Server server, PlayerData player, JsonObject p)
        {
            PlayerData me = Me(player);
            SocialData s = S(server);
            int n = s.gifts.RemoveAll(g => g[1] == me.uid);
            if (n == 0)
                throw new CodeException(-1, "no chips to receive");
            long add = n * s.chipAmount;
            me.money += add;
            return new Dictionary<string, object> { { "money", me.money }, { "addMoney", add } };
        }

        /// <summary>Asks a friend for help, once until the friend answers.</summary>
        static object AskForHelp(Server server, PlayerData player, JsonObject p)
        {
            PlayerData me = Me(player);
            SocialData s = S(server);
            int fid = Arg(p, "fid");
            if (!AreFriends(s, me.uid, fid))
                throw new CodeException(-1, "not a friend");
            if (Has(s.helps, me.uid, fid))
                throw new CodeException(-2, "asked already");
            s.helps.Add(new[] { me.uid, fid });
            return new Dictionary<string, object> { { "fid", fid } };
        }

        static object PushNotification(Server server, PlayerData player, JsonObject p)
        {
            PlayerData me = Me(player);
            int fid = Arg(p, "fid");
            if (!AreFriends(S(server), me.uid, fid))
                throw new CodeException(-1, "not a friend");
            S(server).Notifications.Add(new[] { me.uid, fid, Arg(p, "type") });
            return new Dictionary<string, object> { { "fid", fid } };
        }

        static object IsFriend(Server server, PlayerData player, JsonObject p)
        {
            bool friends = AreFriends(S(server), Me(player).uid, Arg(p, "uid"));
            return new Dictionary<string, object> { { "is_friend", friends ? 1 : 0 }, { "cannot_delete", 0 } };
        }

        static object PlayerInfo(Server server, PlayerData player, JsonObject p)
        {
            PlayerData other = server.State.Player(Arg(p, "uid"));
            if (other == null)
                throw new CodeException(-1, "no such player");
            return new Dictionary<string, object>
            {
                { "uid", other.uid }, { "name", other.name }, { "sex", Profile(S(server), other.uid).msex }, { "money", other.money },
            };
        }

        // ---- rank ----

        const int WorldBoardSize = 50;

        /// <summary>
        /// The friend board (the player and the friends) and the world board (the top players),
        /// by coins, or for the weekly types (FRankWeekEarn 2, WRankWeekEarn 2001) by the week's winnings; each player's rank on
        /// them (0 = not on the board), and the seconds until the week's boards start again
        /// (Monday 00:00 UTC).
        /// </summary>
        static object RankList(Server server, PlayerData player, JsonObject p)
        {
            PlayerData me = Me(player);
            SocialData s = S(server);
            int type = Arg(p, "type");
            bool weekly = type == 2 || type == 2001;
            Func<PlayerData, long> key = x => weekly ? Profile(s, x.uid).week : x.money;

            List<PlayerData> friendBoard = FriendsOf(s, me.uid).Select(server.State.Player).Concat(new[] { me })
                .OrderByDescending(key).ThenBy(x => x.uid).ToList();
            List<PlayerData> worldBoard = server.State.players.OrderByDescending(key).ThenBy(x => x.uid).Take(WorldBoardSize).ToList();

            Func<PlayerData, bool, Dictionary<string, object>> node = (x, friendRow) =>
            {
                ProfileData pr = Profile(s, x.uid);
                return new Dictionary<string, object>
                {
                    { "fid", x.uid }, { "uid", x.uid }, { "name", x.name }, { "level", x.level }, { "money", key(x) },
                    { "micon", "" }, { "msex", pr.msex }, { "sendHelp", friendRow && Has(s.helps, me.uid, x.uid) ? 1 : 0 },
                    { "okCount", pr.okCount }, { "exp", x.exp }, { "maxmoney", pr.maxmoney }, { "maxwmoney", pr.maxwmoney },
                    { "wintimes", pr.wintimes }, { "losetimes", pr.losetimes }, { "cannotDelete", 0 },
                };
            };
            DateTime now = DateTime.UtcNow;
            DateTime monday = now.Date.AddDays(((int)DayOfWeek.Monday - (int)now.DayOfWeek + 7) % 7);
            if (monday <= now)
                monday = monday.AddDays(7);
            return new Dictionary<string, object>
            {
                { "friend", friendBoard.Select(x => node(x, true)).ToList() },
                { "world", worldBoard.Select(x => node(x, false)).ToList() },
                { "myFriendRank", friendBoard.IndexOf(me) + 1 },
                { "myWorldRank", worldBoard.IndexOf(me) + 1 },
                { "next", (long)(monday - now).TotalSeconds },
            };
        }

        /// <summary>One like a day from a player to another.</summary>
        static object Like(Server server, PlayerData player, JsonObject p)
        {
            PlayerData me = Me(player);
            SocialData s = S(server);
            int ruid = Arg(p, "ruid");
            if (server.State.Player(ruid) == null)
                throw new CodeException(-1, "no such player");
            if (Has(s.LikedToday, me.uid, ruid))
                throw new CodeException(-2, "liked today");
            s.LikedToday.Add(new[] { me.uid, ruid });
            return new Dictionary<string, object> { { "okCount", ++Profile(s, ruid).okCount } };
        }

        // ---- invite, items ----

        /// <summary>
        /// Invites friend fid to the player's table: -1 not a friend, -2 offline, -3 already at a
        /// table, -4 too few coins for the room; else the friend gets lobby push 15.
        /// </summary>
        static object Invite(Server server, PlayerData player, JsonObject p)
        {
            PlayerData me = Me(player);
            SocialData s = S(server);
            int fid = Arg(p, "fid");
            int gameId = Arg(p, "game_id");
            int level = Arg(p, "room_level");
            if (!AreFriends(s, me.uid, fid))
                throw new CodeException(-1, "not a friend");
            if (!Online(server, fid))
                throw new CodeException(-2, "offline");
            if (RoomOf(s, fid) != 0 || server.State.TableOf(fid) != null)
                throw new CodeException(-3, "at a table");
            RoomData room = server.State.RoomByScene(gameId, level) ?? server.State.Rooms(gameId).FirstOrDefault(r => r.ID == level);
            if (room != null && server.State.Player(fid).money < room.EntryFee)
                throw new CodeException(-4, "too few coins");
            Hall.Notify(server, fid, 15, new Dictionary<string, object>
            {
                { "tid", Arg(p, "tid") }, { "game_id", gameId }, { "game_serid", Arg(p, "game_serid") },
                { "room_level", level }, { "fid", me.uid }, { "fname", me.name },
            });
            return new Dictionary<string, object> { { "fid", fid } };
        }

        /// <summary>op 0 wears title id, 1 takes it off.</summary>
        static object Equip(Server server, PlayerData player, JsonObject p)
        {
            ProfileData pr = Profile(S(server), Me(player).uid);
            pr.title = Arg(p, "op") == 0 ? Arg(p, "id") : 0;
            return new Dictionary<string, object> { { "id", pr.title } };
        }
    }
}
