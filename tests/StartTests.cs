extern alias server;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using System.Reflection;
using System.Threading;
using pocket.orange.com;
using UnityEngine;
using Xunit;
using Srv = server::GameServer;
using static Pocket.Tests.TestKit;

// The engine stand-in, the context and the game's singletons are one per process: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Pocket.Tests
{
    /// <summary>
    /// The start as PocketHost runs it: Scenes.Boot with --url at the stand-in server, frames, and
    /// the host's typed commands (click, type) on the login screen and the lobby.
    /// </summary>
    public class StartTests : IClassFixture<ServerFixture>, IDisposable
    {
        const string Login = "UI Root/LoginSceneUI";
        const string Home = "UI Root/HomeSceneUI";
        private readonly ServerFixture _fx;

        public StartTests(ServerFixture fx)
        {
            _fx = fx;
            TestKit.NewProcess();
            PocketHost.Scenes.Boot(fx.Url);
            // The login mediator registers in the view's Start; then the screen is live.
            Assert.True(Pump(() => Text(Login + "/LoginBtnLabel") == LauguageMgr.GetInstance().ShowText("00950_SignIn"), 10), "no login screen");
        }

        public void Dispose()
        {
            Engine.Reset();
            SocketBase.Instance.Close();
        }

        static string Text(string path)
        {
            GameObject go = GameObject.Find(path);
            return go != null ? go.GetComponent<UILabel>().text : null;
        }

        void SignIn(string account)
        {
            Assert.True(PocketHost.TextScreen.Type(Login + "/AccountInput", account));
            Assert.True(PocketHost.TextScreen.Click(Login + "/LoginBtn"));
        }

        Srv.PlayerData Account(Func<Srv.PlayerData, bool> which)
        {
            lock (_fx.Server.State.Lock)
                return _fx.Server.State.players.First(which);
        }

        /// <summary>The players of the server's data file, with the sign-in result it sets per account.</summary>
        static IEnumerable<JsonNode> DataFile()
        {
            return JsonNode.Parse(File.ReadAllText(Srv.Server.DefaultDataPath))["players"].AsArray();
        }

        void SignInToLobby(string account)
        {
            SignIn(account);
            Assert.True(Pump(() => Application.loadedLevelName == "HomeScene" && !string.IsNullOrEmpty(Text(Home + "/CoinLabel")), 30), "no lobby");
        }

        // Job: the program starts to the login screen.
        [Fact]
        public void StartsToTheLoginScreen()
        {
            Assert.Equal("LoginScene", Application.loadedLevelName);
            string screen = PocketHost.TextScreen.Tree(null);
            Assert.Contains("GlobalObject", screen);
            Assert.Contains("LoginSceneUI", screen);
            Assert.Contains("AccountInput [input", screen);
        }

        // Job: sign-in reaches the lobby, which shows the coins and name the server has for the account.
        [Fact]
        public void SignInReachesTheLobbyWithServerCoins()
        {
            Srv.PlayerData player = Account(p => p.uid == 10001);
            SignInToLobby(player.uid.ToString());
            Assert.Equal(PlayerDataUtil.MoneyFormats(player.money), Text(Home + "/CoinLabel"));
            Assert.Equal(player.name, Text(Home + "/NameLabel"));
            Assert.Equal((uint)player.uid, GameInfo.Instance().Uin);
            Assert.Equal("10001", LoginHelper.GetInstance().getLoginToken());
        }

        // Job: a mode button shows that mode's rooms from the server's room config, and quick start asks for a table.
        [Fact]
        public void ModeButtonShowsRoomTilesAndQuickStartAsksForATable()
        {
            Srv.PlayerData player = Account(p => p.uid == 10001);
            SignInToLobby(player.uid.ToString());
            List<Srv.RoomData> rooms;
            lock (_fx.Server.State.Lock)
                rooms = _fx.Server.State.Rooms((int)GameInfo.BlackJackMode.BlackJack_Classical).OrderBy(r => r.ID).ToList();

            Assert.True(PocketHost.TextScreen.Click(Home + "/ClassicalModeBtn"));
            Assert.True(Pump(() => Under<BlackJackSelectItem>(Home + "/ChoiceRoomPanel").Count == rooms.Count, 10), "no room tiles");
            List<BlackJackSelectItem> tiles = Under<BlackJackSelectItem>(Home + "/ChoiceRoomPanel");
            Assert.Equal(rooms.Select(r => r.ID), tiles.Select(t => t.GetId()));
            Assert.All(tiles, t => Assert.True(t.BJackClassicalIdentify.activeSelf));

            int before = _fx.Server.Received.Count(r => r.Item2 == ProctolId.ID_JOKER_FIND_TABLE);
            Assert.True(PocketHost.TextScreen.Click(Home + "/ChoiceRoomPanel/BottomRight/bottomRoot/QuickGameBtn"));
            Assert.True(Pump(() => _fx.Server.Received.Count(r => r.Item2 == ProctolId.ID_JOKER_FIND_TABLE) > before, 10), "no find table");
            Srv.RoomData quick;
            lock (_fx.Server.State.Lock)
                quick = _fx.Server.State.QuickRoom((int)GameInfo.BlackJackMode.BlackJack_Classical, player.money);
            PbHallMsgPara.ReqParaFindTable req = ProtoBuf.Serializer.Deserialize<PbHallMsgPara.ReqParaFindTable>(
                new MemoryStream(_fx.Server.Received.Last(r => r.Item2 == ProctolId.ID_JOKER_FIND_TABLE).Item3));
            Assert.Equal(quick.SceneId, req.game_level);
        }

        // Branch: a banned account gets the dialog with its freeze reason and stays out of the lobby.
        [Fact]
        public void BannedAccountShowsItsDialog()
        {
            JsonNode banned = DataFile().First(p => (int?)p["signin_result"] == 16);
            SignIn(banned["uid"].ToString());
            Assert.True(Pump(() => PocketHost.TextScreen.Tree(null).Contains((string)banned["freeze_reason"]), 10), "no freeze dialog");
            Assert.Equal("LoginScene", Application.loadedLevelName);
        }

        // Branch: a failed sign-in stays on the login screen, with the button back and a tip.
        [Fact]
        public void FailedSignInStaysOnLogin()
        {
            SignIn(DataFile().First(p => (int?)p["signin_result"] == 1)["uid"].ToString());
            Assert.True(Pump(() => Text(Login + "/TipLabel") == LauguageMgr.GetInstance().ShowText("00952_SignInFailed"), 10), "no failure tip");
            Assert.NotNull(GameObject.Find(Login + "/LoginBtn"));
            Assert.Equal("LoginScene", Application.loadedLevelName);
        }
    }
}
