// Stands in for the game's server: the classical room's tables and rounds (game 1007), and the
// interface calls Room.sitIn, Room.stand, Room.sendMoney (a tip at a classical table),
// Player.unLockGold and the bankruptcy relief (Bankruptcy.getInfo, Bankruptcy.grant).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;
using PbCLBJRoomMsgPara;

namespace GameServer
{
    /// <summary>
    /// The classical blackjack room (game 1007, PbCLBJRoomMsgPara): login 43701, logout 43702,
    /// change table 43703, everything else on 4370 by cmd; replies and the round's pushes go out on
    /// 4370. The house is the banker. A round runs countdown → bets (and the ±13 side bet) → bet
    /// end (two cards each, the banker's up card, ±13 settled) → each player's turn (hit, stand,
    /// double, split, insurance) → the banker draws to 17 (insurance settled) → game end.
    /// </summary>
    public class ClassicalTable
    {
        public const int GameId = 1007;
        public const int WireGame = 4370, WireLogin = 43701, WireLogout = 43702, WireChange = 43703;

        /// <summary>Results the client knows by BJackClassicalOprResult.</summary>
        public const int ResultChangeOnlyMe = 20, ResultSitEmpty = 21, ResultSitSeated = 22;
        public const int LoginMoneyNotEnough = 7;

        /// <summary>
        /// Phase lengths in seconds (sent as the game config's count-down times). The settle phase
        /// outlasts the client's settlement (chips fly home after 5 s, bankruptcy relief opens 3 s
        /// later), as the next countdown resets the table's view.
        /// </summary>
        public int CountDownTime = 3, BetTime = 10, DealTime = 3, OprTime = 15, BankerTime = 3, SettleTime = 10;
        public int Seats = 5;

        private static readonly ConditionalWeakTable<Server, ClassicalTable> Rooms = new ConditionalWeakTable<Server, ClassicalTable>();

        private readonly Server _server;
        private readonly Dictionary<int, Game> _games = new Dictionary<int, Game>();
        private readonly Dictionary<int, int> _reliefs = new Dictionary<int, int>();
        private readonly Dictionary<int, byte[]> _infos = new Dictionary<int, byte[]>();
        private readonly Random _random = new Random();

        /// <summary>Cards the next draws take first (before the shuffled deck), raw values.</summary>
        public readonly List<int> StackedCards = new List<int>();

        public static void Register(Server server)
        {
            ClassicalTable room = new ClassicalTable(server);
            Rooms.Add(server, room);
            server.TcpHandlers[WireLogin] = room.OnMessage;
            server.TcpHandlers[WireLogout] = room.OnMessage;
            server.TcpHandlers[WireChange] = room.OnMessage;
            server.TcpHandlers[WireGame] = room.OnMessage;
            server.HttpMethods["Room.sitIn"] = (srv, p, g) => new Dictionary<string, object> { { "tid", (int?)g["tid"] ?? 0 } };
            server.HttpMethods["Room.stand"] = (srv, p, g) => new Dictionary<string, object>();
            server.HttpMethods["Room.sendMoney"] = room.SendMoney;
            server.HttpMethods["Player.unLockGold"] = (srv, p, g) => new Dictionary<string, object> { { "money", p != null ? p.money : 0 } };
            server.HttpMethods.TryAdd("Player.getInfo", PlayerInfoCall);
            server.HttpMethods.TryAdd("Friend.isFriend", (srv, p, g) => new Dictionary<string, object> { { "is_friend", 0 }, { "cannot_delete", 0 } });
            server.HttpMethods["Bankruptcy.getInfo"] = room.ReliefInfo;
            server.HttpMethods["Bankruptcy.grant"] = room.ReliefGrant;
            new Thread(room.TickLoop) { IsBackground = true, Name = "GameServer.classical" }.Start();
        }

        public static ClassicalTable Of(Server server)
        {
            ClassicalTable room;
            return Rooms.TryGetValue(server, out room) ? room : null;
        }

        private ClassicalTable(Server server)
        {
            _server = server;
        }

        // ------------------------------------------------------------------ the table's state

        public class Hand
        {
            public readonly List<int> Cards = new List<int>();
            public long Bet;
            public bool Done;
        }

        public class Seat
        {
            public int Uid;
            public int SeatId;
            public byte[] StrInfo;
            public BJ_PLAYER_STATE Status;
            public long Bet;
            public int ThirteenType;
            public long ThirteenMoney;
            public long Insurance;
            public readonly List<Hand> Hands = new List<Hand>();
            public int CurHand;
            public bool Split { get { return Hands.Count > 1; } }
        }

        public class Game
        {
            public Table Table;
            public int Serid;
            public BJ_GAME_STATE Status = BJ_GAME_STATE.BJ_GAME_WAIT;
            public DateTime PhaseStart = DateTime.Now;
            public DateTime PhaseEnd;
            public readonly Dictionary<int, Seat> Seated = new Dictionary<int, Seat>();
            public readonly HashSet<int> Watchers = new HashSet<int>();
            public readonly List<int> Banker = new List<int>();
            public readonly List<int> Deck = new List<int>();
            public int FirstSeat;
            public int Current = -1;
        }

        /// <summary>The game of that table (null if there is none).</summary>
        public Game GameOf(int tid)
        {
            Game g;
            return _games.TryGetValue(tid, out g) ? g : null;
        }

