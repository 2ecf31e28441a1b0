extern alias server;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json.Nodes;
using System.Threading;
using pocket.orange.com;
using UnityEngine;
using Xunit;
using Srv = server::GameServer;

using static Pocket.Tests.TestKit;

namespace Pocket.Tests
{
    /// <summary>
    /// The lobby's social jobs (mail, friends, chips, invites, rank boards, likes and help,
    /// profiles) as the program joins them: PocketHost boots against a fresh stand-in server,
    /// player 10001 signs in, and the lobby's buttons and the modules' rows are clicked. Then the
    /// rules those jobs rest on.
    /// </summary>
    public class SocialTests : IDisposable
    {
        const string Home = "UI Root/HomeSceneUI";
        const string Friends = "GlobalObject/FriendListUI/root";
        const int Me = 10001;
        private readonly Srv.Server _srv;

        public SocialTests()
        {
            _srv = new Srv.Server(Srv.Server.DefaultDataPath);
            _srv.Start(0, 0);
            TestKit.NewProcess();
            PocketHost.Scenes.Boot("http://127.0.0.1:" + _srv.HttpPort + "/");
            // Ready once the login view's Init has run (it fills the button's label and the saved account).
            Assert.True(Pump(() => GameObject.Find("UI Root/LoginSceneUI/LoginBtnLabel") != null
                && GameObject.Find("UI Root/LoginSceneUI/LoginBtnLabel").GetComponent<UILabel>().text == LauguageMgr.GetInstance().ShowText("00950_SignIn"), 10), "no login screen");
        }

        /// <summary>Player 10001 signs in and reaches the lobby.</summary>
        void SignIn()
        {
            Assert.True(PocketHost.TextScreen.Type("UI Root/LoginSceneUI/AccountInput", Me.ToString()));
            Assert.True(PocketHost.TextScreen.Click("UI Root/LoginSceneUI/LoginBtn"));
            Assert.True(Pump(() => Application.loadedLevelName == "HomeScene" && GameObject.Find(Home + "/CoinLabel") != null && !string.IsNullOrEmpty(CoinLabel()), 30), "no lobby:\n" + PocketHost.TextScreen.Tree(null));
        }

        public void Dispose()
        {
            Engine.Reset();
            SocketBase.Instance.Close();
            _srv.Stop();
        }

        static T Get<T>()
        {
            return DataReader.GetInstance().GetSignal<T>();
        }

        long Money(int uid)
        {
            lock (_srv.State.Lock)
                return _srv.State.Player(uid).money;
        }

        bool Called(string method)
        {
            return _srv.Calls.Contains(method);
        }

        string CoinLabel()
        {
            return GameObject.Find(Home + "/CoinLabel").GetComponent<UILabel>().text;
        }

        List<MailItemController> MailRows()
        {
            return Under<MailItemController>("UI Root/MailUI").Where(r => r.Bean != null).ToList();
        }

        /// <summary>The friend list's visible rows in list order (the grid makes rows only for what its view shows).</summary>
        List<UserInfoDetailUI> FriendRows()
        {
            return Under<UserInfoDetailUI>(Friends).Where(r => r.PlayerBaseState != null).OrderBy(r => r.Index).ToList();
        }

        static FriendListUI FriendView()
        {
            GameObject go = GameObject.Find("GlobalObject/FriendListUI");
            return go != null ? go.GetComponent<FriendListUI>() : null;
        }

        /// <summary>The current tab's whole list, in list order.</summary>
        static List<CPlayerBaseState> FriendItems()
        {
            FriendListUI view = FriendView();
            return Enumerable.Range(0, view.GetCellCount()).Select(view.GetItem).ToList();
        }

        void OpenFriends()
        {
            Click(Home + "/FriendBtn");
            Assert.True(Pump(() => FriendView() != null && FriendView().GetCellCount() == 4 && FriendRows().Count > 0, 10), "no friend rows");
        }

