extern alias server;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using PbBJRoomMsgPara;
using pocket.orange.com;
using UnityEngine;
using Xunit;
using Srv = server::GameServer;

using static Pocket.Tests.TestKit;

namespace Pocket.Tests
{
    public sealed class NormalRoomFixture : ServerFixture
    {
        public NormalRoomFixture() : base(delegate
        {
            Srv.NormalTable.WaitSeconds = 2;
            Srv.NormalTable.StartSeconds = 1;
            Srv.NormalTable.RobotSeconds = 5; // the robot partner acts after the test's player
        })
        {
        }
    }

    /// <summary>
    /// The normal (grab-banker) room as the program joins it: sign in, the lobby's normal mode, a
    /// room tile, then the table against the stand-in server and its robot partner.
    /// </summary>
    public class NormalRoomTests : IClassFixture<NormalRoomFixture>, IDisposable
    {
        const string Login = "UI Root/LoginSceneUI";
        const string Home = "UI Root/HomeSceneUI";
        int Uid = 10002;
        private readonly NormalRoomFixture _fx;

        public NormalRoomTests(NormalRoomFixture fx)
        {
            _fx = fx;
            TestKit.NewProcess(typeof(BJackController), typeof(TutorialManager), typeof(TutorialSystem));
            PocketHost.Scenes.Boot(fx.Url);
            Assert.True(Pump(() => Clickable(Login + "/LoginBtn"), 10), "no login screen");
        }

        public void Dispose()
        {
            lock (_fx.Server.State.Lock)
            {
                Srv.NormalTable table = Srv.NormalTable.Sitting(_fx.Server, Uid);
                if (table != null)
                    table.Leave(Uid, 0);
            }
            GameInfo.Instance().isOnTutorial = false;
            Engine.Reset();
            SocketBase.Instance.Close();
        }

        /// <summary>The object is there and its click handler is set (its view has registered).</summary>
        static bool Clickable(string path)
        {
            GameObject go = GameObject.Find(path);
            return go != null && UIEventListener.Get(go).onClick != null;
        }

        static BJackModel Model
        {
            get { return DataReader.GetInstance().GetBJackModel(); }
        }

        static BlackJackGameMainView View
        {
            get { return BJackController.GetInstance().GameMainView; }
        }

        static List<T> Under<T>(string path) where T : Component
        {
            List<T> found = new List<T>();
            GameObject go = GameObject.Find(path);
            if (go != null)
                found.AddRange(go.GetComponentsInChildren<T>());
            return found;
        }

        static string PathOf(GameObject go)
        {
            string path = go.name;
            for (Transform t = go.transform.parent; t != null; t = t.parent)
                path = t.name + "/" + path;
            return path;
        }

        static void Click(GameObject go)
        {
            Assert.True(go.activeInHierarchy, PathOf(go) + " is hidden");
            Assert.True(PocketHost.TextScreen.Click(PathOf(go)), "cannot click " + PathOf(go));
        }

        Srv.NormalTable Table
        {
            get
            {
                lock (_fx.Server.State.Lock)
                    return Srv.NormalTable.Sitting(_fx.Server, Uid);
            }
        }

        int Robot
        {
            get
            {
                lock (_fx.Server.State.Lock)
                    return Table.Data.player_list.First(p => p.uid != Uid).uid;
            }
        }

        List<BJRoomReqProtocol> Sent(int cmd)
        {
            return _fx.Server.Received.Where(r => r.Item1 == Uid && r.Item2 == ProctolId.ID_JOKER_ROOM_MESSAGE)
                .Select(r => ProtoBuf.Serializer.Deserialize<BJRoomReqProtocol>(new MemoryStream(r.Item3)))
                .Where(r => r.cmd == cmd).ToList();
        }

        BlackJackPlayerHeadView Head(uint uin)
        {
            return View.playerHeadView[Model.GetPlayerPosByUin(uin)];
        }

