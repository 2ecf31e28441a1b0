// Stands in for the game's server: the lobby's rewards and shop interface calls (tasks, the
// treasure box, the 3-day and 7-day login rewards, activities, the lucky wheel, achievement
// prizes, the pay list and pay orders, event reports). A pay order is never paid: no store
// receipt can be checked here.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using static GameServer.Call;

namespace GameServer
{
    public class TaskData
    {
        public int id;
        public string name;
        public string icon = "";
        public int cycle;
        public int type;
        public long aim;
        public long coins;
        public int sort;
        /// <summary>Also shown at a table (the daily tasks of the treasure panel).</summary>
        public bool inroom;
    }

    public class ActivityData
    {
        public int id;
        public string icon = "";
        public string icon_text = "";
        public int style;
        public string actTitle;
        public string actTime = "";
        public string content;
        public string mainBtnText;
        public string claimedText;
        public int action;
        public int sort;
        /// <summary>The reward (coins, points); none: an activity that only leads somewhere.</summary>
        public long coins;
        public long pcnter;
    }

    /// <summary>A wheel slot: ptype 1 coins (money), 2 points (pcnter), 3 spins again (again), 4 nothing.</summary>
    public class WheelPrize
    {
        public int ptype;
        public long money;
        public long pcnter;
        public int again;
        public int weight = 1;
    }

    /// <summary>Goods of a pay channel, with the client's field names (AllPayListInfo.PayGoodsInfo).</summary>
    public class PayGoods
    {
        public long Id;
        public long PMode;
        public float PAmount;
        public float Prid;
        public float Add_Discount = 1;
        public long PChips;
        public long PChips_Original;
        public string GetName;
        public string Currency;
        public long PAmount_2;
        public string Currency_2;
        public long SortID;
        public string Payconfid;
    }

    public class PayChannel
    {
        public string Name;
        public long Pmode;
        public List<PayGoods> Goods = new List<PayGoods>();
    }

    /// <summary>A player's day login: the day of the run today is (1-based), signed today, new-player run.</summary>
    public class SignInData
    {
        public int days = 1;
        public bool signed;
        public bool regist;
    }

    public class OrderData
    {
        public string order_id;
        public int uid;
        public long goodsId;
        public long pmode;
        public string cardNo;
        public bool paid;
    }

    public class BoxState
    {
        public DateTime day;
        public DateTime start;
        public int opened;
    }

    /// <summary>
    /// The rewards part of State (data file key "rewards"): the tasks and each player's progress,
    /// the treasure box (seconds to wait, coins, boxes a day), the login rewards by day and who
    /// gets them (signIn), activities, the wheel's slots and spins a day, the pay list, and the
    /// coins per achievement level.
    /// </summary>
    public class RewardsData
    {
        public List<TaskData> tasks = new List<TaskData>();
        public Dictionary<int, Dictionary<int, long>> progress = new Dictionary<int, Dictionary<int, long>>();
        public Dictionary<int, List<int>> claimed = new Dictionary<int, List<int>>();
        public int boxSeconds = 300;
        public long boxChip = 2000;
        public int boxTimes = 3;
        public List<long> registerAward = new List<long>();
        public List<long> loginAward = new List<long>();
        public Dictionary<int, SignInData> signIn = new Dictionary<int, SignInData>();
        public List<ActivityData> activities = new List<ActivityData>();
        public Dictionary<int, List<int>> activityClaimed = new Dictionary<int, List<int>>();
        public int wheelSpins = 3;
        public List<WheelPrize> wheel = new List<WheelPrize>();
        public List<PayChannel> payList = new List<PayChannel>();
        public long achieveCoins = 1000;

        public readonly Dictionary<int, BoxState> Boxes = new Dictionary<int, BoxState>();
        public readonly Dictionary<int, int> SpinsLeft = new Dictionary<int, int>();
        public readonly Dictionary<int, long> AchieveFlags = new Dictionary<int, long>();
        public readonly List<OrderData> Orders = new List<OrderData>();
        /// <summary>Events reported: [uid, id] and the param.</summary>
        public readonly List<Tuple<int, int, string>> Events = new List<Tuple<int, int, string>>();
        public readonly Random Random = new Random();
    }

