extern alias server;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using pocket.orange.com;
using UnityEngine;
using Xunit;
using Srv = server::GameServer;

using static Pocket.Tests.TestKit;

namespace Pocket.Tests
{
    /// <summary>
    /// The lobby's rewards and shop (tasks, treasure box, day login, activities, lucky wheel,
    /// market) as the program joins them: PocketHost boots against a fresh stand-in server, a
    /// player signs in and the lobby's buttons and the panels' rows are clicked. Then the rules
    /// those jobs rest on.
    /// </summary>
    public class RewardsTests : IDisposable
    {
        const string Home = "UI Root/HomeSceneUI";
        private readonly Srv.Server _srv;

        public RewardsTests()
        {
            _srv = new Srv.Server(Srv.Server.DefaultDataPath);
            _srv.Start(0, 0);
            TestKit.NewProcess();
            NewTaskCtrl.Instance = null;
            GameInfo.Instance().Country = string.Empty;
            PocketHost.Scenes.Boot("http://127.0.0.1:" + _srv.HttpPort + "/");
            Assert.True(Pump(() => Listens("UI Root/LoginSceneUI/LoginBtn"), 10), "no login screen");
        }

        public void Dispose()
        {
            Engine.Reset();
            SocketBase.Instance.Close();
            _srv.Stop();
        }

        void SignIn(int uid)
        {
            Assert.True(PocketHost.TextScreen.Type("UI Root/LoginSceneUI/AccountInput", uid.ToString()));
            Assert.True(PocketHost.TextScreen.Click("UI Root/LoginSceneUI/LoginBtn"));
            Assert.True(Pump(() => Application.loadedLevelName == "HomeScene" && Listens(Home + "/TaskBtn"), 30), "no lobby: " + string.Join(",", _srv.Calls) + " " + Engine.LastException + "\n" + PocketHost.TextScreen.Tree(null));
        }

        static string Text(string key, params object[] args)
        {
            return string.Format(LauguageMgr.GetInstance().ShowText(key), args);
        }

        long Money(int uid)
        {
            lock (_srv.State.Lock)
                return _srv.State.Player(uid).money;
        }

        /// <summary>What the server was asked and the last error, for a failing wait.</summary>
        string Why()
        {
            return ": " + string.Join(",", _srv.Calls) + "\n" + Engine.LastException;
        }

        int Calls(string method)
        {
            return _srv.Calls.Count(c => c == method);
        }

        // ---- tasks ----

        List<NewTaskItemCtrl> TaskRows()
        {
            return Under<NewTaskItemCtrl>("UI Root/NewTaskUI").Where(r => !string.IsNullOrEmpty(r.TaskNameLbl.text)).ToList();
        }

        void OpenTasks()
        {
            Click(Home + "/TaskBtn");
            Assert.True(Pump(() => NewTaskUI.Instance != null && NewTaskUI.Instance.TaskList != null && TaskRows().Count > 0, 10), "no task rows" + Why());
        }

        // Job: the task panel lists the server's tasks, claimable first, then in progress, then claimed.
        [Fact]
        public void OpenTasksListsClaimableFirst()
        {
            SignIn(10001);
            OpenTasks();
            Assert.Equal(new long[] { 1, 3, 2, 4 }, NewTaskUI.Instance.TaskList.Select(t => t.Id));
            Assert.Equal(2, GameInfo.Instance().HaveRewardTask);
            List<NewTaskItemCtrl> rows = TaskRows().OrderByDescending(r => r.transform.localPosition.y).ToList();
            Assert.Equal(new[] { "Play 5 rounds", "Log in 7 days", "Win 3 rounds", "Send chips to a friend" }, rows.Select(r => r.TaskNameLbl.text));
            Assert.True(rows[0].GetPrizeBtn.activeSelf);
            Assert.False(rows[2].GetPrizeBtn.activeSelf);
            Assert.Equal("1/3", rows[2].ProcessLbl.text);
        }