        void OpenRank()
        {
            Click(Home + "/RankBtn");
            Assert.True(Pump(() => Get<IRankModel>().GetRankNodes_2(RankTab.friend).Count == 5 && Under<RankItemInfo>("UI Root/RankUI").Any(r => r.RankNode != null), 10), "no rank rows");
        }

        // Job: opening mail lists the player's mail from the server, newest first.
        [Fact]
        public void MailOpensWithTheServersList()
        {
            SignIn();
            Click(Home + "/MailBtn");
            Assert.True(Pump(() => MailRows().Count == 3, 10), "no mail rows");
            List<MailItemController> rows = MailRows().OrderBy(r => int.Parse(r.name)).ToList();
            Assert.Equal(new[] { "A gift from Alice", "Welcome bonus", "Server maintenance on Friday" }, rows.Select(r => r.TitleLbl.text));
            Assert.Equal(new[] { true, true, false }, rows.Select(r => r.ReadSptLogo.activeSelf));
        }

        // Job: clicking an unread mail claims its coins: the award shows, the coins follow, the mail is read.
        [Fact]
        public void ClaimingAMailAddsItsCoins()
        {
            SignIn();
            long before = Money(Me);
            Click(Home + "/MailBtn");
            Assert.True(Pump(() => MailRows().Count == 3, 10), "no mail rows");
            Click(MailRows().First(r => r.Bean.Id == "3").gameObject);
            Assert.True(Pump(() => CoinLabel() == PlayerDataUtil.MoneyFormats(before + 2000), 10), "coins not updated");
            Assert.Equal(before + 2000, Money(Me));
            Assert.Contains(string.Format(LauguageMgr.GetInstance().ShowText("00015_TalkLabel"), 2000), PocketHost.TextScreen.Tree(null));
            Assert.Equal("3", Get<IMailModel>().GetMailList().First(m => m.Id == "3").Status);
            lock (_srv.State.Lock)
                Assert.Equal("3", _srv.State.social.mail.First(m => m.uid == Me && m.id == "3").status);
        }

        // Job: the friend list shows the server's friends, online first, chips waiting first among them, offline last.
        [Fact]
        public void FriendsListIsSortedAsTheMediatorSorts()
        {
            SignIn();
            OpenFriends();
            List<CPlayerBaseState> items = FriendItems();
            Assert.Equal("Alice", items[0].nickName);
            Assert.Equal(new[] { "Carol", "Dave" }, items.Skip(1).Take(2).Select(r => r.nickName).OrderBy(n => n));
            Assert.Equal("Bob", items[3].nickName);
            Assert.Equal(1, items[3].receiveHelp);
            UserInfoDetailUI first = FriendRows()[0];
            Assert.Equal("Alice", first.NameLabel.text);
            Assert.True(first.ReceiveLabel.gameObject.activeSelf);
            Assert.Equal(PlayerDataUtil.MoneyFormats(1000), first.ReceiveLabel.text);
        }

