// Stands in for the game's server: the normal (grab-banker) room's tables and rounds, and the
// interface calls Room.sendMoney (a tip at a normal table) and Tutorial.reward.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;
using PbBJRoomMsgPara;
using ProtoBuf;

namespace GameServer
{
    /// <summary>
    /// The normal (grab-banker) room, game 1006, as BJRoomProtocolHandler talks to it: login
    /// (4353), leave (4354), change table (4134) and the room channel (4369: fetch, heartbeat,
    /// banker bid, bet, card request, talk), every reply on 4369. A table's round runs by pushes
    /// (cmd 105): wait and start countdowns, two cards each (the first one hidden from the
    /// others), banker bidding, bets, card requests (all players at once), then the results.
    /// A lone player gets a robot partner, which plays by the book.
    /// </summary>
    public class NormalTable
    {
        public const int GameId = 1006;
        const int Seats = 5;
        const int RobotUidBase = 900000;

        /// <summary>Phase lengths in seconds (tests may shorten them).</summary>
        public static int WaitSeconds = 2, StartSeconds = 2, UpBankerSeconds = 10, BetSeconds = 10, CardSeconds = 15, EndSeconds = 16;
        /// <summary>Time the client's deal and grab-banker animations take before it shows the next countdown.</summary>
        public static double DealSeconds = 4, GrabSeconds = 2.5, RobotSeconds = 1;
        static readonly int[] UpBankerMultis = { 1, 2, 3, 4 };
        static readonly int[] BetMultis = { 1, 2, 3, 4, 5 };

        static readonly ConditionalWeakTable<Server, Dictionary<int, NormalTable>> s_games = new ConditionalWeakTable<Server, Dictionary<int, NormalTable>>();

        readonly Server _server;
        readonly Table _table;
        readonly CBJTableData _data = new CBJTableData();
        readonly CBJGameConfig _config = new CBJGameConfig();
        readonly List<Timer> _timers = new List<Timer>();
        readonly Random _random = new Random();
        List<int> _deck = new List<int>();
        int _phase;

        public static void Register(Server server)
        {
            server.TcpHandlers[ProctolId.ID_JOKER_LOGIN_ROOM] = Login;
            server.TcpHandlers[ProctolId.ID_JOKER_LOGOUT_ROOM] = Logout;
            server.TcpHandlers[ProctolId.ID_JOKER_CHANGE_ROOM] = Change;
            server.TcpHandlers[ProctolId.ID_JOKER_ROOM_MESSAGE] = Message;
            HttpHandler other;
            server.HttpMethods.TryGetValue("Room.sendMoney", out other);
            server.HttpMethods["Room.sendMoney"] = (srv, player, p) =>
                (int)p["game_id"] == GameId || other == null ? Tip(srv, player, p) : other(srv, player, p);
            server.HttpMethods["Tutorial.reward"] = TutorialReward;
        }

        NormalTable(Server server, Table table)
        {
            _server = server;
            _table = table;
            _data.game_mode = GameId;
            _data.room_id = table.Room.SceneId;
            _data.tid = table.Tid;
            _config.game_mode = GameId;
            _config.max_game_round = 1;
            _config.ticket = 0;
            _config.wait_count_down_time = WaitSeconds;
            _config.game_start_count_down_time = StartSeconds;
            _config.upbanker_count_down_time = (int)Math.Ceiling(DealSeconds + UpBankerSeconds);
            _config.bet_count_down_time = (int)Math.Ceiling(GrabSeconds + BetSeconds);
            _config.dealer_card_count_down_time = CardSeconds;
            _config.basic_score = table.Room.TaxGold;
            _config.upbanker_multi_list.AddRange(UpBankerMultis);
            _config.bet_multi_list.AddRange(BetMultis);
        }

        public CBJTableData Data { get { return _data; } }

        /// <summary>Cards dealt before the shuffled deck (tests set a round's hands so).</summary>
        public readonly List<int> StackedCards = new List<int>();