        void SignInToLobby()
        {
            Assert.True(PocketHost.TextScreen.Type(Login + "/AccountInput", Uid.ToString()));
            Assert.True(PocketHost.TextScreen.Click(Login + "/LoginBtn"));
            Assert.True(Pump(() => Application.loadedLevelName == "HomeScene" && Clickable(Home + "/NormalModeBtn"), 30), "no lobby");
        }

        bool AtTable()
        {
            return View != null && Model.BJackInitFinish && Model.GetPlayerByUin((uint)Uid) != null && UIEventListener.Get(View.backToHomeBtn).onClick != null;
        }

        /// <summary>Sign in, normal mode, the Novice room's tile (base 100): the table scene with the model's table.</summary>
        void EnterTable()
        {
            SignInToLobby();
            Click(NoviceTile().gameObject);
            Assert.True(Pump(AtTable, 20), "no table");
        }

        /// <summary>The lobby's normal mode and its Novice room's tile, once clickable.</summary>
        BlackJackSelectItem NoviceTile()
        {
            Assert.True(PocketHost.TextScreen.Click(Home + "/NormalModeBtn"));
            BlackJackSelectItem tile = null;
            Assert.True(Pump(() => (tile = Under<BlackJackSelectItem>(Home).FirstOrDefault(t => t.GetId() == 1)) != null && UIEventListener.Get(tile.gameObject).onClick != null, 10), "no room tile");
            return tile;
        }

        /// <summary>Waits for the banker bidding and bids x1 (the robot bids x4 first, so it is the banker).</summary>
        void BidAsLoser()
        {
            Assert.True(Pump(() => BJackController.GetInstance().GameState == BJ_GAME_STATE.BJ_GAME_QIANGZHUANG
                && GameObject.Find("BlackJackGameQZ(Clone)") != null && GameObject.Find("BlackJackGameQZ(Clone)").activeInHierarchy, 20), "no bidding");
            lock (_fx.Server.State.Lock)
                Assert.True(Table.Bid(Robot, 4));
            BlackJackQiangZhuangView qz = GameObject.Find("BlackJackGameQZ(Clone)").GetComponent<BlackJackQiangZhuangView>();
            Click(qz.multipleBtn[1].gameObject);
            Assert.True(Pump(() => BJackController.GetInstance().GameState == BJ_GAME_STATE.BJ_GAME_XIAZHU, 10), "no bets");
        }

        void BetTwice()
        {
            BlackJackXiaZhuView xz = null;
            Assert.True(Pump(() => (xz = UnityEngine.Object.FindObjectOfType<BlackJackXiaZhuView>()) != null && xz.gameObject.activeInHierarchy, 10), "no bet buttons");
            Click(xz.multipleBtn[1].gameObject);
            Assert.True(Pump(() => Model.GetPlayerByUin((uint)Uid).multi_bet == 2, 10), "no bet");
        }

        void StandAfterCards()
        {
            Assert.True(Pump(() => View.cardState.activeInHierarchy || BJackController.GetInstance().GameState == BJ_GAME_STATE.BJ_GAME_SETTLE, 20), "no card request");
            if (View.cardState.activeInHierarchy)
                Click(View.dontCard);
        }

