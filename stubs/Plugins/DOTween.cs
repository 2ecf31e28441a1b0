// Stands in for DOTween (DG.Tweening): tweens of a Transform's position, scale and rotation,
// sequences, eases and callbacks. Tweens start playing when made and advance with the frame clock
// (Time.deltaTime) from a hidden kept object "[DOTween]"; each runs to its end and then calls its
// OnComplete. A tween whose target was destroyed stops without calling back.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	public enum Ease
	{
		Linear,
		InQuad,
		OutQuad,
		OutCubic,
		OutQuart,
		OutSine,
	}

	public enum RotateMode
	{
		/// <summary>The shortest way to the end angles.</summary>
		Fast,
		/// <summary>The end angles taken as they are, so -360 turns once round.</summary>
		FastBeyond360,
	}

	public enum PathType
	{
		Linear,
	}

	public enum PathMode
	{
		Full3D,
	}

	public abstract class Tween
	{
		internal float duration;
		internal float elapsed;
		internal bool paused;
		internal bool killed;
		internal bool finished;
		internal TweenCallback onComplete;
		internal UnityEngine.Object target;
		internal Sequence owner;

		/// <summary>Moves the tween to 'time' seconds from its start (capturing its start values on
		/// first use); reaching its duration finishes it and calls OnComplete.</summary>
		internal void Goto(float time)
		{
			if (killed || finished)
			{
				return;
			}
			if ((object)target != null && target == null)
			{
				killed = true;
				return;
			}
			Apply(Math.Min(time, duration));
			if (time >= duration && !killed)
			{
				finished = true;
				if (onComplete != null)
				{
					onComplete();
				}
			}
		}

		internal abstract void Apply(float time);
	}

	public class Tweener : Tween
	{
		readonly Action begin;
		readonly Action<float> set;
		bool started;
		internal Ease ease = Ease.OutQuad;

		internal Tweener(UnityEngine.Object target, float duration, Action begin, Action<float> set)
		{
			this.target = target;
			this.duration = duration;
			this.begin = begin;
			this.set = set;
			TweenDriver.Add(this);
		}

		internal override void Apply(float time)
		{
			if (!started)
			{
				started = true;
				begin();
			}
			set(Eased(duration <= 0f ? 1f : time / duration));
		}

		float Eased(float t)
		{
			switch (ease)
			{
				case Ease.Linear:
					return t;
				case Ease.InQuad:
					return t * t;
				case Ease.OutCubic:
					return 1f - (1f - t) * (1f - t) * (1f - t);
				case Ease.OutQuart:
					return 1f - (1f - t) * (1f - t) * (1f - t) * (1f - t);
				case Ease.OutSine:
					return (float)Math.Sin(t * Math.PI / 2);
				default:
					return 1f - (1f - t) * (1f - t);
			}
		}
	}

	public sealed class Sequence : Tween
	{
		// Each step starts at 'at' seconds: a nested tween, or a callback when 'tween' is null.
		readonly List<Step> steps = new List<Step>();

		struct Step
		{
			public float at;
			public Tween tween;
			public TweenCallback callback;
		}

		internal Sequence()
		{
			TweenDriver.Add(this);
		}

		internal void Add(float at, Tween tween, TweenCallback callback)
		{
			steps.Add(new Step { at = at, tween = tween, callback = callback });
		}

		internal override void Apply(float time)
		{
			for (int i = 0; i < steps.Count && !killed; i++)
			{
				Step step = steps[i];
				if (time < step.at)
				{
					break;
				}
				if (step.tween != null)
				{
					step.tween.Goto(time - step.at);
				}
				else if (step.callback != null)
				{
					steps[i] = new Step { at = step.at };
					step.callback();
				}
			}
		}
	}

	public static class DOTween
	{
		public static Sequence Sequence()
		{
			return new Sequence();
		}
	}

	public static class TweenSettingsExtensions
	{
		public static T SetEase<T>(this T t, Ease ease) where T : Tween
		{
			Tweener tweener = t as Tweener;
			if (tweener != null)
			{
				tweener.ease = ease;
			}
			return t;
		}

		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
		{
			t.onComplete = action;
			return t;
		}

		/// <summary>The tween plays after what the sequence holds so far, under the sequence's control.</summary>
		public static Sequence Append(this Sequence s, Tween t)
		{
			TweenDriver.Remove(t);
			t.owner = s;
			s.Add(s.duration, t, null);
			s.duration += t.duration;
			return s;
		}

		public static Sequence AppendCallback(this Sequence s, TweenCallback callback)
		{
			s.Add(s.duration, null, callback);
			return s;
		}

		public static Sequence AppendInterval(this Sequence s, float interval)
		{
			s.duration += interval;
			return s;
		}
	}

	public static class TweenExtensions
	{
		/// <summary>Stops the tween; with 'complete' it first jumps to its end and calls back.</summary>
		public static void Kill(this Tween t, bool complete = false)
		{
			if (complete && !t.killed && t.owner == null)
			{
				t.Goto(t.duration);
			}
			t.killed = true;
			TweenDriver.Remove(t);
		}

		public static T Pause<T>(this T t) where T : Tween
		{
			t.paused = true;
			return t;
		}
	}

	public static class ShortcutExtensions
	{
		public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
		{
			return MoveTo(target, false, endValue, -1, duration);
		}

		public static Tweener DOMoveX(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return MoveTo(target, false, new Vector3(endValue, 0f, 0f), 0, duration);
		}

		public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
		{
			return MoveTo(target, true, endValue, -1, duration);
		}

		public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return MoveTo(target, true, new Vector3(endValue, 0f, 0f), 0, duration);
		}

		public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return MoveTo(target, true, new Vector3(0f, endValue, 0f), 1, duration);
		}

		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
		{
			Vector3 from = Vector3.zero;
			return new Tweener(target, duration, () => from = target.localScale, f => target.localScale = Lerp(from, endValue, f));
		}

		public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
		{
			return RotateTo(target, false, endValue, mode, duration);
		}

		public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
		{
			return RotateTo(target, true, endValue, mode, duration);
		}

		/// <summary>Moves the (local) position to 'end': all of it (axis -1), or only x (0) or y (1).</summary>
		static Tweener MoveTo(Transform target, bool local, Vector3 end, int axis, float duration)
		{
			Vector3 from = Vector3.zero;
			return new Tweener(target, duration, () => from = local ? target.localPosition : target.position, f =>
			{
				Vector3 v = Lerp(from, end, f);
				Vector3 p = local ? target.localPosition : target.position;
				if (axis < 0)
				{
					p = v;
				}
				else if (axis == 0)
				{
					p.x = v.x;
				}
				else
				{
					p.y = v.y;
				}
				if (local)
				{
					target.localPosition = p;
				}
				else
				{
					target.position = p;
				}
			});
		}

		static Tweener RotateTo(Transform target, bool local, Vector3 end, RotateMode mode, float duration)
		{
			Vector3 from = Vector3.zero, by = Vector3.zero;
			return new Tweener(target, duration, () =>
			{
				from = EulerOf(local ? target.localRotation : target.rotation);
				by = Turn(from, end, mode);
			}, f =>
			{
				Quaternion q = Quaternion.Euler(from + by * f);
				if (local)
				{
					target.localRotation = q;
				}
				else
				{
					target.rotation = q;
				}
			});
		}

		/// <summary>Moves along straight lines from the current position through each point of 'path',
		/// at an even speed.</summary>
		public static Tweener DOPath(this Transform target, Vector3[] path, float duration, PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D, int resolution = 10, Color? gizmoColor = null)
		{
			List<Vector3> points = new List<Vector3>();
			float length = 0f;
			return new Tweener(target, duration, () =>
			{
				points.Add(target.position);
				points.AddRange(path);
				for (int i = 1; i < points.Count; i++)
				{
					length += Vector3.Distance(points[i - 1], points[i]);
				}
			}, f =>
			{
				float left = f * length;
				for (int i = 1; i < points.Count; i++)
				{
					float part = Vector3.Distance(points[i - 1], points[i]);
					if (left <= part || i == points.Count - 1)
					{
						target.position = Lerp(points[i - 1], points[i], part <= 0f ? 1f : Math.Min(1f, left / part));
						return;
					}
					left -= part;
				}
			});
		}

		/// <summary>Stops the running tweens of this target; with 'complete' they first jump to their end.</summary>
		public static int DOKill(this Component target, bool complete = false)
		{
			return TweenDriver.KillTarget(target, complete);
		}

		static Vector3 Lerp(Vector3 a, Vector3 b, float f)
		{
			return a + (b - a) * f;
		}

		static Vector3 Turn(Vector3 from, Vector3 to, RotateMode mode)
		{
			if (mode == RotateMode.FastBeyond360)
			{
				return to - from;
			}
			return new Vector3(Shortest(from.x, to.x), Shortest(from.y, to.y), Shortest(from.z, to.z));
		}

		/// <summary>The angles (degrees) that Quaternion.Euler turns into q: z about Z, then x about X, then y about Y.</summary>
		static Vector3 EulerOf(Quaternion q)
		{
			double m12 = 2.0 * (q.y * q.z - q.w * q.x);
			double m02 = 2.0 * (q.x * q.z + q.w * q.y), m22 = 1.0 - 2.0 * (q.x * q.x + q.y * q.y);
			double m10 = 2.0 * (q.x * q.y + q.w * q.z), m11 = 1.0 - 2.0 * (q.x * q.x + q.z * q.z);
			const double deg = 180.0 / Math.PI;
			return new Vector3((float)(Math.Asin(Math.Max(-1.0, Math.Min(1.0, -m12))) * deg), (float)(Math.Atan2(m02, m22) * deg), (float)(Math.Atan2(m10, m11) * deg));
		}

		static float Shortest(float from, float to)
		{
			float d = (to - from) % 360f;
			return d > 180f ? d - 360f : d < -180f ? d + 360f : d;
		}
	}

	/// <summary>The hidden behaviour that moves the running tweens on each frame.</summary>
	class TweenDriver : MonoBehaviour
	{
		static readonly List<Tween> running = new List<Tween>();
		static TweenDriver instance;

		internal static void Add(Tween t)
		{
			if (instance == null)
			{
				// The tweens of a destroyed driver (the engine was reset) are gone with it.
				running.Clear();
				GameObject go = new GameObject("[DOTween]");
				DontDestroyOnLoad(go);
				instance = go.AddComponent<TweenDriver>();
			}
			running.Add(t);
		}

		internal static void Remove(Tween t)
		{
			running.Remove(t);
		}

		internal static int KillTarget(UnityEngine.Object target, bool complete)
		{
			int count = 0;
			foreach (Tween t in running.ToArray())
			{
				if ((object)t.target == target)
				{
					t.Kill(complete);
					count++;
				}
			}
			return count;
		}

		void Update()
		{
			float dt = Time.deltaTime;
			foreach (Tween t in running.ToArray())
			{
				if (t.killed || t.finished)
				{
					running.Remove(t);
					continue;
				}
				if (t.paused)
				{
					continue;
				}
				t.elapsed += dt;
				t.Goto(t.elapsed);
				if (t.killed || t.finished)
				{
					running.Remove(t);
				}
			}
		}
	}
}