        // Job: the requests tab lists the friend requests the player received; accepting one makes
        // a friend, rejecting one drops it, and reject all drops the rest, each off the list.
        [Fact]
        public void RequestsTabListsGrantsAndRejectsFriendRequests()
        {
            SignIn();
            OpenFriends();
            Click(Friends + "/TabContainer/Tab1");
            Assert.True(Pump(() => FriendView().CurrentTabIndex == 1 && FriendView().GetCellCount() == 2 && FriendRows().Count == 2
                && FriendRows().All(r => r.AcceptBtn.gameObject.activeSelf && !r.SendCoinBtn.gameObject.activeSelf), 10), "no request rows");
            Assert.Equal(new[] { "Player10002", "Player10004" }, FriendRows().Select(r => r.NameLabel.text).OrderBy(n => n));

            List<string> results = new List<string>();
            Get<GameFriendOperSignal>().AddListener((uin, type, mode) => results.Add(uin + " " + type + " " + mode));
            Click(FriendRows().First(r => r.NameLabel.text == "Player10002").AcceptBtn);
            Assert.True(Pump(() => FriendView().GetCellCount() == 1 && FriendRows().Count == 1, 10), "request not granted");
            Click(FriendRows()[0].RejectBtn);
            Assert.True(Pump(() => FriendView().GetCellCount() == 0 && GameObject.Find(Friends + "/ContentTips") != null, 10), "request not rejected");
            Assert.Equal(new[] { "10002 GAMEFIREND_OPER_TYPE_GRANT_APPLY GAMEFIREND_OPER_MODE_ACTIVE", "10004 GAMEFIREND_OPER_TYPE_REJECT_APPLY GAMEFIREND_OPER_MODE_ACTIVE" }, results);
            lock (_srv.State.Lock)
            {
                Assert.True(Srv.Social.AreFriends(_srv.State.social, Me, 10002));
                Assert.False(Srv.Social.AreFriends(_srv.State.social, Me, 10004));
                Assert.DoesNotContain(_srv.State.social.requests, r => r[1] == Me);
                _srv.State.social.requests.Add(new[] { 10003, Me });
                _srv.State.social.requests.Add(new[] { 10004, Me });
            }
            Click(Friends + "/TabContainer/Tab1");
            Assert.True(Pump(() => FriendView().GetCellCount() == 2, 10), "new requests not listed");
            // Reject all, as the view's reject-all sends it.
            FriendView().GameFriendOperButtonClickSignal.Dispatch(GameInfo.Instance().Uin, GameFriendOperType.GAMEFIREND_OPER_TYPE_REJECT_ALL);
            Assert.True(Pump(() => FriendView().GetCellCount() == 0, 10), "requests not all rejected");
            lock (_srv.State.Lock)
                Assert.DoesNotContain(_srv.State.social.requests, r => r[1] == Me);
        }

        // Job: a friend row's send button gives that friend the day's chips, once.
        [Fact]
        public void SendingChipsToAFriend()
        {
            SignIn();
            OpenFriends();
            UserInfoDetailUI alice = FriendRows().First(r => r.NameLabel.text == "Alice");
            Click(alice.SendCoinBtn.gameObject);
            Assert.True(Pump(() => { lock (_srv.State.Lock) return _srv.State.social.gifts.Any(g => g[0] == Me && g[1] == 10005); }, 10), "no gift");
            Assert.False(alice.SendCoinBtn.isEnabled);
        }

        // Job: "receive all" collects the chips friends sent; the coins follow and the tip says so.
        [Fact]
        public void ReceivingAllChips()
        {
            SignIn();
            long before = Money(Me);
            OpenFriends();
            Click(Friends + "/BgSprite2/ReceiveAll");
            Assert.True(Pump(() => CoinLabel() == PlayerDataUtil.MoneyFormats(before + 1000), 10), "coins not updated");
            Assert.Equal(before + 1000, Money(Me));
            lock (_srv.State.Lock)
                Assert.DoesNotContain(_srv.State.social.gifts, g => g[1] == Me);
        }

