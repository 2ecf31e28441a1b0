// Stands in for the game's server: the crazy room's tables, robots, rounds and award pot
// (game 1009), and the interface calls Rank.crazyBetRank and Room.sendMoney (a tip at a crazy table).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Runtime.CompilerServices;
using System.Threading;
using PbCRBJRoomMsgPara;

namespace GameServer
{
    /// <summary>
    /// The crazy room (game 1009, PbCRBJRoomMsgPara): login 43721, leave 43722, change 43723, the
    /// rest on 4372 by cmd (fetch 100, stand 103, sit down 104, heartbeat 106, bet 110, talk 111,
    /// player list 112); replies and the round's pushes go out on 4372. A table holds the real
    /// players and RobotCount robots that bet too. The round: countdown, start (4 hands of two
    /// cards dealt from a shuffled deck: area 0 the banker, 1-3 the players' areas), betting, end.
    /// Bet area (type t, param 1) wins when hand t beats the banker, (t, 2) when the banker wins;
    /// a push returns both. A win pays 1:1, 2:1 with a blackjack (21 in two cards). A share of
    /// every bet goes to the award pot; a winning blackjack on an area pays a share of the pot to
    /// the players who bet on it. Interface calls: Rank.crazyBetRank, Room.sendMoney (the tip).
    /// </summary>
    public class CrazyTable
    {
        public const int GameId = 1009;
        public const int IdGame = 4372, IdLogin = 43721, IdLogout = 43722, IdChange = 43723;

        // Round timing (seconds) and table make-up; tests may shorten them before a table starts.
        public static int CountdownSeconds = 3, DealSeconds = 2, BetSeconds = 10, SettleSeconds = 10;
        public static int RobotCount = 24;
        /// <summary>Per mille of each bet that goes to the pot, and of the pot a winning blackjack area pays out.</summary>
        public static int PotFeePerMille = 10, PotPayPerMille = 200;
        public static readonly List<int> BetMultiList = new List<int> { 1, 5, 10 };
        /// <summary>Cards the next deals take first, in order (area 0's two cards, then area 1's, ...).</summary>
        public static readonly List<int> StackedCards = new List<int>();

        private class Seat
        {
            public int Uid;
            public int SeatId;
            public long Money;
            public byte[] Strinfo;
            public bool Robot;
        }

        public readonly Table Table;
        private readonly Server _server;
        private readonly List<Seat> _seats = new List<Seat>();
        private BJ_GAME_STATE _status = BJ_GAME_STATE.BJ_GAME_WAIT;
        private int _startTime;
        private DateTime _phaseEnd;
        private int _serial;
        private int _firstDeal;
        private readonly List<List<int>> _hands = new List<List<int>>();
        /// <summary>Bets of this round: uid → money per area index (type-1)*2 + (param-1).</summary>
        private readonly Dictionary<int, long[]> _bets = new Dictionary<int, long[]>();
        private long _pot = 50000;
        private readonly List<List<int>> _wins = new List<List<int>>();
        private CBJPlayerPotWinInfo _maxWinner;
        private readonly Random _random = new Random();

        /// <summary>One server's crazy tables (by tid) and what each player bet there in all (uid → money, the rank).</summary>
        private class Room
        {
            public readonly Dictionary<int, CrazyTable> Tables = new Dictionary<int, CrazyTable>();
            public readonly Dictionary<int, long> BetTotals = new Dictionary<int, long>();
        }
        private static readonly ConditionalWeakTable<Server, Room> Rooms = new ConditionalWeakTable<Server, Room>();
        private static readonly Dictionary<int, string> RobotNames = new Dictionary<int, string>();
        private static int _nextTid = 10001;

        private CrazyTable(Server server, Table table)
        {
            _server = server;
            Table = table;
            for (int i = 0; i < RobotCount; i++)
            {
                int uid = 90001 + table.Tid * 100 + i;
                RobotNames[uid] = "Robot" + (i + 1);
                _seats.Add(new Seat { Uid = uid, SeatId = i + 1, Money = 500000, Robot = true, Strinfo = Info(uid, RobotNames[uid], 500000) });
            }
        }