    public static class Rewards
    {
        /// <summary>After the table and sign-in parts: answers Player.get and adds the day login to the sign-in.</summary>
        public static void Register(Server server)
        {
            server.HttpMethods["Task.getAllTask"] = TaskList;
            server.HttpMethods["Task.getReward"] = TaskReward;
            server.HttpMethods["Player.get"] = PlayerGet;
            server.HttpMethods["Treasure.reward"] = BoxReward;
            server.HttpMethods["Login.dayReward"] = DayReward;
            server.HttpMethods["Activity.getAllActivity"] = ActivityList;
            server.HttpMethods["Activity.getReward"] = ActivityReward;
            server.HttpMethods["Wheel.getConfig"] = WheelConfig;
            server.HttpMethods["Wheel.play"] = WheelPlay;
            server.HttpMethods["Achieve.getPrize"] = AchievePrize;
            server.HttpMethods["Pay.getAllPayList"] = PayList;
            server.HttpMethods["Pay.callPayOrder"] = PayOrder;
            server.HttpMethods["Pay.callClientPayment"] = ClientPayment;
            server.HttpMethods["Stat.reportEvent"] = (srv, player, p) =>
            {
                R(srv).Events.Add(Tuple.Create(player != null ? player.uid : 0, Arg(p, "id"), (string)p["param"]));
                return null;
            };
            HttpHandler signIn = server.HttpMethods["Login.signIn"];
            server.HttpMethods["Login.signIn"] = (srv, player, p) => AddLoginAward(srv, signIn(srv, player, p) as Dictionary<string, object>);
        }

        static RewardsData R(Server server)
        {
            return server.State.rewards;
        }

        static List<int> ListOf(Dictionary<int, List<int>> map, int uid)
        {
            List<int> list;
            if (!map.TryGetValue(uid, out list))
                map[uid] = list = new List<int>();
            return list;
        }

        // ---- tasks ----

        /// <summary>0 in progress, 1 done and not claimed, 2 claimed.</summary>
        static int TaskStatus(RewardsData r, int uid, TaskData t)
        {
            if (ListOf(r.claimed, uid).Contains(t.id))
                return 2;
            return Progress(r, uid, t) >= t.aim ? 1 : 0;
        }

        static long Progress(RewardsData r, int uid, TaskData t)
        {
            Dictionary<int, long> p;
            long n;
            return r.progress.TryGetValue(uid, out p) && p.TryGetValue(t.id, out n) ? Math.Min(n, t.aim) : 0;
        }

        static object TaskList(Server server, PlayerData player, JsonObject p)
        {
            int uid = Me(player).uid;
            RewardsData r = R(server);
            bool inRoom = Arg(p, "inroom") == 1;
            var rows = r.tasks.Where(t => !inRoom || t.inroom).OrderBy(t => t.sort).Select(t => new Dictionary<string, object>
            {
                { "id", t.id }, { "name", t.name }, { "icon", t.icon }, { "cycle", t.cycle }, { "type", t.type },
                { "aim", t.aim }, { "reward", new Dictionary<string, object> { { "coins", t.coins } } },
                { "process", Progress(r, uid, t) }, { "rewardStatus", TaskStatus(r, uid, t) }, { "sort", t.sort },
            }).ToList();
            return new Dictionary<string, object> { { "list", rows } };
        }

        static object TaskReward(Server server, PlayerData player, JsonObject p)
        {
            PlayerData me = Me(player);
            RewardsData r = R(server);
            int tid = Arg(p, "tid");
            TaskData t = r.tasks.FirstOrDefault(x => x.id == tid);
            if (t == null || TaskStatus(r, me.uid, t) != 1)
                throw new CodeException(-1, "task " + tid + " has no reward to claim");
            ListOf(r.claimed, me.uid).Add(tid);
            me.money += t.coins;
            return new Dictionary<string, object> { { "tid", tid }, { "money", me.money }, { "addMoney", t.coins } };
        }

        // ---- treasure box ----

        /// <summary>Today's box of the player; its countdown starts when first asked for.</summary>
        static BoxState Box(RewardsData r, int uid)
        {
            BoxState b;
            DateTime now = DateTime.UtcNow;
            if (!r.Boxes.TryGetValue(uid, out b) || b.day != now.Date)
                r.Boxes[uid] = b = new BoxState { day = now.Date, start = now };
            return b;
        }

        /// <summary>1 claimable, -2 all of today's boxes opened, -3 counting down; and the seconds left.</summary>
        static int BoxStatus(RewardsData r, BoxState b, out int remain)
        {
            remain = 0;
            if (b.opened >= r.boxTimes)
                return -2;
            remain = (int)Math.Ceiling(r.boxSeconds - (DateTime.UtcNow - b.start).TotalSeconds);
            if (remain > 0)
                return -3;
            remain = 0;
            return 1;
        }

        /// <summary>The player's coins and experience, with the treasure box's state.</summary>
        static object PlayerGet(Server server, PlayerData player, JsonObject p)
        {
            PlayerData me = Me(player);
            RewardsData r = R(server);
            int remain;
            int status = BoxStatus(r, Box(r, me.uid), out remain);
            return new Dictionary<string, object>
            {
                { "money", me.money }, { "exp", me.exp },
                { "status", status }, { "remainTime", remain }, { "rewardChip", r.boxChip },
            };
        }