        private Game GameOfPlayer(int uid)
        {
            return _games.Values.FirstOrDefault(g => g.Seated.ContainsKey(uid) || g.Watchers.Contains(uid));
        }

        /// <summary>The game of a table, made when first asked.</summary>
        public Game GameFor(Table table)
        {
            Game g;
            if (!_games.TryGetValue(table.Tid, out g))
            {
                g = new Game { Table = table };
                _games[table.Tid] = g;
            }
            return g;
        }

        private CBJGameConfig Config(Game g)
        {
            CBJGameConfig c = new CBJGameConfig();
            c.game_id = GameId;
            c.room_type = g.Table.Room.ID;
            c.room_level = g.Table.Room.SceneId;
            c.ticket = 0;
            c.basic_score = g.Table.Room.TaxGold;
            c.game_start_count_down_time = CountDownTime;
            c.bet_count_down_time = BetTime;
            c.deal_card_count_down_time = DealTime;
            c.user_opr_count_down_time = OprTime;
            c.banker_opr_count_down_time = BankerTime;
            // [0] what insurance pays per coin, [1] its price per coin of the stake
            c.buy_multi_list.AddRange(new[] { 2f, 0.5f });
            c.bet_multi_list.AddRange(new[] { 1, 2, 5, 10, 20, 50 });
            c.min_ante = g.Table.Room.EntryFee;
            return c;
        }

        private long Money(int uid)
        {
            PlayerData p = _server.State.Player(uid);
            return p != null ? p.money : 0;
        }

        private void AddMoney(int uid, long delta)
        {
            PlayerData p = _server.State.Player(uid);
            if (p != null)
                p.money += delta;
        }

        /// <summary>The table as the client sees it.</summary>
        public CBJTableData TableData(Game g)
        {
            CBJTableData t = new CBJTableData();
            t.game_id = GameId;
            t.game_serid = g.Serid;
            t.tid = g.Table.Tid;
            t.status = g.Status;
            t.start_count_down_time = (int)new DateTimeOffset(g.PhaseStart).ToUnixTimeSeconds();
            t.left_card_count = g.Deck.Count;
            t.first_need_card_seat = g.FirstSeat;
            t.current_need_card_seat = g.Current;
            t.banker_card_char_array.AddRange(g.Banker);
            foreach (Seat s in g.Seated.Values.OrderBy(x => x.SeatId))
            {
                CBJPlayerInfo p = new CBJPlayerInfo();
                p.uid = s.Uid;
                p.status = s.Status;
                p.seat_id = s.SeatId;
                p.money = Money(s.Uid);
                p.bet_money = s.Hands.Count > 0 ? s.Hands.Sum(h => h.Bet) : s.Bet;
                p.thirteen_money = s.ThirteenMoney;
                p.thirteen_type = s.ThirteenType;
                p.insurance_money = s.Insurance;
                p.strinfo = s.StrInfo;
                foreach (Hand h in s.Hands)
                    p.card_char_array.AddRange(h.Cards);
                p.card_count = p.card_char_array.Count;
                if (s.Split)
                {
                    p.is_splited = true;
                    p.cur_opr_split = s.CurHand + 1;
                    p.card_char_array_s1.AddRange(s.Hands[0].Cards);
                    p.card_char_array_s2.AddRange(s.Hands[1].Cards);
                    p.bet_money_s1 = s.Hands[0].Bet;
                    p.bet_money_s2 = s.Hands[1].Bet;
                }
                t.player_list.Add(p);
            }
            t.player_count = t.player_list.Count;
            return t;
        }

        // ------------------------------------------------------------------ sending

        private static BJRoomRespProtocol Resp(int cmd)
        {
            BJRoomRespProtocol r = new BJRoomRespProtocol();
            r.cmd = cmd;
            r.room_resp_data = new BJRoomRespMsg();
            return r;
        }

        private void Reply(Session s, BJRoomRespProtocol r)
        {
            s.Send(WireGame, r);
        }

        private IEnumerable<int> Audience(Game g)
        {
            return g.Seated.Keys.Concat(g.Watchers).ToList();
        }

        private void Notify(Game g, BJ_GAME_NOTIFY type, Action<BJNotifyGameNotifyDetail> fill, int except = 0)
        {
            BJRoomRespProtocol r = Resp((int)BJ_INTER_MSGID.BJ_MSGID_BJSVR_GAME_NOTIFY);
            r.room_resp_data.game_notify = new BJNotifyGameNotify();
            r.room_resp_data.game_notify.notify_type = type;
            r.room_resp_data.game_notify.detail_data = new BJNotifyGameNotifyDetail();
            fill(r.room_resp_data.game_notify.detail_data);
            foreach (int uid in Audience(g))
            {
                if (uid != except)
                    _server.Push(uid, WireGame, r);
            }
        }

        // ------------------------------------------------------------------ requests

        private void OnMessage(Server server, Session s, int cmd, byte[] body)
        {
            BJRoomReqProtocol req = Server.Decode<BJRoomReqProtocol>(body);
            BJRoomReqMsg d = req.room_req_data ?? new BJRoomReqMsg();
            lock (server.State.Lock)
            {
                if (cmd == WireLogin)
                    Login(s, d.login_room_req);
                else if (cmd == WireLogout)
                    Logout(s);
                else if (cmd == WireChange)
                    Change(s);
                else
                    Request(s, req.cmd, d);
            }
        }