        // Job: entering a normal table from the lobby shows the player's seat and the robot partner.
        [Fact]
        public void EntersANormalTable()
        {
            EnterTable();
            Assert.Equal("BlackJackScene", Application.loadedLevelName);
            CBJTableData table = Model.GetTableData();
            Assert.Equal(2, table.player_count);
            Assert.Equal((uint)Uid, View.playerHeadView[0]._playerUin);
            Assert.True(Head((uint)Robot).gameObject.activeSelf);
            Assert.Equal(table.tid, Table.Data.tid);
            Assert.Equal(100, Model.GetGameConfigData().basic_score);
            // The lobby's room lock leaves no loading overlay over the table.
            Assert.Empty(All(g => g.name == "LoadingUI(Clone)"));
            // A friend request poll that finds none, before the table's request panel was ever opened.
            DataReader.GetInstance().GetSignal<IFriendModel>().AddRecvApplyList2(new Dictionary<int, ApplyAddFriendInfo>());
            DataReader.GetInstance().GetSignal<UpdateAddFriendList_Signal>().Dispatch();
            // A room heartbeat's reply gives the listeners its round trip, not the clock.
            int ping = -1;
            Callback<int> onPing = p => ping = p;
            Messenger<int>.AddListener("Event_4050", onPing);
            JokerProtocol room = ProtocolManager.Instance().GetProtocol(ProctolId.ID_JOKER_ROOM_MESSAGE);
            DateTime sent = DateTime.UtcNow;
            ((BJRoomReqProtocol)room.GetType().GetMethod("GenRequestParam").Invoke(room, null)).cmd = 104;
            GameSvrLogic.SendDefaultProtocol(room);
            Assert.True(Pump(() => ping >= 0, 5), "no heartbeat reply");
            Messenger<int>.RemoveListener("Event_4050", onPing);
            Assert.InRange(ping, 0, (DateTime.UtcNow - sent).TotalMilliseconds + 20);
        }

        // Error path: an entry the server refuses (too few coins on its side) shows the dialog and frees the rooms at once.
        [Fact]
        public void ARefusedEntryFreesTheRoomsAtOnce()
        {
            SignInToLobby();
            Srv.PlayerData player;
            long money;
            lock (_fx.Server.State.Lock)
            {
                player = _fx.Server.State.Player(Uid);
                money = player.money;
                player.money = 0;
            }
            try
            {
                BlackJackSelectItem tile = NoviceTile();
                Click(tile.gameObject);
                string refused = string.Format(LauguageMgr.GetInstance().ShowText("00026_DescLabel"), Model.RoomCfg.EntryFee);
                Assert.True(Pump(() => All(g => g.GetComponent<UILabel>() != null && g.GetComponent<UILabel>().text == refused).Count > 0, 5), "no refusal");
                Assert.Empty(All(g => g.name == "LoadingUI(Clone)"));
                Assert.Equal("OnClickRoom", UIEventListener.Get(tile.gameObject).onClick.Method.Name);
            }
            finally
            {
                lock (_fx.Server.State.Lock)
                    player.money = money;
            }
        }

        // Job: a banker bid reaches the server, and the banker chosen is shown with its multiple.
        [Fact]
        public void BidsForBankerAndTheBankerIsShown()
        {
            EnterTable();
            BidAsLoser();
            Assert.Equal(1, Sent(106).Last().room_req_data.upbanker_req.upbanker_multi);
            Assert.Equal(Robot, Model.GetTableData().banker_uid);
            BlackJackPlayerHeadView banker = Head((uint)Robot);
            Assert.True(Pump(() => banker.banker.activeSelf, 10), "no banker sign");
            Assert.Equal("4" + LauguageMgr.GetInstance().ShowText("00076_XZLab"), banker.bankerMulti.text);
        }

        // Job: a bet multiple reaches the server and shows as the seat's badge and the pot.
        [Fact]
        public void BetsAMultiple()
        {
            EnterTable();
            BidAsLoser();
            BetTwice();
            Assert.Equal(2, Sent(107).Last().room_req_data.bet_req.bet_multi);
            BlackJackPlayerHeadView me = View.playerHeadView[0];
            Assert.True(Pump(() => me.XZObj.activeSelf, 5), "no bet badge");
            Assert.Equal("2" + LauguageMgr.GetInstance().ShowText("00076_XZLab"), me.XZLab.text);
            Assert.Equal((2 * 100 * 4).ToString(), View.TipCount.text);
        }