        public static void Register(Server server)
        {
            Rooms.Add(server, new Room());
            server.TcpHandlers[IdLogin] = (srv, s, cmd, body) => Handle(srv, s, cmd, body);
            server.TcpHandlers[IdLogout] = (srv, s, cmd, body) => Handle(srv, s, cmd, body);
            server.TcpHandlers[IdChange] = (srv, s, cmd, body) => Handle(srv, s, cmd, body);
            server.TcpHandlers[IdGame] = (srv, s, cmd, body) => Handle(srv, s, cmd, body);
            server.HttpMethods["Rank.crazyBetRank"] = Rank;
            HttpHandler other;
            server.HttpMethods.TryGetValue("Room.sendMoney", out other);
            server.HttpMethods["Room.sendMoney"] = (srv, player, p) =>
                p["game_id"] != null && (int)p["game_id"] == GameId ? Tip(srv, player, p) : other != null ? other(srv, player, p) : throw new InvalidOperationException("no table");
            new Thread(() => Tick(server)) { IsBackground = true, Name = "GameServer.crazy" }.Start();
        }

        /// <summary>The crazy table of that tid (made on first use), or null if the hall has none.</summary>
        public static CrazyTable Of(Server server, int tid)
        {
            CrazyTable t;
            Dictionary<int, CrazyTable> Tables = Rooms.GetValue(server, s => new Room()).Tables;
            if (!Tables.TryGetValue(tid, out t))
            {
                Table table;
                if (!server.State.Tables.TryGetValue(tid, out table) || table.GameId != GameId)
                {
                    return null;
                }
                t = new CrazyTable(server, table);
                Tables[tid] = t;
            }
            return t;
        }

        private static CrazyTable TableOf(Server server, int uid)
        {
            return Rooms.GetValue(server, s => new Room()).Tables.Values.FirstOrDefault(t => t.SeatOf(uid) != null);
        }

        private Seat SeatOf(int uid)
        {
            return _seats.FirstOrDefault(x => x.Uid == uid);
        }

        private static byte[] Info(int uid, string name, long money)
        {
            return Encoding.UTF8.GetBytes(JsonSerializer.Serialize(new Dictionary<string, object>
            {
                { "UserID", uid }, { "NickName", name }, { "msex", uid % 2 }, { "micon", "" }, { "money", money }, { "level", 1 },
            }));
        }

        private static void Handle(Server server, Session s, int wireCmd, byte[] body)
        {
            BJRoomReqProtocol req = Server.Decode<BJRoomReqProtocol>(body);
            BJRoomRespProtocol resp = new BJRoomRespProtocol { room_resp_data = new BJRoomRespMsg() };
            lock (server.State.Lock)
            {
                CrazyTable t = TableOf(server, s.Uid);
                if (wireCmd == IdLogin)
                {
                    resp.cmd = (int)BJ_INTER_MSGID.BJ_MSGID_BJSVR_ENTER_ROOM;
                    resp.room_resp_data.login_room_resp = Login(server, s.Uid, req.room_req_data.login_room_req);
                }
                else if (wireCmd == IdLogout)
                {
                    resp.cmd = (int)BJ_INTER_MSGID.BJ_MSGID_BJSVR_LEAVE_ROOM;
                    resp.room_resp_data.logout_room_resp = new BJRespParaLogoutRoom();
                    if (t != null)
                    {
                        t.Leave(s.Uid, 0);
                    }
                }
                else if (wireCmd == IdChange)
                {
                    resp.cmd = (int)BJ_INTER_MSGID.BJ_MSGID_BJSVR_SWITCH_TABLE;
                    resp.room_resp_data.change_room_resp = Change(server, s.Uid, t);
                }
                else
                {
                    resp.cmd = req.cmd;
                    if (t == null && req.cmd != (int)BJ_INTER_MSGID.BJ_MSGID_BJSVR_FETCH_ROOM)
                    {
                        resp.result = 1;
                    }
                    else
                    {
                        Game(server, s.Uid, t, req, resp.room_resp_data);
                    }
                }
            }
            s.Send(IdGame, resp);
        }