        // Job: the invite panel lists friends free to join, an invite reaches the server and greys the row;
        // an invite from a friend arrives as lobby push 15.
        [Fact]
        public void InvitingAFriendAndReceivingAnInvite()
        {
            SignIn();
            GameInfo info = GameInfo.Instance();
            info.CurBlackJackMode = GameInfo.BlackJackMode.BlackJack_Classical;
            info.CurBlackJackRoomLevel = 111;
            info.CurBlackJackTid = 7;
            // The room puts the panel up and asks for it with its entry fee, as BJackClassicalMediator does.
            Pocket3DContext.CreateModuleUI<InviteFriendsUI>();
            Get<ShowInviteFriendSignal>().Dispatch(1000, 0);
            Assert.True(Pump(() => Under<FriendInfoUI>("UI Root/ShowInviteFriend").Count == 1, 10), "no invite rows");
            FriendInfoUI alice = Under<FriendInfoUI>("UI Root/ShowInviteFriend")[0];
            Assert.Equal("Alice", alice.PlayerName.text);
            Assert.True(Pump(() => alice.InviteBtn.GetComponent<UIButton>().onClick.Count > 0, 5), "invite button not wired");
            alice.InviteBtn.SendMessage("OnClick");
            Assert.True(Pump(() => !alice.InviteBtn.GetComponent<UIButton>().isEnabled, 10), "row not greyed");
            Assert.True(Called("Room.inviteToPlay"));

            PlayerLogMes got = null;
            Get<RspInviteFriendSignal>().AddListener(m => got = m);
            JsonObject p = new JsonObject { ["fid"] = Me, ["tid"] = 3, ["game_id"] = 1007, ["room_level"] = 111, ["game_serid"] = 1 };
            lock (_srv.State.Lock)
                _srv.HttpMethods["Room.inviteToPlay"](_srv, _srv.State.Player(10005), p);
            Assert.True(Pump(() => got != null, 10), "no invite push");
            Assert.Equal(10005, got.Fid);
            Assert.Equal("Alice", got.FName);
            Assert.Equal(3, got.Tid);
        }

        // Job: the rank boards show the friend and world lists from the server, with the player's own rank.
        [Fact]
        public void RankBoardsShowFriendAndWorldWithOwnRank()
        {
            SignIn();
            OpenRank();
            IRankModel model = Get<IRankModel>();
            Assert.Equal(new[] { 10007, 10001, 10005, 10006, 10008 }, model.GetRankNodes_2(RankTab.friend).Values.Select(n => n.uid));
            int worldRank;
            lock (_srv.State.Lock)
                worldRank = _srv.State.players.OrderByDescending(x => x.money).ThenBy(x => x.uid).ToList().FindIndex(x => x.uid == Me) + 1;
            Assert.Equal(worldRank, model.GetMyRank((int)RankType.WRankWealth));
            Assert.Equal(2, model.GetMyRank((int)RankType.FRankWealth));
            Assert.Contains(Under<RankItemInfo>("UI Root/RankUI"), r => r.RankNode != null && r.NameLabel.text == "Carol" && r.NoLabel.text == "1");
            // A friend sub-tab keeps the friend rows.
            Click("UI Root/RankUI/Root/FSubTab/FSubWeekWealth");
            Assert.All(Under<RankItemInfo>("UI Root/RankUI").Where(r => r.RankNode != null), r => Assert.Equal(RankTab.friend, r.RankNode.rankTab));

            Click("UI Root/RankUI/Root/Tab/WTog");
            Assert.True(Pump(() => Under<RankItemInfo>("UI Root/RankUI").Any(r => r.RankNode != null && r.RankNode.rankTab == RankTab.world), 10), "no world rows");
            // The countdown to the weekly reset counts whole days into its hours.
            TimeSpan left = TimeHelper.FromUnixTime(model.GetNextRefreshTime()) - DateTime.Now;
            string hours = LauguageMgr.GetInstance().ShowText("00550_RankCoutDown").Replace("{0}", ((int)left.TotalHours).ToString()).Split('{')[0];
            Assert.StartsWith(hours, GameObject.Find("UI Root/RankUI/Root/WorldRankCoutDownTip").GetComponent<UILabel>().text);

            // The rank type selector shows its two choices in place of the list; a choice closes it.
            Click("UI Root/RankUI/Root/SwitchRank");
            Assert.Equal(new[] { "totalWealth", "weeklyRank" }, Under<UILabel>("UI Root/RankUI/Root/RankTypeSelect/grid").Select(l => l.transform.parent.name));
            Assert.Null(GameObject.Find("UI Root/RankUI/Root/IndexPanel"));
            Click("UI Root/RankUI/Root/RankTypeSelect/grid/weeklyRank/bg");
            Assert.Null(GameObject.Find("UI Root/RankUI/Root/RankTypeSelect"));
            Assert.NotNull(GameObject.Find("UI Root/RankUI/Root/IndexPanel"));
        }