        static long Now()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        }

        // ---------------------------------------------------------------- requests

        static BJRoomRespProtocol Reply(int cmd, int result = 0)
        {
            return new BJRoomRespProtocol { cmd = cmd, result = result, room_resp_data = new BJRoomRespMsg() };
        }

        private static void Login(Server server, Session s, int cmd, byte[] body)
        {
            BJReqParaLoginRoom req = Server.Decode<BJRoomReqProtocol>(body).room_req_data?.login_room_req ?? new BJReqParaLoginRoom();
            BJRoomRespProtocol resp = Reply(101);
            BJRespParaLoginRoom login = resp.room_resp_data.login_room_resp = new BJRespParaLoginRoom();
            lock (server.State.Lock)
            {
                Table t;
                server.State.Tables.TryGetValue(req.tid, out t);
                PlayerData player = server.State.Player(s.Uid != 0 ? s.Uid : req.uid);
                NormalTable g = null, sitting = Sitting(server, player != null ? player.uid : 0);
                if (t == null || t.GameId != GameId || player == null || (sitting != null && sitting._table != t))
                {
                    login.result = 2;
                }
                else if (sitting == null && player.money < t.Room.EntryFee)
                {
                    login.result = 7;
                }
                else
                {
                    g = Game(server, t);
                    g.Sit(player, req.strinfo);
                    login.result = 0;
                    login.table_data = g.View(player.uid);
                    login.game_config = g._config;
                }
                s.Send(server.ReplyCmd(cmd), resp);
                if (g != null)
                {
                    g.Run();
                }
            }
        }

        private static void Logout(Server server, Session s, int cmd, byte[] body)
        {
            lock (server.State.Lock)
            {
                NormalTable g = Sitting(server, s.Uid);
                if (g != null)
                {
                    g.Leave(s.Uid, 0);
                }
                BJRoomRespProtocol resp = Reply(102);
                resp.room_resp_data.logout_room_resp = new BJRespParaLogoutRoom();
                s.Send(server.ReplyCmd(cmd), resp);
            }
        }

        /// <summary>To another table of the same room with a free seat (a new one if none).</summary>
        private static void Change(Server server, Session s, int cmd, byte[] body)
        {
            BJRoomRespProtocol resp = Reply(103);
            BJRespParaChangeRoom change = resp.room_resp_data.change_room_resp = new BJRespParaChangeRoom();
            lock (server.State.Lock)
            {
                NormalTable g = Sitting(server, s.Uid);
                PlayerData player = server.State.Player(s.Uid);
                if (g == null || player == null)
                {
                    change.result = 1;
                }
                else if (g.InRound(s.Uid))
                {
                    change.result = 2;
                }
                else
                {
                    byte[] strinfo = g.Seat(s.Uid).strinfo;
                    RoomData room = g._table.Room;
                    g.Leave(s.Uid, 0);
                    Table next = server.State.Tables.Values.FirstOrDefault(x => x.GameId == GameId && x.Room == room && x != g._table && x.Players.Count < room.Seats);
                    if (next == null)
                    {
                        next = server.State.FindTable(GameId, room.SceneId);
                        if (next == g._table || next.Players.Count >= room.Seats)
                        {
                            next = new Table { Tid = server.State.Tables.Keys.Max() + 1000, GameId = GameId, Room = room };
                            server.State.Tables[next.Tid] = next;
                        }
                    }
                    NormalTable ng = Game(server, next);
                    ng.Sit(player, strinfo);
                    change.result = 0;
                    change.table_data = ng.View(player.uid);
                    g = ng;
                }
                s.Send(server.ReplyCmd(cmd), resp);
                if (change.result == 0)
                {
                    g.Run();
                }
            }
        }