        private static BJRespParaLoginRoom Login(Server server, int uid, BJReqParaLoginRoom req)
        {
            BJRespParaLoginRoom resp = new BJRespParaLoginRoom();
            PlayerData player = server.State.Player(uid);
            CrazyTable t = req == null ? null : Of(server, req.tid);
            if (req == null || req.game_id != GameId || player == null || t == null)
            {
                resp.result = 2;
                return resp;
            }
            if (player.money < t.Table.Room.EntryFee)
            {
                resp.result = 7;
                return resp;
            }
            CrazyTable old = TableOf(server, uid);
            if (old != null && old != t)
            {
                old.Leave(uid, 0);
            }
            t.Sit(player, req.strinfo);
            resp.table_data = t.TableData();
            resp.game_config = t.Config();
            resp.wins_log_list = t.WinsLog();
            resp.max_winner_log = t._maxWinner;
            return resp;
        }

        /// <summary>To another table of the same room (a new one if every other is full).</summary>
        private static BJRespParaChangeRoom Change(Server server, int uid, CrazyTable from)
        {
            BJRespParaChangeRoom resp = new BJRespParaChangeRoom();
            PlayerData player = server.State.Player(uid);
            if (from == null || player == null)
            {
                resp.result = 31;
                return resp;
            }
            Table next = server.State.Tables.Values.FirstOrDefault(x => x != from.Table && x.GameId == GameId && x.Room == from.Table.Room && x.Players.Count < x.Room.Seats);
            if (next == null)
            {
                next = new Table { Tid = _nextTid++, GameId = GameId, Room = from.Table.Room };
                server.State.Tables[next.Tid] = next;
            }
            byte[] strinfo = from.SeatOf(uid).Strinfo;
            from.Leave(uid, 0);
            CrazyTable to = Of(server, next.Tid);
            to.Sit(player, strinfo);
            resp.table_data = to.TableData();
            resp.wins_log_list = to.WinsLog();
            resp.max_winner_log = to._maxWinner;
            return resp;
        }

        private static void Game(Server server, int uid, CrazyTable t, BJRoomReqProtocol req, BJRoomRespMsg resp)
        {
            switch ((BJ_INTER_MSGID)req.cmd)
            {
                case BJ_INTER_MSGID.BJ_MSGID_BJSVR_FETCH_ROOM:
                    resp.fetch_room_resp = new BJRespParaFetchRoom { is_in_table = t != null };
                    if (t != null)
                    {
                        resp.fetch_room_resp.table_data = t.TableData();
                        resp.fetch_room_resp.game_config = t.Config();
                        resp.fetch_room_resp.wins_log_list = t.WinsLog();
                        resp.fetch_room_resp.max_winner_log = t._maxWinner;
                    }
                    break;
                case BJ_INTER_MSGID.BJ_MSGID_BJSVR_STAND:
                    resp.stand_resp = new BJRespParaStand();
                    break;
                case BJ_INTER_MSGID.BJ_MSGID_BJSVR_SITDOWN:
                    resp.sitdown_resp = new BJRespParaSitDown();
                    break;
                case BJ_INTER_MSGID.BJ_MSGID_BJSVR_HEARTBEAT:
                    resp.user_heartbeat_resp = new BJRespParaUserHeartBeat { now_time = Now() };
                    break;
                case BJ_INTER_MSGID.BJ_MSGID_BJSVR_USER_OPR:
                    BJReqParaUserOpr opr = req.room_req_data.user_opr_req;
                    resp.user_opr_resp = new BJRespParaUserOpr { opr_type = opr.opr_type, opr_param = opr.opr_param, opr_money = opr.opr_money };
                    resp.user_opr_resp.error_code = t.Bet(t.SeatOf(uid), opr.opr_type, opr.opr_param, opr.opr_money);
                    if (resp.user_opr_resp.error_code == 0)
                    {
                        PlayerData player = server.State.Player(uid);
                        player.money = t.SeatOf(uid).Money;
                        CBJPlayerOprInfo info = new CBJPlayerOprInfo { uid = uid, opr_type = opr.opr_type, opr_param = opr.opr_param, opr_money = opr.opr_money };
                        t.PushOpr(new List<CBJPlayerOprInfo> { info });
                    }
                    break;
                case BJ_INTER_MSGID.BJ_MSGID_BJSVR_TALK:
                    BJReqParaTalkOnTable talk = req.room_req_data.chat_on_table_req;
                    resp.chat_on_table_resp = new BJRespParaTalkOnTable();
                    BJNotifyParaTalkOnTable said = new BJNotifyParaTalkOnTable { tid = t.Table.Tid, room_id = t.Table.Room.ID, src_uid = uid, dst_uid = talk.dst_uid, chat_type = talk.chat_type, chat_id = talk.chat_id, chat_message = talk.chat_message };
                    t.Push(BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_PLAYER_TALK, d => d.player_chat_data = said);
                    break;
                case BJ_INTER_MSGID.BJ_MSGID_BJSVR_PLAYER_INFO:
                    int offset = req.room_req_data.player_info_req != null ? req.room_req_data.player_info_req.offset : 0;
                    resp.player_info_resp = new BJRespParaPlayerInfo { player_count = t._seats.Count };
                    foreach (Seat x in t._seats.Where(x => x.SeatId >= offset).OrderBy(x => x.SeatId).Take(20))
                    {
                        resp.player_info_resp.player_list.Add(t.PlayerInfo(x));
                    }
                    break;
            }
        }