        // Job: a world row's like and a friend row's help request reach the server (help then offers a notification).
        [Fact]
        public void LikingAPlayerAndAskingAFriendForHelp()
        {
            SignIn();
            OpenRank();
            RankItemInfo carol = Under<RankItemInfo>("UI Root/RankUI").First(r => r.RankNode != null && r.RankNode.uid == 10007);
            Click(carol.askBtn.gameObject);
            Assert.True(Pump(() => { lock (_srv.State.Lock) return _srv.State.social.helps.Any(h => h[0] == Me && h[1] == 10007); }, 10), "no help request");
            // Then the offer to notify the friend; confirming sends the notification.
            string offer = LauguageMgr.GetInstance().ShowText("00397_TongZhi");
            UILabel content = null;
            Assert.True(Pump(() => (content = PocketHost.TextScreen.Roots().SelectMany(r => r.GetComponentsInChildren<UILabel>()).FirstOrDefault(l => l.text == offer)) != null, 10), "no notification offer");
            Click(content.transform.parent.parent.Find("Button_1").gameObject);
            Assert.True(Pump(() => { lock (_srv.State.Lock) return _srv.State.social.Notifications.Any(n => n[0] == Me && n[1] == 10007 && n[2] == 2); }, 10), "no notification");

            Click("UI Root/RankUI/Root/Tab/WTog");
            Assert.True(Pump(() => Under<RankItemInfo>("UI Root/RankUI").Any(r => r.RankNode != null && r.RankNode.rankTab == RankTab.world && r.RankNode.uid == 10005), 10), "no world rows");
            RankItemInfo alice = Under<RankItemInfo>("UI Root/RankUI").First(r => r.RankNode != null && r.RankNode.rankTab == RankTab.world && r.RankNode.uid == 10005);
            int likes = alice.RankNode.okCount;
            Click(alice.sayOK.gameObject);
            Assert.True(Pump(() => { lock (_srv.State.Lock) return _srv.State.social.profiles[10005].okCount == likes + 1; }, 10), "no like");
        }

        // Job: a player's profile opens from a friend row's head, and from a rank row.
        [Fact]
        public void ProfileOpensFromAFriendRowAndARankRow()
        {
            SignIn();
            // The lobby's profile card (a module view like the others).
            Pocket3DContext.CreateModuleUI<UserProfileUI>();
            OpenFriends();
            UserInfoDetailUI alice = FriendRows().First(r => r.NameLabel.text == "Alice");
            Click(alice.HeadTexture.gameObject);
            Assert.True(Pump(() => GameObject.Find("UI Root/UserProfile/NameLabel") != null, 10), "no profile");
            Assert.Equal("Alice", GameObject.Find("UI Root/UserProfile/NameLabel").GetComponent<UILabel>().text);
            Assert.Equal("ID:10005", GameObject.Find("UI Root/UserProfile/IdLabel").GetComponent<UILabel>().text);

            GameObject.Find("UI Root/UserProfile").SetActive(false);
            OpenRank();
            RankItemInfo carol = Under<RankItemInfo>("UI Root/RankUI").First(r => r.RankNode != null && r.RankNode.uid == 10007);
            Click(carol.gameObject);
            Assert.True(Pump(() => GameObject.Find("UI Root/UserProfile/NameLabel") != null, 10), "no profile");
            Assert.Equal("Carol", GameObject.Find("UI Root/UserProfile/NameLabel").GetComponent<UILabel>().text);

            // The player's own row on the world board opens the own card, with its bests and rounds.
            GameObject.Find("UI Root/UserProfile").SetActive(false);
            Click("UI Root/RankUI/Root/Tab/WTog");
            RankItemInfo own = null;
            Assert.True(Pump(() => (own = Under<RankItemInfo>("UI Root/RankUI").FirstOrDefault(r => r.RankNode != null && r.RankNode.rankTab == RankTab.world && r.RankNode.uid == Me)) != null, 10), "no own row");
            Click(own);
            Assert.True(Pump(() => GameObject.Find("UI Root/UserProfile/NameLabel") != null, 10), "no own profile");
            Srv.ProfileData mine;
            lock (_srv.State.Lock)
                mine = _srv.State.social.profiles[Me];
            Assert.Equal(new[] { "Player10001", PlayerDataUtil.MoneyFormats(mine.maxmoney), PlayerDataUtil.MoneyFormats(mine.maxwmoney), mine.wintimes.ToString(), mine.losetimes.ToString(), mine.wintimes * 100 / (mine.wintimes + mine.losetimes) + "%" },
                new[] { "NameLabel", "MaxMoneyLabel", "MaxWinLabel", "WinLabel", "LoseLabel", "WinRateLabel" }.Select(n => GameObject.Find("UI Root/UserProfile/" + n).GetComponent<UILabel>().text));
        }