        static object BoxReward(Server server, PlayerData player, JsonObject p)
        {
            PlayerData me = Me(player);
            RewardsData r = R(server);
            BoxState b = Box(r, me.uid);
            int remain;
            if (BoxStatus(r, b, out remain) != 1)
                throw new CodeException(-1, "the box is not ready");
            b.opened++;
            b.start = DateTime.UtcNow;
            me.money += r.boxChip;
            return new Dictionary<string, object> { { "money", me.money }, { "addMoney", r.boxChip } };
        }

        // ---- day login ----

        static Dictionary<string, object> AwardList(List<long> awards)
        {
            Dictionary<string, object> list = new Dictionary<string, object>();
            for (int i = 0; i < awards.Count; i++)
                list[(i + 1).ToString()] = awards[i];
            return list;
        }

        static long TodayAward(List<long> awards, SignInData s)
        {
            return awards.Count == 0 ? 0 : awards[Math.Max(0, Math.Min(s.days, awards.Count) - 1)];
        }

        /// <summary>
        /// The sign-in reply of a player the data gives a day login: "register_award" (new
        /// player's 3 days) or "login_award" (the week), type 1 while today is not signed.
        /// </summary>
        static object AddLoginAward(Server server, Dictionary<string, object> data)
        {
            RewardsData r = R(server);
            SignInData s;
            if (data == null || !data.ContainsKey("uid") || !r.signIn.TryGetValue((int)data["uid"], out s))
                return data;
            List<long> awards = s.regist ? r.registerAward : r.loginAward;
            data[s.regist ? "register_award" : "login_award"] = new Dictionary<string, object>
            {
                { "type", s.signed ? 0 : 1 }, { "days", s.days }, { s.regist ? "addmoney" : "addMoney", TodayAward(awards, s) },
                { "awardList", AwardList(awards) },
            };
            return data;
        }

        static object DayReward(Server server, PlayerData player, JsonObject p)
        {
            PlayerData me = Me(player);
            RewardsData r = R(server);
            SignInData s;
            if (!r.signIn.TryGetValue(me.uid, out s) || s.signed || (Arg(p, "regist") == 1) != s.regist)
                throw new CodeException(-1, "no day login reward to claim");
            long add = TodayAward(s.regist ? r.registerAward : r.loginAward, s);
            s.signed = true;
            me.money += add;
            return new Dictionary<string, object> { { "days", s.days }, { "addMoney", add }, { "money", me.money } };
        }

        // ---- activities ----

        static int ActivityStatus(RewardsData r, int uid, ActivityData a)
        {
            if (a.coins == 0 && a.pcnter == 0)
                return 0;
            return ListOf(r.activityClaimed, uid).Contains(a.id) ? 2 : 1;
        }

        static object ActivityList(Server server, PlayerData player, JsonObject p)
        {
            int uid = Me(player).uid;
            RewardsData r = R(server);
            return r.activities.Select(a =>
            {
                int status = ActivityStatus(r, uid, a);
                return new Dictionary<string, object>
                {
                    { "id", a.id }, { "icon", a.icon }, { "icon_text", a.icon_text }, { "style", a.style },
                    { "actTitle", a.actTitle }, { "actTime", a.actTime }, { "content", a.content }, { "b_pic", "" }, { "m_pic", "" },
                    { "mainBtnText", status == 2 ? a.claimedText : a.mainBtnText }, { "rewardStatus", status },
                    { "action", a.action }, { "sort", a.sort },
                };
            }).ToList();
        }

        static object ActivityReward(Server server, PlayerData player, JsonObject p)
        {
            PlayerData me = Me(player);
            RewardsData r = R(server);
            int id = Arg(p, "id");
            ActivityData a = r.activities.FirstOrDefault(x => x.id == id);
            if (a == null || ActivityStatus(r, me.uid, a) != 1)
                throw new CodeException(-1, "activity " + id + " has no reward to claim");
            ListOf(r.activityClaimed, me.uid).Add(id);
            me.money += a.coins;
            Dictionary<string, object> data = new Dictionary<string, object>
            {
                { "id", id }, { "rewardStatus", 2 }, { "mainBtnText", a.claimedText },
            };
            if (a.coins > 0)
                data["money"] = new Dictionary<string, object> { { "money", me.money }, { "addMoney", a.coins } };
            if (a.pcnter > 0)
                data["props"] = new Dictionary<string, object> { { "pcnter", a.pcnter } };
            return data;
        }

        // ---- lucky wheel ----

        static int Spins(RewardsData r, int uid)
        {
            int n;
            return r.SpinsLeft.TryGetValue(uid, out n) ? n : r.SpinsLeft[uid] = r.wheelSpins;
        }