        private void Login(Session s, BJReqParaLoginRoom req)
        {
            BJRoomRespProtocol r = Resp((int)BJ_INTER_MSGID.BJ_MSGID_BJSVR_ENTER_ROOM);
            BJRespParaLoginRoom resp = new BJRespParaLoginRoom();
            r.room_resp_data.login_room_resp = resp;
            Table table;
            int uid = s.Uid != 0 || req == null ? s.Uid : req.uid;
            if (req == null || !_server.State.Tables.TryGetValue(req.tid, out table) || table.GameId != GameId)
            {
                resp.result = 2;
                Reply(s, r);
                return;
            }
            Game g = GameFor(table);
            Game old = GameOfPlayer(uid);
            if (old != null && old != g)
                Remove(old, uid, 0);
            if (!g.Seated.ContainsKey(uid) && !g.Watchers.Contains(uid))
            {
                if (Money(uid) < table.Room.EntryFee)
                {
                    resp.result = LoginMoneyNotEnough;
                    Reply(s, r);
                    return;
                }
                Join(g, uid, req.strinfo);
            }
            resp.table_data = TableData(g);
            resp.game_config = Config(g);
            Reply(s, r);
        }

        /// <summary>
        /// Seats a player (a free seat, else as a watcher) at the game's table; the others there
        /// hear of it. Also the tests' way to seat a second player who has no client.
        /// </summary>
        public Seat Join(Game g, int uid, byte[] strinfo)
        {
            if (!g.Table.Players.Contains(uid))
                g.Table.Players.Add(uid);
            if ((strinfo == null || strinfo.Length == 0) && !_infos.TryGetValue(uid, out strinfo))
            {
                PlayerData p = _server.State.Player(uid);
                strinfo = Encoding.UTF8.GetBytes(JsonSerializer.Serialize(new { UserID = uid, NickName = p != null ? p.name : uid.ToString(), msex = 1, micon = "", money = Money(uid), level = p != null ? p.level : 0 }));
            }
            _infos[uid] = strinfo;
            int seat = Enumerable.Range(0, Seats).Where(i => g.Seated.Values.All(x => x.SeatId != i)).DefaultIfEmpty(-1).First();
            if (seat < 0)
            {
                g.Watchers.Add(uid);
                return null;
            }
            g.Watchers.Remove(uid);
            Seat st = new Seat { Uid = uid, SeatId = seat, StrInfo = strinfo };
            g.Seated[uid] = st;
            Notify(g, BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_PLAYER_ENTER, n => n.player_enter_data = new BJNotifyParaPlayerEnter { uid = uid, table_data = TableData(g) }, uid);
            return st;
        }

        /// <summary>The player leaves the table; a stake in play is lost.</summary>
        private void Remove(Game g, int uid, int reason)
        {
            Seat st;
            if (g.Seated.TryGetValue(uid, out st))
            {
                if (g.Status != BJ_GAME_STATE.BJ_GAME_SETTLE)
                    AddMoney(uid, -(st.Hands.Sum(h => h.Bet) + st.Insurance));
                g.Seated.Remove(uid);
                Notify(g, BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_PLAYER_LEAVE, n => n.player_exit_data = new BJNotifyParaPlayerExit { uid = uid, reason = reason, table_data = TableData(g) }, uid);
                if (g.Status == BJ_GAME_STATE.BJ_GAME_USER_OPR && g.Current == st.SeatId)
                    NextTurn(g);
            }
            g.Watchers.Remove(uid);
            g.Table.Players.Remove(uid);
        }

        /// <summary>Takes the player off whatever table of this room they are at.</summary>
        public void Leave(int uid)
        {
            Game g = GameOfPlayer(uid);
            if (g != null)
                Remove(g, uid, 0);
        }

        private void Logout(Session s)
        {
            Game g = GameOfPlayer(s.Uid);
            if (g != null)
                Remove(g, s.Uid, 0);
            BJRoomRespProtocol r = Resp((int)BJ_INTER_MSGID.BJ_MSGID_BJSVR_LEAVE_ROOM);
            r.room_resp_data.logout_room_resp = new BJRespParaLogoutRoom();
            Reply(s, r);
        }

        /// <summary>
        /// To another table of the room with a free seat; alone at a table and no other table to
        /// go to: ResultChangeOnlyMe.
        /// </summary>
        private void Change(Session s)
        {
            BJRoomRespProtocol r = Resp((int)BJ_INTER_MSGID.BJ_MSGID_BJSVR_SWITCH_TABLE);
            BJRespParaChangeRoom resp = new BJRespParaChangeRoom();
            r.room_resp_data.change_room_resp = resp;
            Game g = GameOfPlayer(s.Uid);
            if (g == null)
            {
                resp.result = ResultSitEmpty;
                Reply(s, r);
                return;
            }
            Table other = _server.State.Tables.Values.FirstOrDefault(t => t != g.Table && t.GameId == GameId && t.Room == g.Table.Room && t.Players.Count < Seats);
            if (other == null && Audience(g).Count() <= 1)
            {
                resp.result = ResultChangeOnlyMe;
                Reply(s, r);
                return;
            }
            byte[] info = g.Seated.ContainsKey(s.Uid) ? g.Seated[s.Uid].StrInfo : null;
            Remove(g, s.Uid, 0);
            if (other == null)
            {
                // Ids from 10000 on, apart from the ones State.FindTable counts up from 1.
                other = new Table { Tid = Math.Max(10000, _server.State.Tables.Keys.DefaultIfEmpty(0).Max() + 1), GameId = GameId, Room = g.Table.Room };
                _server.State.Tables[other.Tid] = other;
            }
            Game ng = GameFor(other);
            Join(ng, s.Uid, info);
            resp.table_data = TableData(ng);
            Reply(s, r);
        }

