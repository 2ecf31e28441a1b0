extern alias server;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;
using pocket.orange.com;
using UnityEngine;
using Xunit;
using Srv = server::GameServer;

using static Pocket.Tests.TestKit;

namespace Pocket.Tests
{
    public sealed class CrazyFixture : ServerFixture
    {
        public CrazyFixture() : base(delegate
        {
            // Short phases, so a round fits a test.
            Srv.CrazyTable.CountdownSeconds = 1;
            Srv.CrazyTable.DealSeconds = 1;
            Srv.CrazyTable.BetSeconds = 5;
            Srv.CrazyTable.SettleSeconds = 3;
        })
        {
        }
    }

    /// <summary>
    /// The crazy room as the program joins it: PocketHost's scenes, sign-in, the lobby's crazy
    /// mode and its first room, against the stand-in server's crazy table (24 robots sit and bet
    /// there). Cards are raw server values (suit &lt;&lt; 4 | rank, ace 14), stacked on the server
    /// where a job needs a certain result: area 0 is the banker, 1-3 the players' areas.
    /// </summary>
    public class CrazyRoomTests : IClassFixture<CrazyFixture>, IDisposable
    {
        const string Login = "UI Root/LoginSceneUI";
        const string Home = "UI Root/HomeSceneUI";
        const int Uid = 10001;
        private readonly CrazyFixture _fx;
        private readonly int _received;

        public CrazyRoomTests(CrazyFixture fx)
        {
            _fx = fx;
            TestKit.NewProcess();
            lock (fx.Server.State.Lock)
            {
                Srv.CrazyTable.Leave(fx.Server, Uid);
                Srv.CrazyTable.StackedCards.Clear();
                fx.Server.State.Player(Uid).money = 50000;
            }
            _received = fx.Server.Received.Count;
            PocketHost.Scenes.Boot(fx.Url);
            Assert.True(Pump(() => Listens(Login + "/LoginBtn"), 10), "no login screen");
        }

        public void Dispose()
        {
            Engine.Reset();
            SocketBase.Instance.Close();
        }

        static BJackCrazyModel Model
        {
            get { return DataReader.GetInstance().GetSignal<BJackCrazyModel>(); }
        }

        static BJackCrazyMediator Mediator
        {
            get { return UnityEngine.Object.FindObjectOfType<BJackCrazyMediator>(); }
        }

        static BJackCrazyMainView View
        {
            get { return Mediator.MainView; }
        }

        static BJackCrazyPlayerInfo Me
        {
            get { return Model != null && Model.TableData != null ? Model.GetPlayerInfo(Uid) : null; }
        }

        long ServerMoney()
        {
            lock (_fx.Server.State.Lock)
                return _fx.Server.State.Player(Uid).money;
        }

        int Sent(BJackCrazyCmdType cmd)
        {
            return _fx.Server.Received.Skip(_received).Count(r => r.Item2 == ProctolId.ID_BJACK_CRAZY_MODE_GAME
                && ProtoBuf.Serializer.Deserialize<PbCRBJRoomMsgPara.BJRoomReqProtocol>(new MemoryStream(r.Item3)).cmd == (int)cmd);
        }

        /// <summary>
        /// Stacks a round's hands for the next three deals, so the round the bet lands in has them
        /// even when a slow run misses the first round's betting.
        /// </summary>
        void Stack(params int[] cards)
        {
            lock (_fx.Server.State.Lock)
                for (int round = 0; round < 3; round++)
                    Srv.CrazyTable.StackedCards.AddRange(cards);
        }

        /// <summary>Sign-in, the crazy mode's room list, a click on the first room, the table.</summary>
        void Enter()
        {
            Assert.True(PocketHost.TextScreen.Type(Login + "/AccountInput", Uid.ToString()));
            Assert.True(PocketHost.TextScreen.Click(Login + "/LoginBtn"));
            Assert.True(Pump(() => Application.loadedLevelName == "HomeScene" && Listens(Home + "/CrazyModeBtn"), 30), "no lobby");
            Assert.True(PocketHost.TextScreen.Click(Home + "/CrazyModeBtn"));
            BJackCrazySelectRoomView rooms = null;
            Assert.True(Pump(() => (rooms = UnityEngine.Object.FindObjectOfType<BJackCrazySelectRoomView>()) != null
                && rooms.pvpMatchButtons[0].GetComponents<UIEventListener>().Any(l => l.onClick != null), 10), "no room list");
            Click(rooms.pvpMatchButtons[0]);
            Assert.True(Pump(() => Application.loadedLevelName == "BlackJackCrazyScene" && Mediator != null && Me != null, 20), "no table");
            // The views' Start (their click listeners) runs on the next frame.
            Engine.Frame();
        }

