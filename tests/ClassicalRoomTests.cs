extern alias server;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using BJackClassical;
using pocket.orange.com;
using UnityEngine;
using Xunit;
using Srv = server::GameServer;

using static Pocket.Tests.TestKit;

namespace Pocket.Tests
{
    public sealed class ClassicalFixture : ServerFixture
    {
        public readonly Srv.ClassicalTable Room;

        public ClassicalFixture()
        {
            Room = Srv.ClassicalTable.Of(Server);
            // Short phases, so a round fits a test (the bet phase also ends once every seat has bet);
            // the settle phase keeps the server default length.
            Room.CountDownTime = 1;
            Room.BetTime = 8;
            Room.DealTime = 2;
            Room.OprTime = 15;
            Room.BankerTime = 2;
        }
    }

    /// <summary>
    /// The classical room as the program joins it: PocketHost's scenes, sign-in, the lobby's
    /// classical mode and a room tile, against the stand-in server's classical table. Cards are
    /// raw server values (suit &lt;&lt; 4 | rank, rank 2..14, ace 14), stacked on the server where
    /// a job needs a certain hand.
    /// </summary>
    public class ClassicalRoomTests : IClassFixture<ClassicalFixture>, IDisposable
    {
        const string Login = "UI Root/LoginSceneUI";
        const string Home = "UI Root/HomeSceneUI";
        const int Uid = 10001;
        // The novice room: no level limit, a coin cap above the coins the tests give the account.
        const int Novice = 11;
        private readonly ClassicalFixture _fx;

        public ClassicalRoomTests(ClassicalFixture fx)
        {
            _fx = fx;
            TestKit.NewProcess();
            lock (fx.Server.State.Lock)
            {
                fx.Room.Leave(Uid);
                fx.Room.StackedCards.Clear();
                fx.Server.State.Player(Uid).money = 50000;
            }
            PlayerPrefs.SetInt("isFirstEnterBJackClassicalGame", 0);
            PocketHost.Scenes.Boot(fx.Url);
            Assert.True(Pump(() => Listens(Login + "/LoginBtn"), 10), "no login screen");
        }

        /// <summary>A button works once its mediator has registered (in the view's Start).</summary>
        public void Dispose()
        {
            Engine.Reset();
            SocketBase.Instance.Close();
        }

        /// <summary>A click as NGUI delivers it, once the view's Start has hooked the button.</summary>
        static void Click(GameObject go)
        {
            Pump(() => go.GetComponents<UIEventListener>().Any(l => l.onClick != null) || go.GetComponents<UIButton>().Length > 0, 5);
            go.SendMessage("OnClick");
        }

        static void Click(Component c)
        {
            c.gameObject.SendMessage("OnClick");
        }

        static BJackClassicalModel Model
        {
            get { return DataReader.GetInstance().GetSignal<BJackClassicalModel>(); }
        }

        static BJackClassicalMediator Mediator
        {
            get { return UnityEngine.Object.FindObjectOfType<BJackClassicalMediator>(); }
        }

        static BJackClassicalPlayerInfo Me
        {
            get { return Model != null ? Model.GetPlayerInfo(Uid) : null; }
        }

        static PbCLBJRoomMsgPara.BJRoomReqProtocol Decode(byte[] body)
        {
            using (System.IO.MemoryStream m = new System.IO.MemoryStream(body))
                return ProtoBuf.Serializer.Deserialize<PbCLBJRoomMsgPara.BJRoomReqProtocol>(m);
        }

        long ServerMoney()
        {
            lock (_fx.Server.State.Lock)
                return _fx.Server.State.Player(Uid).money;
        }

        int Sent(int cmd)
        {
            return _fx.Server.Received.Count(r => r.Item2 == ProctolId.ID_BJACK_CLASSICAL_MODE_GAME
                && Decode(r.Item3).cmd == cmd);
        }