        // Job: claiming one task adds its coins and the task shows as claimed.
        [Fact]
        public void ClaimOneTask()
        {
            SignIn(10001);
            long before = Money(10001);
            OpenTasks();
            GameObject claim = TaskRows().First(r => r.TaskNameLbl.text == "Play 5 rounds").GetPrizeBtn;
            Assert.True(Pump(() => UIEventListener.Get(claim).onClick != null, 5), "row not started");
            Click(claim);
            Assert.True(Pump(() => NewTaskUI.Instance.TaskList.First(t => t.Id == 1).RewardStatus == 2, 10), "not claimed" + Why());
            Assert.Equal(before + 1000, Money(10001));
            Assert.True(Pump(() => Calls("Task.getAllTask") >= 2 && NewTaskUI.Instance.TaskList[0].Id == 3, 10), "list not fetched again");
            Assert.Equal(1, GameInfo.Instance().HaveRewardTask);
        }

        // Job: "claim all" claims every claimable task one after another, then fetches the list again;
        // the lobby's task badge goes off, and a task push lights it again.
        [Fact]
        public void ClaimAllTasks()
        {
            SignIn(10001);
            long before = Money(10001);
            OpenTasks();
            Click(NewTaskCtrl.Instance.btn_OneKeyGetReward.gameObject);
            // Closed at once, the panel's one-key chain still claims every reward.
            NewTaskCtrl.Instance.Close();
            Assert.True(Pump(() => Money(10001) == before + 11000 && GameInfo.Instance().HaveRewardTask == 0, 10), "not all claimed");
            Assert.Equal(2, Calls("Task.getReward"));
            List<NewTaskInfo> shown = NewTaskUI.Instance.TaskList;
            OpenTasks();
            Assert.True(Pump(() => NewTaskUI.Instance.TaskList != shown, 10), "list not fetched again");
            Assert.All(NewTaskUI.Instance.TaskList.Where(t => t.Id == 1 || t.Id == 3), t => Assert.Equal(2, t.RewardStatus));

            // Nothing left to claim: a toast, no request.
            Assert.True(Pump(() => Calls("Task.getAllTask") >= 2, 10));
            Click(NewTaskCtrl.Instance.btn_OneKeyGetReward.gameObject);
            Assert.True(Pump(() => PocketHost.TextScreen.Tree(null).Contains(LauguageMgr.GetInstance().ShowText("00297_HasCompletedMission")), 5), "no toast");
            Assert.Equal(2, Calls("Task.getReward"));

            // The lobby's task badge is off, until the server pushes a task (type 5).
            Assert.True(Pump(() => !Active(Home + "/TaskRedIcon") && _srv.Connected(10001), 10), "task badge still on");
            Srv.Pushes.Signal(_srv, 10001, Srv.Pushes.Task);
            Assert.True(Pump(() => Active(Home + "/TaskRedIcon"), 10), "no task badge" + Why());
        }
        // ---- day login ----

        const string DayLogin = "UI Root/DayLoginRewardPanel/view/root/";

        static bool Active(string path)
        {
            GameObject go = GameObject.Find(path);
            return go != null && go.activeSelf;
        }

        // Job: after signing in the day login shows today's reward in the week strip; claiming adds it.
        [Fact]
        public void DayLoginShowsTodayAndClaims()
        {
            SignIn(10005);
            long before = Money(10005);
            Assert.True(Pump(() => Active("UI Root/DayLoginRewardPanel") && Active(DayLogin + "WeekSignInRoot"), 10), "no day login" + Why());
            Assert.False(Active(DayLogin + "NewSignInRoot"));
            Assert.Equal("2000", GameObject.Find(DayLogin + "WeekSignInRoot/WeekSignIn/DaySignInItem3/RewardLab").GetComponent<UILabel>().text);
            Click(DayLogin + "WeekSignInRoot/GetRewardBtn/BtRoot");
            Assert.True(Pump(() => Money(10005) == before + 2000 && DataReader.GetInstance().GetSignal<IFreeGiftModel>().IsSign, 10), "not claimed" + Why());
            Assert.Equal(4, DataReader.GetInstance().GetSignal<IFreeGiftModel>().Days);
            lock (_srv.State.Lock)
                Assert.True(_srv.State.rewards.signIn[10005].signed);
        }