        private static void Message(Server server, Session s, int cmd, byte[] body)
        {
            BJRoomReqProtocol req = Server.Decode<BJRoomReqProtocol>(body);
            BJRoomReqMsg m = req.room_req_data ?? new BJRoomReqMsg();
            BJRoomRespProtocol resp = Reply(req.cmd);
            lock (server.State.Lock)
            {
                NormalTable g = Sitting(server, s.Uid);
                switch (req.cmd)
                {
                    case 100:
                        BJRespParaFetchRoom fetch = resp.room_resp_data.fetch_room_resp = new BJRespParaFetchRoom();
                        fetch.is_in_table = g != null;
                        if (g != null)
                        {
                            fetch.table_data = g.View(s.Uid);
                            fetch.game_config = g._config;
                        }
                        break;
                    case 104:
                        resp.room_resp_data.user_heartbeat_resp = new BJRespParaUserHeartBeat { now_time = (int)Now() };
                        break;
                    case 106:
                        resp.room_resp_data.upbanker_resp = new BJRespParaUpBanker();
                        resp.result = g != null && m.upbanker_req != null && g.Bid(s.Uid, m.upbanker_req.upbanker_multi) ? 0 : 1;
                        break;
                    case 107:
                        resp.room_resp_data.bet_resp = new BJRespParaBet();
                        resp.result = g != null && m.bet_req != null && g.Bet(s.Uid, m.bet_req.bet_multi) ? 0 : 1;
                        break;
                    case 108:
                        resp.room_resp_data.get_card_resp = new BJRespParaGetCard();
                        resp.result = g != null && m.get_card_req != null && g.Card(s.Uid, m.get_card_req.get_type == 1) ? 0 : 1;
                        break;
                    case 110:
                        resp.room_resp_data.chat_on_table_resp = new BJRespParaTalkOnTable();
                        if (g != null && m.chat_on_table_req != null)
                        {
                            g.Talk(s.Uid, m.chat_on_table_req);
                        }
                        else
                        {
                            resp.result = 1;
                        }
                        break;
                    default:
                        resp.result = 1;
                        break;
                }
                s.Send(server.ReplyCmd(cmd), resp);
            }
        }

        /// <summary>Room.sendMoney at a normal table: the tip leaves the tipper's coins; the table sees it.</summary>
        private static object Tip(Server server, PlayerData player, JsonObject p)
        {
            long money = (long)p["money"];
            NormalTable g = player != null ? Sitting(server, player.uid) : null;
            if (g == null || money <= 0 || player.money < money)
            {
                throw new InvalidOperationException("cannot tip");
            }
            player.money -= money;
            CBJPlayerInfo seat = g.Seat(player.uid);
            seat.money = player.money;
            g.Notify(BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_USER_ATTR_CHANGE, d => d.user_attr_change_data = new BJNotifyParaUserAttrChange { uid = player.uid, turn_money = -money, money = player.money });
            g.Notify(BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_MSG_ON_TABLE, d => d.table_msg_data = new BJNotifyParaMsgOnTable
            {
                tid = g._table.Tid, src_uid = player.uid, type = 2, message = JsonSerializer.Serialize(new Dictionary<string, object> { { "money", money } }),
            });
            return new Dictionary<string, object> { { "money", player.money } };
        }

        static readonly ConditionalWeakTable<PlayerData, StrongBox<int>> s_tutorialAsked = new ConditionalWeakTable<PlayerData, StrongBox<int>>();

        /// <summary>Tutorial.reward: 1000 coins the first time the player finishes the tutorial questions.</summary>
        private static object TutorialReward(Server server, PlayerData player, JsonObject p)
        {
            if (player == null)
            {
                throw new InvalidOperationException("not signed in");
            }
            int ctn = ++s_tutorialAsked.GetOrCreateValue(player).Value;
            long add = ctn == 1 ? 1000 : 0;
            player.money += add;
            return new Dictionary<string, object> { { "is_get_reward", add > 0 ? 1 : 0 }, { "ctn", ctn }, { "add_money", add }, { "money", player.money } };
        }