        // Job: asking for a card deals one more card; "no card" ends the asking.
        [Fact]
        public void AsksForACardAndStands()
        {
            EnterTable();
            BidAsLoser();
            BetTwice();
            Assert.True(Pump(() => View.cardState.activeInHierarchy, 20), "no card buttons");
            // A countdown that ran out does not hide the next turn's countdown of the same length.
            BlackJackPlayerHeadView own = View.playerHeadView[0];
            own.RefreshCoutDownFrame(0.3f, 0);
            Assert.True(Pump(() => !own.CountDownEffect.activeSelf, 5), "countdown did not run out");
            own.RefreshCoutDownFrame(0.3f, 0);
            Assert.True(own.CountDownEffect.activeSelf);
            CBJPlayerInfo me = Model.GetPlayerByUin((uint)Uid);
            Click(View.needCard);
            Assert.True(Pump(() => me.card_count == 3 && View.playerHeadView[0].pokersList.Count == 3, 10), "no third card");
            Assert.Equal(1, Sent(108).Last().room_req_data.get_card_req.get_type);
            bool canAsk;
            lock (_fx.Server.State.Lock)
                canAsk = !Table.Data.player_list.First(p => p.uid == Uid).is_not_need_card;
            if (canAsk)
            {
                Assert.True(Pump(() => View.cardState.activeInHierarchy, 5), "buttons not back");
                Click(View.dontCard);
                Assert.True(Pump(() => me.is_not_need_card, 10), "still asking");
                Assert.Equal(0, Sent(108).Last().room_req_data.get_card_req.get_type);
            }
        }

        // Job: the round settles: hidden cards shown, the win/lose popup, the money moved.
        [Fact]
        public void TheRoundSettles()
        {
            EnterTable();
            long before = Model.GetPlayerByUin((uint)Uid).money;
            BidAsLoser();
            BetTwice();
            StandAfterCards();
            Assert.True(Pump(() => Model.GameEndData != null, 25), "no game end");
            CBJPlayerResInfo mine = Model.GameEndData.players_res.First(r => r.uid == Uid);
            BlackJackPlayerHeadView robot = Head((uint)Robot);
            BJackResultView result = UnityEngine.Object.FindObjectOfType<BJackResultView>();
            Assert.True(Pump(() => robot.pokersList.Count > 0 && robot.pokersList[0].cardData.CardIndex != 0
                && (result.victory.activeSelf || result.failure.activeSelf), 10), "no reveal or popup");
            Assert.Equal(mine.money >= 0, result.victory.activeSelf);
            Assert.Equal(before + mine.money, Model.GetPlayerByUin((uint)Uid).money);
            lock (_fx.Server.State.Lock)
                Assert.Equal(before + mine.money, _fx.Server.State.Player(Uid).money);
            Assert.Equal(Math.Abs(mine.money), 2 * 100 * 4 * Math.Abs(Math.Sign(mine.money)));
        }

        // Job: another player leaving the table closes their seat.
        [Fact]
        public void APlayerLeavingIsShown()
        {
            EnterTable();
            int robot = Robot;
            BlackJackPlayerHeadView head = Head((uint)robot);
            lock (_fx.Server.State.Lock)
                Table.Leave(robot, 5);
            Assert.True(Pump(() => !head.gameObject.activeSelf && Model.GetPlayerByUin((uint)robot) == null, 10), "seat still shown");
            Assert.Equal(1, Model.GetTableData().player_count);
        }

        // Job: the menu's exit leaves the table and returns to the lobby.
        [Fact]
        public void LeavesToTheLobby()
        {
            EnterTable();
            Click(View.backToHomeBtn);
            GameObject exit = null;
            Assert.True(Pump(() => GameObject.Find("MenuUI") != null && (exit = GameObject.Find("MenuUI").GetComponentsInChildren<UILabel>()
                .Where(l => l.text == LauguageMgr.GetInstance().ShowText("00083_Exit")).Select(l => l.gameObject).FirstOrDefault()) != null, 5), "no menu");
            Click(exit);
            Assert.True(Pump(() => Application.loadedLevelName == "HomeScene", 15), "not in the lobby");
            Assert.True(Pump(() => Table == null, 10), "still seated on the server");
        }