        // Job: the room picker's "Advanced rooms" tab centres on its second page; with six rooms or fewer it stays on the only one.
        [Fact]
        public void AdvancedRoomsTabGoesToTheSecondPage()
        {
            const string Picker = Home + "/ChoiceRoomPanel/BlackJackRoomRoot";
            // The normal mode, opened first, gets six rooms: one page, where the advanced tab stays.
            var normal = _srv.State.Rooms((int)GameInfo.BlackJackMode.BlackJack_Normal);
            var all = normal.ToList();
            lock (_srv.State.Lock)
                normal.RemoveRange(BlackJackSelectRoomView.GROUP_ROOM_NUM, normal.Count - BlackJackSelectRoomView.GROUP_ROOM_NUM);
            try
            {
                SignIn();
                foreach (GameInfo.BlackJackMode mode in new[] { GameInfo.BlackJackMode.BlackJack_Normal, GameInfo.BlackJackMode.BlackJack_Classical })
                {
                    List<int> rooms;
                    lock (_srv.State.Lock)
                        rooms = _srv.State.Rooms((int)mode).Select(r => r.ID).ToList();
                    Click(Home + (mode == GameInfo.BlackJackMode.BlackJack_Normal ? "/NormalModeBtn" : "/ClassicalModeBtn"));
                    Assert.True(Pump(() => Under<BlackJackSelectItem>(Picker).Select(t => t.GetId()).SequenceEqual(rooms) && Listens(Picker + "/HighTitleBtn"), 10), "no room tiles");
                    Assert.Equal(rooms.Skip(BlackJackSelectRoomView.GROUP_ROOM_NUM), Under<BlackJackSelectItem>(Picker + "/Root_1").Select(t => t.GetId()));
                    Click(Picker + "/HighTitleBtn");
                    Assert.Null(Engine.LastException);
                }
            }
            finally
            {
                lock (_srv.State.Lock)
                {
                    normal.Clear();
                    normal.AddRange(all);
                }
            }
        }

        // Branch: a mail-delete reply loads the mail list again into the open panel.
        [Fact]
        public void MailDeleteReplyReloadsTheList()
        {
            SignIn();
            Click(Home + "/MailBtn");
            Assert.True(Pump(() => MailRows().Count == 3, 10), "no mail rows");
            lock (_srv.State.Lock)
                _srv.State.social.mail.RemoveAll(m => m.uid == Me && m.id == "2");
            Get<RspMailDeleteSignal>().Dispatch(1);
            Assert.True(Pump(() => MailRows().Count == 2, 10), "list not reloaded");
            Assert.DoesNotContain(MailRows(), r => r.Bean.Id == "2");
        }

        // Branch: the game profile command builds its view from the prefab, so the send-all toggle it hides exists.
        [Fact]
        public void GameProfileCommandHidesSendAll()
        {
            Get<ShowGameProfileSignal>().Dispatch(10005u, true);
            GameObject go = GameObject.Find("GlobalObject/GameProfileUI");
            Assert.NotNull(go);
            GameProfileUI profile = go.GetComponent<GameProfileUI>();
            Assert.False(profile._sendAll.gameObject.activeSelf);
        }