        /// <summary>Waits until the bet buttons of a round are open (its own first second on).</summary>
        void WaitBetting()
        {
            Assert.True(Pump(() => Model.TableData.status == BJackCrazyGameState.BJ_GAME_USER_OPR && View.ButtonBoxs[0].enabled, 20), "no betting");
        }

        void Bet(int area)
        {
            WaitBetting();
            long before = View.myCountList[area];
            Click(View.BetButtons[area]);
            Assert.True(Pump(() => View.myCountList[area] > before, 10), "bet not taken");
        }

        void WaitEnd()
        {
            Assert.True(Pump(() => Model.TableData.status == BJackCrazyGameState.BJ_GAME_SETTLE && Model.NotifyGameEndData != null, 20), "no round end");
        }

        void Menu(int item)
        {
            Click(View.BackBtn);
            GameObject entry = null;
            Assert.True(Pump(() => (entry = All(g => g.name == "Item" + item && g.transform.parent != null && g.transform.parent.name == "MenuUI").FirstOrDefault()) != null, 5), "no menu");
            Click(entry);
        }

        // Job: the crazy room's tile enters a table: the scene loads, the own head is slot 0, the robots sit there too.
        [Fact]
        public void EnterFromRoomTile()
        {
            Enter();
            Assert.Equal(0, Model.GetPlayerPosIndx(Me.seat_id));
            Assert.Equal(1009, Model.GameConfig.game_id);
            Assert.Equal(Srv.CrazyTable.RobotCount + 1, Model.TableData.player_list.Count);
            Assert.Equal(View.PlayerPosition.Length + 1, Mediator.HeadViews.Length);
            lock (_fx.Server.State.Lock)
                Assert.Contains(Uid, _fx.Server.State.TableOf(Uid).Players);
            Assert.Empty(All(g => g.name == "LoadingUI(Clone)"));
        }

        // Job: a chip button picks its amount and a bet area takes it: own and table totals show, the money goes.
        [Fact]
        public void ChooseAChipAndBetOnAnArea()
        {
            Enter();
            Click(View.SelectButtons[1]);
            Assert.True(View.SelectBtnEffectObjs[1].activeSelf);
            long chip = (long)Model.GameConfig.bet_multi_list[1] * Model.GameConfig.basic_score;
            long before = ServerMoney();
            Bet(2);
            Assert.Equal(chip.ToString(), View.MyCountLabs[2].text);
            Assert.True(long.Parse(View.AllCountLabs[2].text) >= chip);
            Assert.Equal(before - chip, ServerMoney());
            Assert.True(Pump(() => Me.money == ServerMoney(), 5));
        }

        // Job: the repeat button places last round's bets again, once.
        [Fact]
        public void RepeatLastRoundsBets()
        {
            Enter();
            Bet(3);
            long last = View.myCountList[3];
            WaitEnd();
            WaitBetting();
            Click(View.RecordBetButton);
            Click(View.RecordBetButton);
            Assert.True(Pump(() => View.myCountList[3] == last, 10), "not repeated");
            Assert.Equal(2, Sent(BJackCrazyCmdType.UserOpr));
        }