        private void Sit(PlayerData player, byte[] strinfo)
        {
            Seat seat = SeatOf(player.uid);
            if (seat == null)
            {
                int id = 0;
                while (_seats.Any(x => x.SeatId == id))
                {
                    id++;
                }
                seat = new Seat { Uid = player.uid, SeatId = id };
                _seats.Add(seat);
                Table.Players.Add(player.uid);
            }
            seat.Money = player.money;
            seat.Strinfo = strinfo ?? Info(player.uid, player.name, player.money);
            Push(BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_PLAYER_ENTER, d => d.player_enter_data = new BJNotifyParaPlayerEnter { uid = player.uid, table_data = TableData() }, player.uid);
            if (_status == BJ_GAME_STATE.BJ_GAME_WAIT)
            {
                StartCountdown();
            }
        }

        /// <summary>The player leaves (reason 0) or is put out of (BJ_PLAYER_LEAVE_REASON) whatever crazy table they sit at.</summary>
        public static void Leave(Server server, int uid, int reason = 0)
        {
            CrazyTable t = TableOf(server, uid);
            if (t != null)
            {
                t.Leave(uid, reason);
            }
        }

        private void Leave(int uid, int reason)
        {
            Seat seat = SeatOf(uid);
            if (seat == null)
            {
                return;
            }
            _seats.Remove(seat);
            // The leaver hears it too (a player put out learns why).
            Push(BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_PLAYER_LEAVE, d => d.player_exit_data = new BJNotifyParaPlayerExit { uid = uid, reason = reason, table_data = TableData() });
            Table.Players.Remove(uid);
            if (!Table.Players.Any())
            {
                // A table with no one left waits; the next player starts a fresh round.
                _status = BJ_GAME_STATE.BJ_GAME_WAIT;
                _hands.Clear();
                _bets.Clear();
            }
        }

        /// <summary>0, or the EBJackCrazyBetResult the client shows: 1 state, 2 limit, 3 area, 4 money.</summary>
        private int Bet(Seat seat, int type, int param, long money)
        {
            if (_status != BJ_GAME_STATE.BJ_GAME_USER_OPR || seat == null)
            {
                return 1;
            }
            if (type < 1 || type > 3 || param < 1 || param > 2 || money <= 0)
            {
                return 3;
            }
            long[] bets;
            if (!_bets.TryGetValue(seat.Uid, out bets))
            {
                bets = new long[6];
                _bets[seat.Uid] = bets;
            }
            if (bets.Sum() + money > Table.Room.MaxJumpGold)
            {
                return 2;
            }
            if (money > seat.Money)
            {
                return 4;
            }
            bets[(type - 1) * 2 + (param - 1)] += money;
            seat.Money -= money;
            Dictionary<int, long> totals = Rooms.GetValue(_server, s => new Room()).BetTotals;
            long total;
            totals.TryGetValue(seat.Uid, out total);
            totals[seat.Uid] = total + money;
            return 0;
        }

