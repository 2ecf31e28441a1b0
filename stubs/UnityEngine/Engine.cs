// Stands in for the Unity engine: the player loop. Not a Unity type; the host and the tests drive it.
//
// Entry points for the host and tests:
//  - UnityEngine.Engine.Frame(): runs one frame: Time advances (wall clock), Start for new behaviours,
//    FixedUpdate once per 0.02 s step that fell due, Update, due Invoke/InvokeRepeating calls,
//    coroutines (yield null / a number / WaitForSeconds / WWW / AsyncOperation / Coroutine / nested
//    IEnumerator), LateUpdate, WaitForEndOfFrame coroutines, then the Destroy()ed objects
//    (OnDisable, OnDestroy) and a pending scene load (see SceneManagement.cs).
//  - UnityEngine.SceneManagement.SceneManager.Register(name, builder): a scene the game may load.
//  - UnityEngine.Resources.RootPath: the folder Resources.Load reads (found by default).
//  - Engine.Reset(): destroys every object and forgets pending work (between tests).
//  - Engine.LastException: the last exception a script message threw (it is also logged).
// Script messages are found by name on the script's class and its bases, private ones included.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		static readonly List<GameObject> s_objects = new List<GameObject>();
		static readonly List<MonoBehaviour> s_behaviours = new List<MonoBehaviour>();
		static readonly List<MonoBehaviour> s_unstarted = new List<MonoBehaviour>();
		static readonly List<Object> s_destroyQueue = new List<Object>();
		internal static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
		internal static readonly List<Invocation> s_invokes = new List<Invocation>();
		internal static int BuildingAssets;

		/// <summary>The last exception thrown by a script message, a coroutine or a scene builder.</summary>
		public static Exception LastException { get; private set; }

		internal sealed class Invocation
		{
			internal readonly MonoBehaviour m_owner;
			internal readonly string m_method;
			internal float m_time;
			internal readonly float m_rate;
			internal bool m_cancelled;

			internal Invocation(MonoBehaviour owner, string method, float time, float rate)
			{
				m_owner = owner;
				m_method = method;
				m_time = time;
				m_rate = rate;
			}
		}

		internal static void Report(Exception e)
		{
			if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
			LastException = e;
			Debug.LogError(e);
		}

		internal static void AddObject(GameObject go)
		{
			s_objects.Add(go);
		}

		/// <summary>The live objects of the scene (not assets, not destroyed), oldest first.</summary>
		internal static IEnumerable<GameObject> SceneObjects()
		{
			foreach (GameObject go in s_objects.ToArray())
				if (go.IsLive) yield return go;
		}

		/// <summary>Awake, then OnEnable; the component takes part in the frame loop from now on.</summary>
		internal static void Awaken(Component c)
		{
			if (c.m_awoken) return;
			c.m_awoken = true;
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null)
			{
				s_behaviours.Add(mb);
				s_unstarted.Add(mb);
			}
			Messages.Send(c, "Awake");
			Behaviour b = c as Behaviour;
			if (b != null && b.m_enabled && !c.m_destroyed && c.m_gameObject.activeInHierarchy)
				Messages.Send(c, "OnEnable");
		}

		internal static void QueueDestroy(Object obj)
		{
			if (Object.Alive(obj) && !s_destroyQueue.Contains(obj)) s_destroyQueue.Add(obj);
		}

		internal static void DestroyNow(Object obj)
		{
			if (!Object.Alive(obj)) return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				if (go.IsLive && go.activeInHierarchy) go.Deactivate();
				Transform t = go.transform;
				if ((object)t.m_parent != null) t.m_parent.m_children.Remove(t);
				t.m_parent = null;
				Kill(go);
				return;
			}
			Component c = obj as Component;
			if (c != null)
			{
				if (c is Transform)
				{
					Debug.LogError("Destroying the transform component is not allowed.");
					return;
				}
				Behaviour b = c as Behaviour;
				if (b != null && b.m_awoken && b.m_enabled && c.m_gameObject.IsLive && c.m_gameObject.activeInHierarchy)
					Messages.Send(c, "OnDisable");
				KillComponent(c);
				c.m_gameObject.m_components.Remove(c);
				return;
			}
			obj.m_destroyed = true;
		}

		// OnDestroy for the object's awake parts, then its children; all end up destroyed.
		static void Kill(GameObject go)
		{
			foreach (Component c in go.m_components.ToArray())
				if (!(c is Transform)) KillComponent(c);
			foreach (Transform child in go.transform.m_children.ToArray()) Kill(child.m_gameObject);
			go.transform.m_destroyed = true;
			go.m_destroyed = true;
		}

		static void KillComponent(Component c)
		{
			if (c.m_destroyed) return;
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null)
			{
				mb.StopAllCoroutines();
				mb.CancelInvoke();
			}
			if (c.m_awoken) Messages.Send(c, "OnDestroy");
			c.m_destroyed = true;
			if (mb != null) mb.StopAllCoroutines();
		}

		static bool Runs(MonoBehaviour b)
		{
			return !b.m_destroyed && b.m_enabled && b.m_gameObject.IsLive && b.m_gameObject.activeInHierarchy;
		}

		static void RunStarts()
		{
			foreach (MonoBehaviour b in s_unstarted.ToArray())
			{
				if (b.m_destroyed) { s_unstarted.Remove(b); continue; }
				if (!Runs(b)) continue;
				s_unstarted.Remove(b);
				b.m_started = true;
				IEnumerator routine = Messages.Send(b, "Start") as IEnumerator;
				if (routine != null) b.StartCoroutine(routine);
			}
		}

		static void Broadcast(string message)
		{
			foreach (MonoBehaviour b in s_behaviours.ToArray())
				if (b.m_started && Runs(b)) Messages.Send(b, message);
		}

		/// <summary>Runs one frame of the player loop.</summary>
		public static void Frame()
		{
			Time.BeginFrame();
			RunStarts();
			while (Time.NextFixedStep()) Broadcast("FixedUpdate");
			RunStarts();
			Broadcast("Update");
			RunInvokes();
			foreach (Coroutine co in s_coroutines.ToArray())
				if (co.ReadyInUpdate()) co.Step();
			Broadcast("LateUpdate");
			foreach (Coroutine co in s_coroutines.ToArray())
				if (co.ReadyAtEndOfFrame()) co.Step();
			while (s_destroyQueue.Count > 0)
			{
				Object[] batch = s_destroyQueue.ToArray();
				s_destroyQueue.Clear();
				foreach (Object o in batch) DestroyNow(o);
			}
			UnityEngine.SceneManagement.SceneManager.EndOfFrame();
			s_objects.RemoveAll(go => go.m_destroyed);
			s_behaviours.RemoveAll(b => b.m_destroyed);
			s_invokes.RemoveAll(i => i.m_cancelled);
		}

		static void RunInvokes()
		{
			float now = Time.time;
			foreach (Invocation inv in s_invokes.ToArray())
			{
				if (inv.m_cancelled || inv.m_time > now) continue;
				MonoBehaviour owner = inv.m_owner;
				if (owner.m_destroyed) { inv.m_cancelled = true; continue; }
				if (inv.m_rate > 0f)
				{
					inv.m_time += inv.m_rate;
					if (inv.m_time < now) inv.m_time = now;
				}
				else
				{
					inv.m_cancelled = true;
					owner.m_invokes.Remove(inv);
				}
				Messages.Send(owner, inv.m_method);
			}
		}

		/// <summary>Destroys every object, kept ones too, and drops queued work (for tests).</summary>
		public static void Reset()
		{
			foreach (GameObject go in s_objects.ToArray())
				if ((object)go.transform.m_parent == null) DestroyNow(go);
			foreach (GameObject go in s_objects.ToArray()) DestroyNow(go);
			s_objects.Clear();
			s_behaviours.Clear();
			s_unstarted.Clear();
			s_destroyQueue.Clear();
			s_coroutines.Clear();
			s_invokes.Clear();
			UnityEngine.SceneManagement.SceneManager.ResetLoads();
			Resources.UnloadUnusedAssets();
			LastException = null;
		}
	}

	/// <summary>Calls script messages by name (any visibility, declared on the class or a base).</summary>
	internal static class Messages
	{
		static readonly Dictionary<(Type, string, int), MethodInfo> s_cache = new Dictionary<(Type, string, int), MethodInfo>();
		internal static readonly object NoArg = new object();

		/// <summary>The method by name; paramCount -1 takes any of 0 or 1 parameters.</summary>
		internal static MethodInfo Find(Type type, string name, int paramCount)
		{
			MethodInfo found;
			var key = (type, name, paramCount);
			if (s_cache.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name || m.IsGenericMethodDefinition) continue;
					int n = m.GetParameters().Length;
					if (paramCount < 0 ? n <= 1 : n == paramCount) { found = m; break; }
				}
				if (found != null) break;
			}
			s_cache[key] = found;
			return found;
		}

		internal static object Send(Component c, string name)
		{
			return Send(c, name, NoArg);
		}

		/// <summary>Calls the message; a method with one parameter gets 'value' (or its default).</summary>
		internal static object Send(Component c, string name, object value)
		{
			MethodInfo m = value == NoArg ? (Find(c.GetType(), name, 0) ?? Find(c.GetType(), name, 1)) : (Find(c.GetType(), name, 1) ?? Find(c.GetType(), name, 0));
			if (m == null) return null;
			object[] args = null;
			ParameterInfo[] ps = m.GetParameters();
			if (ps.Length == 1)
			{
				Type pt = ps[0].ParameterType;
				object arg = value == NoArg ? null : value;
				if (arg == null && pt.IsValueType) arg = Activator.CreateInstance(pt);
				args = new object[] { arg };
			}
			try
			{
				return m.Invoke(c, args);
			}
			catch (TargetInvocationException e)
			{
				Engine.Report(e.InnerException);
			}
			catch (ArgumentException e)
			{
				Engine.Report(e);
			}
			return null;
		}
	}
}