        // ---------------------------------------------------------------- seats

        static NormalTable Game(Server server, Table t)
        {
            Dictionary<int, NormalTable> games = s_games.GetOrCreateValue(server);
            NormalTable g;
            if (!games.TryGetValue(t.Tid, out g))
            {
                g = new NormalTable(server, t);
                games[t.Tid] = g;
            }
            return g;
        }

        public static NormalTable Sitting(Server server, int uid)
        {
            return s_games.GetOrCreateValue(server).Values.FirstOrDefault(g => g.Seat(uid) != null);
        }

        CBJPlayerInfo Seat(int uid)
        {
            return _data.player_list.FirstOrDefault(p => p.uid == uid);
        }

        IEnumerable<CBJPlayerInfo> InGame
        {
            get { return _data.player_list.Where(p => p.status != BJ_PLAYER_STATE.BJ_PLAYER_NOT_IN_GAME).OrderBy(p => p.seat_id); }
        }

        bool InRound(int uid)
        {
            CBJPlayerInfo p = Seat(uid);
            return p != null && p.status != BJ_PLAYER_STATE.BJ_PLAYER_NOT_IN_GAME && _data.status != BJ_GAME_STATE.BJ_GAME_WAIT
                && _data.status != BJ_GAME_STATE.BJ_GAME_COUNTDOWN && _data.status != BJ_GAME_STATE.BJ_GAME_SETTLE;
        }

        static bool IsRobot(int uid)
        {
            return uid >= RobotUidBase;
        }

        /// <summary>Seats the player (again, if already seated); a new table gets a robot partner first (see Run).</summary>
        void Sit(PlayerData player, byte[] strinfo)
        {
            if (_data.player_list.Count == 0)
            {
                AddRobot();
            }
            if (Seat(player.uid) == null)
            {
                Add(player.uid, player.money, strinfo);
            }
        }

        /// <summary>After the seat's reply: an idle table starts waiting for its round.</summary>
        void Run()
        {
            if (_data.status == BJ_GAME_STATE.BJ_GAME_WAIT && _timers.Count == 0)
            {
                StartWait();
            }
        }

        void AddRobot()
        {
            int uid = RobotUidBase + _table.Tid * 10 + Enumerable.Range(0, Seats).First(i => Seat(RobotUidBase + _table.Tid * 10 + i) == null);
            Add(uid, _table.Room.EntryFee * 20, Encoding.UTF8.GetBytes(JsonSerializer.Serialize(new Dictionary<string, object>
            {
                { "UserID", uid }, { "NickName", "Robot" + uid % 1000 }, { "msex", 1 }, { "micon", "" }, { "Exp", 0 },
                { "money", _table.Room.EntryFee * 20 }, { "level", 1 }, { "RoomID", _table.Room.SceneId },
            })));
        }

        CBJPlayerInfo Add(int uid, long money, byte[] strinfo)
        {
            int seat = Enumerable.Range(0, Seats).First(i => _data.player_list.All(x => x.seat_id != i));
            CBJPlayerInfo p = new CBJPlayerInfo { uid = uid, seat_id = seat, money = money, strinfo = strinfo };
            _data.player_list.Add(p);
            _data.player_count = _data.player_list.Count;
            if (!_table.Players.Contains(uid))
            {
                _table.Players.Add(uid);
            }
            Notify(BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_PLAYER_ENTER, d => d.player_enter_data = new BJNotifyParaPlayerEnter { uid = uid }, uid);
            return p;
        }

