// Stands in for the Unity engine: Application, the player's settings and paths (the scene members,
// LoadLevel/LoadLevelAsync/loadedLevelName/isLoadingLevel, are in the frame loop's part of this
// class). Hooks for the host and tests: persistentDataPath may be set (default: "PocketData" under
// the temp folder, or the folder named by the POCKET_DATA_DIR environment variable); Quit() saves
// PlayerPrefs and raises 'quitting', which the host listens to in order to end its run.
using System;
using System.IO;

namespace UnityEngine
{
	public static partial class Application
	{
		static string s_persistentDataPath;

		public static RuntimePlatform platform
		{
			get
			{
				if (OperatingSystem.IsWindows()) return RuntimePlatform.WindowsPlayer;
				if (OperatingSystem.IsMacOS()) return RuntimePlatform.OSXPlayer;
				return RuntimePlatform.LinuxPlayer;
			}
		}

		public static bool isPlaying { get { return true; } }

		public static string productName { get { return "Pocket"; } }

		public static string bundleIdentifier { get { return "com.example.pocket"; } }

		public static int targetFrameRate { get; set; } = -1;

		public static ThreadPriority backgroundLoadingPriority { get; set; } = ThreadPriority.BelowNormal;

		/// <summary>The folder the program runs from.</summary>
		public static string dataPath
		{
			get { return AppContext.BaseDirectory.TrimEnd('/', '\\').Replace('\\', '/'); }
		}

		/// <summary>A writable folder that lasts between runs; created on first use.</summary>
		public static string persistentDataPath
		{
			get
			{
				if (s_persistentDataPath == null)
				{
					string dir = Environment.GetEnvironmentVariable("POCKET_DATA_DIR");
					s_persistentDataPath = MakeDir(string.IsNullOrEmpty(dir) ? Path.Combine(Path.GetTempPath(), "PocketData") : dir);
				}
				return s_persistentDataPath;
			}
			set { s_persistentDataPath = MakeDir(value); }
		}

		/// <summary>A writable folder for caches; created on first use.</summary>
		public static string temporaryCachePath
		{
			get { return MakeDir(Path.Combine(Path.GetTempPath(), "PocketCache")); }
		}

		static string MakeDir(string path)
		{
			Directory.CreateDirectory(path);
			return Path.GetFullPath(path).TrimEnd('/', '\\').Replace('\\', '/');
		}

		/// <summary>There is no browser here: the address is written to the log.</summary>
		public static void OpenURL(string url)
		{
			Debug.Log("Application.OpenURL: " + url);
		}

		/// <summary>Raised by Quit().</summary>
		public static event Action quitting;

		public static void Quit()
		{
			PlayerPrefs.Save();
			Action handler = quitting;
			if (handler != null) handler();
		}
	}
}