        private void Request(Session s, int cmd, BJRoomReqMsg d)
        {
            Game g = GameOfPlayer(s.Uid);
            BJRoomRespProtocol r = Resp(cmd);
            switch ((BJ_INTER_MSGID)cmd)
            {
                case BJ_INTER_MSGID.BJ_MSGID_BJSVR_FETCH_ROOM:
                    r.room_resp_data.fetch_room_resp = new BJRespParaFetchRoom();
                    if (g != null)
                    {
                        r.room_resp_data.fetch_room_resp.is_in_table = true;
                        r.room_resp_data.fetch_room_resp.table_data = TableData(g);
                        r.room_resp_data.fetch_room_resp.game_config = Config(g);
                    }
                    Reply(s, r);
                    break;
                case BJ_INTER_MSGID.BJ_MSGID_BJSVR_STAND:
                    r.room_resp_data.stand_resp = new BJRespParaStand();
                    Reply(s, r);
                    if (g != null && g.Seated.ContainsKey(s.Uid))
                    {
                        Remove(g, s.Uid, (int)BJ_PLAYER_LEAVE_REASON.BJ_PLR_STAND);
                        g.Watchers.Add(s.Uid);
                        g.Table.Players.Add(s.Uid);
                        _server.Push(s.Uid, WireGame, LeaveNotify(g, s.Uid, (int)BJ_PLAYER_LEAVE_REASON.BJ_PLR_STAND));
                    }
                    break;
                case BJ_INTER_MSGID.BJ_MSGID_BJSVR_SITDOWN:
                    r.room_resp_data.sitdown_resp = new BJRespParaSitDown();
                    int seat = d.sitdown_req != null ? d.sitdown_req.seat_id : -1;
                    if (g == null || seat < 0 || seat >= Seats || g.Seated.ContainsKey(s.Uid))
                        r.room_resp_data.sitdown_resp.result = ResultSitEmpty;
                    else if (g.Seated.Values.Any(x => x.SeatId == seat))
                        r.room_resp_data.sitdown_resp.result = ResultSitSeated;
                    Reply(s, r);
                    if (r.room_resp_data.sitdown_resp.result == 0)
                    {
                        g.Watchers.Remove(s.Uid);
                        g.Seated[s.Uid] = new Seat { Uid = s.Uid, SeatId = seat, StrInfo = _infos[s.Uid] };
                        Notify(g, BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_PLAYER_ENTER, n => n.player_enter_data = new BJNotifyParaPlayerEnter { uid = s.Uid, table_data = TableData(g) });
                    }
                    break;
                case BJ_INTER_MSGID.BJ_MSGID_BJSVR_HEARTBEAT:
                    r.room_resp_data.user_heartbeat_resp = new BJRespParaUserHeartBeat { now_time = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds() };
                    Reply(s, r);
                    break;
                case BJ_INTER_MSGID.BJ_MSGID_BJSVR_XIAZHU:
                    r.room_resp_data.bet_resp = new BJRespParaBet { reserve = Bet(g, s.Uid, d.bet_req != null ? d.bet_req.bet_money : 0) };
                    Reply(s, r);
                    break;
                case BJ_INTER_MSGID.BJ_MSGID_BJSVR_THIRTEEN:
                    r.room_resp_data.thirteen_resp = new BJRespParaThirteen { reserve = Thirteen(g, s.Uid, d.thirteen_req != null ? d.thirteen_req.thirteen_type : 0) };
                    Reply(s, r);
                    break;
                case BJ_INTER_MSGID.BJ_MSGID_BJSVR_USER_OPR:
                    int type = d.user_opr_req != null ? d.user_opr_req.opr_type : -1;
                    r.room_resp_data.user_opr_resp = new BJRespParaUserOpr { opr_type = type, error_code = Operate(g, s.Uid, type) };
                    Reply(s, r);
                    break;
                case BJ_INTER_MSGID.BJ_MSGID_BJSVR_TALK:
                    r.room_resp_data.chat_on_table_resp = new BJRespParaTalkOnTable();
                    Reply(s, r);
                    if (g != null && d.chat_on_table_req != null)
                        Talk(g, s.Uid, d.chat_on_table_req);
                    break;
                default:
                    Reply(s, r);
                    break;
            }
        }