        /// <summary>
        /// Takes the player off the table (reason as BJ_PLAYER_LEAVE_REASON); a round that loses its
        /// banker or its last opponent stops; with no person left the table closes.
        /// </summary>
        public void Leave(int uid, int reason)
        {
            CBJPlayerInfo p = Seat(uid);
            if (p == null)
            {
                return;
            }
            bool wasBanker = uid == _data.banker_uid;
            _data.player_list.Remove(p);
            _data.player_count = _data.player_list.Count;
            _table.Players.Remove(uid);
            Notify(BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_PLAYER_LEAVE, d => d.player_exit_data = new BJNotifyParaPlayerExit { uid = uid, reason = reason });
            if (!_data.player_list.Any(x => !IsRobot(x.uid)))
            {
                Stop();
                foreach (CBJPlayerInfo robot in _data.player_list)
                {
                    _table.Players.Remove(robot.uid);
                }
                _data.player_list.Clear();
                _data.player_count = 0;
                _data.status = BJ_GAME_STATE.BJ_GAME_WAIT;
                s_games.GetOrCreateValue(_server).Remove(_table.Tid);
                return;
            }
            if (InRoundState() && (wasBanker || InGame.Count() < 2))
            {
                StartWait();
            }
        }

        bool InRoundState()
        {
            return _data.status != BJ_GAME_STATE.BJ_GAME_WAIT && _data.status != BJ_GAME_STATE.BJ_GAME_COUNTDOWN;
        }

        // ---------------------------------------------------------------- pushes

        /// <summary>The table as uid sees it: the others' first card stays hidden until the settlement.</summary>
        CBJTableData View(int uid)
        {
            CBJTableData t = Serializer.DeepClone(_data);
            if (_data.status != BJ_GAME_STATE.BJ_GAME_SETTLE)
            {
                foreach (CBJPlayerInfo p in t.player_list)
                {
                    if (p.uid != uid && p.card_char_array.Count > 0)
                    {
                        p.card_char_array[0] = 0;
                    }
                }
            }
            return t;
        }

        /// <summary>One game notify to every person at the table (but skip), the table data as each sees it where table data goes.</summary>
        void Notify(BJ_GAME_NOTIFY type, Action<BJNotifyGameNotifyDetail> fill, int skip = 0)
        {
            foreach (CBJPlayerInfo p in _data.player_list.ToList())
            {
                if (IsRobot(p.uid) || p.uid == skip)
                {
                    continue;
                }
                BJNotifyGameNotifyDetail d = new BJNotifyGameNotifyDetail();
                fill(d);
                CBJTableData view = View(p.uid);
                if (d.game_start_data != null) d.game_start_data.table_data = view;
                if (d.bet_end_data != null) d.bet_end_data.table_data = view;
                if (d.player_need_get_card_data != null) d.player_need_get_card_data.table_data = view;
                if (d.player_enter_data != null) d.player_enter_data.table_data = view;
                if (d.player_exit_data != null) d.player_exit_data.table_data = view;
                BJRoomRespProtocol push = Reply(105);
                push.room_resp_data.game_notify = new BJNotifyGameNotify { notify_type = type, detail_data = d };
                _server.Push(p.uid, ProctolId.ID_JOKER_ROOM_MESSAGE, push);
            }
        }

        void Talk(int uid, BJReqParaTalkOnTable req)
        {
            Notify(BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_PLAYER_TALK, d => d.player_chat_data = new BJNotifyParaTalkOnTable
            {
                tid = _table.Tid, room_id = _table.Room.SceneId, src_uid = uid, dst_uid = req.dst_uid,
                chat_type = req.chat_type, chat_id = req.chat_id, chat_message = req.chat_message,
            });
        }

        // ---------------------------------------------------------------- the round

        /// <summary>Runs action after that many seconds, unless the phase has moved on by then.</summary>
        void After(double seconds, Action action)
        {
            int phase = _phase;
            Timer timer = null;
            timer = new Timer(_ =>
            {
                lock (_server.State.Lock)
                {
                    _timers.Remove(timer);
                    if (phase == _phase)
                    {
                        action();
                    }
                }
            }, null, Timeout.Infinite, Timeout.Infinite);
            _timers.Add(timer);
            timer.Change((long)(seconds * 1000), Timeout.Infinite);
        }