        //==================== the round ====================

        private static int Now()
        {
            return (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        }

        private static void Tick(Server server)
        {
            while (true)
            {
                Thread.Sleep(200);
                lock (server.State.Lock)
                {
                    foreach (CrazyTable t in Rooms.GetValue(server, s => new Room()).Tables.Values.ToList())
                    {
                        t.Step();
                    }
                }
            }
        }

        private void Step()
        {
            if (_status == BJ_GAME_STATE.BJ_GAME_USER_OPR)
            {
                RobotBets();
            }
            if (_status == BJ_GAME_STATE.BJ_GAME_WAIT || DateTime.UtcNow < _phaseEnd)
            {
                return;
            }
            switch (_status)
            {
                case BJ_GAME_STATE.BJ_GAME_COUNTDOWN: Deal(); break;
                case BJ_GAME_STATE.BJ_GAME_CARD_DEAL: OpenBets(); break;
                case BJ_GAME_STATE.BJ_GAME_USER_OPR: End(); break;
                case BJ_GAME_STATE.BJ_GAME_SETTLE: StartCountdown(); break;
            }
        }

        private void Phase(BJ_GAME_STATE status, int seconds)
        {
            _status = status;
            _startTime = Now();
            _phaseEnd = DateTime.UtcNow.AddSeconds(seconds);
        }

        private void StartCountdown()
        {
            if (!Table.Players.Any())
            {
                _status = BJ_GAME_STATE.BJ_GAME_WAIT;
                return;
            }
            _hands.Clear();
            _bets.Clear();
            Phase(BJ_GAME_STATE.BJ_GAME_COUNTDOWN, CountdownSeconds);
            Push(BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_GAME_START_COUNTDOWN, d => d.game_start_count_down_data = new BJNotifyParaCountDown { start_count_down_time = _startTime });
        }

        private void Deal()
        {
            List<int> deck = new List<int>();
            for (int suit = 0; suit < 4; suit++)
            {
                for (int rank = 2; rank <= 14; rank++)
                {
                    deck.Add(suit << 4 | rank);
                }
            }
            _serial++;
            _firstDeal = _random.Next(4);
            for (int area = 0; area < 4; area++)
            {
                List<int> hand = new List<int>();
                for (int k = 0; k < 2; k++)
                {
                    int i = StackedCards.Count > 0 ? Math.Max(0, deck.IndexOf(StackedCards[0])) : _random.Next(deck.Count);
                    if (StackedCards.Count > 0)
                    {
                        StackedCards.RemoveAt(0);
                    }
                    hand.Add(deck[i]);
                    deck.RemoveAt(i);
                }
                _hands.Add(hand);
            }
            Phase(BJ_GAME_STATE.BJ_GAME_CARD_DEAL, DealSeconds);
            Push(BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_GAME_START, d => d.game_start_data = new BJNotifyParaGameStart { ticket = Table.Room.TaxGold, start_count_down_time = _startTime, table_data = TableData() });
        }

        private void OpenBets()
        {
            Phase(BJ_GAME_STATE.BJ_GAME_USER_OPR, BetSeconds);
            Push(BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_PLAYER_NEED_OPR, d => d.player_need_opr_data = new BJNotifyParaPlayerNeedOpr { start_count_down_time = _startTime });
        }

        /// <summary>Each tick a robot bets one chip on a random area now and then.</summary>
        private void RobotBets()
        {
            List<CBJPlayerOprInfo> oprs = new List<CBJPlayerOprInfo>();
            foreach (Seat robot in _seats.Where(x => x.Robot))
            {
                if (_random.Next(25) != 0)
                {
                    continue;
                }
                int type = _random.Next(1, 4), param = _random.Next(1, 3);
                long money = BetMultiList[_random.Next(BetMultiList.Count)] * Table.Room.TaxGold;
                if (Bet(robot, type, param, money) == 0)
                {
                    oprs.Add(new CBJPlayerOprInfo { uid = robot.Uid, opr_type = type, opr_param = param, opr_money = money });
                }
            }
            if (oprs.Count > 0)
            {
                PushOpr(oprs);
            }
        }

        private void PushOpr(List<CBJPlayerOprInfo> oprs)
        {
            BJNotifyParaPlayerOpr n = new BJNotifyParaPlayerOpr();
            n.player_bet_array.AddRange(oprs);
            n.bet_area_array.AddRange(Areas(null));
            Push(BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_PLAYER_OPR, d => d.player_opr_data = n);
        }

        /// <summary>Hand value: aces 11, lowered to 1 while over 21; J, Q, K count 10.</summary>
        public static int Points(List<int> hand)
        {
            int points = 0, aces = 0;
            foreach (int card in hand)
            {
                int rank = card & 0x0F;
                if (rank == 14 || rank == 1)
                {
                    aces++;
                    points += 11;
                }
                else
                {
                    points += Math.Min(rank, 10);
                }
            }
            for (; aces > 0 && points > 21; aces--)
            {
                points -= 10;
            }
            return points;
        }

        /// <summary>1 when the player's hand wins, -1 when the banker's does, 0 for a push.</summary>
        public static int Compare(List<int> player, List<int> banker)
        {
            int p = Points(player), b = Points(banker);
            if (p == b && p == 21)
            {
                p = BlackJackType(player);
                b = BlackJackType(banker);
            }
            return p == b ? 0 : p > b ? 1 : -1;
        }

        /// <summary>Ranks two 21s as the client's table does: 0 without the card 11, 2 for a spade pair, else 1.</summary>
        private static int BlackJackType(List<int> hand)
        {
            if (!hand.Contains(11))
            {
                return 0;
            }
            return (hand[0] >> 4) == 3 && (hand[1] >> 4) == 3 ? 2 : 1;
        }

        /// <summary>The six areas: totals of the round's bets, and after the end each area's multiple.</summary>
        private List<CBJBetInfo> Areas(int[] multiples)
        {
            List<CBJBetInfo> areas = new List<CBJBetInfo>();
            for (int i = 0; i < 6; i++)
            {
                CBJBetInfo a = new CBJBetInfo { bet_type = i / 2 + 1, bet_param = i % 2 + 1, bet_money = _bets.Values.Sum(b => b[i]) };
                if (multiples != null)
                {
                    a.bet_multiple = multiples[i];
                    a.bet_win_money = a.bet_money * multiples[i];
                }
                areas.Add(a);
            }
            return areas;
        }

        private void End()
        {
            int[] multiples = new int[6];
            bool[] potAreas = new bool[6];
            for (int type = 1; type <= 3; type++)
            {
                int result = Compare(_hands[type], _hands[0]);
                if (result == 0)
                {
                    continue;
                }
                int win = (type - 1) * 2 + (result > 0 ? 0 : 1);
                bool blackjack = Points(_hands[result > 0 ? type : 0]) == 21;
                multiples[win] = blackjack ? 2 : 1;
                multiples[win ^ 1] = -1;
                potAreas[win] = blackjack && result > 0;
            }
            Phase(BJ_GAME_STATE.BJ_GAME_SETTLE, SettleSeconds);

            BJNotifyParaGameEnd end = new BJNotifyParaGameEnd { total_pot_money_before = _pot };
            long fees = _bets.Values.Sum(b => b.Sum()) * PotFeePerMille / 1000;
            long potPay = potAreas.Any(x => x) ? _pot * PotPayPerMille / 1000 : 0;
            long potBets = _bets.Values.Sum(b => Enumerable.Range(0, 6).Where(i => potAreas[i]).Sum(i => b[i]));
            foreach (KeyValuePair<int, long[]> pair in _bets)
            {
                long[] bets = pair.Value;
                CBJPlayerResInfo res = new CBJPlayerResInfo { uid = pair.Key, bet_total_money = bets.Sum() };
                long back = 0;
                for (int i = 0; i < 6; i++)
                {
                    if (bets[i] == 0)
                    {
                        continue;
                    }
                    long won = multiples[i] < 0 ? -bets[i] : bets[i] * multiples[i];
                    res.bet_array.Add(new CBJBetInfo { bet_type = i / 2 + 1, bet_param = i % 2 + 1, bet_money = bets[i], bet_win_money = won, bet_multiple = multiples[i] });
                    res.bet_turn_money += won;
                    back += multiples[i] < 0 ? 0 : bets[i] + won;
                }
                res.fee_pot_money = res.bet_total_money * PotFeePerMille / 1000;
                long myPotBets = Enumerable.Range(0, 6).Where(i => potAreas[i]).Sum(i => bets[i]);
                res.win_pot_money = potBets > 0 ? potPay * myPotBets / potBets : 0;
                res.turn_money = res.bet_turn_money - res.fee_pot_money + res.win_pot_money;
                Seat seat = SeatOf(pair.Key);
                PlayerData player = _server.State.Player(pair.Key);
                long money = (seat != null ? seat.Money : player != null ? player.money : 0) + back - res.fee_pot_money + res.win_pot_money;
                if (seat != null)
                {
                    seat.Money = money;
                }
                if (player != null)
                {
                    player.money = money;
                }
                res.money = money;
                end.players_res.Add(res);
                if (res.win_pot_money > 0)
                {
                    end.pot_win_array.Add(new CBJPlayerPotWinInfo { uid = pair.Key, money = money, win_pot_money = res.win_pot_money, strinfo = seat != null ? seat.Strinfo : null });
                }
            }
            _pot += fees - potPay;
            end.table_pot_total_money = _pot;
            end.table_bet_total_money = _bets.Values.Sum(b => b.Sum());
            for (int area = 0; area < 4; area++)
            {
                CBJCardsInfo cards = new CBJCardsInfo { card_area = area, card_point = Points(_hands[area]) };
                cards.card_char_array.AddRange(_hands[area]);
                end.cards_array.Add(cards);
            }
            end.bet_area_array.AddRange(Areas(multiples));
            // The trend: per player area its multiple, signed by who won (as the client records it).
            _wins.Add(Enumerable.Range(0, 3).Select(type => multiples[type * 2 + 1] * -1).ToList());
            if (_wins.Count > 10)
            {
                _wins.RemoveAt(0);
            }
            CBJPlayerPotWinInfo top = end.pot_win_array.OrderByDescending(x => x.win_pot_money).FirstOrDefault();
            if (top != null)
            {
                _maxWinner = top;
            }
            Push(BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_GAME_END, d => d.game_end_data = end);
        }

        //==================== messages ====================

        private CBJPlayerInfo PlayerInfo(Seat x)
        {
            long[] bets;
            _bets.TryGetValue(x.Uid, out bets);
            CBJPlayerInfo p = new CBJPlayerInfo
            {
                uid = x.Uid, seat_id = x.SeatId, money = x.Money, strinfo = x.Strinfo,
                status = bets != null ? BJ_PLAYER_STATE.BJ_PLAYER_IN_GAME_NORMAL : BJ_PLAYER_STATE.BJ_PLAYER_NOT_IN_GAME,
                bet_total_money = bets != null ? bets.Sum() : 0,
            };
            return p;
        }

        private CBJTableData TableData()
        {
            CBJTableData d = new CBJTableData
            {
                game_id = GameId, game_serid = _serial, tid = Table.Tid, status = _status, start_count_down_time = _startTime,
                first_deal_card_index = _firstDeal, table_pot_total_money = _pot, table_bet_total_money = _bets.Values.Sum(b => b.Sum()),
                player_count = _seats.Count,
            };
            for (int area = 0; area < 4; area++)
            {
                CBJCardsInfo cards = new CBJCardsInfo { card_area = area };
                bool shown = _status == BJ_GAME_STATE.BJ_GAME_SETTLE && _hands.Count == 4;
                cards.card_char_array.AddRange(shown ? _hands[area] : new List<int> { 0, 0 });
                d.cards_array.Add(cards);
            }
            d.bet_area_array.AddRange(Areas(null));
            foreach (Seat x in _seats)
            {
                d.player_list.Add(PlayerInfo(x));
            }
            return d;
        }

        private CBJGameConfig Config()
        {
            RoomData room = Table.Room;
            CBJGameConfig c = new CBJGameConfig
            {
                game_id = GameId, room_level = room.SceneId, ticket = room.TaxGold, basic_score = room.TaxGold,
                game_start_count_down_time = CountdownSeconds, deal_card_count_down_time = DealSeconds, user_opr_count_down_time = BetSeconds,
                min_ante = room.EntryFee, max_bet = room.MaxJumpGold,
            };
            c.bet_multi_list.AddRange(BetMultiList);
            return c;
        }

        private CBJCardWinsList WinsLog()
        {
            CBJCardWinsList log = new CBJCardWinsList();
            foreach (List<int> w in _wins)
            {
                CBJCardWinsInfo info = new CBJCardWinsInfo();
                info.wins_array.AddRange(w);
                log.wins_list.Add(info);
            }
            return log;
        }

        /// <summary>A game notify (cmd 107) to every real player at the table but 'except'.</summary>
        private void Push(BJ_GAME_NOTIFY type, Action<BJNotifyGameNotifyDetail> fill, int except = 0)
        {
            BJNotifyGameNotify n = new BJNotifyGameNotify { notify_type = type, detail_data = new BJNotifyGameNotifyDetail() };
            fill(n.detail_data);
            BJRoomRespProtocol resp = new BJRoomRespProtocol { cmd = (int)BJ_INTER_MSGID.BJ_MSGID_BJSVR_GAME_NOTIFY, room_resp_data = new BJRoomRespMsg { game_notify = n } };
            foreach (int uid in Table.Players.ToList())
            {
                if (uid != except)
                {
                    _server.Push(uid, IdGame, resp);
                }
            }
        }

        //==================== interface calls ====================

        /// <summary>The 20 biggest bettors of the crazy room: the reply's data is the rank rows.</summary>
        private static object Rank(Server server, PlayerData player, JsonObject p)
        {
            return Rooms.GetValue(server, s => new Room()).BetTotals.OrderByDescending(x => x.Value).Take(20).Select(x =>
            {
                PlayerData who = server.State.Player(x.Key);
                string name = who != null ? who.name : RobotNames.TryGetValue(x.Key, out name) ? name : x.Key.ToString();
                return new Dictionary<string, object>
                {
                    { "mid", x.Key }, { "name", name }, { "msex", (x.Key % 2).ToString() }, { "micon", "" },
                    { "bet_money", x.Value }, { "level", who != null ? who.level : 1 },
                };
            }).ToList();
        }

        /// <summary>A tip for the dealer: the money goes, the table sees the tip and the new money.</summary>
        private static object Tip(Server server, PlayerData player, JsonObject p)
        {
            CrazyTable t = player != null ? TableOf(server, player.uid) : null;
            long money = p["money"] != null ? (long)p["money"] : 0;
            if (t == null || money <= 0 || money > player.money)
            {
                throw new InvalidOperationException("no tip");
            }
            Seat seat = t.SeatOf(player.uid);
            player.money -= money;
            seat.Money = player.money;
            t.Push(BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_MSG_ON_TABLE, d => d.table_msg_data = new BJNotifyParaMsgOnTable { tid = t.Table.Tid, src_uid = player.uid, type = 2, message = "{}" });
            t.Push(BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_USER_ATTR_CHANGE, d => d.user_attr_change_data = new BJNotifyParaUserAttrChange { uid = player.uid, turn_money = -money, money = player.money });
            return new Dictionary<string, object> { { "money", player.money } };
        }
    }
}
