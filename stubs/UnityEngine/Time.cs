// Stands in for the Unity engine: Time. It follows the wall clock (the game compares it with server
// times). Hooks for the frame loop (Engine):
//  - Time.BeginFrame() once at the start of each frame: time = seconds since start-up, deltaTime =
//    time since the previous frame, frameCount + 1;
//  - while (Time.NextFixedStep()) { ...FixedUpdate... } after it: each true is one fixed step of
//    fixedDeltaTime (0.02 s) that fell due; during the step time and deltaTime give the fixed
//    clock and step, as in the engine, and the false at the end restores the frame's values. After a
//    stall, at most 1/3 s of steps run in one frame (the engine's maximumDeltaTime); the fixed clock
//    skips the rest.
using System.Diagnostics;

namespace UnityEngine
{
	public static class Time
	{
		static readonly Stopwatch s_clock = Stopwatch.StartNew();
		static float s_time;
		static float s_deltaTime;
		static float s_fixedTime;
		static bool s_inFixedStep;
		static int s_frameCount;
		const float MaximumDeltaTime = 1f / 3f;

		/// <summary>Seconds since start-up at the start of this frame (the fixed clock inside FixedUpdate).</summary>
		public static float time { get { return s_inFixedStep ? s_fixedTime : s_time; } }

		/// <summary>Seconds the last frame took (fixedDeltaTime inside FixedUpdate).</summary>
		public static float deltaTime { get { return s_inFixedStep ? fixedDeltaTime : s_deltaTime; } }

		public static float fixedDeltaTime { get; set; } = 0.02f;

		/// <summary>Seconds since start-up, read now.</summary>
		public static float realtimeSinceStartup { get { return (float)s_clock.Elapsed.TotalSeconds; } }

		public static int frameCount { get { return s_frameCount; } }

		internal static void BeginFrame()
		{
			float now = realtimeSinceStartup;
			s_deltaTime = now - s_time;
			s_time = now;
			s_frameCount++;
		}

		internal static bool NextFixedStep()
		{
			if (!s_inFixedStep && s_fixedTime < s_time - MaximumDeltaTime) s_fixedTime = s_time - MaximumDeltaTime;
			if (s_fixedTime + fixedDeltaTime <= s_time)
			{
				s_fixedTime += fixedDeltaTime;
				s_inFixedStep = true;
				return true;
			}
			s_inFixedStep = false;
			return false;
		}
	}
}