        void Stop()
        {
            _phase++;
            foreach (Timer t in _timers)
            {
                t.Dispose();
            }
            _timers.Clear();
        }

        void Phase(BJ_GAME_STATE state)
        {
            Stop();
            _data.status = state;
            _data.start_count_down_time = (int)Now();
        }

        void StartWait()
        {
            Phase(BJ_GAME_STATE.BJ_GAME_WAIT);
            _data.banker_uid = 0;
            _data.banker_multi = 0;
            foreach (CBJPlayerInfo p in _data.player_list)
            {
                p.status = BJ_PLAYER_STATE.BJ_PLAYER_NOT_IN_GAME;
                p.is_not_need_card = false;
                p.is_upbanker = false;
                p.multi_upbanker = 0;
                p.multi_bet = 0;
                p.card_count = 0;
                p.card_char_array.Clear();
            }
            Notify(BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_WAIT_COUNTDOWN, d => d.wait_count_down_data = new BJNotifyParaCountDown { start_count_down_time = _data.start_count_down_time });
            After(WaitSeconds, () =>
            {
                if (_data.player_list.Count(p => p.money >= _table.Room.EntryFee) < 2 && _data.player_list.Count < Seats)
                {
                    AddRobot();
                }
                if (_data.player_list.Count(p => p.money >= _table.Room.EntryFee) >= 2)
                {
                    StartCountDown();
                }
                else
                {
                    StartWait();
                }
            });
        }

        void StartCountDown()
        {
            Phase(BJ_GAME_STATE.BJ_GAME_COUNTDOWN);
            Notify(BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_GAME_START_COUNTDOWN, d => d.game_start_count_down_data = new BJNotifyParaCountDown { start_count_down_time = _data.start_count_down_time });
            After(StartSeconds, StartGame);
        }

        /// <summary>Shuffled 52 cards; a card is (suit &lt;&lt; 4) | rank, rank 2..14 (ace 14), as the client decodes it.</summary>
        void Shuffle()
        {
            _deck = Enumerable.Range(0, 4).SelectMany(suit => Enumerable.Range(2, 13).Select(rank => (suit << 4) | rank)).OrderBy(_ => _random.Next()).ToList();
        }

        int Draw()
        {
            if (StackedCards.Count > 0)
            {
                int stacked = StackedCards[0];
                StackedCards.RemoveAt(0);
                return stacked;
            }
            int c = _deck[_deck.Count - 1];
            _deck.RemoveAt(_deck.Count - 1);
            return c;
        }

        void StartGame()
        {
            Phase(BJ_GAME_STATE.BJ_GAME_QIANGZHUANG);
            _data.round_index++;
            Shuffle();
            List<CBJPlayerInfo> players = _data.player_list.Where(p => p.money >= _table.Room.EntryFee).ToList();
            foreach (CBJPlayerInfo p in players)
            {
                p.status = BJ_PLAYER_STATE.BJ_PLAYER_IN_GAME_NORMAL;
                p.card_char_array.Add(Draw());
                p.card_char_array.Add(Draw());
                p.card_count = 2;
            }
            _data.first_need_card_seat = players[_random.Next(players.Count)].seat_id;
            _data.current_need_card_seat = _data.first_need_card_seat;
            Notify(BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_GAME_START, d => d.game_start_data = new BJNotifyParaGameStart { ticket = _config.ticket, start_count_down_time = _data.start_count_down_time });
            foreach (CBJPlayerInfo robot in players.Where(p => IsRobot(p.uid)))
            {
                int uid = robot.uid;
                After(DealSeconds + RobotSeconds, () => Bid(uid, UpBankerMultis[_random.Next(UpBankerMultis.Length)] * _random.Next(2)));
            }
            After(DealSeconds + UpBankerSeconds, EndBidding);
        }

