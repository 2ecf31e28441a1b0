// Stands in for the Unity engine: Screen. There is no window; the screen is a fixed landscape
// 1280x720 (the frame loop or host may change it through the internal setters).
namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get; internal set; } = 1280;

		public static int height { get; internal set; } = 720;

		public static Resolution currentResolution
		{
			get { return new Resolution { width = width, height = height }; }
		}

		/// <summary>Seconds without input before the screen dims, or SleepTimeout.NeverSleep.</summary>
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
	}

	public struct Resolution
	{
		public int width { get; set; }
		public int height { get; set; }
	}
}
