using System;
using System.Linq;
using pocket.orange.com;
using UnityEngine;
using Xunit;

using static Pocket.Tests.TestKit;

namespace Pocket.Tests
{
    /// <summary>
    /// The new player's tutorial as the program joins it: PocketHost boots against the stand-in
    /// server, the new player 10006 signs in, closes the day login and clicks through the pages to
    /// the guided first game.
    /// </summary>
    public class TutorialTests : IClassFixture<ServerFixture>, IDisposable
    {
        const string Pages = "GlobalObject/UI Root(2D)/BlackJackTutorialsMgr(Clone)/_SubTutorialsRoot/";

        public TutorialTests(ServerFixture fx)
        {
            TestKit.NewProcess(typeof(BJackController), typeof(TutorialManager), typeof(TutorialSystem));
            // The stand-in keeps PlayerPrefs for the run: this device has shown no player the tutorial.
            PlayerPrefs.SetInt("isFirstTutorial", 0);
            PocketHost.Scenes.Boot(fx.Url);
            Assert.True(Pump(() => Listens("UI Root/LoginSceneUI/LoginBtn"), 10), "no login screen");
        }

        public void Dispose()
        {
            GameInfo.Instance().isOnTutorial = false;
            TestKit.NewProcess(typeof(BJackController), typeof(TutorialManager), typeof(TutorialSystem));
            SocketBase.Instance.Close();
        }

        /// <summary>Clicks, through the host, the page's button once it shows with its click hooked.</summary>
        static void Next(string path)
        {
            string[] names = path.Split('/');
            Assert.True(Pump(() => All(g => g.name == names[names.Length - 1] && g.transform.parent.name == names[names.Length - 2])
                .Any(g => g.GetComponents<UIEventListener>().Any(l => l.onClick != null)), 30), "no " + path + "\n" + PocketHost.TextScreen.Tree(null));
            Click(Pages + path);
        }

        // Job: a new player closes the day login; welcome, introduction, question 1, its answer
        // with the reward, question 2 and its answer, whose button seats the player at the guided table.
        [Fact]
        public void NewPlayerClicksThroughToTheGuidedGame()
        {
            Assert.True(PocketHost.TextScreen.Type("UI Root/LoginSceneUI/AccountInput", "10006"));
            Click("UI Root/LoginSceneUI/LoginBtn");
            const string close = "UI Root/DayLoginRewardPanel/view/root/NewSignInRoot/CloseBtn";
            Assert.True(Pump(() => GameObject.Find(close) != null && GameObject.Find(close).GetComponents<UIButton>().Any(b => b.onClick.Count > 0), 30), "no day login");
            Click(close);
            Next("BlackJackTutorials1(Clone)/Bt_Ok");
            Next("BlackJackTutorials2(Clone)/Confirm/Bt_Ok");
            // The introduction's second page shows its own text, not the first page's.
            UILabel second = GameObject.Find(Pages + "BlackJackTutorials2(Clone)/Page2/Uilabel2").GetComponent<UILabel>();
            Assert.Equal(LauguageMgr.GetInstance().ShowText("00214_Uilabel2"), second.text);
            Assert.NotEqual(LauguageMgr.GetInstance().ShowText("00213_Uilabel1"), second.text);
            for (int page = 2; page <= 3; page++)
                Next("BlackJackTutorials2(Clone)/Confirm/Bt_Ok");
            Next("BlackJackTutorialsQuestion1(Clone)/btn_a");
            Assert.True(Pump(() => PocketHost.TextScreen.Tree(Pages + "BlackJackTutorialsAnswer(Clone)").Contains("GoldCountLab [label \"1000\"]"), 10), "no reward");
            Next("BlackJackTutorialsAnswer(Clone)/Bt_Continue");
            Next("BlackJackTutorialsQuestion2(Clone)/btn_a");
            Next("BlackJackTutorialsAnswer(Clone)/Bt_EnterGame");
            BJackModel model = DataReader.GetInstance().GetBJackModel();
            Assert.True(Pump(() => BJackController.GetInstance().GameMainView != null && model.BJackInitFinish && model.GetPlayerByUin(10006) != null, 30), "no table");
            Assert.True(TutorialSystem.GetInstance().IsGuideGame);
            Assert.Equal(1, model.RoomCfg.ID);
        }
    }
}