        /// <summary>A banker bid: 0 (none) or one of the offered multiples, once per round.</summary>
        public bool Bid(int uid, int multi)
        {
            CBJPlayerInfo p = Seat(uid);
            if (_data.status != BJ_GAME_STATE.BJ_GAME_QIANGZHUANG || p == null || p.status == BJ_PLAYER_STATE.BJ_PLAYER_NOT_IN_GAME
                || p.is_upbanker || (multi != 0 && !UpBankerMultis.Contains(multi)))
            {
                return false;
            }
            p.is_upbanker = true;
            p.multi_upbanker = multi;
            Notify(BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_PLAYER_QIANGZHUANG, d => d.player_upbanker_data = new BJNotifyParaPlayerUpBanker { uid = uid, upbanker_multi = multi });
            if (InGame.All(x => x.is_upbanker))
            {
                EndBidding();
            }
            return true;
        }

        /// <summary>The banker: a random one of the highest bidders (of everyone when nobody bid).</summary>
        void EndBidding()
        {
            int best = InGame.Max(p => p.multi_upbanker);
            List<CBJPlayerInfo> top = InGame.Where(p => p.multi_upbanker == best).ToList();
            CBJPlayerInfo banker = top[_random.Next(top.Count)];
            Phase(BJ_GAME_STATE.BJ_GAME_XIAZHU);
            _data.banker_uid = banker.uid;
            _data.banker_multi = Math.Max(best, 1);
            Notify(BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_QIANGZHUANG_END, d => d.upbanker_end_data = new BJNotifyParaUpBankerEnd { banker_uid = banker.uid, banker_multi = _data.banker_multi });
            foreach (CBJPlayerInfo robot in InGame.Where(p => IsRobot(p.uid) && p.uid != banker.uid).ToList())
            {
                int uid = robot.uid;
                After(GrabSeconds + RobotSeconds, () => Bet(uid, BetMultis[0]));
            }
            After(GrabSeconds + BetSeconds, EndBets);
        }

        /// <summary>A bet of one of the offered multiples by a player in the round who is not the banker, once.</summary>
        bool Bet(int uid, int multi)
        {
            CBJPlayerInfo p = Seat(uid);
            if (_data.status != BJ_GAME_STATE.BJ_GAME_XIAZHU || p == null || p.status == BJ_PLAYER_STATE.BJ_PLAYER_NOT_IN_GAME
                || uid == _data.banker_uid || p.multi_bet != 0 || !BetMultis.Contains(multi))
            {
                return false;
            }
            p.multi_bet = multi;
            Notify(BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_PLAYER_XIAZHU, d => d.player_bet_data = new BJNotifyParaPlayerBet { uid = uid, bet_multi = multi });
            if (InGame.All(x => x.uid == _data.banker_uid || x.multi_bet != 0))
            {
                EndBets();
            }
            return true;
        }

        /// <summary>Who has not bet bets the lowest multiple; then everyone asks for cards at once.</summary>
        void EndBets()
        {
            foreach (CBJPlayerInfo p in InGame.Where(x => x.uid != _data.banker_uid && x.multi_bet == 0))
            {
                p.multi_bet = BetMultis[0];
            }
            Phase(BJ_GAME_STATE.BJ_GAME_CARD_PREPARE);
            Notify(BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_XIAZHU_END, d => d.bet_end_data = new BJNotifyParaBetEnd());
            After(1.5, StartCards);
        }

        void StartCards()
        {
            Phase(BJ_GAME_STATE.BJ_GAME_GIVECARD);
            foreach (CBJPlayerInfo p in InGame)
            {
                p.status = BJ_PLAYER_STATE.BJ_PLAYER_IN_GAME_NEEDCARD;
            }
            int first = _data.player_list.First(p => p.seat_id == _data.first_need_card_seat).uid;
            Notify(BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_PLAYER_NEEDREQCARD, d => d.player_need_get_card_data = new BJNotifyParaPlayerNeedGetCard { uid = first });
            foreach (CBJPlayerInfo robot in InGame.Where(p => IsRobot(p.uid)).ToList())
            {
                RobotCard(robot.uid);
            }
            After(CardSeconds, EndGame);
        }