        private BJRoomRespProtocol LeaveNotify(Game g, int uid, int reason)
        {
            BJRoomRespProtocol r = Resp((int)BJ_INTER_MSGID.BJ_MSGID_BJSVR_GAME_NOTIFY);
            r.room_resp_data.game_notify = new BJNotifyGameNotify { notify_type = BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_PLAYER_LEAVE };
            r.room_resp_data.game_notify.detail_data = new BJNotifyGameNotifyDetail { player_exit_data = new BJNotifyParaPlayerExit { uid = uid, reason = reason, table_data = TableData(g) } };
            return r;
        }

        /// <summary>Magic expressions go to the table as a message on the table, the rest as talk.</summary>
        private void Talk(Game g, int uid, BJReqParaTalkOnTable t)
        {
            if (t.chat_type == (int)BJ_TALK_TYPE.BJ_TALK_MAGIC_EXPRESS)
            {
                TableMessage(g, 1, uid, t.dst_uid, "{\"id\":" + t.chat_id + "}");
                return;
            }
            Notify(g, BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_PLAYER_TALK, n => n.player_chat_data = new BJNotifyParaTalkOnTable
            {
                tid = g.Table.Tid, room_id = g.Table.Room.ID, src_uid = uid, dst_uid = t.dst_uid,
                chat_type = t.chat_type, chat_id = t.chat_id, chat_message = t.chat_message,
            });
        }

        private void TableMessage(Game g, int type, int src, int dst, string message)
        {
            Notify(g, BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_MSG_ON_TABLE, n => n.table_msg_data = new BJNotifyParaMsgOnTable
            {
                tid = g.Table.Tid, src_uid = src, dst_uid = dst, type = type, message = message,
            });
        }

        // ------------------------------------------------------------------ the round

        private void TickLoop()
        {
            while (true)
            {
                Thread.Sleep(50);
                lock (_server.State.Lock)
                {
                    foreach (Game g in _games.Values.ToList())
                        Tick(g, DateTime.Now);
                }
            }
        }

        private void Phase(Game g, BJ_GAME_STATE status, int seconds)
        {
            g.Status = status;
            g.PhaseStart = DateTime.Now;
            g.PhaseEnd = g.PhaseStart.AddSeconds(seconds);
        }

        private void Tick(Game g, DateTime now)
        {
            if (g.Status == BJ_GAME_STATE.BJ_GAME_WAIT)
            {
                if (g.Seated.Count > 0)
                {
                    Phase(g, BJ_GAME_STATE.BJ_GAME_COUNTDOWN, CountDownTime);
                    int start = (int)new DateTimeOffset(g.PhaseStart).ToUnixTimeSeconds();
                    Notify(g, BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_GAME_START_COUNTDOWN, n => n.game_start_count_down_data = new BJNotifyParaCountDown { start_count_down_time = start });
                }
                return;
            }
            if (now < g.PhaseEnd)
                return;
            switch (g.Status)
            {
                case BJ_GAME_STATE.BJ_GAME_COUNTDOWN:
                    if (g.Seated.Count == 0)
                    {
                        g.Status = BJ_GAME_STATE.BJ_GAME_WAIT;
                        return;
                    }
                    StartRound(g);
                    break;
                case BJ_GAME_STATE.BJ_GAME_XIAZHU:
                    EndBets(g);
                    break;
                case BJ_GAME_STATE.BJ_GAME_CARD_DEAL:
                    g.Current = -1;
                    g.Status = BJ_GAME_STATE.BJ_GAME_USER_OPR;
                    NextTurn(g);
                    break;
                case BJ_GAME_STATE.BJ_GAME_USER_OPR:
                    Seat cur = SeatAt(g, g.Current);
                    if (cur != null)
                        Operate(g, cur.Uid, 0);
                    else
                        NextTurn(g);
                    break;
                case BJ_GAME_STATE.BJ_GAME_BANKER_OPR:
                    EndGame(g);
                    break;
                case BJ_GAME_STATE.BJ_GAME_SETTLE:
                    foreach (Seat s in g.Seated.Values)
                        Reset(s);
                    g.Banker.Clear();
                    g.Status = BJ_GAME_STATE.BJ_GAME_WAIT;
                    break;
            }
        }

        private static void Reset(Seat s)
        {
            s.Status = BJ_PLAYER_STATE.BJ_PLAYER_NOT_IN_GAME;
            s.Bet = 0;
            s.ThirteenType = 0;
            s.ThirteenMoney = 0;
            s.Insurance = 0;
            s.Hands.Clear();
            s.CurHand = 0;
        }

        private Seat SeatAt(Game g, int seat)
        {
            return g.Seated.Values.FirstOrDefault(s => s.SeatId == seat);
        }

        private void StartRound(Game g)
        {
            g.Serid++;
            g.Banker.Clear();
            g.Current = -1;
            foreach (Seat s in g.Seated.Values)
            {
                Reset(s);
                s.Status = BJ_PLAYER_STATE.BJ_PLAYER_IN_GAME_NORMAL;
            }
            Phase(g, BJ_GAME_STATE.BJ_GAME_XIAZHU, BetTime);
            int start = (int)new DateTimeOffset(g.PhaseStart).ToUnixTimeSeconds();
            CBJTableData t = TableData(g);
            Notify(g, BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_GAME_START, n => n.game_start_data = new BJNotifyParaGameStart { ticket = 0, start_count_down_time = start, table_data = t });
        }