        // Rule: days before today are masked, today and later are not; a new player sees the 3-day strip.
        [Fact]
        public void DayLoginMasksPastDays()
        {
            SignIn(10006);
            Assert.True(Pump(() => Active("UI Root/DayLoginRewardPanel") && Active(DayLogin + "NewSignInRoot"), 10), "no day login" + Why());
            Assert.False(Active(DayLogin + "WeekSignInRoot"), "" + Engine.LastException);
            string item = DayLogin + "NewSignInRoot/NewSignIn/DaySignInItem";
            Assert.Equal(new[] { true, false, false }, new[] { 1, 2, 3 }.Select(i => Active(item + i + "/Mask")));
            Assert.Equal(new[] { "1000", "2000", "5000" }, new[] { 1, 2, 3 }.Select(i => GameObject.Find(item + i + "/RewardLab").GetComponent<UILabel>().text));
        }

        // ---- activities ----

        const string Activity = "UI Root/ActivityUI/";

        List<string> Tabs()
        {
            return Enumerable.Range(0, 4).Select(i => GameObject.Find(Activity + "Tabs/Grid/Tab" + i))
                .Where(g => g != null).Select(g => g.transform.Find("Label").GetComponent<UILabel>().text).ToList();
        }

        // Job: the activity panel lists the activities (by sort) and claims the chosen one's reward;
        // an activity's "go" to the slots opens the slots screen.
        [Fact]
        public void OpenActivitiesAndClaimAReward()
        {
            SignIn(10001);
            long before = Money(10001);
            Click(Home + "/ActivityBtn");
            Assert.True(Pump(() => Tabs().Count == 4 && Active("UI Root/ActivityUI"), 10), "no activities" + Why());
            Assert.Equal(new[] { "Lucky wheel", "Point gift", "Weekend bonus", "Slots" }, Tabs());
            Assert.Equal(2, GameInfo.Instance().HaveRewardActivity);
            Click(Activity + "Tabs/Grid/Tab2");
            Assert.Equal("Collect", GameObject.Find(Activity + "Content/MainBtn/Label").GetComponent<UILabel>().text);
            Click(Activity + "Content/MainBtn");
            Assert.True(Pump(() => Money(10001) == before + 5000 && GameInfo.Instance().HaveRewardActivity == 1, 10), "not claimed" + Why());
            Assert.True(Pump(() => GameObject.Find(Activity + "Content/MainBtn/Label").GetComponent<UILabel>().text == "Collected", 5));

            Click(Activity + "Tabs/Grid/Tab3");
            Click(Activity + "Content/MainBtn");
            Assert.True(Pump(() => SlotsCtrl.Instance != null && Active("UI Root/SlotsUI(Clone)"), 10), "no slots" + Why());
        }

        // ---- lucky wheel ----

        const string Wheel = "UI Root/BigWheel/";

        string PrizeLabel(int slot)
        {
            return GameObject.Find(Wheel + "PrizeItemPanel/PrizeItem" + slot).GetComponentInChildren<UILabel>().text;
        }

