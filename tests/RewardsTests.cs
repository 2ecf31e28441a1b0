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
            Engine.Reset();
            foreach (Type t in new[] { typeof(GameTimer), typeof(PopUpManager), typeof(AssetManager) })
                foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.NonPublic))
                    if (f.FieldType == t)
                        f.SetValue(null, null);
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

        static bool Listens(string path)
        {
            GameObject go = GameObject.Find(path);
            return go != null && go.GetComponents<UIEventListener>().Any(l => l.onClick != null);
        }

        static bool Pump(Func<bool> condition, double seconds)
        {
            DateTime end = DateTime.UtcNow.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.UtcNow > end)
                    return false;
                Engine.Frame();
                Thread.Sleep(5);
            }
            return true;
        }

        static void Click(GameObject go)
        {
            go.SendMessage("OnClick");
        }

        static void Click(string path)
        {
            Assert.True(PocketHost.TextScreen.Click(path), "nothing at " + path);
        }

        static List<T> Under<T>(string path) where T : Component
        {
            List<T> found = new List<T>();
            GameObject go = GameObject.Find(path);
            if (go != null)
                Collect(go.transform, found);
            return found;
        }

        static void Collect<T>(Transform t, List<T> found) where T : Component
        {
            if (!t.gameObject.activeInHierarchy)
                return;
            found.AddRange(t.gameObject.GetComponents<T>());
            for (int i = 0; i < t.childCount; i++)
                Collect(t.GetChild(i), found);
        }

        static List<GameObject> All(Func<GameObject, bool> which)
        {
            List<GameObject> found = new List<GameObject>();
            foreach (GameObject root in PocketHost.TextScreen.Roots())
                Collect(root.transform, which, found);
            return found;
        }

        static void Collect(Transform t, Func<GameObject, bool> which, List<GameObject> found)
        {
            if (!t.gameObject.activeInHierarchy)
                return;
            if (which(t.gameObject))
                found.Add(t.gameObject);
            for (int i = 0; i < t.childCount; i++)
                Collect(t.GetChild(i), which, found);
        }

        static bool ConfirmDialog()
        {
            bool shown = Pump(() => All(g => g.name == "Button_1" && g.transform.parent != null && g.transform.parent.name == "root").Count > 0, 5);
            if (shown)
                Click(All(g => g.name == "Button_1" && g.transform.parent.name == "root")[0]);
            return shown;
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

        [Fact]
        public void Dbg()
        {
            SignIn(10001);
            var a = AssetManager.GetInstance().LoadAsset("OpenPanel1", eAssetType.Audio);
            Assert.Equal("x", a.Value.GetType().FullName + " " + a.BundlePathKey + " " + a.AssetType + " " + a.GetType() + " " + UnityEngine.Resources.Load("Sounds/OpenPanel1", typeof(AudioClip)).GetType());
        }

        // ---- tasks ----

        List<NewTaskItemCtrl> TaskRows()
        {
            return Under<NewTaskItemCtrl>("UI Root/NewTaskUI").Where(r => !string.IsNullOrEmpty(r.TaskNameLbl.text)).ToList();
        }

        void OpenTasks()
        {
            Click(Home + "/TaskBtn");
            Assert.True(Pump(() => NewTaskUI.Instance != null && NewTaskUI.Instance.TaskList != null && TaskRows().Count == 4, 10), "no task rows" + Why() + (NewTaskUI.Instance != null && NewTaskUI.Instance.TaskList != null ? NewTaskUI.Instance.TaskList.Count : -1) + " " + TaskRows().Count + " " + (NewTaskCtrl.Instance != null) + PocketHost.TextScreen.Tree("UI Root/NewTaskUI"));
        }

        // Job: the task panel lists the server's tasks, claimable first, then in progress, then claimed.
        [Fact]
        public void OpenTasksListsClaimableFirst()
        {
            SignIn(10001);
            OpenTasks();
            Assert.Equal(new long[] { 1, 3, 2, 4 }, NewTaskUI.Instance.TaskList.Select(t => t.Id));
            Assert.Equal(2, GameInfo.Instance().HaveRewardTask);
            NewTaskItemCtrl first = TaskRows().First(r => r.TaskNameLbl.text == "Play 5 rounds");
            Assert.True(first.GetPrizeBtn.activeSelf);
            NewTaskItemCtrl doing = TaskRows().First(r => r.TaskNameLbl.text == "Win 3 rounds");
            Assert.False(doing.GetPrizeBtn.activeSelf);
            Assert.Equal("1/3", doing.ProcessLbl.text);
        }

        // Job: claiming one task adds its coins and the task shows as claimed.
        [Fact]
        public void ClaimOneTask()
        {
            SignIn(10001);
            long before = Money(10001);
            OpenTasks();
            Click(TaskRows().First(r => r.TaskNameLbl.text == "Play 5 rounds").GetPrizeBtn);
            Assert.True(Pump(() => NewTaskUI.Instance.TaskList.First(t => t.Id == 1).RewardStatus == 2, 10), "not claimed");
            Assert.Equal(before + 1000, Money(10001));
            Assert.True(Pump(() => Calls("Task.getAllTask") >= 2 && NewTaskUI.Instance.TaskList[0].Id == 3, 10), "list not fetched again");
            Assert.Equal(1, GameInfo.Instance().HaveRewardTask);
        }

        // Job: "claim all" claims every claimable task one after another, then fetches the list again.
        [Fact]
        public void ClaimAllTasks()
        {
            SignIn(10001);
            long before = Money(10001);
            OpenTasks();
            Click(NewTaskCtrl.Instance.btn_OneKeyGetReward.gameObject);
            Assert.True(Pump(() => Money(10001) == before + 11000 && GameInfo.Instance().HaveRewardTask == 0, 10), "not all claimed");
            Assert.Equal(2, Calls("Task.getReward"));
            Assert.All(NewTaskUI.Instance.TaskList.Where(t => t.Id == 1 || t.Id == 3), t => Assert.Equal(2, t.RewardStatus));
        }
    }
}