        /// <summary>One stake per round, from the room's bet list, that the player's money covers.</summary>
        private int Bet(Game g, int uid, long money)
        {
            Seat s;
            if (g == null || g.Status != BJ_GAME_STATE.BJ_GAME_XIAZHU || !g.Seated.TryGetValue(uid, out s) || s.Bet > 0)
                return 1;
            CBJGameConfig c = Config(g);
            if (!c.bet_multi_list.Any(m => (long)m * c.basic_score == money))
                return 2;
            if (Money(uid) < money)
                return 3;
            s.Bet = money;
            Notify(g, BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_PLAYER_XIAZHU, n => n.player_bet_data = new BJNotifyParaPlayerBet { uid = uid, bet_money = money });
            if (g.Seated.Values.All(x => x.Bet > 0))
                g.PhaseEnd = DateTime.Now;
            return 0;
        }

        /// <summary>The ±13 side bet (1 over, 2 under), one base score, once per round.</summary>
        private int Thirteen(Game g, int uid, int type)
        {
            Seat s;
            if (g == null || g.Status != BJ_GAME_STATE.BJ_GAME_XIAZHU || !g.Seated.TryGetValue(uid, out s) || s.ThirteenType != 0 || (type != 1 && type != 2))
                return 1;
            long money = g.Table.Room.TaxGold;
            if (Money(uid) < s.Bet + money)
                return 3;
            s.ThirteenType = type;
            s.ThirteenMoney = money;
            Notify(g, BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_PLAYER_OPR, n => n.player_opr_data = new BJNotifyParaPlayerOpr { uid = uid, opr_type = type == 1 ? 5 : 6, opr_money = money });
            return 0;
        }

        /// <summary>Card value for the ±13 bet and for the hand: an ace counts 1 here.</summary>
        public static int Rank(int raw)
        {
            int r = raw & 0x0F;
            return r == 14 ? 1 : r;
        }

        /// <summary>Aces count 11, lowered to 1 one at a time while over 21; J, Q, K count 10.</summary>
        public static int Points(IList<int> cards)
        {
            int points = 0, aces = 0;
            foreach (int c in cards)
            {
                int r = Rank(c);
                if (r == 1) { aces++; points += 11; }
                else points += Math.Min(r, 10);
            }
            while (points > 21 && aces-- > 0)
                points -= 10;
            return points;
        }

        public static bool Natural(Seat s, Hand h)
        {
            return !s.Split && h.Cards.Count == 2 && Points(h.Cards) == 21;
        }

        private int Draw(Game g)
        {
            if (StackedCards.Count > 0)
            {
                int c = StackedCards[0];
                StackedCards.RemoveAt(0);
                return c;
            }
            if (g.Deck.Count < 15)
            {
                g.Deck.Clear();
                for (int suit = 0; suit < 4; suit++)
                    for (int rank = 2; rank <= 14; rank++)
                        g.Deck.Add(suit << 4 | rank);
                for (int i = g.Deck.Count - 1; i > 0; i--)
                {
                    int j = _random.Next(i + 1);
                    int t = g.Deck[i]; g.Deck[i] = g.Deck[j]; g.Deck[j] = t;
                }
            }
            int card = g.Deck[g.Deck.Count - 1];
            g.Deck.RemoveAt(g.Deck.Count - 1);
            return card;
        }

        /// <summary>
        /// Players without a stake sit this round out. Two cards each in seat order from the first
        /// player, the banker's up card; the ±13 bets are settled on the first two cards (over
        /// wins above 13, under below 13, 13 loses both).
        /// </summary>
        private void EndBets(Game g)
        {
            List<Seat> playing = g.Seated.Values.Where(s => s.Bet > 0).OrderBy(s => s.SeatId).ToList();
            foreach (Seat s in g.Seated.Values)
            {
                if (s.Bet == 0)
                {
                    s.Status = BJ_PLAYER_STATE.BJ_PLAYER_NOT_IN_GAME;
                    s.ThirteenType = 0;
                    s.ThirteenMoney = 0;
                }
            }
            if (playing.Count == 0)
            {
                Phase(g, BJ_GAME_STATE.BJ_GAME_SETTLE, 0);
                return;
            }
            g.FirstSeat = playing[0].SeatId;
            foreach (Seat s in playing)
                s.Hands.Add(new Hand { Bet = s.Bet });
            for (int round = 0; round < 2; round++)
                foreach (Seat s in playing)
                    s.Hands[0].Cards.Add(Draw(g));
            g.Banker.Add(Draw(g));
            Phase(g, BJ_GAME_STATE.BJ_GAME_CARD_DEAL, DealTime);
            CBJTableData t = TableData(g);
            List<CBJPlayerResInfo> res = new List<CBJPlayerResInfo>();
            foreach (Seat s in playing.Where(x => x.ThirteenType != 0))
            {
                int sum = Rank(s.Hands[0].Cards[0]) + Rank(s.Hands[0].Cards[1]);
                bool win = s.ThirteenType == 1 ? sum > 13 : sum < 13;
                long delta = win ? s.ThirteenMoney : -s.ThirteenMoney;
                AddMoney(s.Uid, delta);
                res.Add(new CBJPlayerResInfo { uid = s.Uid, money = Money(s.Uid), turn_money = delta, bet_turn_money = delta });
            }
            Notify(g, BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_XIAZHU_END, n =>
            {
                n.bet_end_data = new BJNotifyParaBetEnd { table_data = t };
                n.bet_end_data.players_thirteen_res.AddRange(res);
            });
        }