        // Job: the change-table button moves the player to another table.
        [Fact]
        public void ChangesTable()
        {
            EnterTable();
            int tid = Model.GetTableData().tid;
            Assert.True(Pump(() => View.changeTabBtn.activeInHierarchy, 10), "no change-table button");
            Click(View.changeTabBtn);
            Assert.True(Pump(() => Model.GetTableData().tid != tid, 10), "same table");
            Assert.Equal(Model.GetTableData().tid, Table.Data.tid);
            Assert.Equal((uint)Uid, View.playerHeadView[0]._playerUin);
        }

        // Job: the invite button lists the friends free to join; inviting one reaches the server,
        // the row reads "Invited" and the tip says the invitation went.
        [Fact]
        public void InvitesAFriendToTheTable()
        {
            EnterTable();
            Click(View.InviteFriendBtn);
            Assert.True(Pump(() => Under<FriendInfoUI>("UI Root/ShowInviteFriend").Count == 1, 10), "no invite list");
            FriendInfoUI alice = Under<FriendInfoUI>("UI Root/ShowInviteFriend")[0];
            UILabel invite = alice.InviteBtn.GetComponentInChildren<UILabel>();
            Assert.Equal(new[] { "Alice", "Invite" }, new[] { alice.PlayerName.text, invite.text });
            Assert.True(Pump(() => alice.InviteBtn.GetComponent<UIButton>().onClick.Count > 0, 5), "invite button not wired");
            Click(alice.InviteBtn);
            Assert.True(Pump(() => invite.text == "Invited" && PocketHost.TextScreen.Tree(null).Contains("[label \"Invitation sent\"]"), 10), "not invited");
            Assert.Contains("Room.inviteToPlay", _fx.Server.Calls);
        }

        // Job: a chat line typed in the side bar goes to the table and comes back as the seat's chat,
        // one side bar and one bubble (the scene has one main view, the one the dealer refers to).
        [Fact]
        public void Chats()
        {
            EnterTable();
            Assert.Same(View, HeGuanManager.Instance._BlackJackGameMainView);
            Click(View.chatBtn);
            Assert.Single(All(g => g.name == "BlackJackChatSideBar(Clone)"));
            Assert.True(PocketHost.TextScreen.Type("UI Root/BlackJackChatSideBar(Clone)/Root/Input", "hello table"));
            Assert.True(Pump(() => PocketHost.TextScreen.Tree(PathOf(View.playerHeadView[0].playerHeadObj)).Contains("hello table"), 10), "no chat bubble");
            Assert.Single(All(g => g.name == "ChatBubble"));
            Assert.Equal("hello table", System.Text.Encoding.UTF8.GetString(Sent(110).Last().room_req_data.chat_on_table_req.chat_message));
        }

        // Job: tipping the dealer costs the room's tip and the dealer thanks the player.
        [Fact]
        public void TipsTheDealer()
        {
            EnterTable();
            long before = Model.GetPlayerByUin((uint)Uid).money;
            HeGuanManager heGuan = HeGuanManager.Instance;
            Click(heGuan.goHeGuanRewardBtn);
            Assert.True(Pump(() => Model.GetPlayerByUin((uint)Uid).money == before - 100, 10), "no tip");
            string name = PlayerDataUtil.GetPlayerName(GameInfo.Instance().palyerID2Info[(uint)Uid].NickName, true, true);
            Assert.True(Pump(() => heGuan.goHeGuanRewardChat.activeSelf && heGuan.HeGuanRewardChatLabel.text.EndsWith(name), 10), "no thanks");
            lock (_fx.Server.State.Lock)
                Assert.Equal(before - 100, _fx.Server.State.Player(Uid).money);
        }

