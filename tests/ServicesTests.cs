/*
 * Checks the shared services the game code relies on: the language table read through TimeHelper
 * and LauguageMgr, the typed Messenger, the game's own SceneManager driving a real Unity scene
 * load, and the config tables parsed from XML by ConfigManager, XMLReader and ChatCfgLoader. xUnit
 * builds a new instance for every fact, so each test starts after TestKit.NewProcess and ends with
 * Engine.Reset. Messenger event names carry a Test_ prefix so they stay apart from the game's own
 * events.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Security;
using System.Text;
using System.Threading;
using com.orange.ixvelin.bgame;
using UnityEngine;
using Xunit;

using static Pocket.Tests.TestKit;

namespace Pocket.Tests
{
    /// <summary>
    /// The shared services the jobs rest on: the language table, the messenger, the scene switch
    /// and the config tables.
    /// </summary>
    public class ServicesTests : IDisposable
    {
        public ServicesTests()
        {
            TestKit.NewProcess();
        }

        public void Dispose()
        {
            Engine.Reset();
        }

        // ---- language table ----

        [Fact]
        public void PrizeDurationsReadTheLanguageTable()
        {
            Assert.Equal("Permanent", TimeHelper.ConvertPrizeDuration(0));
            // 2 * 86400 + 5 is 172805 seconds, and the leftover 5 seconds do not show in the text.
            Assert.Equal("2 days", TimeHelper.ConvertPrizeDuration(2 * 86400 + 5));
            Assert.Equal("3 hours", TimeHelper.ConvertPrizeDuration(3 * 3600));
        }

        [Fact]
        public void FormattedTextTakesItsArgumentAndAMissingKeyShowsTheKey()
        {
            // ShowText returns the raw entry with its placeholders, and string.Format fills them,
            // so the count of arguments must match the entry.
            Assert.Equal("The most you can bet is 5000.", string.Format(LauguageMgr.GetInstance().ShowText("00700_BetLimitMax"), 5000));
            Assert.Equal("Resets in 1h 2m 3s", string.Format(LauguageMgr.GetInstance().ShowText("00550_RankCoutDown"), 1, 2, 3));
            // A key that is not in the table comes back unchanged, not as null or an empty string.
            Assert.Equal("99999_NoSuchKey", LauguageMgr.GetInstance().ShowText("99999_NoSuchKey"));
        }

        // ---- messenger ----

        [Fact]
        public void MessengerDeliversEachArityUntilTheListenerIsRemoved()
        {
            int calls0 = 0;
            string got1 = null;
            uint gotA = 0, gotB = 0;
            // The delegates are kept in locals because RemoveListener is handed the same instances
            // that were added.
            Callback l0 = () => calls0++;
            Callback<string> l1 = s => got1 = s;
            Callback<uint, uint> l2 = (a, b) => { gotA = a; gotB = b; };
            Messenger.AddListener("Test_Svc0", l0);
            Messenger<string>.AddListener("Test_Svc1", l1);
            Messenger<uint, uint>.AddListener("Test_Svc2", l2);

            Messenger.Broadcast("Test_Svc0");
            Messenger<string>.Broadcast("Test_Svc1", "HomeScene");
            Messenger<uint, uint>.Broadcast("Test_Svc2", 7u, 9u);
            // Each arity has its own static Messenger type, so each event name here belongs to one
            // arity only.
            Assert.Equal(1, calls0);
            Assert.Equal("HomeScene", got1);
            Assert.Equal(7u, gotA);
            Assert.Equal(9u, gotB);

            Messenger.RemoveListener("Test_Svc0", l0);
            Messenger<string>.RemoveListener("Test_Svc1", l1);
            Messenger<uint, uint>.RemoveListener("Test_Svc2", l2);
            // After removal these broadcasts reach nobody, so the values still hold what the first
            // round set.
            Messenger.Broadcast("Test_Svc0");
            Messenger<string>.Broadcast("Test_Svc1", "LoginScene");
            Messenger<uint, uint>.Broadcast("Test_Svc2", 1u, 2u);
            Assert.Equal(1, calls0);
            Assert.Equal("HomeScene", got1);
            Assert.Equal(7u, gotA);
        }

        [Fact]
        public void MessengerRefusesAnotherArityAndAMissingRequiredListener()
        {
            Callback<int> l1 = i => { };
            Messenger<int>.AddListener("Test_SvcArity", l1);
            // Once a name has a listener of one arity, adding a listener of another arity or
            // broadcasting with other argument types throws.
            Assert.Throws<InvalidOperationException>(() => Messenger.AddListener("Test_SvcArity", () => { }));
            Assert.Throws<InvalidOperationException>(() => Messenger<string>.Broadcast("Test_SvcArity", "x"));
            // The listener is removed here so the name is left without listeners for the next part
            // of the test.
            Messenger<int>.RemoveListener("Test_SvcArity", l1);

            // With no listeners, the default mode passes silently, while REQUIRE_LISTENER throws.
            Messenger.Broadcast("Test_SvcNobody");
            Assert.Throws<InvalidOperationException>(() => Messenger.Broadcast("Test_SvcNobody", MessengerMode.REQUIRE_LISTENER));
        }

        // ---- scene switch ----

        [Fact]
        public void ALoadGoesThroughSceneSwitcherAndStartsTheScenesCode()
        {
            // The web base points at a closed loopback port: no request leaves the machine.
            PocketHost.Scenes.Boot("http://127.0.0.1:9/");
            // Pump is given the condition and a limit of 10, and the assertion fails with the
            // message if Pump returns false.
            Assert.True(Pump(() => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "LoginScene", 10), "no login scene");

            // global:: picks the game's SceneManager, whose name clashes with Unity's
            // SceneManager.
            global::SceneManager.GetInstance().LoadLevel("BlackJackClassicalScene", false);
            // Switching is still true right after LoadLevel returns, so the load finishes over
            // later frames and not inside the call.
            Assert.True(global::SceneManager.GetInstance().Switching);
            Assert.True(Pump(() => !global::SceneManager.GetInstance().Switching, 10), "switch did not end");

            Assert.Equal("BlackJackClassicalScene", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
            // PrevSceneName holds the scene that was active before the switch, here the login
            // scene reached through Boot.
            Assert.Equal("LoginScene", global::SceneManager.PrevSceneName);
            Assert.True(global::SceneManager.GetInstance().IsGameScene());
            // BJackClassicalScene.Initialize puts the invite UI under GlobalObject; the room's own
            // start fails further on without a table from the server, and the switch still ends.
            Assert.NotNull(GameObject.Find("GlobalObject/InviteFriendsUI"));
        }

        // ---- config tables ----

        [Fact]
        public void ConfigManagerLoadsTheRegisteredTablesFromTheirFiles()
        {
            IEnumerator init = ConfigManager.GetInstance().Initialize();
            // Initialize is an iterator, so calling MoveNext until it returns false runs it to the
            // end on this thread and ignores every yielded value.
            while (init.MoveNext()) { }

            // 399 is the row key in the chat table whose content is Expression_Kiss.
            TChatCfg kiss = ConfigManager.GetInstance().GetConfig<TChatCfg>(399);
            Assert.NotNull(kiss);
            Assert.Equal("Expression_Kiss", kiss.Content);
            Assert.Equal((int)ETalkCfgType.ETALKCFG_TYPE_BIAOQING, kiss.TalkType);
            Assert.Equal(5, ConfigManager.GetInstance().GetConfigList<TLoadingTipsCfg>().Count);
            Assert.False(string.IsNullOrEmpty((ConfigManager.GetInstance().GetConfigList<TLoadingTipsCfg>()[0] as TLoadingTipsCfg).Tips));
        }

        [Fact]
        public void XmlReaderGivesRowsAndRefusesEmptyOrBrokenText()
        {
            // The root has two children, a TChatCfg row and an empty Other element, and &amp; is
            // an escaped ampersand.
            byte[] buf = Encoding.UTF8.GetBytes("<T><TChatCfg><Key>1</Key><Content>a &amp; b</Content></TChatCfg><Other/></T>");
            tagTResHeadAll head = null;
            SecurityElement root = null;
            // A return of 0 means success, and head and root are filled through the ref
            // parameters.
            Assert.Equal(0, XMLReader.LoadFromMomory(ref buf, ref head, ref root));
            Assert.Equal(2, root.Children.Count);
            // iCount counts every child of the root, the Other element included.
            Assert.Equal(2, head.stResHead.iCount);
            // Children[1] of the first row is its Content element, since Key comes first.
            Assert.Equal("a & b", ((SecurityElement)((SecurityElement)root.Children[0]).Children[1]).Text);

            byte[] empty = new byte[0];
            Assert.NotEqual(0, XMLReader.LoadFromMomory(ref empty, ref head, ref root));
            byte[] broken = Encoding.UTF8.GetBytes("<T><TChatCfg>");
            Assert.NotEqual(0, XMLReader.LoadFromMomory(ref broken, ref head, ref root));

            ChatCfgLoader loader = new ChatCfgLoader();
            byte[] noRows = Encoding.UTF8.GetBytes("<ChatCfg/>");
            // A root with no rows still returns 0 and gives an empty list.
            Assert.Equal(0, loader.ReadDataFromXmlBuffer(ref noRows));
            Assert.Empty(loader.GetConfigList());
            byte[] badNumber = Encoding.UTF8.GetBytes("<ChatCfg><TChatCfg><Key>x</Key></TChatCfg></ChatCfg>");
            // A Key that is not a number makes the read fail, and no row reaches the map.
            Assert.NotEqual(0, loader.ReadDataFromXmlBuffer(ref badNumber));
            Assert.Empty(loader.GetConfigMap());
        }
    }
}
