// Stands in for the Unity engine: coroutines and what they can wait for (YieldInstruction,
// WaitForSeconds, WaitForEndOfFrame, CustomYieldInstruction, Coroutine, AsyncOperation).
// A coroutine runs at once to its first yield; then Engine.Frame() resumes it: after Update for a
// null/number (next frame), WaitForSeconds, a Coroutine or AsyncOperation that finished; at the end
// of the frame for WaitForEndOfFrame. A yielded IEnumerator (a CustomYieldInstruction such as WWW
// included) runs nested: the coroutine goes on when it ends.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float m_Seconds;

		public WaitForSeconds(float seconds)
		{
			m_Seconds = seconds;
		}
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	/// <summary>A wait that lasts while keepWaiting is true (checked once a frame).</summary>
	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }

		public object Current
		{
			get { return null; }
		}

		public bool MoveNext()
		{
			return keepWaiting;
		}

		public void Reset()
		{
		}
	}

	/// <summary>A running operation (a scene load); isDone when it has finished.</summary>
	public class AsyncOperation : YieldInstruction
	{
		internal bool m_isDone;
		internal float m_progress;
		internal int m_frame;

		public bool isDone
		{
			get { return m_isDone; }
		}

		public float progress
		{
			get { return m_progress; }
		}

		/// <summary>While false, a scene load stops at progress 0.9 and does not replace the scene.</summary>
		public bool allowSceneActivation { get; set; } = true;

		internal static AsyncOperation Done()
		{
			AsyncOperation op = new AsyncOperation();
			op.m_isDone = true;
			op.m_progress = 1f;
			return op;
		}
	}

	public sealed class Coroutine : YieldInstruction
	{
		enum Wait { None, NextFrame, Seconds, EndOfFrame, Routine, Operation }

		internal readonly MonoBehaviour m_owner;
		internal readonly string m_methodName;
		readonly IEnumerator m_routine;
		readonly Stack<IEnumerator> m_stack = new Stack<IEnumerator>();
		Wait m_wait;
		int m_frame;
		float m_until;
		Coroutine m_waitRoutine;
		AsyncOperation m_waitOperation;
		internal bool m_done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			m_owner = owner;
			m_routine = routine;
			m_methodName = methodName;
			m_stack.Push(routine);
			Engine.s_coroutines.Add(this);
		}

		internal bool Runs(IEnumerator routine)
		{
			return ReferenceEquals(routine, m_routine);
		}

		internal void Stop()
		{
			if (m_done) return;
			m_done = true;
			m_owner.m_coroutines.Remove(this);
			Engine.s_coroutines.Remove(this);
		}

		internal bool ReadyInUpdate()
		{
			if (m_done || m_frame >= Time.frameCount) return false;
			switch (m_wait)
			{
				case Wait.NextFrame: return true;
				case Wait.Seconds: return Time.time >= m_until;
				case Wait.Routine: return m_waitRoutine.m_done;
				case Wait.Operation: return m_waitOperation.isDone;
			}
			return false;
		}

		internal bool ReadyAtEndOfFrame()
		{
			return !m_done && m_wait == Wait.EndOfFrame;
		}

		/// <summary>Runs the coroutine to its next wait (or its end).</summary>
		internal void Step()
		{
			m_wait = Wait.None;
			while (!m_done)
			{
				IEnumerator top = m_stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (Exception e)
				{
					Engine.Report(e);
					Stop();
					return;
				}
				if (m_done) return;
				if (!more)
				{
					m_stack.Pop();
					if (m_stack.Count == 0) Stop();
					continue;
				}
				object y = top.Current;
				m_frame = Time.frameCount;
				if (y is WaitForSeconds)
				{
					m_wait = Wait.Seconds;
					m_until = Time.time + ((WaitForSeconds)y).m_Seconds;
				}
				else if (y is WaitForEndOfFrame) m_wait = Wait.EndOfFrame;
				else if (y is Coroutine)
				{
					m_wait = Wait.Routine;
					m_waitRoutine = (Coroutine)y;
				}
				else if (y is AsyncOperation)
				{
					m_wait = Wait.Operation;
					m_waitOperation = (AsyncOperation)y;
				}
				else if (y is IEnumerator)
				{
					m_stack.Push((IEnumerator)y);
					continue;
				}
				else m_wait = Wait.NextFrame;
				return;
			}
		}
	}
}