        // Job: the tutorial's question: the right answer opens the answer page with the reward.
        [Fact]
        public void TutorialQuestionGivesTheReward()
        {
            SignInToLobby();
            long before;
            lock (_fx.Server.State.Lock)
                before = _fx.Server.State.Player(Uid).money;
            TutorialManager.GetInstance().ShowTutorialBlackJack(TutorialNewStep.TutorialNewStep_12_BlackJack_Question1);
            BlackJackTutorialsQuestion1 question = null;
            Assert.True(Pump(() => (question = UnityEngine.Object.FindObjectOfType<BlackJackTutorialsQuestion1>()) != null
                && UIEventListener.Get(question.btn_a).onClick != null, 10), "no question");
            Click(question.btn_b);
            Assert.True(question.tips2.activeSelf);
            Click(question.btn_a);
            BlackJackTutorialsAnswer answer = null;
            Assert.True(Pump(() => (answer = UnityEngine.Object.FindObjectOfType<BlackJackTutorialsAnswer>()) != null && answer.GoldCountLab.text == "1000", 10), "no reward");
            Assert.Equal(1, TutorialManager.GetInstance().BlackJackAnswerNumber);
            lock (_fx.Server.State.Lock)
                Assert.Equal(before + 1000, _fx.Server.State.Player(Uid).money);
        }

        // Job: the guided first game: the last answer page's button seats the player at the cheapest table, where the bidding is guided.
        [Fact]
        public void GuidedFirstGameStartsAtATable()
        {
            Uid = 10001; // a player of their own: the tutorial reward goes once per player
            SignInToLobby();
            // The second question's page records its right answer so.
            TutorialManager.GetInstance().BlackJackAnswerNumber = 2;
            TutorialManager.GetInstance().ShowTutorialBlackJack(TutorialNewStep.TutorialNewStep_15_BlackJack_Answer2);
            BlackJackTutorialsAnswer answer = null;
            Assert.True(Pump(() => (answer = UnityEngine.Object.FindObjectOfType<BlackJackTutorialsAnswer>()) != null && answer.Bt_EnterGame.activeInHierarchy, 10), "no enter-game button");
            Click(answer.Bt_EnterGame);
            Assert.True(Pump(AtTable, 20), "no table");
            Assert.True(TutorialSystem.GetInstance().IsGuideGame);
            Assert.Equal(1, Model.RoomCfg.ID);
            Assert.True(Pump(() => View.TutorialTip.activeSelf && View.TutorialTipLab.text == LauguageMgr.GetInstance().ShowText("00383_TutorialTip"), 20), "no bidding guide");
        }

        // ------------------------------------------------------------ rules (notes §4.5)

        static CBJPlayerInfo Player(int uid, int seat, long money, BJ_PLAYER_STATE status = BJ_PLAYER_STATE.BJ_PLAYER_IN_GAME_NORMAL)
        {
            return new CBJPlayerInfo { uid = uid, seat_id = seat, money = money, status = status, strinfo = System.Text.Encoding.UTF8.GetBytes("{\"UserID\":" + uid + "}") };
        }

        /// <summary>A table in the context's model, the player (GameInfo.Uin) at ownSeat.</summary>
        BJackModel TableModel(int ownSeat, BJ_GAME_STATE status, params CBJPlayerInfo[] others)
        {
            GameInfo.Instance().Uin = (uint)Uid;
            CBJTableData table = new CBJTableData { tid = 1, status = status, player_count = others.Length + 1 };
            table.player_list.Add(Player(Uid, ownSeat, 100000));
            table.player_list.AddRange(others);
            BJackModel model = Model;
            model.SyncTableData(table);
            return model;
        }