        void RobotCard(int uid)
        {
            After(RobotSeconds, () =>
            {
                CBJPlayerInfo p = Seat(uid);
                if (p != null && Card(uid, ClassicalTable.Points(p.card_char_array) < 17) && !p.is_not_need_card)
                {
                    RobotCard(uid);
                }
            });
        }

        /// <summary>One more card (want) or none; over 21 the player is out; five cards end the asking.</summary>
        bool Card(int uid, bool want)
        {
            CBJPlayerInfo p = Seat(uid);
            if (_data.status != BJ_GAME_STATE.BJ_GAME_GIVECARD || p == null || p.status != BJ_PLAYER_STATE.BJ_PLAYER_IN_GAME_NEEDCARD || p.is_not_need_card)
            {
                return false;
            }
            int card = 0;
            if (want)
            {
                card = Draw();
                p.card_char_array.Add(card);
                p.card_count++;
            }
            p.is_not_need_card = !want || p.card_count >= 5 || ClassicalTable.Points(p.card_char_array) > 21;
            Notify(BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_GAME_GIVE_CARD, d => d.game_give_card = new BJNotifyParaGameGiveCard { uid = uid, is_give_card = want, new_card = card });
            if (ClassicalTable.Points(p.card_char_array) > 21)
            {
                p.status = BJ_PLAYER_STATE.BJ_PLAYER_IN_GAME_EXPLOSION;
                Notify(BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_PLAYER_OUT, d => d.player_out_end = new BJNotifyParaPlayerOut { uid = uid, out_type = 2 });
            }
            if (InGame.All(x => x.is_not_need_card))
            {
                After(0.5, EndGame);
            }
            return true;
        }

        /// <summary>
        /// A player against the banker: over 21 loses; else five cards win (unless the banker has
        /// five too); else the banker over 21 loses; else the higher total wins; equal is a draw.
        /// </summary>
        static int Compare(IList<int> player, IList<int> banker)
        {
            int pp = ClassicalTable.Points(player), bp = ClassicalTable.Points(banker);
            if (pp > 21) return -1;
            bool p5 = player.Count >= 5, b5 = banker.Count >= 5 && bp <= 21;
            if (p5 != b5) return p5 ? 1 : -1;
            if (bp > 21) return 1;
            return Math.Sign(pp - bp);
        }

        void EndGame()
        {
            CBJPlayerInfo banker = Seat(_data.banker_uid);
            List<CBJPlayerInfo> players = InGame.ToList();
            Phase(BJ_GAME_STATE.BJ_GAME_SETTLE);
            BJNotifyParaGameEnd end = new BJNotifyParaGameEnd();
            long bankerWin = 0;
            foreach (CBJPlayerInfo p in players.Where(x => x != banker))
            {
                long stake = (long)p.multi_bet * _table.Room.TaxGold * _data.banker_multi;
                long money = Compare(p.card_char_array, banker.card_char_array) * stake;
                money = Math.Max(money, -p.money);
                bankerWin -= money;
                end.players_res.Add(Result(p, money));
            }
            end.players_res.Add(Result(banker, Math.Max(bankerWin, -banker.money)));
            Notify(BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_GAME_END, d => d.game_end_data = end);
            After(EndSeconds, StartWait);
        }

        CBJPlayerResInfo Result(CBJPlayerInfo p, long money)
        {
            p.money += money;
            PlayerData player = _server.State.Player(p.uid);
            int exp = 0;
            if (player != null)
            {
                player.money = p.money;
                player.exp += 10;
                exp = player.exp;
            }
            return new CBJPlayerResInfo { uid = p.uid, money = (int)money, exp = exp, hidden_card = p.card_char_array[0] };
        }
    }
}
