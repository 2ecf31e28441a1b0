// Stands in for the Unity engine: MonoBehaviour, a script component. The engine calls its messages
// (Awake, OnEnable, Start, Update, ...) by name; it runs coroutines and Invoke/InvokeRepeating by
// method name. The frame loop that drives them is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool m_started;
		internal readonly List<Coroutine> m_coroutines = new List<Coroutine>();
		internal readonly List<Engine.Invocation> m_invokes = new List<Engine.Invocation>();

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return StartCoroutine(routine, null);
		}

		internal Coroutine StartCoroutine(IEnumerator routine, string methodName)
		{
			// A null routine gives null in this stub, unlike Unity, which throws a
			// NullReferenceException.
			if (routine == null) return null;
			if (m_destroyed || (object)m_gameObject == null || !m_gameObject.IsLive || !m_gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine(this, routine, methodName);
			m_coroutines.Add(co);
			co.Step();
			return co;
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine(methodName, null);
		}

		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = Messages.Find(GetType(), methodName, value == null ? 0 : 1) ?? Messages.Find(GetType(), methodName, -1);
			if (m == null)
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			ParameterInfo[] ps = m.GetParameters();
			object[] args = ps.Length == 0 ? null : new object[] { value };
			IEnumerator routine;
			try { routine = m.Invoke(this, args) as IEnumerator; }
			catch (TargetInvocationException e) { Engine.Report(e.InnerException); return null; }
			return StartCoroutine(routine, methodName);
		}

		public void StopCoroutine(IEnumerator routine)
		{
			foreach (Coroutine co in m_coroutines.ToArray())
				if (co.Runs(routine)) co.Stop();
		}

		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine co in m_coroutines.ToArray())
				if (co.m_methodName == methodName) co.Stop();
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine co in m_coroutines.ToArray()) co.Stop();
		}

		/// <summary>Calls the method by name after 'time' seconds.</summary>
		public void Invoke(string methodName, float time)
		{
			InvokeRepeating(methodName, time, -1f);
		}

		/// <summary>Calls the method by name after 'time' seconds, then every 'repeatRate' seconds.</summary>
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			if (m_destroyed) return;
			Engine.Invocation inv = new Engine.Invocation(this, methodName, Time.time + Math.Max(0f, time), repeatRate);
			m_invokes.Add(inv);
			Engine.s_invokes.Add(inv);
		}

		public void CancelInvoke()
		{
			foreach (Engine.Invocation inv in m_invokes) inv.m_cancelled = true;
			m_invokes.Clear();
		}

		public void CancelInvoke(string methodName)
		{
			foreach (Engine.Invocation inv in m_invokes)
				if (inv.m_method == methodName) inv.m_cancelled = true;
			m_invokes.RemoveAll(i => i.m_cancelled);
		}

		public bool IsInvoking(string methodName)
		{
			foreach (Engine.Invocation inv in m_invokes)
				if (inv.m_method == methodName && !inv.m_cancelled) return true;
			return false;
		}
	}
}