        /// <summary>Sign-in, the classical mode's room list, a click on the room's tile, the table.</summary>
        void Enter()
        {
            Assert.True(PocketHost.TextScreen.Type(Login + "/AccountInput", Uid.ToString()));
            Assert.True(PocketHost.TextScreen.Click(Login + "/LoginBtn"));
            Assert.True(Pump(() => Application.loadedLevelName == "HomeScene" && Listens(Home + "/ClassicalModeBtn"), 30), "no lobby");
            Assert.True(PocketHost.TextScreen.Click(Home + "/ClassicalModeBtn"));
            BlackJackSelectItem tile = null;
            Assert.True(Pump(() => (tile = All(g => g.GetComponents<BlackJackSelectItem>().Any(t => t.GetId() == Novice))
                .Select(g => g.GetComponents<BlackJackSelectItem>()[0]).FirstOrDefault()) != null
                && tile.GetComponents<UIEventListener>().Any(l => l.onClick != null), 10), "no room tile");
            Click(tile);
            Assert.True(Pump(() => Application.loadedLevelName == "BlackJackClassicalScene" && Mediator != null && Me != null, 20), "no table");
        }

        /// <summary>
        /// Waits for the betting phase of a round, stacks the round's first cards on the server
        /// (the player's two, the banker's up card, then any drawn later) and bets the first (or
        /// second) stake.
        /// </summary>
        void Bet(int stake, params int[] cards)
        {
            Assert.True(Pump(() => Model.TableData.status == BJackClassicalGameState.BJ_GAME_XIAZHU && Mediator.XiaZhuView.XiaZhuStep1.activeInHierarchy, 20), "no betting");
            Stack(cards);
            Click(stake == 1 ? Mediator.XiaZhuView.BetButton1 : Mediator.XiaZhuView.BetButton2);
            Assert.True(Pump(() => Me.bet_money > 0, 10), "bet not taken");
        }

        void Stack(params int[] cards)
        {
            lock (_fx.Server.State.Lock)
                _fx.Room.StackedCards.AddRange(cards);
        }

        void WaitMyTurn()
        {
            Assert.True(Pump(() => Me != null && Me.status == BJackClassicalPlayerState.BJ_PLAYER_IN_GAME_IN_OPERATION
                && Mediator.XiaZhuView.XiaZhuStep2.activeInHierarchy, 20), "not my turn");
            Engine.Frame();
        }

        void Menu(int item)
        {
            Click(Mediator.MainView.backToHomeBtn);
            GameObject entry = null;
            Assert.True(Pump(() => (entry = All(g => g.name == "Item" + item && g.transform.parent != null && g.transform.parent.name == "MenuUI").FirstOrDefault()) != null, 5), "no menu");
            Click(entry);
        }

        // Job: a room tile enters its table: the scene loads, the own seat is at screen position 2, the banker is there.
        [Fact]
        public void EnterFromRoomTile()
        {
            Enter();
            Assert.Equal(2, Model.GetPlayerPosIndx(Me.seat_id));
            Assert.Equal(PlayerDataUtil.MoneyToString(ServerMoney(), 4), Mediator.HeadViews[2].playerMoneyLab.text);
            Assert.NotNull(Mediator.MainView.BankerView);
            Assert.Equal(1007, Model.GameConfig.game_id);
            lock (_fx.Server.State.Lock)
                Assert.Contains(Uid, _fx.Server.State.TableOf(Uid).Players);
        }

        // Job: a stake button bets its amount (bet_multi_list[0] × base score).
        [Fact]
        public void PlaceABet()
        {
            Enter();
            int sent = Sent((int)BJackClassicalCmdType.CMD_USER_BET);
            Bet(1);
            Assert.Equal((long)Model.GameConfig.bet_multi_list[0] * Model.GameConfig.basic_score, Me.bet_money);
            Assert.Equal(sent + 1, Sent((int)BJackClassicalCmdType.CMD_USER_BET));
        }