        // Rule: seats turn so the player's own seat is slot 0 ((seat + 5 - own) % 5).
        [Fact]
        public void SeatsTurnAroundTheOwnSeat()
        {
            BJackModel model = TableModel(3, BJ_GAME_STATE.BJ_GAME_WAIT, Player(2, 1, 100), Player(3, 4, 100));
            Assert.Equal(0, model.GetPlayerPosIndx(3));
            Assert.Equal(3, model.GetPlayerPosIndx(1));
            Assert.Equal(1, model.GetPlayerPosByUin(3));
            Assert.Equal(-1, model.GetPlayerPosByUin(99));
        }

        // Rule: a player counts as in the game only from the betting on, and only when taking part.
        [Fact]
        public void InGameFromBettingOnly()
        {
            BJackModel model = TableModel(0, BJ_GAME_STATE.BJ_GAME_QIANGZHUANG, Player(2, 1, 100, BJ_PLAYER_STATE.BJ_PLAYER_NOT_IN_GAME));
            Assert.False(model.IsPlayerInGame((uint)Uid));
            model.TableStatus = (int)BJ_GAME_STATE.BJ_GAME_XIAZHU;
            Assert.True(model.IsPlayerInGame((uint)Uid));
            Assert.False(model.IsPlayerInGame(2));
            Assert.False(model.IsPlayerInGame(99));
        }

        // Rules: banker bids need money above score x players x multiple; bets need at least score x banker x multiple.
        [Fact]
        public void BidAndBetButtonsFollowTheMoney()
        {
            BJackModel model = TableModel(0, BJ_GAME_STATE.BJ_GAME_QIANGZHUANG, Player(2, 1, 100));
            CBJGameConfig cfg = new CBJGameConfig { basic_score = 100 };
            cfg.upbanker_multi_list.AddRange(new[] { 1, 2, 3, 4 });
            cfg.bet_multi_list.AddRange(new[] { 1, 2, 3, 4, 5 });
            model.SyncGameConfigData(cfg);
            model.GetPlayerByUin((uint)Uid).money = 600; // bids cost 200 x multiple
            model.GetTableData().banker_multi = 2;      // bets cost 200 x multiple

            BlackJackQiangZhuangView qz = ((GameObject)UnityEngine.Object.Instantiate(Resources.Load("UIView/BlackJackGameQZ", typeof(GameObject)))).GetComponent<BlackJackQiangZhuangView>();
            qz.Initialize();
            qz.StartCountDown((uint)TimeHelper.GetNowDateTimeStamp(), 10);
            Assert.Equal(new[] { true, true, false, false }, qz.multipleBtn.Skip(1).Take(4).Select(b => b.isEnabled).ToArray());

            BlackJackXiaZhuView xz = ((GameObject)UnityEngine.Object.Instantiate(Resources.Load("UIView/BlackJackGameXiaZhu", typeof(GameObject)))).GetComponent<BlackJackXiaZhuView>();
            xz.Initialize();
            xz.StartCountDown(false, (uint)TimeHelper.GetNowDateTimeStamp(), 10);
            Assert.Equal(new[] { true, true, true, false, false }, xz.multipleBtn.Take(5).Select(b => b.isEnabled).ToArray());
        }

        // Rule: the result popup shows a win for money >= 0, so a drawn hand (0) counts as a win.
        [Fact]
        public void ADrawShowsAsAWin()
        {
            EnterTable();
            lock (_fx.Server.State.Lock)
                Table.StackedCards.AddRange(new[] { 10, 9, 26, 25 }); // the robot (first seat) 10 + 9, the player 10 + 9
            BidAsLoser();
            BetTwice();
            StandAfterCards();
            Assert.True(Pump(() => Model.GameEndData != null, 25), "no game end");
            Assert.Equal(0, Model.GameEndData.players_res.First(r => r.uid == Uid).money);
            BJackResultView result = UnityEngine.Object.FindObjectOfType<BJackResultView>();
            Assert.True(Pump(() => result.victory.activeSelf || result.failure.activeSelf, 10), "no popup");
            Assert.True(result.victory.activeSelf);
        }