        /// <summary>
        /// The next hand to play: the current player's second hand after a split, else the next
        /// player in seat order whose hand is not a natural; none left: the banker.
        /// </summary>
        private void NextTurn(Game g)
        {
            Seat cur = SeatAt(g, g.Current);
            if (cur != null && cur.Split && cur.CurHand == 0 && cur.Hands[0].Done)
            {
                cur.CurHand = 1;
                NeedOpr(g, cur);
                return;
            }
            if (cur != null)
                cur.Status = BJ_PLAYER_STATE.BJ_PLAYER_IN_GAME_FINISH_OPERATION;
            foreach (Seat s in g.Seated.Values.Where(x => x.Hands.Count > 0 && x.SeatId > g.Current).OrderBy(x => x.SeatId))
            {
                if (Points(s.Hands[0].Cards) == 21)
                {
                    s.Hands[0].Done = true;
                    s.Status = BJ_PLAYER_STATE.BJ_PLAYER_IN_GAME_FINISH_OPERATION;
                    continue;
                }
                g.Current = s.SeatId;
                NeedOpr(g, s);
                return;
            }
            BankerPlays(g);
        }

        private void NeedOpr(Game g, Seat s)
        {
            g.Current = s.SeatId;
            s.Status = BJ_PLAYER_STATE.BJ_PLAYER_IN_GAME_IN_OPERATION;
            Phase(g, BJ_GAME_STATE.BJ_GAME_USER_OPR, OprTime);
            CBJTableData t = TableData(g);
            Notify(g, BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_PLAYER_NEED_OPR, n => n.player_need_opr_data = new BJNotifyParaPlayerNeedOpr { uid = s.Uid, seat_id = s.SeatId, opr_param = s.Split ? s.CurHand + 1 : 0, table_data = t });
        }

        /// <summary>
        /// 0 stand, 1 hit, 2 double (one card, then the hand ends), 3 split (a pair, once), 4
        /// insurance (banker shows an ace, two cards, once). Returns 0, or the error code.
        /// </summary>
        private int Operate(Game g, int uid, int type)
        {
            Seat s;
            if (g == null || g.Status != BJ_GAME_STATE.BJ_GAME_USER_OPR || !g.Seated.TryGetValue(uid, out s) || s.Hands.Count == 0)
                return 1;
            Hand h = s.Hands[s.CurHand];
            long stake = s.Hands.Sum(x => x.Bet) + s.Insurance;
            int param = s.Split ? s.CurHand + 1 : 0;
            BJNotifyParaPlayerOpr opr = new BJNotifyParaPlayerOpr { uid = uid, opr_type = type, opr_param = param };
            if (type == 4)
            {
                long price = (long)(h.Bet * 0.5f);
                if (s.Insurance > 0 || h.Cards.Count != 2 || Rank(g.Banker[0]) != 1 || Money(uid) < stake + price)
                    return 2;
                s.Insurance = price;
                opr.opr_money = price;
                Notify(g, BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_PLAYER_OPR, n => n.player_opr_data = opr);
                return 0;
            }
            if (s.SeatId != g.Current)
                return 1;
            switch (type)
            {
                case 0:
                    h.Done = true;
                    break;
                case 1:
                    if (h.Cards.Count >= 6 || Points(h.Cards) >= 21)
                        return 2;
                    opr.new_card = Draw(g);
                    h.Cards.Add(opr.new_card);
                    opr.is_explosion = Points(h.Cards) > 21;
                    h.Done = Points(h.Cards) >= 21 || h.Cards.Count >= 6;
                    break;
                case 2:
                    if (h.Cards.Count != 2 || Points(h.Cards) >= 21 || Money(uid) < stake + h.Bet)
                        return 2;
                    opr.opr_money = h.Bet;
                    h.Bet *= 2;
                    opr.new_card = Draw(g);
                    h.Cards.Add(opr.new_card);
                    opr.is_explosion = Points(h.Cards) > 21;
                    h.Done = true;
                    break;
                case 3:
                    if (s.Split || h.Cards.Count != 2 || Rank(h.Cards[0]) != Rank(h.Cards[1]) || Money(uid) < stake + h.Bet)
                        return 2;
                    Hand second = new Hand { Bet = h.Bet };
                    second.Cards.Add(h.Cards[1]);
                    h.Cards.RemoveAt(1);
                    h.Cards.Add(Draw(g));
                    second.Cards.Add(Draw(g));
                    s.Hands.Add(second);
                    opr.opr_param = 1;
                    opr.card_char_array_s1.AddRange(h.Cards);
                    opr.card_char_array_s2.AddRange(second.Cards);
                    opr.bet_money_s1 = h.Bet;
                    opr.bet_money_s2 = second.Bet;
                    break;
                default:
                    return 2;
            }
            Notify(g, BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_PLAYER_OPR, n => n.player_opr_data = opr);
            if (type == 3)
                NeedOpr(g, s);
            else if (h.Done)
                NextTurn(g);
            return 0;
        }