        // Job: the +13 side bet, settled on the first two cards at bet end (8 + 9 = 17 wins).
        [Fact]
        public void ThirteenSideBet()
        {
            Enter();
            Assert.True(Pump(() => Model.TableData.status == BJackClassicalGameState.BJ_GAME_XIAZHU && Mediator.XiaZhuView.XiaZhuStep1.activeInHierarchy, 20), "no betting");
            Stack(0x08, 0x19, 0x1A);
            long before = ServerMoney();
            // The side bet sits on the first panel, which the stake button closes.
            Click(Mediator.XiaZhuView.AddButton);
            Assert.True(Pump(() => Me.thirteen_type == 1 && Me.thirteen_money == Model.GameConfig.basic_score, 10), "no +13");
            Bet(1);
            Assert.True(Pump(() => Model.TableData.status == BJackClassicalGameState.BJ_GAME_CARD_DEAL, 15), "no bet end");
            Assert.Equal(before + Model.GameConfig.basic_score, ServerMoney());
            Assert.True(Pump(() => GameInfo.Instance().money == ServerMoney(), 5));
        }

        // Job: hit takes one card on the player's turn (2 + 3, then a 4).
        [Fact]
        public void HitTakesACard()
        {
            Enter();
            Bet(1, 0x02, 0x03, 0x1A, 0x04);
            WaitMyTurn();
            Assert.True(Mediator.XiaZhuView.NeedCardBtn.isEnabled);
            Click(Mediator.XiaZhuView.NeedCardBtn);
            Assert.True(Pump(() => Me.card_char_array.Count == 3, 10), "no card");
            Assert.Equal(9, BJackClassicalUtil.GetTotalPoint(Me.card_char_array));
        }

        // Job: stand ends the turn; the banker draws and the round settles: win popup, money on the head and in GameInfo.
        [Fact]
        public void StandAndTheRoundSettles()
        {
            Enter();
            Bet(1, 0x0A, 0x09, 0x1A, 0x17);
            long stake = Me.bet_money;
            long before = ServerMoney();
            WaitMyTurn();
            Click(Mediator.XiaZhuView.DontCardBtn);
            Assert.True(Pump(() => Mediator.ResultView.victory.activeSelf, 20), "no result");
            Assert.Equal(before + stake, ServerMoney());
            Assert.Equal(ServerMoney(), GameInfo.Instance().money);
            Assert.True(Pump(() => PlayerDataUtil.MoneyToString(ServerMoney(), 4) == Mediator.HeadViews[2].playerMoneyLab.text, 5), "head money");
            Assert.False(Mediator.ResultView.failure.activeSelf);
        }

        // Job: double on 11 doubles the stake, takes one card and ends the turn.
        [Fact]
        public void DoubleDoublesTheStake()
        {
            Enter();
            // an earlier turn with too little money greys the double button
            Mediator.XiaZhuView.ShowStep2(new BJackClassicalPlayerInfo { money = 0, bet_money = 100 });
            Mediator.XiaZhuView.HideView();
            Bet(1, 0x05, 0x06, 0x1A, 0x0A);
            long stake = Me.bet_money;
            WaitMyTurn();
            Assert.True(Mediator.XiaZhuView.BetButton.isEnabled);
            Assert.False(Mediator.XiaZhuView.BetButton.GetComponent<UISprite>().ShowInGray);
            Click(Mediator.XiaZhuView.BetButton);
            Assert.True(Pump(() => Me.bet_money == 2 * stake && Me.card_char_array.Count == 3, 10), "no double");
            Assert.True(Pump(() => Model.TableData.status >= BJackClassicalGameState.BJ_GAME_BANKER_OPR, 10), "turn did not end");
        }

        // Job: a pair can be split into two hands, each with its own stake and second card.
        [Fact]
        public void SplitAPair()
        {
            Enter();
            Bet(1, 0x08, 0x18, 0x1A, 0x02, 0x03);
            long stake = Me.bet_money;
            WaitMyTurn();
            Assert.True(Mediator.XiaZhuView.SplitCardBtn.gameObject.activeSelf);
            Click(Mediator.XiaZhuView.SplitCardBtn);
            Assert.True(Pump(() => Me.is_splited && Me.card_char_array_s1.Count == 2 && Me.card_char_array_s2.Count == 2, 10), "no split");
            Assert.Equal(stake, Me.bet_money_s1);
            Assert.Equal(stake, Me.bet_money_s2);
            Assert.Equal(1, Me.cur_opr_split);
        }

