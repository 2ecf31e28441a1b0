extern alias server;

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Sockets;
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
    /// Lobby settings, notices and popups: from the lobby the program reaches through PocketHost's
    /// start against the stand-in server, and the popup and share rules beneath them.
    /// </summary>
    public class SettingsTests : IClassFixture<ServerFixture>, IDisposable
    {
        const string Login = "UI Root/LoginSceneUI";
        const string Home = "UI Root/HomeSceneUI";
        const string Popups = "GlobalObject/UI Root(2D)";
        const int Uid = 10001;
        private readonly ServerFixture _fx;

        public SettingsTests(ServerFixture fx)
        {
            _fx = fx;
            Fresh();
            // The stand-in keeps PlayerPrefs for the run: the settings these tests read start as a new player's.
            foreach (string key in new[] { "Music", "Sound", "FriendInvite" })
                PlayerPrefs.SetInt(key, 1);
            PlayerPrefs.SetInt("Agile", 0);
            lock (fx.Server.State.Lock)
                PlayerPrefs.SetInt("IntVersion", fx.Server.State.configVersion);
            for (int i = 0; i < 3; i++)
                PlayerPrefs.SetString("share_first" + i, DateTime.Now.AddDays(-2).ToString());
            PocketHost.Scenes.Boot(fx.Url);
            // The login view registers with the context in its Start; its button listens from then on.
            Assert.True(Pump(() => GameObject.Find(Login + "/LoginBtn") != null && GameObject.Find(Login + "/LoginBtn").GetComponents<UIEventListener>().Length > 0, 10), "no login screen");
        }

        public void Dispose()
        {
            SocketBase.Instance.Close();
            Fresh();
        }

        /// <summary>
        /// Singletons that keep objects or queues of the last run's scenes (popup queues, the share
        /// prompt) start again, as in a new process; a static signal loses the last run's heartbeat
        /// watcher.
        /// </summary>
        static void Fresh()
        {
            TestKit.NewProcess(typeof(ShareManager));
            NetworkAdaptorCallBack.heartbeatSignal = new HeartbeatSignal();
        }

        static string Text(string path)
        {
            GameObject go = GameObject.Find(path);
            return go != null ? go.GetComponent<UILabel>().text : null;
        }

        static bool Screen(string text)
        {
            return PocketHost.TextScreen.Tree(null).Contains(text);
        }

        static string Lang(string key, params object[] args)
        {
            return string.Format(LauguageMgr.GetInstance().ShowText(key), args);
        }

        long Money()
        {
            lock (_fx.Server.State.Lock)
                return _fx.Server.State.Player(Uid).money;
        }

        void ToLobby()
        {
            Assert.True(PocketHost.TextScreen.Type(Login + "/AccountInput", Uid.ToString()));
            Assert.True(PocketHost.TextScreen.Click(Login + "/LoginBtn"));
            Assert.True(Pump(() => Application.loadedLevelName == "HomeScene" && GameObject.Find(Home + "/CoinLabel") != null
                && GameObject.Find(Home + "/SettingBtn").GetComponents<UIEventListener>().Length > 0 && _fx.Server.Connected(Uid), 30), "no lobby");
        }

        static bool Muted(string field)
        {
            return (bool)typeof(GameSound).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(GameSound.Instance);
        }

        // Job: the settings panel opens from the lobby; switching music and sound off mutes GameSound and is stored.
        [Fact]
        public void SettingsSwitchMusicAndSoundOff()
        {
            ToLobby();
            Assert.True(PocketHost.TextScreen.Click(Home + "/SettingBtn"));
            const string Panel = "UI Root/GameSettingUI(Clone)";
            Assert.True(Pump(() => GameObject.Find(Panel + "/root/Music") != null, 5), "no settings panel");
            Assert.True(GameObject.Find(Panel + "/root/Music").GetComponent<UIToggle>().value);
            Assert.Equal(2, PlayerPrefs.GetInt("Agile"));

            Assert.True(PocketHost.TextScreen.Click(Panel + "/root/Music"));
            Assert.True(PocketHost.TextScreen.Click(Panel + "/root/Sound"));
            Assert.Equal(-1, PlayerPrefs.GetInt("Music"));
            Assert.Equal(-1, PlayerPrefs.GetInt("Sound"));
            Assert.True(Muted("_isMusicMuted"));
            Assert.True(Muted("_isSoundMuted"));

            Assert.True(PocketHost.TextScreen.Click(Panel + "/root/Music"));
            Assert.Equal(1, PlayerPrefs.GetInt("Music"));
            Assert.False(Muted("_isMusicMuted"));

            // The effects toggle switches the effect level between high and low and stores it.
            EffectLevelEnum level = GameObject.Find(Panel + "/root/Effect").GetComponent<UIToggle>().value ? EffectLevelEnum.LOW : EffectLevelEnum.HIGH;
            Assert.True(PocketHost.TextScreen.Click(Panel + "/root/Effect"));
            Assert.Equal(level, EffectManager.Instance.EffectLevel);
            Assert.Equal((int)level, PlayerPrefs.GetInt("EffectLevel"));
        }

        // Job: settings → switch account → a linked login logs out back to the login scene.
        [Fact]
        public void SwitchAccountReturnsToLogin()
        {
            ToLobby();
            Assert.True(PocketHost.TextScreen.Click(Home + "/SettingBtn"));
            Assert.True(Pump(() => GameObject.Find("UI Root/GameSettingUI(Clone)/root/SwitchAccountBtn") != null, 5), "no settings panel");
            Assert.True(PocketHost.TextScreen.Click("UI Root/GameSettingUI(Clone)/root/SwitchAccountBtn"));
            const string Panel = "UI Root/GuestSwitchAccountPanel(Clone)";
            Assert.True(Pump(() => GameObject.Find(Panel + "/root/Grid/LoginWX") != null, 5), "no switch account panel");
            Assert.True(PocketHost.TextScreen.Click(Panel + "/root/Grid/LoginWX"));
            Assert.True(Pump(() => Application.loadedLevelName == "LoginScene" && GameObject.Find(Login + "/LoginBtn") != null, 10), "not back at login");
            Assert.Equal(string.Empty, PlayerPrefs.GetString(LoginHelper.LOGIN_TOKEN_KEY));
        }

        // Job: a broadcast the server sends scrolls through the lobby's banner.
        [Fact]
        public void BroadcastShowsInTheBanner()
        {
            ToLobby();
            Assert.True(Pump(() => BroadcastUI.instance != null && BroadcastUI.instance._UIRoot != null, 5), "no banner");
            Srv.Pushes.SendBroadcast(_fx.Server, "Big win at table 7!");
            Assert.True(Pump(() => Text("UI Root/BroadcastUI/Item/Label") == "Big win at table 7!", 10), "broadcast not shown");
            Assert.True(GameObject.Find("UI Root/BroadcastUI").activeSelf);
        }

        // Job: the lobby pushes reach the lobby: coins, badges, level-up tip, invite and rank-award dialogs.
        [Fact]
        public void LobbyPushesShowTheirEffects()
        {
            ToLobby();
            Srv.Pushes.AddMoney(_fx.Server, Uid, 1500);
            Assert.True(Pump(() => Text(Home + "/CoinLabel") == PlayerDataUtil.MoneyFormats(Money()), 10), "coins not updated");
            Assert.True(Pump(() => Screen(Lang("00015_TalkLabel", 1500)), 5), "no coin notice");

            Srv.Pushes.Signal(_fx.Server, Uid, Srv.Pushes.Mail);
            Srv.Pushes.Signal(_fx.Server, Uid, Srv.Pushes.FriendApply);
            Srv.Pushes.Signal(_fx.Server, Uid, Srv.Pushes.Activity);
            Assert.True(Pump(() => GameObject.Find(Home + "/MailRedIcon") != null && GameObject.Find(Home + "/FriendRedIcon") != null
                && GameObject.Find(Home + "/ActivityRedIcon") != null, 10), "badges not shown");

            int level = GameInfo.Instance().level;
            Srv.Pushes.RaiseLevel(_fx.Server, Uid, 300, 5000);
            string tip = Lang("00380_LevelUp", level + 1) + Lang("00381_LevelUpCoin", 300);
            Assert.True(Pump(() => Screen(tip), 10), "no level-up tip");
            Assert.Equal((level + 1).ToString(), Text(Home + "/LevelLabel"));

            Srv.Hall.Notify(_fx.Server, Uid, 15, new Dictionary<string, object>
            {
                { "tid", 3 }, { "game_id", 1007 }, { "game_serid", 1 }, { "room_level", 1 }, { "fid", 10002 }, { "fname", "Bob" },
            });
            Assert.True(Pump(() => Screen(Lang("00173_FriendInviteTips", "Bob")), 10), "no invite dialog");
            PopupNamed("DialogUI(Clone)").transform.Find("root/Button_2").gameObject.SendMessage("OnClick");

            Srv.Pushes.PayRankAward(_fx.Server, Uid, 2, 800);
            Assert.True(Pump(() => Screen(Lang("00625_BetRankAwardTips", 2, 800)), 20), "no rank award dialog");
            Assert.True(Pump(() => Text(Home + "/CoinLabel") == PlayerDataUtil.MoneyFormats(Money()), 10), "coins not updated");
        }

        // Branch: with friend invites switched off in the settings, an invite shows no dialog.
        [Fact]
        public void InviteIsSilentWhenSwitchedOff()
        {
            ToLobby();
            PlayerPrefs.SetInt("FriendInvite", -1);
            Srv.Hall.Notify(_fx.Server, Uid, 15, new Dictionary<string, object> { { "tid", 3 }, { "game_id", 1007 }, { "fname", "Bob" } });
            Srv.Pushes.Signal(_fx.Server, Uid, Srv.Pushes.Mail);
            Assert.True(Pump(() => GameObject.Find(Home + "/MailRedIcon") != null, 10), "later push not handled");
            Assert.False(Screen(Lang("00173_FriendInviteTips", "Bob")));
        }

        // Job: a second hall login of the same account tells this one it signed in elsewhere and logs it out.
        [Fact]
        public void LoggedInElsewhereLogsOut()
        {
            ToLobby();
            using (TcpClient other = new TcpClient("127.0.0.1", _fx.Server.TcpPort))
            {
                System.IO.MemoryStream m = new System.IO.MemoryStream();
                ProtoBuf.Serializer.Serialize(m, new PbHallMsgPara.ReqParaLoginHall { uid = Uid });
                byte[] frame = Srv.Frame.Encode(ProctolId.ID_JOKER_PLAYER_LOGIN_HALL, m.ToArray());
                other.GetStream().Write(frame, 0, frame.Length);
                Assert.True(Pump(() => Screen(Lang("00390_ForceLogOutTips101")) || Application.loadedLevelName == "LoginScene", 10), "no logout");
                Assert.True(Pump(() => Application.loadedLevelName == "LoginScene" && Screen(Lang("00390_ForceLogOutTips101")), 10), "not back at login with the notice");
            }
        }

        // Job: MessageManager's toast, dialog, award and rule popups show and close in turn.
        [Fact]
        public void PopupsQueueAndClose()
        {
            ToLobby();
            MessageManager.GetInstance().Toast("Saved");
            Assert.True(Pump(() => Screen("Saved"), 5), "no toast");

            bool confirmed = false;
            MessageManager.GetInstance().Dialog("First question", () => confirmed = true);
            MessageManager.GetInstance().Dialog("Second question");
            Assert.True(Pump(() => Screen("First question"), 5), "no first dialog");
            Assert.False(Screen("Second question"));
            GameObject dialog = PopupNamed("DialogUI(Clone)");
            dialog.transform.Find("root/Button_1").gameObject.SendMessage("OnClick");
            Assert.True(confirmed);
            Assert.True(Pump(() => Screen("Second question") && !Screen("First question"), 10), "second dialog not next");
            // A double click on a dialog with no callback closes it once: the next queued one still shows.
            MessageManager.GetInstance().Dialog("Third question");
            GameObject ok = PopupNamed("DialogUI(Clone)").transform.Find("root/Button_1").gameObject;
            ok.SendMessage("OnClick");
            ok.SendMessage("OnClick");
            Assert.True(Pump(() => Screen("Third question"), 10), "third dialog lost");

            MessageManager.GetInstance().AwardMsg(Prizes(3), "tips", "title");
            Assert.True(Pump(() => PopupNamed("AwardUI(Clone)") != null, 5), "no award popup");

            MessageManager.GetInstance().ShowRule("Rules text");
            Assert.True(Pump(() => Screen("Rules text"), 5), "no rule popup");
            All(g => g.name == "TextRulePanel")[0].GetComponent<TextRulePanel>().CloseBtn.SendMessage("OnClick");
            Assert.True(Pump(() => !Screen("Rules text"), 5), "rule popup not closed");

            // Clearing all dialogs (a reconnect) while an exit dialog is open lets the next unqueued dialog show.
            MessageManager.GetInstance().CloseDialog();
            Assert.True(Pump(() => !Screen("Third question"), 5), "queue not cleared");
            MessageManager.GetInstance().DialogExitGame("Leave the game?");
            MessageManager.GetInstance().Dialog("Reconnecting");
            Assert.True(Pump(() => Screen("Reconnecting"), 5), "no queued dialog");
            MessageManager.GetInstance().CloseDialog();
            MessageManager.GetInstance().Dialog("Leave now?", needInstanceUI: false);
            Assert.True(Pump(() => Screen("Leave now?"), 5), "unqueued dialog blocked");
        }

        static GameObject PopupNamed(string name)
        {
            GameObject root = GameObject.Find(Popups);
            for (int i = 0; root != null && i < root.transform.childCount; i++)
            {
                Transform c = root.transform.GetChild(i);
                if (c.name == name && c.gameObject.activeInHierarchy)
                    return c.gameObject;
            }
            return null;
        }

        static List<CPrizeItem> Prizes(int n)
        {
            return Enumerable.Range(0, n).Select(i => new CPrizeItem { iID = 1000 + i }).ToList();
        }

        // Rule: more than ten awards page by ten (23 → 10, 10, 3); the callback runs only with the last page.
        [Fact]
        public void AwardPopupPagesByTen()
        {
            int called = 0;
            MessageManager.GetInstance().AwardMsg(Prizes(23), null, null, () => called++);
            List<int> pages = new List<int>();
            for (int page = 0; page < 3; page++)
            {
                GameObject ui = null;
                Assert.True(Pump(() => (ui = PopupNamed("AwardUI(Clone)")) != null, 5), "no page " + page);
                pages.Add(ui.transform.Find("root/ItemList/Container").childCount);
                Assert.Equal(0, called);
                ui.GetComponent<AwardUI>().CloseButton.gameObject.SendMessage("OnClick");
                Assert.True(Pump(() => ui == null || PopupNamed("AwardUI(Clone)") != ui, 5), "page not closed");
            }
            Assert.Equal(new[] { 10, 10, 3 }, pages);
            Assert.Equal(1, called);
        }

        // Rule: light awards queue; the next shows 200 ms after the last closes (here by auto-close).
        [Fact]
        public void LightAwardsQueue()
        {
            MessageManager.GetInstance().LightAwardMsg("+100", null, 0.3f);
            MessageManager.GetInstance().LightAwardMsg("+200");
            Assert.True(Pump(() => Screen("+100"), 5), "no first light award");
            Assert.False(Screen("+200"));
            DateTime shown = DateTime.UtcNow;
            Assert.True(Pump(() => Screen("+200") && !Screen("+100"), 5), "second light award not next");
            Assert.True(DateTime.UtcNow - shown >= TimeSpan.FromMilliseconds(450));
        }

        // Job: arriving in the lobby offers the daily share, which is rewarded once a day; a
        // blackjack at the table offers its share; sharing through Facebook reports it.
        [Fact]
        public void ShareAfterBlackjackAndDailyReward()
        {
            ToLobby();
            Assert.True(Pump(() => GameObject.Find(Popups + "/SharePanel(Clone)") != null, 5), "no daily share");
            Assert.False(ShareManager.Instance.CheckIfCanShare(ShareManager.ShareType.DAILY_SHARE));
            long before = Money();
            GameObject.Find(Popups + "/SharePanel(Clone)").GetComponent<SharePanel>().ShareBtn.gameObject.SendMessage("OnClick");
            Assert.True(Pump(() => Money() == before + Srv.Pushes.ShareCoins && Text(Home + "/CoinLabel") == PlayerDataUtil.MoneyFormats(Money()), 10), "no share reward");
            Assert.True(Pump(() => Screen(Lang("00015_TalkLabel", Srv.Pushes.ShareCoins)), 5), "no reward notice");
            Assert.True(Pump(() => GameObject.Find(Popups + "/SharePanel(Clone)") == null, 5), "share prompt not closed");

            Assert.EndsWith("/share/blackjack", GameConfig.ShareSettingObj.BlackJackShareLink);
            ShareManager.Instance.RecordGameEnd(0, true, true);
            Assert.True(Pump(() => GameObject.Find(Popups + "/SharePanel(Clone)") != null, 5), "no share prompt");
            Assert.False(ShareManager.Instance.CheckIfCanShare(ShareManager.ShareType.FIRST_BLACK_JACK));
            int reports = _fx.Server.Calls.Count(c => c == "Stat.reportEvent");
            GameObject panel = GameObject.Find(Popups + "/SharePanel(Clone)");
            panel.GetComponent<SharePanel>().ShareBtn.gameObject.SendMessage("OnClick");
            Assert.True(Pump(() => _fx.Server.Calls.Count(c => c == "Stat.reportEvent") >= reports + 2, 10), "share not reported");
            Assert.Single(_fx.Server.Calls, c => c == "Share.reward");
        }

        // Rule: each kind of share prompt shows once a calendar day (by date, not 24 hours); no share settings, no share.
        [Fact]
        public void ShareOnceADayPerKind()
        {
            GameConfig.ShareSettingObj = new GameConfig.ShareSetting();
            ShareManager share = ShareManager.Instance;
            Assert.True(share.CheckIfCanShare(ShareManager.ShareType.WIN_FIVE_TIME));
            PlayerPrefs.SetString("share_first2", DateTime.Now.Date.ToString());
            Assert.False(share.CheckIfCanShare(ShareManager.ShareType.WIN_FIVE_TIME));
            Assert.True(share.CheckIfCanShare(ShareManager.ShareType.FIRST_BLACK_JACK));
            PlayerPrefs.SetString("share_first2", DateTime.Now.AddDays(-1).ToString());
            Assert.True(share.CheckIfCanShare(ShareManager.ShareType.WIN_FIVE_TIME));
            // A time kept in another culture's format, from before a change of the device's language.
            PlayerPrefs.SetString("share_first2", "31.12.2026 10:00:00");
            Assert.True(share.CheckIfCanShare(ShareManager.ShareType.WIN_FIVE_TIME));
            GameConfig.ShareSettingObj = null;
            Assert.False(share.CheckIfCanShare(ShareManager.ShareType.DAILY_SHARE));
        }

        // Job: the slots screen opens from a "go" to it, shows the balance, lights a bet on hover and opens and closes its rules.
        [Fact]
        public void SlotsShowBalanceAndRules()
        {
            ToLobby();
            // What an activity's, a mail's or a task's "go" sends for the slots.
            DataReader.GetInstance().GetSignal<QuesSkiptSignal>().Dispatch(ActivityEntryGotoType.ACTIVITY_SLOTS);
            SlotsCtrl ctrl = GameObject.Find("UI Root/SlotsUI(Clone)").GetComponent<SlotsCtrl>();
            ctrl.RulePanel.SetActive(false);
            Assert.Equal(GameInfo.Instance().money.ToString(), ctrl.MyTreasureLbl.text);
            ctrl.RuleBtn.SendMessage("OnClick");
            Assert.True(ctrl.RulePanel.activeSelf);
            ctrl.CloseRuleBtn.SendMessage("OnClick");
            Assert.False(ctrl.RulePanel.activeSelf);
            ctrl.BetListCtrl.LblArray[2].gameObject.SendMessage("OnHover", true);
            Assert.True(ctrl.BetListCtrl.SpriteArray[2].activeSelf);
            ctrl.TweemValue.from = 0;
            ctrl.TweemValue.to = 500;
            ctrl.TweemValue.duration = 0.2f;
            ctrl.TweemValue.PlayForward();
            Assert.True(Pump(() => ctrl.PrizeLbl.text == "500", 5), "prize counter did not run");
        }

        // Job: a heartbeat with a newer config version fetches its version file and asks for a restart.
        [Fact]
        public void NewerConfigVersionShowsRestartNotice()
        {
            int version;
            lock (_fx.Server.State.Lock)
                version = _fx.Server.State.configVersion;
            ToLobby();
            try
            {
                Srv.Pushes.PublishVersion(_fx.Server, version + 1, "999.0.0", "");
                Assert.True(Pump(() => Screen(Lang("00104_RestartNotice")), 15), "no restart notice");
                Assert.Equal(version + 1, PlayerPrefs.GetInt("IntVersion"));
            }
            finally
            {
                lock (_fx.Server.State.Lock)
                    _fx.Server.State.configVersion = version;
            }
        }

        // Rule: money strings: K/M with up to two decimals, N0 below a billion, M and B above.
        [Fact]
        public void MoneyFormatting()
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("en-US");
            try
            {
                Assert.Equal("1.23M", PlayerDataUtil.PlayerMoneyToString(1230000));
                Assert.Equal("1.2M", PlayerDataUtil.PlayerMoneyToString(1200000));
                Assert.Equal("2M", PlayerDataUtil.PlayerMoneyToString(2000000));
                Assert.Equal("1.5K", PlayerDataUtil.PlayerMoneyToString(1500));
                Assert.Equal("999", PlayerDataUtil.PlayerMoneyToString(999));
                Assert.Equal("999,999,999", PlayerDataUtil.MoneyFormats(999999999));
                Assert.Equal("1,500M", PlayerDataUtil.MoneyFormats(1500000000));
                Assert.Equal("2,000B", PlayerDataUtil.MoneyFormats(2000000000000));
                Assert.Equal("12.5K", PlayerDataUtil.MoneyToString(12500));
                Assert.Equal("1.5M", PlayerDataUtil.PriceFormats(1500000f));
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }
    }
}