        static Dictionary<string, object> Slot(WheelPrize w)
        {
            Dictionary<string, object> d = new Dictionary<string, object> { { "ptype", w.ptype } };
            if (w.ptype == 1) d["money"] = w.money;
            if (w.ptype == 2) d["pcnter"] = w.pcnter;
            if (w.ptype == 3) d["again"] = w.again;
            return d;
        }

        static object WheelConfig(Server server, PlayerData player, JsonObject p)
        {
            RewardsData r = R(server);
            Dictionary<string, object> config = new Dictionary<string, object>();
            for (int i = 0; i < r.wheel.Count; i++)
                config[(i + 1).ToString()] = Slot(r.wheel[i]);
            return new Dictionary<string, object> { { "availableNum", Spins(r, Me(player).uid) }, { "config", config } };
        }

        static object WheelPlay(Server server, PlayerData player, JsonObject p)
        {
            PlayerData me = Me(player);
            RewardsData r = R(server);
            int spins = Spins(r, me.uid);
            if (spins <= 0 || r.wheel.Count == 0)
                throw new CodeException(-1, "no spins left");
            int roll = r.Random.Next(r.wheel.Sum(w => w.weight));
            int index = 0;
            while (roll >= r.wheel[index].weight)
                roll -= r.wheel[index++].weight;
            WheelPrize prize = r.wheel[index];
            spins--;
            Dictionary<string, object> data = new Dictionary<string, object> { { "id", index + 1 } };
            if (prize.ptype == 1)
            {
                me.money += prize.money;
                data["money"] = new Dictionary<string, object> { { "money", me.money }, { "addMoney", prize.money } };
            }
            else if (prize.ptype == 2)
                data["props"] = new Dictionary<string, object> { { "pcnter", prize.pcnter } };
            else if (prize.ptype == 3)
            {
                spins += prize.again;
                data["again"] = prize.again;
            }
            r.SpinsLeft[me.uid] = spins;
            data["availableNum"] = spins;
            return data;
        }

        // ---- achievements ----

        /// <summary>The prize of a level reached, once: level x achieveCoins.</summary>
        static object AchievePrize(Server server, PlayerData player, JsonObject p)
        {
            PlayerData me = Me(player);
            RewardsData r = R(server);
            int level = Arg(p, "level");
            long flags;
            r.AchieveFlags.TryGetValue(me.uid, out flags);
            long bit = 1L << (level - 1);
            if (level < 1 || level > me.level || (flags & bit) != 0)
                throw new CodeException(-1, "no prize for level " + level);
            r.AchieveFlags[me.uid] = flags | bit;
            long add = level * r.achieveCoins;
            me.money += add;
            return new Dictionary<string, object> { { "addMoney", add }, { "money", me.money }, { "flag", flags | bit } };
        }

        // ---- pay ----

        static object PayList(Server server, PlayerData player, JsonObject p)
        {
            Me(player);
            return R(server).payList.Select(c => new Dictionary<string, object>
            {
                { "Name", c.Name }, { "Pmode", c.Pmode }, { "Time", "" },
                { "Goods", c.Goods.ToDictionary(g => g.Id.ToString(), g => (object)g) },
            }).ToList();
        }

        /// <summary>Opens an order for the goods; it stays unpaid.</summary>
        static object PayOrder(Server server, PlayerData player, JsonObject p)
        {
            PlayerData me = Me(player);
            RewardsData r = R(server);
            long pmode = Arg(p, "pmode");
            long id = Arg(p, "id");
            PayChannel channel = r.payList.FirstOrDefault(c => c.Pmode == pmode);
            PayGoods goods = channel == null ? null : channel.Goods.FirstOrDefault(g => g.Id == id);
            if (goods == null)
                throw new CodeException(-1, "no goods " + id + " in pay mode " + pmode);
            OrderData order = new OrderData
            {
                order_id = "O" + (r.Orders.Count + 1), uid = me.uid, goodsId = id, pmode = pmode, cardNo = (string)p["cardNo"],
            };
            r.Orders.Add(order);
            return new Dictionary<string, object>
            {
                { "Lid", me.uid }, { "Sid", 1 }, { "PMode", pmode }, { "Sitemid", id.ToString() }, { "Mid", id },
                { "Price", goods.PAmount }, { "Currency", goods.Currency }, { "Payconfid", goods.Payconfid ?? id.ToString() },
                { "Name", goods.GetName }, { "Ip", "127.0.0.1" }, { "Time", DateTimeOffset.UtcNow.ToUnixTimeSeconds() },
                { "order_id", order.order_id },
            };
        }

        /// <summary>A store receipt: none can be checked here, so the order is not paid.</summary>
        static object ClientPayment(Server server, PlayerData player, JsonObject p)
        {
            Me(player);
            throw new CodeException(-2, "payment not verified");
        }
    }
}