        // Job: insurance against the banker's ace costs half the stake.
        [Fact]
        public void InsuranceAgainstAnAce()
        {
            Enter();
            Bet(2, 0x0A, 0x07, 0x1E);
            long stake = Me.bet_money;
            WaitMyTurn();
            Assert.True(Pump(() => Mediator.XiaZhuView.InsuranceButton.isEnabled, 3), "no insurance offered");
            Click(Mediator.XiaZhuView.InsuranceButton);
            Assert.True(Pump(() => Me.insurance_money == stake / 2, 10), "no insurance");
        }

        // Rules: 10 and K are no pair (no split), and no insurance without the banker's ace.
        [Fact]
        public void NoSplitOrInsuranceOnTenKingAgainstAFive()
        {
            Enter();
            Bet(1, 0x0A, 0x1D, 0x15);
            WaitMyTurn();
            Assert.True(Pump(() => !Mediator.XiaZhuView.SplitCardBtn.gameObject.activeSelf && !Mediator.XiaZhuView.InsuranceButton.isEnabled, 5));
            Assert.True(Mediator.XiaZhuView.BetButton.isEnabled);
            Assert.True(Mediator.XiaZhuView.NeedCardBtn.isEnabled);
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

        // Job: change table moves the player to another table of the room (one with a player waits there).
        [Fact]
        public void ChangeTable()
        {
            Enter();
            int oldTid = Model.TableData.tid;
            Srv.Table other;
            lock (_fx.Server.State.Lock)
            {
                Srv.Table mine = _fx.Server.State.TableOf(Uid);
                other = new Srv.Table { Tid = Math.Max(10000, _fx.Server.State.Tables.Keys.Max() + 1), GameId = 1007, Room = mine.Room };
                _fx.Server.State.Tables[other.Tid] = other;
                _fx.Room.Join(_fx.Room.GameFor(other), 10002, null);
            }
            Menu(1);
            Assert.True(ConfirmDialog(), "no confirm");
            Assert.True(Pump(() => Model.TableData.tid == other.Tid && Me != null, 10), "not moved");
            Assert.NotEqual(oldTid, Model.TableData.tid);
            Assert.NotNull(Model.GetPlayerInfo(10002));
            lock (_fx.Server.State.Lock)
                _fx.Room.Leave(10002);
        }

        // Job: stand up to watch, then sit down on an empty seat.
        [Fact]
        public void StandUpAndSitDown()
        {
            Enter();
            Menu(2);
            Assert.True(Pump(() => Me == null && !Model.IsOutRoom, 10), "still seated");
            BJackClassicalHeadView empty = Mediator.HeadViews.First(h => h.SitDownGo.activeInHierarchy);
            int seat = Array.IndexOf(Mediator.HeadViews, empty);
            Click(empty.SitDownGo);
            Assert.True(Pump(() => Me != null, 10), "not seated");
            Assert.Equal(seat, Me.seat_id);
        }

        // Job: a chat line typed in the side bar goes to the table and shows as a bubble at the own head.
        [Fact]
        public void SendAndShowAChat()
        {
            Enter();
            int sent = Sent((int)BJackClassicalCmdType.CMD_USER_TALK_ON_TALBE);
            Click(Mediator.MainView.openChatBoxBtn);
            GameObject input = null;
            Assert.True(Pump(() => (input = All(g => g.name == "Input" && g.GetComponents<UIInput>().Length > 0).FirstOrDefault()) != null, 5), "no chat box");
            UIInput box = input.GetComponent<UIInput>();
            box.value = "hello table";
            box.Submit();
            Assert.True(Pump(() => All(g => g.name == "ChatBubble" && g.GetComponent<UILabel>().text == "hello table").Count == 1, 10), "no bubble");
            Assert.Equal(sent + 1, Sent((int)BJackClassicalCmdType.CMD_USER_TALK_ON_TALBE));
        }

        // Job: an expression picked in the side bar goes to the table and shows its icon at the own head.
        [Fact]
        public void SendAndShowAnExpression()
        {
            Enter();
            int sent = Sent((int)BJackClassicalCmdType.CMD_USER_TALK_ON_TALBE);
            Click(Mediator.MainView.openExpressionBtn);
            GameObject item = null;
            Assert.True(Pump(() => (item = All(g => g.name == "Emotion2").FirstOrDefault()) != null, 5), "no expressions");
            Click(item);
            Transform head = Mediator.HeadViews[2].playerHeadObj.transform;
            Assert.True(Pump(() => All(g => g.name == "Emotion" && g.transform.parent == head && g.GetComponent<UISprite>().spriteName == "emotion_laugh").Count == 1, 10), "no expression");
            Assert.Equal(sent + 1, Sent((int)BJackClassicalCmdType.CMD_USER_TALK_ON_TALBE));
        }

        // Job: another player's profile shows them and the price of a magic expression, and throws one at them (it flies).
        [Fact]
        public void ProfileThrowsAMagicExpression()
        {
            Enter();
            lock (_fx.Server.State.Lock)
                _fx.Room.Join(_fx.Room.GameFor(_fx.Server.State.TableOf(Uid)), 10002, null);
            Assert.True(Pump(() => Model.GetPlayerInfo(10002) != null, 10), "no second player");
            ProfilePanel profile = Mediator.ProfilePanelOther;
            Click(Mediator.HeadViews[Model.GetPlayerPosIndx(Model.GetPlayerInfo(10002).seat_id)].palyerInfoButton.GetComponent<UIButton>());
            Assert.True(Pump(() => profile.transform.localScale == Vector3.one, 5), "no profile");
            Assert.Equal("Player10002", profile.nameLabel.text);
            Assert.Equal((Model.GameConfig.basic_score * BJackDefine.MagicExpressionMulti21).ToString(), profile.magicCostLabel.text);
            int sent = Sent((int)BJackClassicalCmdType.CMD_USER_TALK_ON_TALBE);
            ExpressionItem item = profile.expressionGrid.GetComponentsInChildren<ExpressionItem>()[0];
            Click(item.gameObject);
            Assert.True(Pump(() => Sent((int)BJackClassicalCmdType.CMD_USER_TALK_ON_TALBE) == sent + 1, 5), "not thrown");
            PbCLBJRoomMsgPara.BJReqParaTalkOnTable talk = _fx.Server.Received.Where(r => r.Item2 == ProctolId.ID_BJACK_CLASSICAL_MODE_GAME)
                .Select(r => Decode(r.Item3)).Last(r => r.cmd == (int)BJackClassicalCmdType.CMD_USER_TALK_ON_TALBE).room_req_data.chat_on_table_req;
            Assert.Equal((int)PbCLBJRoomMsgPara.BJ_TALK_TYPE.BJ_TALK_MAGIC_EXPRESS, talk.chat_type);
            Assert.Equal(10002, talk.dst_uid);
            Assert.Equal(Vector3.zero, profile.transform.localScale);
            Assert.True(Pump(() => All(g => g.name == "MagicExpressionRoot").Count == 1, 5), "no expression flight" + Engine.LastException);
            lock (_fx.Server.State.Lock)
                _fx.Room.Leave(10002);
        }

        // Job: tipping the dealer pays the base score and the table shows the dealer's thanks.
        [Fact]
        public void TipTheDealer()
        {
            Enter();
            long before = ServerMoney();
            Click(Mediator.MainView.BankerView.goHeGuanRewardBtn);
            Assert.True(Pump(() => ServerMoney() == before - Model.GameConfig.basic_score, 10), "no tip");
            Assert.True(Pump(() => Me.money == ServerMoney() && GameInfo.Instance().money == ServerMoney(), 10));
            Assert.True(Pump(() => GameInfo.Instance().EventResID.Contains(Uid) || Mediator.MainView.BankerView.goHeGuanRewardChat.activeSelf, 10), "no thanks");
        }

        // Job: the rules panel opens by itself on the first visit only.
        [Fact]
        public void RulesOpenOnFirstVisit()
        {
            // Any value but 0 (a missing key reads Int32.MinValue) means "not visited yet".
            PlayerPrefs.SetInt("isFirstEnterBJackClassicalGame", 1);
            Enter();
            Assert.True(Pump(() => Mediator.RuleView.mask.activeSelf, 6), "no rules");
            Assert.Equal(0, PlayerPrefs.GetInt("isFirstEnterBJackClassicalGame", 1));
        }

        // Branch: a later visit does not open the rules.
        [Fact]
        public void RulesStayClosedOnLaterVisits()
        {
            Enter();
            Assert.False(Pump(() => Mediator.RuleView.mask.activeSelf, 4));
        }

        // Job: losing below the bankruptcy line opens the relief window; taking it adds the relief.
        [Fact]
        public void BankruptcyOpensRelief()
        {
            lock (_fx.Server.State.Lock)
                _fx.Server.State.Player(Uid).money = 2100;
            Enter();
            Bet(2, 0x0A, 0x06, 0x1A, 0x19);
            WaitMyTurn();
            Click(Mediator.XiaZhuView.DontCardBtn);
            GoldBrokenUI relief = UnityEngine.Object.FindObjectOfType<GoldBrokenUI>();
            Assert.True(Pump(() => relief.IsShowing, 20), "no relief window");
            Assert.True(ServerMoney() < GameConfig.BankruptcyMoney);
            long broke = ServerMoney();
            Click(All(g => g.name == "GetBtn")[0]);
            Assert.True(Pump(() => ServerMoney() == broke + Srv.ClassicalTable.ReliefMoney && GameInfo.Instance().money == ServerMoney(), 10), "no relief");
        }

        // Rules: point counting with aces and ranks (raw cards: suit << 4 | rank, ace 14).
        [Fact]
        public void PointCounting()
        {
            Assert.Equal(21, BJackClassicalUtil.GetTotalPoint(new List<int> { 0x0E, 0x1E, 0x09 }));
            Assert.Equal(12, BJackClassicalUtil.GetTotalPoint(new List<int> { 0x0E, 0x1E }));
            Assert.Equal(21, BJackClassicalUtil.GetTotalPoint(new List<int> { 0x0E, 0x3D }));
            Assert.Equal(22, BJackClassicalUtil.GetTotalPoint(new List<int> { 0x0D, 0x1C, 0x22 }));
            Assert.Equal(0, BJackClassicalUtil.GetTotalPoint(new List<int>()));
            Assert.True(BJackClassicalUtil.IsSameCardNum(0x08, 0x38));
            Assert.False(BJackClassicalUtil.IsSameCardNum(0x0A, 0x0D));
            BlackJackCardBase kingOfSpades = new BlackJackCardBase(0x3D);
            Assert.Equal(13, kingOfSpades.CardNum);
            Assert.Equal(eCardShape.Spade, kingOfSpades.CardShape);
            Assert.Equal(1, new BlackJackCardBase(0x2E).CardNum);
            Assert.Equal(eCardShape.Heart, new BlackJackCardBase(0x2E).CardShape);
            Assert.Equal(0, new BlackJackCardBase(0).CardIndex);
        }

        // Rules: comparing hands: busts, pushes, and a natural beats a drawn 21.
        [Fact]
        public void CompareHands()
        {
            List<int> bust = new List<int> { 0x0A, 0x1A, 0x05 };
            Assert.Equal(0, BJackClassicalUtil.CompareTwoCardList(bust, new List<int> { 0x0A, 0x1A, 0x06 }, false));
            Assert.Equal(-1, BJackClassicalUtil.CompareTwoCardList(bust, new List<int> { 0x0A, 0x07 }, false));
            Assert.Equal(1, BJackClassicalUtil.CompareTwoCardList(new List<int> { 0x0A, 0x07 }, bust, false));
            Assert.Equal(0, BJackClassicalUtil.CompareTwoCardList(new List<int> { 0x0A, 0x08 }, new List<int> { 0x19, 0x19 }, false));
            List<int> natural = new List<int> { 0x0E, 0x1D };
            List<int> drawn = new List<int> { 0x07, 0x17, 0x27 };
            Assert.Equal(1, BJackClassicalUtil.CompareTwoCardList(natural, drawn, false, true));
            Assert.Equal(1, BJackClassicalUtil.CompareTwoCardList(natural, drawn, false));
            Assert.Equal(0, BJackClassicalUtil.CompareTwoCardList(natural, new List<int> { 0x2E, 0x3A }, false));
            // by default the first hand counts as split and the second (the banker's) as not
            Assert.Equal(-1, BJackClassicalUtil.CompareTwoCardList(drawn, natural));
        }

        // Rules: seat rotation puts the own seat at screen position 2; a watcher keeps the seats as they are.
        [Fact]
        public void SeatRotation()
        {
            Enter();
            int own = Me.seat_id;
            for (int seat = 0; seat < 5; seat++)
                Assert.Equal((seat + 2 - own + 5) % 5, Model.GetPlayerPosIndx(seat));
            Assert.Equal(2, Model.GetPlayerOldPosIndx(0));
            Assert.Equal(4, Model.GetPlayerOldPosIndx(3));
            Menu(2);
            Assert.True(Pump(() => Me == null, 10));
            Assert.Equal(3, Model.GetPlayerPosIndx(3));
        }

        // Rules: a push shows the push popup and returns the stake (18 against 18).
        [Fact]
        public void PushReturnsTheStake()
        {
            Enter();
            Bet(1, 0x0A, 0x08, 0x1A, 0x18);
            long before = ServerMoney();
            WaitMyTurn();
            Click(Mediator.XiaZhuView.DontCardBtn);
            Assert.True(Pump(() => Mediator.ResultView.dogfall.activeSelf, 20), "no push");
            Assert.Equal(before, ServerMoney());
        }

        // Rules: chips are a greedy split over the chip values (1250 = 1000 + 200 + 50).
        [Fact]
        public void ChipSplitting()
        {
            Enter();
            List<BJackClassicalChip> chips = Mediator.ChipsManager.CreateChips(1250, Mediator.transform);
            Assert.Equal(3, chips.Count);
            Assert.Empty(Mediator.ChipsManager.CreateChips(0, Mediator.transform));
        }

        /// <summary>The server tells the table that this player left, with a reason.</summary>
        void Kicked(int reason)
        {
            PbCLBJRoomMsgPara.BJRoomRespProtocol r = new PbCLBJRoomMsgPara.BJRoomRespProtocol();
            r.cmd = (int)BJackClassicalCmdType.CMD_GAME_NOTIFY;
            r.room_resp_data = new PbCLBJRoomMsgPara.BJRoomRespMsg();
            r.room_resp_data.game_notify = new PbCLBJRoomMsgPara.BJNotifyGameNotify();
            r.room_resp_data.game_notify.notify_type = PbCLBJRoomMsgPara.BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_PLAYER_LEAVE;
            r.room_resp_data.game_notify.detail_data = new PbCLBJRoomMsgPara.BJNotifyGameNotifyDetail();
            lock (_fx.Server.State.Lock)
            {
                Srv.ClassicalTable.Game g = _fx.Room.GameFor(_fx.Server.State.TableOf(Uid));
                r.room_resp_data.game_notify.detail_data.player_exit_data = new PbCLBJRoomMsgPara.BJNotifyParaPlayerExit { uid = Uid, reason = reason, table_data = _fx.Room.TableData(g) };
            }
            _fx.Server.Push(Uid, ProctolId.ID_BJACK_CLASSICAL_MODE_GAME, r);
        }

        // Rules: leave reasons for oneself: 5 leaves at once, 2 keeps the table, 4 asks first.
        [Fact]
        public void LeaveReasons()
        {
            Enter();
            Kicked(2);
            Assert.False(Pump(() => Model.IsOutRoom || Application.loadedLevelName != "BlackJackClassicalScene", 2));
            Kicked(4);
            Assert.True(ConfirmDialog(), "no dialog");
            Assert.True(Pump(() => Application.loadedLevelName == "HomeScene", 10), "did not leave");
        }

        [Fact]
        public void LeaveReasonFiveLeavesAtOnce()
        {
            Enter();
            Kicked(5);
            Assert.True(Pump(() => Application.loadedLevelName == "HomeScene", 10), "did not leave");
        }
    }
}