        // Job: the round settles: area 1 (20) beats the banker (19), area 2 (9) loses; the own win shows and pays.
        [Fact]
        public void TheRoundSettles()
        {
            Stack(0x09, 0x1A, 0x0A, 0x1B, 0x04, 0x15, 0x26, 0x37);
            Enter();
            Bet(0);
            long before = ServerMoney();
            long bet = View.myCountList[0];
            WaitEnd();
            Assert.True(Pump(() => Mediator.ResultView.victory.activeSelf, 5), "no win popup");
            Assert.True(View.EffectObjs[0].activeSelf);
            Assert.True(View.EffectObjs[3].activeSelf);
            Assert.Equal(before + 2 * bet - bet * Srv.CrazyTable.PotFeePerMille / 1000, ServerMoney());
            Assert.Equal(ServerMoney(), Me.money);
            Assert.Equal(ServerMoney(), GameInfo.Instance().money);
        }

        // Job: a blackjack on the own area pays from the award pot: the settle panel shows the share, the detail the pot.
        [Fact]
        public void AwardPotDetailAndPotSettle()
        {
            // The settle panel opens 8 s into the settlement, so this round's settlement is longer.
            Srv.CrazyTable.SettleSeconds = 12;
            try
            {
                PotSettles();
            }
            finally
            {
                Srv.CrazyTable.SettleSeconds = 3;
            }
        }

        void PotSettles()
        {
            Stack(0x09, 0x1A, 0x0E, 0x1B, 0x04, 0x15, 0x26, 0x37);
            Enter();
            Click(View.AwardPotView.BG);
            Assert.True(Pump(() => Mediator.AwardPotDetailView.gameObject.activeSelf, 5), "no pot detail");
            Assert.Equal(Model.TableData.table_pot_total_money.ToString("0000000"), Mediator.AwardPotDetailView.NumberLabel.text);
            Bet(0);
            WaitEnd();
            BJackCrazyPlayerPotWinInfo mine = Model.NotifyGameEndData.pot_win_array.Single(p => p.uid == Uid);
            Assert.True(mine.win_pot_money > 0);
            Assert.True(Pump(() => Mediator.AwardPotSettle != null && Mediator.AwardPotSettle.gameObject.activeSelf, 12), "no pot settle");
            Assert.Equal(mine.win_pot_money.ToString(), Mediator.AwardPotSettle.SelfAddLabel.text);
        }

        // Job: the rank list of the biggest bettors shows the own rank.
        [Fact]
        public void RankListWithOwnRank()
        {
            Enter();
            Bet(1);
            Click(View.OpenRankBtn);
            // The robots keep betting, so the expected rank is read from the server as the view shows one.
            Func<string> expected = () =>
            {
                List<Dictionary<string, object>> rows;
                lock (_fx.Server.State.Lock)
                    rows = (List<Dictionary<string, object>>)_fx.Server.HttpMethods["Rank.crazyBetRank"](_fx.Server, null, new JsonObject());
                int rank = rows.FindIndex(r => (int)r["mid"] == Uid) + 1;
                return rank > 0 ? string.Format(LauguageMgr.GetInstance().ShowText("00631_CrazyRankTips2"), rank) : null;
            };
            Assert.True(Pump(() => Mediator.RankView != null && Mediator.RankView.Tips2.text == expected(), 10), "no rank");
        }

        // Job: the trend chart shows each finished round's result per area.
        [Fact]
        public void TrendChartOfTheLastRounds()
        {
            Enter();
            WaitEnd();
            Click(View.OpenTrendChartBtn);
            Assert.True(Pump(() => Mediator.TrendView != null, 5), "no trend chart");
            List<BJackCrazyCardWinsInfo> rounds = Model.CardWinsList.wins_list;
            Transform last = Mediator.TrendView.Grid.transform.Find("Round" + rounds.Count);
            Assert.NotNull(last);
            for (int area = 0; area < 3; area++)
            {
                int m = rounds[rounds.Count - 1].wins_array[area];
                Assert.Equal(m > 0 ? "+" + m : m.ToString(), last.Find("Area" + (area + 1)).GetComponent<UILabel>().text);
            }
        }

        // Job: the all-players list pages through the table 20 at a time and counts everyone.
        [Fact]
        public void AllPlayersListPages()
        {
            Enter();
            Click(View.OpenAllUserBtn);
            string count = (Srv.CrazyTable.RobotCount + 1).ToString();
            Assert.True(Pump(() => Mediator.AllPlayerView.Tips2.text == count, 10), "no player list");
            Assert.Equal(2, Sent(BJackCrazyCmdType.GetAllPlayer));
        }

