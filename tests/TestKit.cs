extern alias server;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using pocket.orange.com;
using UnityEngine;
using Xunit;

namespace Pocket.Tests
{
    /// <summary>What the tests that boot the client share.</summary>
    static class TestKit
    {
        /// <summary>
        /// Destroys every object and forgets the game's singletons that keep the last run's timers,
        /// objects and queued dialogs, so the client starts again as in a new process.
        /// </summary>
        public static void NewProcess(params Type[] more)
        {
            Engine.Reset();
            foreach (Type t in new[] { typeof(GameTimer), typeof(PopUpManager), typeof(AssetManager), typeof(MessageManager), typeof(NetworkWeakManager) }.Concat(more))
                foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.NonPublic))
                    if (f.FieldType == t)
                        f.SetValue(null, null);
        }

        /// <summary>Runs frames until the condition holds (true) or the time is up (false).</summary>
        public static bool Pump(Func<bool> condition, double seconds)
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

        /// <summary>The active objects on screen that match.</summary>
        public static List<GameObject> All(Func<GameObject, bool> which)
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

        /// <summary>The active T components under path, in hierarchy order.</summary>
        public static List<T> Under<T>(string path) where T : Component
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

        /// <summary>Confirms the dialog on screen (its first button), once its button is hooked.</summary>
        public static bool ConfirmDialog()
        {
            bool shown = Pump(() => All(g => g.name == "Button_1" && g.transform.parent != null && g.transform.parent.name == "root").Count > 0, 5);
            if (shown)
            {
                GameObject button = All(g => g.name == "Button_1" && g.transform.parent.name == "root")[0];
                Pump(() => button.GetComponents<UIEventListener>().Any(l => l.onClick != null) || button.GetComponents<UIButton>().Length > 0, 5);
                button.SendMessage("OnClick");
            }
            return shown;
        }

        /// <summary>A click as NGUI's camera delivers it.</summary>
        public static void Click(GameObject go)
        {
            go.SendMessage("OnClick");
        }

        public static void Click(Component c)
        {
            Click(c.gameObject);
        }

        /// <summary>A click through the host's text screen, on the object at path.</summary>
        public static void Click(string path)
        {
            Assert.True(PocketHost.TextScreen.Click(path), "nothing at " + path);
        }

        /// <summary>The object at path has a click listener (its view has registered).</summary>
        public static bool Listens(string path)
        {
            GameObject go = GameObject.Find(path);
            return go != null && go.GetComponents<UIEventListener>().Any(l => l.onClick != null);
        }
    }

    /// <summary>
    /// A stand-in server on free loopback ports for one test class; beforeStart sets what the
    /// server reads as it starts (the tables' phase lengths).
    /// </summary>
    public class ServerFixture : IDisposable
    {
        public readonly server::GameServer.Server Server;

        public ServerFixture() : this(null)
        {
        }

        protected ServerFixture(Action beforeStart)
        {
            if (beforeStart != null)
                beforeStart();
            Server = new server::GameServer.Server(server::GameServer.Server.DefaultDataPath);
            Server.Start(0, 0);
        }

        public string Url
        {
            get { return "http://127.0.0.1:" + Server.HttpPort + "/"; }
        }

        public void Dispose()
        {
            Server.Stop();
        }
    }
}