        // Rule: GrabBanker's highlight runs 13 steps over the candidates and ends on the banker.
        [Fact]
        public void GrabBankerEndsOnTheBanker()
        {
            GrabBanker grab = new GameObject("grab").AddComponent<GrabBanker>();
            grab.data.frabSeat = 2;
            grab.data.seatList.AddRange(new[] { 0, 1, 2 });
            grab.CaculaPlayList();
            List<int> steps = (List<int>)typeof(GrabBanker).GetField("playList", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(grab);
            Assert.Equal(13, steps.Count);
            Assert.Equal(2, steps.Last());
            Assert.All(steps, s => Assert.Contains(s, grab.data.seatList));
        }

        // Rule: chips come from the fixed layout where there is one, else by a greedy split (rest under 50 dropped).
        [Fact]
        public void ChipsFollowTheLayoutOrTheGreedySplit()
        {
            Assert.Equal(new[] { "chip100(Clone)", "chip200(Clone)", "chip200(Clone)" }, Chips(50, 1, 10));
            Assert.Equal(new[] { "chip100(Clone)" }, Chips(7, 3, 7)); // no layout: 147 = 100, 47 dropped
            Assert.Equal(new[] { "chip1000(Clone)", "chip5000(Clone)" }, Chips(300, 2, 10)); // 6000
            Assert.Equal(new[] { "chip500(Clone)", "chip500(Clone)", "chip500(Clone)" }, Chips(50, 3, 10)); // 1500
        }

        static string[] Chips(int taxGold, int bankMul, int playerMul)
        {
            BlackJackTableGoldMgr mgr = ((GameObject)UnityEngine.Object.Instantiate(Resources.Load("UIView/ChipMgr", typeof(GameObject)))).AddComponent<BlackJackTableGoldMgr>();
            mgr.ChipPrefabDic = new Dictionary<int, GameObject>();
            foreach (int v in new[] { 50, 100, 200, 500, 1000, 5000, 10000, 50000, 100000, 500000, 1000000 })
                mgr.ChipPrefabDic[v] = new GameObject("chip" + v);
            mgr.CreateChips(taxGold, bankMul, playerMul);
            return Children(mgr.ChipRoot);
        }

        // Rules: at 21 or more "need card" is off; over 21 without the hidden card the client answers "no card" itself.
        [Fact]
        public void CardButtonsFollowThePoints()
        {
            EnterTable();
            CBJTableData table = Model.GetTableData();
            CBJPlayerInfo me = Model.GetPlayerByUin((uint)Uid);
            me.status = BJ_PLAYER_STATE.BJ_PLAYER_IN_GAME_NEEDCARD;
            me.card_char_array.Clear();
            me.card_char_array.AddRange(new[] { 2, 10, 9 }); // 21
            me.card_count = 3;
            Messenger<uint, CBJTableData>.Broadcast("Event_4023", (uint)Uid, table);
            Assert.True(View.cardState.activeSelf);
            Assert.False(View.needCard.GetComponent<UIButton>().isEnabled);
            int asked = Sent(108).Count;

            me.card_char_array[0] = 10;
            me.card_char_array.Add(13); // shown: 9 + 10 + K = 29
            me.card_count = 4;
            Messenger<uint, CBJTableData>.Broadcast("Event_4023", (uint)Uid, table);
            Assert.False(View.cardState.activeSelf);
            Assert.True(Pump(() => Sent(108).Count > asked, 5), "no automatic answer");
            Assert.Equal(0, Sent(108).Last().room_req_data.get_card_req.get_type);
        }

        static string[] Children(GameObject root)
        {
            return Enumerable.Range(0, root.transform.childCount).Select(i => root.transform.GetChild(i).name).OrderBy(n => n).ToArray();
        }
    }
}