        // ---- rules ----

        // Rule: a mail row shows the type's icon, the unread logo only for status "1", and the time as month/day hour:minute.
        [Fact]
        public void MailRowFormatting()
        {
            MailItemController row = ((GameObject)UnityEngine.Object.Instantiate(Resources.Load("UIView/MailItem", typeof(GameObject)))).AddComponent<MailItemController>();
            DateTime t = TimeHelper.ConvertUtcToDateTime(1765000000UL);
            foreach (var c in new[] { ("2", "1", "r_Ren", true), ("3", "3", "J_jinBidui", false), ("1", "2", "H_gongGao", false) })
            {
                row.Refresh(new MailDetailInfo { Id = "1", Type = c.Item1, Status = c.Item2, Content = "x", Time = "1765000000" });
                Assert.Equal(c.Item3, row.ReadSpt.spriteName);
                Assert.Equal(c.Item4, row.ReadSptLogo.activeSelf);
            }
            Assert.Equal(string.Format(LauguageMgr.GetInstance().ShowText("00350_TimeFormat"), t.Month, t.Day, t.Hour, t.Minute), row.TimeLbl.text);
            Assert.Throws<FormatException>(() => row.Refresh(new MailDetailInfo { Type = "1", Status = "1", Time = "soon" }));
        }

        // Rule: an attachment shows its item's name from the item table, counts from 100000 in ten thousands,
        // timed items in days or hours; an item the table lacks hides its slot.
        [Fact]
        public void AttachmentReadsTheItemTable()
        {
            SignIn();
            LauguageMgr lang = LauguageMgr.GetInstance();
            AnnexItemController slot = ((GameObject)UnityEngine.Object.Instantiate(Resources.Load("UIView/AnnexItem", typeof(GameObject)))).AddComponent<AnnexItemController>();
            slot.Refresh(new AnnexVO { ID = 1101000001, Nmuber = 123456 });
            Assert.Equal("Gift Box", slot.NameLbl.text);
            Assert.Equal("[b]x12" + lang.ShowText("00028_NumberLbl") + "[/b]", slot.NumberLbl.text);
            slot.Refresh(new AnnexVO { ID = 1301000001, Duration = 2 * 86400 + 5 });
            Assert.Equal("[b]2" + lang.ShowText("00030_NumberLbl") + "[/b]", slot.NumberLbl.text);
            slot.Refresh(new AnnexVO { ID = 1301000001, Duration = 5400 });
            Assert.Equal("[b]1" + lang.ShowText("00029_NumberLbl") + "[/b]", slot.NumberLbl.text);
            Assert.True(slot.gameObject.activeSelf);
            slot.Refresh(new AnnexVO { ID = 42 });
            Assert.False(slot.gameObject.activeSelf);
        }

        static FriendInfo Friend(int fid, int online, int receive = 0, int help = 0, int send = 1, long money = 5000, int room = 0)
        {
            return new FriendInfo { fid = fid, name = "F" + fid, micon = "", isOnline = online, canReceivemoney = receive, receiveHelp = help, canSendMoney = send, money = money, roomid = room };
        }

        // Rule: online before offline, then chips to receive, then help asked, and canSendMoney -4 last.
        [Fact]
        public void FriendSortOrder()
        {
            SignIn();
            OpenFriends();
            Get<IFriendModel>().AddGameFriendList2(new Dictionary<int, FriendInfo>
            {
                { 1, Friend(1, 0, send: -4) }, { 2, Friend(2, 0) }, { 3, Friend(3, 0, help: 1) },
                { 4, Friend(4, 0, receive: 100) }, { 5, Friend(5, 1, send: -4) }, { 6, Friend(6, 1, receive: 100) },
            });
            Get<GetFriendsListResp_Signal>().Dispatch();
            FriendListUI view = GameObject.Find("GlobalObject/FriendListUI").GetComponent<FriendListUI>();
            Assert.Equal(new ulong[] { 6, 5, 4, 3, 2, 1 }, Enumerable.Range(0, 6).Select(i => view.GetItem(i).ullUin));
        }