        // Job: the wheel shows its prizes and spins left; a spin shows the prize, one spin less and the coins.
        [Fact]
        public void SpinTheBigWheel()
        {
            lock (_srv.State.Lock)
                for (int i = 0; i < _srv.State.rewards.wheel.Count; i++)
                    _srv.State.rewards.wheel[i].weight = i == 1 ? 1 : 0;
            SignIn(10001);
            long before = Money(10001);
            Click(Home + "/WheelBtn");
            Assert.True(Pump(() => Active("UI Root/BigWheel"), 10), "no wheel" + Why());
            Assert.Equal(Text("00007_PlayTimes", 3), GameObject.Find(Wheel + "PayerTimes").GetComponent<UILabel>().text);
            Click(Wheel + "WheelGameObj/WheelBg/StartBtn");
            Assert.True(Pump(() => Money(10001) == before + 1000 && BigWheelModel.Instance().AvailableNum == 2, 10), "no spin" + Why());
            Assert.True(Pump(() => GameObject.Find(Wheel + "BroadCast").GetComponentInChildren<UILabel>().text == PrizeLabel(2), 5));
            Assert.Equal(Text("00007_PlayTimes", 2), GameObject.Find(Wheel + "PayerTimes").GetComponent<UILabel>().text);
        }

        // Rule: each prize's label follows its type: coins, points, spin again, thanks.
        [Fact]
        public void WheelPrizeLabelsFollowTheirType()
        {
            SignIn(10001);
            Click(Home + "/WheelBtn");
            Assert.True(Pump(() => Active("UI Root/BigWheel"), 10), "no wheel" + Why());
            Assert.Equal(Text("00059_PrizeItems", 500), PrizeLabel(1));
            Assert.Equal(Text("00058_PrizeItems", 5), PrizeLabel(4));
            Assert.Equal(Text("00057_PrizeItems", 1), PrizeLabel(5));
            Assert.Equal(LauguageMgr.GetInstance().ShowText("00056_PrizeItems"), PrizeLabel(6));
        }

        // ---- market ----

        const string Market = "UI Root/MarketUI/ItemScroll/Grid/";

        MarketItem Item(long id)
        {
            GameObject go = GameObject.Find(Market + "Item" + id);
            return go != null ? go.GetComponent<MarketItem>() : null;
        }

        void OpenMarket()
        {
            Click(Home + "/MarketBtn");
            Assert.True(Pump(() => Active("UI Root/MarketUI") && Item(101) != null && Item(102) != null && Item(201) != null, 10), "no market" + Why());
        }

        // Job: the market lists the pay list; buying opens an order that the billing service
        // answers "not paid" (its message, no coins). Paid, the receipt goes to the server.
        [Fact]
        public void MarketPurchaseEndsUnpaid()
        {
            SignIn(10001);
            long before = Money(10001);
            OpenMarket();
            Assert.Equal("10000G", Item(101).PriceLb.text);
            Assert.Equal("0.99USD", Item(101).PriceLocalLb.text);
            Click(Item(101).BuyBtn.gameObject);
            Assert.True(ConfirmDialog(), "no confirm dialog");
            Assert.True(Pump(() => Calls("Pay.callPayOrder") == 1, 10), "no order" + Why());
            lock (_srv.State.Lock)
            {
                Srv.OrderData order = _srv.State.rewards.Orders.Single();
                Assert.Equal(101, order.goodsId);
                Assert.False(order.paid);
            }
            Assert.True(Pump(() => PocketHost.TextScreen.Tree(null).Contains("not paid"), 5), "no not-paid message" + Why());
            Assert.Equal(before, Money(10001));
            Assert.Equal(0, Calls("Pay.callClientPayment"));

            AndroidActivity.PayAnswerPaid = true;
            try
            {
                Click(Item(101).BuyBtn.gameObject);
                Assert.True(ConfirmDialog(), "no confirm dialog");
                Assert.True(Pump(() => Calls("Pay.callClientPayment") == 1, 10), "no receipt" + Why());
            }
            finally
            {
                AndroidActivity.PayAnswerPaid = false;
            }
            Assert.Equal(before, Money(10001));
        }