        // Job: the menu's exit leaves the table back to the lobby.
        [Fact]
        public void LeaveBackToTheLobby()
        {
            Enter();
            Menu(0);
            Assert.True(Pump(() => Application.loadedLevelName == "HomeScene", 10), "still at the table");
            Assert.True(Pump(() => { lock (_fx.Server.State.Lock) return _fx.Server.State.TableOf(Uid) == null; }, 10));
        }

        // Job: change table moves the player to another table of the room.
        [Fact]
        public void ChangeTable()
        {
            Enter();
            int oldTid = Model.TableData.tid;
            Menu(1);
            Assert.True(ConfirmDialog(), "no confirm");
            Assert.True(Pump(() => Model.TableData.tid != oldTid && Me != null, 10), "not moved");
            lock (_fx.Server.State.Lock)
                Assert.Equal(Model.TableData.tid, _fx.Server.State.TableOf(Uid).Tid);
        }

        // Job: the menu's rules item opens the rules panel.
        [Fact]
        public void RulesPanel()
        {
            Enter();
            Menu(2);
            Assert.True(Pump(() => Mediator.RuleView.gameObject.activeInHierarchy
                && Mediator.RuleView.Content.text.Contains(LauguageMgr.GetInstance().ShowText("00714_Rule")), 5), "no rules");
        }

        // Job: a chat line typed in the side bar goes to the table and shows as a bubble at the own head.
        [Fact]
        public void SendAndShowAChat()
        {
            Enter();
            Click(View.OpenChatBoxBtn);
            GameObject input = null;
            Assert.True(Pump(() => (input = All(g => g.name == "Input" && g.GetComponents<UIInput>().Length > 0).FirstOrDefault()) != null, 5), "no chat box");
            UIInput box = input.GetComponent<UIInput>();
            box.value = "hello crazy";
            box.Submit();
            Assert.True(Pump(() => All(g => g.name == "ChatBubble" && g.GetComponent<UILabel>().text == "hello crazy").Count == 1, 10), "no bubble");
            Assert.Equal(1, Sent(BJackCrazyCmdType.TalkOnTable));
        }

        // Job: tipping the dealer pays the base score; the table's money follows.
        [Fact]
        public void TipTheDealer()
        {
            Enter();
            long before = ServerMoney();
            Click(View.BankerView.goHeGuanRewardBtn);
            Assert.True(Pump(() => ServerMoney() == before - Model.GameConfig.basic_score, 10), "no tip");
            Assert.True(Pump(() => Me.money == ServerMoney() && GameInfo.Instance().money == ServerMoney(), 10));
        }

        /// <summary>A model whose table has the own player (uid 77) at seat ownSeat and a robot at seat 0.</summary>
        static BJackCrazyModel ModelAt(int ownSeat)
        {
            GameInfo.Instance().Uin = 77;
            BJackCrazyModel model = new BJackCrazyModel { PlayerModel = new PlayerModel { PlayerPocketInfo = new CPocketPlayerInfo() } };
            model.CardWinsList = new BJackCrazyCardWinsList { wins_list = new List<BJackCrazyCardWinsInfo>() };
            model.TableData = new BJackCrazyTableData
            {
                player_list = new List<BJackCrazyPlayerInfo>
                {
                    new BJackCrazyPlayerInfo { uid = 77, seat_id = ownSeat, money = 5000, strinfo = Encoding.UTF8.GetBytes("{\"UserID\":77}") },
                    new BJackCrazyPlayerInfo { uid = 78, seat_id = 0, strinfo = Encoding.UTF8.GetBytes("{\"UserID\":78}") },
                },
            };
            return model;
        }

        // Rules: the own seat is drawn at slot 0 and seat 0 takes the own seat's slot; seats past 9 share slot 9.
        [Fact]
        public void SeatToSlot()
        {
            BJackCrazyModel model = ModelAt(3);
            Assert.Equal(0, model.GetPlayerPosIndx(3));
            Assert.Equal(3, model.GetPlayerPosIndx(0));
            Assert.Equal(5, model.GetPlayerPosIndx(5));
            Assert.Equal(9, model.GetPlayerPosIndx(12));
            Assert.Equal(5000, GameInfo.Instance().money);
        }

