// Stands in for the Unity engine: scenes. There are no scene files; the host registers a builder per
// scene name (SceneManager.Register). A load (SceneManager.LoadScene, Application.LoadLevel, or
// Application.LoadLevelAsync once its progress reached 0.9 and allowSceneActivation is true) happens
// at the end of the frame: every root object not kept by DontDestroyOnLoad is destroyed, the scene
// becomes the active one, its builder runs, and the kept objects get OnLevelWasLoaded(index), the
// index being the order of registration. A name never registered does not load (as a scene missing
// from the build settings).
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		internal string m_name;
		internal int m_buildIndex;

		public string name
		{
			get { return m_name; }
		}

		public int buildIndex
		{
			get { return m_buildIndex; }
		}
	}

	public class SceneManager
	{
		sealed class Load
		{
			internal string m_name;
			internal AsyncOperation m_operation;
		}

		static readonly List<string> s_names = new List<string>();
		static readonly Dictionary<string, Action> s_builders = new Dictionary<string, Action>();
		static readonly List<Load> s_pending = new List<Load>();
		static Scene s_active = new Scene { m_name = "", m_buildIndex = -1 };

		/// <summary>For the host: the scene 'name' is built by 'builder' when loaded.</summary>
		public static void Register(string name, Action builder)
		{
			if (!s_names.Contains(name)) s_names.Add(name);
			s_builders[name] = builder;
		}

		public static Scene GetActiveScene()
		{
			return s_active;
		}

		public static void LoadScene(string sceneName)
		{
			Request(sceneName, null);
		}

		internal static bool Request(string sceneName, AsyncOperation operation)
		{
			if (sceneName == null || !s_builders.ContainsKey(sceneName))
			{
				Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
				return false;
			}
			s_pending.Add(new Load { m_name = sceneName, m_operation = operation });
			return true;
		}

		internal static bool IsLoading
		{
			get { return s_pending.Count > 0; }
		}

		internal static void ResetLoads()
		{
			s_pending.Clear();
			s_active = new Scene { m_name = "", m_buildIndex = -1 };
		}

		// Called by Engine.Frame after the destroys.
		internal static void EndOfFrame()
		{
			// Async loads take one frame to reach 0.9.
			foreach (Load l in s_pending)
				if (l.m_operation != null && l.m_operation.m_progress < 0.9f) l.m_operation.m_progress = 0.9f;
			// Loads asked for while these run (by a builder's Awake) wait for the next frame.
			for (int n = s_pending.Count; n > 0 && s_pending.Count > 0; n--)
			{
				Load next = s_pending[0];
				if (next.m_operation != null && (!next.m_operation.allowSceneActivation || next.m_operation.m_frame == Time.frameCount))
					return;
				s_pending.RemoveAt(0);
				LoadNow(next.m_name);
				if (next.m_operation != null)
				{
					next.m_operation.m_progress = 1f;
					next.m_operation.m_isDone = true;
				}
			}
		}

		static void LoadNow(string name)
		{
			foreach (GameObject go in Engine.SceneObjects())
				if ((object)go.transform.m_parent == null && !go.m_keepOnLoad) Engine.DestroyNow(go);
			List<MonoBehaviour> survivors = new List<MonoBehaviour>();
			foreach (GameObject go in Engine.SceneObjects())
				foreach (Component c in go.m_components)
					if (c is MonoBehaviour && c.m_awoken && !c.m_destroyed) survivors.Add((MonoBehaviour)c);
			int index = s_names.IndexOf(name);
			s_active = new Scene { m_name = name, m_buildIndex = index };
			try
			{
				s_builders[name]();
			}
			catch (Exception e)
			{
				Engine.Report(e);
			}
			foreach (MonoBehaviour b in survivors)
				if (!b.m_destroyed && b.m_gameObject.activeInHierarchy) Messages.Send(b, "OnLevelWasLoaded", index);
		}
	}
}

namespace UnityEngine
{
	public static partial class Application
	{
		public static string loadedLevelName
		{
			get { return SceneManager.GetActiveScene().name; }
		}

		/// <summary>True while a scene load is pending.</summary>
		public static bool isLoadingLevel
		{
			get { return SceneManager.IsLoading; }
		}

		public static void LoadLevel(string name)
		{
			SceneManager.Request(name, null);
		}

		/// <summary>Null when the scene is not registered.</summary>
		public static AsyncOperation LoadLevelAsync(string name)
		{
			AsyncOperation op = new AsyncOperation();
			op.m_frame = Time.frameCount;
			return SceneManager.Request(name, op) ? op : null;
		}
	}
}