        // Job: a wallet mode asks for the number (an empty field sends nothing); the number gives
        // one order that the card payment answers with its code, which the player is shown.
        [Fact]
        public void MarketWalletPurchaseIsToldUnpaid()
        {
            const string Input = "UI Root/MarketUI/InputPanel";
            SignIn(10001);
            long before = Money(10001);
            OpenMarket();
            Click(Item(201).BuyBtn.gameObject);
            Assert.True(Pump(() => Active(Input), 5), "no wallet input");
            Click(Input + "/SubmitBtn");
            Engine.Frame();
            Assert.True(Active(Input));
            Assert.Empty(All(g => g.name == "DialogUI(Clone)"));

            Assert.True(PocketHost.TextScreen.Type(Input + "/Input", "0812345678"));
            Click(Input + "/SubmitBtn");
            System.IO.TextWriter error = Console.Error;
            System.IO.StringWriter log = new System.IO.StringWriter();
            Console.SetError(log);
            try
            {
                Assert.True(ConfirmDialog(), "no confirm dialog");
                Assert.True(Pump(() => log.ToString().Contains("Toast: " + AndroidActivity.NotPaidCode), 10), "no answer" + Why());
            }
            finally
            {
                Console.SetError(error);
            }
            Assert.Equal(1, Calls("Pay.callPayOrder"));
            Assert.Empty(All(g => g.name == "LoadingUI(Clone)"));
            Assert.Equal(before, Money(10001));
        }

        // Rule: a bonus between 1 and 2 shows "+N%" with the old amount; the INR country shows the second price.
        [Fact]
        public void MarketBadgeAndPriceByCountry()
        {
            SignIn(10001);
            GameInfo.Instance().Country = "IN_INR";
            OpenMarket();
            Assert.True(Item(102).DisCountLabel.gameObject.activeSelf);
            Assert.Equal("+20%", Item(102).DisCountLabel.text);
            Assert.Equal("60000", Item(102).PriceLb.text);
            Assert.False(Item(101).DisCountLabel.gameObject.activeSelf && Item(101).DisCountLabel.text.StartsWith("+"));
            Assert.Equal("400INR", Item(102).PriceLocalLb.text);
        }
        // ---- treasure box (in a room) ----

        /// <summary>The crazy mode's room list in the lobby, and a click on its first room.</summary>
        void ClickFirstCrazyRoom()
        {
            Assert.True(PocketHost.TextScreen.Click(Home + "/CrazyModeBtn"));
            BJackCrazySelectRoomView rooms = null;
            Assert.True(Pump(() => (rooms = UnityEngine.Object.FindObjectOfType<BJackCrazySelectRoomView>()) != null
                && rooms.pvpMatchButtons[0].GetComponents<UIEventListener>().Any(l => l.onClick != null), 10), "no room list");
            Click(rooms.pvpMatchButtons[0]);
        }

        /// <summary>Sign-in, the crazy mode's first room, the table.</summary>
        BJackCrazyMediator EnterCrazyRoom(int uid)
        {
            SignIn(uid);
            ClickFirstCrazyRoom();
            BJackCrazyMediator mediator = null;
            Assert.True(Pump(() => Application.loadedLevelName == "BlackJackCrazyScene" && (mediator = UnityEngine.Object.FindObjectOfType<BJackCrazyMediator>()) != null
                && mediator.TreasurePanel != null, 20), "no table" + Why());
            Engine.Frame();
            return mediator;
        }

        static string Countdown(TreasurePanel panel)
        {
            return string.Concat(Enumerable.Range(1, 4).Select(i => panel.transform.Find("Time/Label" + i).GetComponent<UILabel>().text));
        }