        /// <summary>The banker draws to 17; insurance pays 2:1 on a banker natural.</summary>
        private void BankerPlays(Game g)
        {
            g.Current = -1;
            bool anyAlive = g.Seated.Values.Any(s => s.Hands.Any(h => Points(h.Cards) <= 21));
            g.Banker.Add(Draw(g));
            while (anyAlive && Points(g.Banker) < 17)
                g.Banker.Add(Draw(g));
            bool bankerNatural = g.Banker.Count == 2 && Points(g.Banker) == 21;
            List<CBJPlayerResInfo> res = new List<CBJPlayerResInfo>();
            foreach (Seat s in g.Seated.Values.Where(x => x.Insurance > 0))
            {
                long delta = bankerNatural ? s.Insurance * 2 : -s.Insurance;
                AddMoney(s.Uid, delta);
                res.Add(new CBJPlayerResInfo { uid = s.Uid, money = Money(s.Uid), turn_money = delta });
            }
            Phase(g, BJ_GAME_STATE.BJ_GAME_BANKER_OPR, BankerTime + g.Banker.Count / 2);
            List<int> cards = g.Banker.ToList();
            Notify(g, BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_BANKER_CARD, n =>
            {
                n.banker_card_data = new BJNotifyParaBankerCard { is_explosion = Points(cards) > 21 };
                n.banker_card_data.card_char_array.AddRange(cards);
                n.banker_card_data.players_insurance_res.AddRange(res);
            });
        }

        /// <summary>
        /// Each hand against the banker: bust loses; a banker bust wins; a natural pays 3:2 and
        /// beats a drawn 21; equal points push.
        /// </summary>
        public static long HandResult(Seat s, Hand h, List<int> banker)
        {
            int p = Points(h.Cards), b = Points(banker);
            bool pn = Natural(s, h), bn = banker.Count == 2 && b == 21;
            if (p > 21)
                return -h.Bet;
            if (pn && !bn)
                return h.Bet * 3 / 2;
            if (bn && !pn)
                return -h.Bet;
            if (b > 21 || p > b)
                return h.Bet;
            return p == b ? 0 : -h.Bet;
        }

        private void EndGame(Game g)
        {
            List<CBJPlayerResInfo> res = new List<CBJPlayerResInfo>();
            foreach (Seat s in g.Seated.Values.Where(x => x.Hands.Count > 0))
            {
                long delta = s.Hands.Sum(h => HandResult(s, h, g.Banker));
                AddMoney(s.Uid, delta);
                PlayerData p = _server.State.Player(s.Uid);
                res.Add(new CBJPlayerResInfo { uid = s.Uid, money = Money(s.Uid), turn_money = delta, bet_turn_money = delta, exp = p != null ? p.exp : 0 });
            }
            Phase(g, BJ_GAME_STATE.BJ_GAME_SETTLE, SettleTime);
            Notify(g, BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_GAME_END, n =>
            {
                n.game_end_data = new BJNotifyParaGameEnd();
                n.game_end_data.players_res.AddRange(res);
            });
        }

        // ------------------------------------------------------------------ interface calls

        /// <summary>Tips the dealer of the player's table: the money goes, the table hears of it.</summary>
        private object SendMoney(Server server, PlayerData player, JsonObject p)
        {
            long money = (long?)p["money"] ?? 0;
            Game g = player != null ? GameOfPlayer(player.uid) : null;
            if (g == null || money <= 0 || player.money < money)
                throw new InvalidOperationException("no tip");
            player.money -= money;
            TableMessage(g, 2, player.uid, 0, "{\"money\":" + money + "}");
            Notify(g, BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_USER_ATTR_CHANGE, n => n.user_attr_change_data = new BJNotifyParaUserAttrChange { uid = player.uid, turn_money = -money, money = player.money });
            return new Dictionary<string, object> { { "money", player.money } };
        }

        private static object PlayerInfoCall(Server server, PlayerData player, JsonObject p)
        {
            PlayerData other = server.State.Player((int?)p["uid"] ?? 0);
            if (other == null)
                return new Dictionary<string, object>();
            return new Dictionary<string, object> { { "uid", other.uid }, { "name", other.name }, { "sex", 1 }, { "money", other.money } };
        }

        public const int ReliefTimes = 3, ReliefMoney = 3000, BrokenMoney = 2000;

        private Dictionary<string, object> Relief(PlayerData player)
        {
            int used;
            _reliefs.TryGetValue(player.uid, out used);
            return new Dictionary<string, object>
            {
                { "allnum", ReliefTimes }, { "nownum", used }, { "remainnum", ReliefTimes - used },
                { "addMoney", ReliefMoney }, { "currentMoney", player.money }, { "periodTimes", 1 },
            };
        }

        private object ReliefInfo(Server server, PlayerData player, JsonObject p)
        {
            if (player == null)
                throw new InvalidOperationException("no player");
            return Relief(player);
        }

        /// <summary>Only below the bankruptcy line and while times are left.</summary>
        private object ReliefGrant(Server server, PlayerData player, JsonObject p)
        {
            if (player == null)
                throw new InvalidOperationException("no player");
            int used;
            _reliefs.TryGetValue(player.uid, out used);
            if (used >= ReliefTimes || player.money >= BrokenMoney)
                throw new InvalidOperationException("no relief");
            _reliefs[player.uid] = used + 1;
            player.money += ReliefMoney;
            return Relief(player);
        }
    }
}