        // Rule: the invite list keeps friends online, at no table and with more coins than the fee (equal is out).
        [Fact]
        public void InviteFilter()
        {
            Pocket3DContext.CreateModuleUI<InviteFriendsUI>();
            Get<IFriendModel>().AddGameFriendList2(new Dictionary<int, FriendInfo>
            {
                { 1, Friend(1, 1, money: 1001) }, { 2, Friend(2, 1, money: 1000) }, { 3, Friend(3, 0, money: 9000) }, { 4, Friend(4, 1, money: 9000, room: 12) },
            });
            FieldInfo fee = typeof(InviteFriendsUIMediator).GetField("_entryFee", BindingFlags.NonPublic | BindingFlags.Instance);
            fee.SetValue(GameObject.Find("GlobalObject/InviteFriendsUI").GetComponent<InviteFriendsUIMediator>(), 1000);
            Get<GetFriendsListSignal>().Dispatch();
            Assert.True(Pump(() => Under<FriendInfoUI>("UI Root/ShowInviteFriend").Count > 0, 5), "no rows");
            Assert.Equal(new[] { "F1" }, Under<FriendInfoUI>("UI Root/ShowInviteFriend").Select(r => r.PlayerName.text));
        }

        // Rule: 9999 means "not ranked": nothing stored, or a stored rank of 0 or below; the own node turns it into 0.
        [Fact]
        public void RankModelNotRankedValue()
        {
            RankModel model = new RankModel();
            Assert.Equal(9999, model.GetMyRank((int)RankType.WRankWealth));
            model.SetMyRank((int)RankType.WRankWealth, 0);
            Assert.Equal(9999, model.GetMyRank((int)RankType.WRankWealth));
            Assert.Equal(0, model.GetMyRankNodes((int)RankType.WRankWealth).iRankIndex);
            model.SetMyRank((int)RankType.WRankWealth, 4);
            Assert.Equal(4, model.GetMyRank((int)RankType.WRankWealth));
            model.SetMyRank(-1, 3);
            Assert.Equal(9999, model.GetMyRank(-1));
        }

        class Cells : IResuableGridHandler
        {
            public int Count = 20;
            public int GetCellCount() { return Count; }
            public int GetCellSize() { return 100; }
            public GameObject CellForIndex(UIWidget grid, int index, GameObject reusable)
            {
                GameObject go = reusable ?? new GameObject();
                go.name = "cell" + index;
                return go;
            }
        }

        // Rule: the grid keeps cells only for the indices the clip region shows, each placed index * size down the axis.
        [Fact]
        public void ReusableGridVisibleRangeAndPositions()
        {
            GameObject host = new GameObject("GridHost");
            UIPanel panel = host.AddComponent<UIPanel>();
            panel.baseClipRegion = new Vector4(0, 0, 400, 250);
            panel.clipSoftness = Vector2.zero;
            UIScrollView scroll = host.AddComponent<UIScrollView>();
            scroll.movement = UIScrollView.Movement.Vertical;
            ReusableGridView grid = ReusableGridView.CreateReusableGridView(scroll, new Cells(), UIWidget.Pivot.Center);
            grid.UpdateGridView(true);
            List<Transform> live = Enumerable.Range(0, grid.Root.transform.childCount).Select(i => grid.Root.transform.GetChild(i)).Where(c => c.gameObject.activeSelf).ToList();
            // A 250 high view from the top shows cells 0, 1 and the part of 2.
            Assert.Equal(new[] { "cell0", "cell1", "cell2" }, live.Select(c => c.name).OrderBy(n => n));
            Transform cell2 = live.First(c => c.name == "cell2");
            Assert.Equal(new Vector3(200f, -250f, 0f), cell2.localPosition);
        }
    }
}