        // Job: the treasure box counts down in the room; when the time is up it is claimed for its coins.
        [Fact]
        public void TreasureBoxCountsDownAndIsClaimed()
        {
            BJackCrazyMediator mediator = EnterCrazyRoom(10001);
            TreasurePanel panel = mediator.TreasurePanel;
            Click(mediator.MainView.OpenTreasureBtn);
            Assert.True(Pump(() => Countdown(panel) == "0459" || Countdown(panel) == "0500", 10), "no countdown" + Why() + Countdown(panel));
            Assert.True(Pump(() => Countdown(panel) == "0457", 4), "the room's countdown does not run: " + Countdown(panel));
            Assert.False(panel.transform.Find("reward_button").GetComponent<UIButton>().isEnabled);
            Assert.True(Pump(() => panel.TaskItemPrefab != null && panel.Grid.transform.childCount == 2, 10), "no daily tasks" + Why());

            // The time runs out on the server; the next look at the box finds it ready.
            lock (_srv.State.Lock)
                _srv.State.rewards.Boxes[10001].start = DateTime.UtcNow.AddSeconds(-_srv.State.rewards.boxSeconds);
            long before = Money(10001);
            panel.Close();
            panel.Open();
            UIButton reward = panel.transform.Find("reward_button").GetComponent<UIButton>();
            Assert.True(Pump(() => reward.isEnabled && GameInfo.Instance().HaveRewardTreasure == 1, 10), "box not ready" + Why());
            Click(reward.gameObject);
            Assert.True(Pump(() => Money(10001) == before + 2000 && !reward.isEnabled, 10), "box not claimed" + Why());
            Assert.True(Pump(() => Countdown(panel) == "0459" || Countdown(panel) == "0500", 10), "countdown not restarted");
        }
        // Job: in a room the round quest banner shows the quest's text and this room's prize (RandomQuestInTFCfg).
        [Fact]
        public void RoundQuestBannerInARoom()
        {
            EnterCrazyRoom(10001);
            Type view = typeof(RoundQuestSignal).Assembly.GetType("pocket.orange.com.RoundQuestUI");
            typeof(Pocket3DContext).GetMethod("CreateModuleUI").MakeGenericMethod(view).Invoke(null, new object[] { null, true });
            RoundQuestSignal signal = DataReader.GetInstance().GetSignal<RoundQuestSignal>();
            GameObject icon = new GameObject("QuestIcon");
            signal.Dispatch(RoundQuestSignal.CMD_INIT_LUCK_VIEW_QUEST_ICON_BTN, icon);
            signal.Dispatch(RoundQuestSignal.CMD_ROUND_TIME_COUNT_QUEST, 1);
            RoundQuestMono banner = null;
            Assert.True(Pump(() => (banner = UnityEngine.Object.FindObjectOfType<RoundQuestMono>()) != null && banner.lb_questDes.text == "Win 3 rounds", 10), "no banner" + Why());
            int room = DataReader.GetInstance().GetSignal<IBJackModel>().RoomId;
            Assert.Equal(new[] { 500, 5000, 50000 }[(room - 1) % 3].ToString(), banner.lb_prizeNum.text);
            Assert.Equal("Coin_Icon", banner.sp_prizeGoldFlag.spriteName);
            Assert.True(icon.activeSelf);
        }
        // Job: a broke player picking a room in the lobby gets the relief window; taking it adds the relief coins.
        [Fact]
        public void BankruptcyReliefInTheLobby()
        {
            SignIn(10008);
            long before = Money(10008);
            ClickFirstCrazyRoom();
            GameObject get = null;
            Assert.True(Pump(() => (get = All(g => g.name == "GetBtn" && g.transform.parent.name == "Root").FirstOrDefault()) != null, 10), "no relief window" + Why());
            Assert.Equal("HomeScene", Application.loadedLevelName);
            Assert.True(Pump(() => get.GetComponents<UIEventListener>().Any(l => l.onClick != null), 5));
            Click(get);
            Assert.True(Pump(() => Money(10008) > before && GameInfo.Instance().money == Money(10008), 10), "no relief" + Why());
            Assert.True(Pump(() => GameObject.Find(Home + "/CoinLabel").GetComponent<UILabel>().text == PlayerDataUtil.MoneyFormats(Money(10008)), 5), "coins not shown");
        }
    }
}