        // Rules: bet area index (type-1)*2 + (param-1), the same for the model's totals and the view's labels.
        [Fact]
        public void BetAreaIndex()
        {
            Enter();
            Bet(5);
            BJackCrazyBetInfo area = Model.GetTotalBetInArea(5);
            Assert.Equal(3, area.bet_type);
            Assert.Equal(2, area.bet_param);
            Assert.Equal(View.myCountList[5], View.myCountList.Sum());
        }

        // Rules: outside the bet phase a bet sends nothing; a bet over max_bet is refused with the limit toast.
        [Fact]
        public void BetGating()
        {
            Enter();
            Assert.True(Pump(() => Model.TableData.status == BJackCrazyGameState.BJ_GAME_COUNTDOWN || Model.TableData.status == BJackCrazyGameState.BJ_GAME_CARD_DEAL, 20), "no countdown");
            Click(View.BetButtons[0]);
            Engine.Frame();
            Assert.Equal(0, Sent(BJackCrazyCmdType.UserOpr));

            WaitBetting();
            NetHelperOf().RequestUserOperate(1, 1, Model.GameConfig.max_bet + 1);
            string toast = string.Format(LauguageMgr.GetInstance().ShowText("00700_BetLimitMax"), Model.GameConfig.max_bet);
            Assert.True(Pump(() => PocketHost.TextScreen.Tree(null).Contains(toast), 10), "no limit toast");
            Assert.Equal(0, View.myCountList.Sum());
        }

        static BJackCrazyNetHelper NetHelperOf()
        {
            return ProtocolManager.Instance().GetProtocol<BJackCrazyNetHelper>();
        }

        // Rules: coins to chips on the desk: ≥ multi[2]×base → 2 + coin/(multi[2]×base), ≥ multi[1]×base → 1 + coin/(multi[1]×base), else 1, at most 20.
        [Fact]
        public void CoinToChips()
        {
            Enter();
            Assert.True(Pump(() => Model.TableData.status == BJackCrazyGameState.BJ_GAME_COUNTDOWN, 20), "no countdown");
            int b = Model.GameConfig.basic_score;
            List<int> m = Model.GameConfig.bet_multi_list;
            long[] coins = { m[0] * b, m[1] * b + 1, m[2] * b * 2 + 1, m[2] * b * 40 };
            int[] chips = { 1, 2, 4, 20 };
            Model.TableData.bet_area_array = coins.Select((c, i) => new BJackCrazyBetInfo { bet_type = i / 2 + 1, bet_param = i % 2 + 1, bet_money = c }).ToList();
            Mediator.UpdateDeskChips();
            for (int i = 0; i < coins.Length; i++)
                Assert.Equal(chips[i], View.ChipsRoot[i].GetComponentsInChildren<BJackClassicalChip>().Length);
        }

        // Rules: game end: pot winners sorted by win (with strinfo first on a tie), the top one kept; history signed by area and kept to 10.
        [Fact]
        public void UpdateGameEndDataSortsAndKeepsHistory()
        {
            BJackCrazyModel model = ModelAt(3);
            for (int i = 0; i < 10; i++)
                model.CardWinsList.wins_list.Add(new BJackCrazyCardWinsInfo { wins_array = new List<int> { i, 0, 0 } });
            BJackCrazyPlayerPotWinInfo robot = new BJackCrazyPlayerPotWinInfo { uid = 1, win_pot_money = 300 };
            BJackCrazyPlayerPotWinInfo person = new BJackCrazyPlayerPotWinInfo { uid = 2, win_pot_money = 300, strinfo = Encoding.UTF8.GetBytes("{}") };
            BJackCrazyPlayerPotWinInfo top = new BJackCrazyPlayerPotWinInfo { uid = 3, win_pot_money = 900 };
            BJackCrazyNotifyParaGameEnd end = new BJackCrazyNotifyParaGameEnd
            {
                table_pot_total_money = 12345,
                players_res = new List<BJackCrazyPlayerResInfo> { new BJackCrazyPlayerResInfo { uid = 77, money = 777 } },
                pot_win_array = new List<BJackCrazyPlayerPotWinInfo> { robot, person, top },
                bet_area_array = new List<BJackCrazyBetInfo>
                {
                    new BJackCrazyBetInfo { bet_type = 1, bet_param = 1, bet_multiple = 2 }, new BJackCrazyBetInfo { bet_type = 1, bet_param = 2, bet_multiple = -1 },
                    new BJackCrazyBetInfo { bet_type = 2, bet_param = 1, bet_multiple = -1 }, new BJackCrazyBetInfo { bet_type = 2, bet_param = 2, bet_multiple = 1 },
                    new BJackCrazyBetInfo { bet_type = 3, bet_param = 1, bet_multiple = 0 }, new BJackCrazyBetInfo { bet_type = 3, bet_param = 2, bet_multiple = 0 },
                },
            };
            model.UpdateGameEndData(end);
            Assert.Equal(new[] { top, person, robot }, end.pot_win_array);
            Assert.Same(top, model.PlayerPotWinInfo);
            Assert.Equal(10, model.CardWinsList.wins_list.Count);
            Assert.Equal(1, model.CardWinsList.wins_list[0].wins_array[0]);
            Assert.Equal(new List<int> { 1, -1, 0 }, model.CardWinsList.wins_list[9].wins_array);
            Assert.Equal(12345, model.TableData.table_pot_total_money);
            Assert.Equal(777, model.GetPlayerInfo(77).money);
            Assert.Equal(777, GameInfo.Instance().money);
        }

        // Rules: the pot number: 7 digits up to 9,999,999, thousands with K above, millions with M above 999,999,999;
        // the settle panel counts every winner, one who left the table (no player info) too.
        [Fact]
        public void PotNumberFormatting()
        {
            GameObject go = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("UIView/BJackCrazyAwardPotDetailView", typeof(GameObject)));
            BJackCrazyAwardPotDetailView detail = go.GetComponent<BJackCrazyAwardPotDetailView>();
            detail.SetTargetValue(4200);
            Assert.Equal("0004200", detail.NumberLabel.text);
            detail.SetTargetValue(12345678);
            Assert.Equal("012345K", detail.NumberLabel.text);
            detail.SetTargetValue(12345678901);
            Assert.Equal("012345M", detail.NumberLabel.text);
            detail.SetTargetValue(1234567890);
            Assert.Equal("001234M", detail.NumberLabel.text);
            GameInfo.Instance().Uin = 77;
            BJackCrazyPotSettle settle = ((GameObject)UnityEngine.Object.Instantiate(Resources.Load("UIView/BJackCrazyPotSettle", typeof(GameObject)))).GetComponent<BJackCrazyPotSettle>();
            settle.Open(new List<BJackCrazyPlayerPotWinInfo>
            {
                new BJackCrazyPlayerPotWinInfo { uid = 5, win_pot_money = 300 },
                new BJackCrazyPlayerPotWinInfo { uid = 77, win_pot_money = 200, strinfo = Encoding.UTF8.GetBytes("{\"UserID\":77,\"micon\":\"\"}") },
            });
            Assert.Equal("0000500", settle.NumberLabel.text);
            Assert.Equal("200", settle.SelfAddLabel.text);
        }

        // Branches: put out with reason 2 the player stays in the room (not out); with reason 5 the room is left at once.
        [Fact]
        public void LeaveReasonBranches()
        {
            Enter();
            lock (_fx.Server.State.Lock)
                Srv.CrazyTable.Leave(_fx.Server, Uid, 2);
            Assert.True(Pump(() => Me == null, 10), "not put out");
            Engine.Frame();
            Assert.False(Model.IsOutRoom);
            Assert.Equal("BlackJackCrazyScene", Application.loadedLevelName);

            NetHelperOf().RequestLoginRoom(Model.TableData.tid, 1009);
            Assert.True(Pump(() => Me != null, 10), "not back");
            lock (_fx.Server.State.Lock)
                Srv.CrazyTable.Leave(_fx.Server, Uid, 5);
            Assert.True(Pump(() => Application.loadedLevelName == "HomeScene", 10), "still at the table");
        }
    }
}
