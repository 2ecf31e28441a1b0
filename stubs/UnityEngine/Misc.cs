// Stands in for the Unity engine: small enums and types (KeyCode, RuntimePlatform, SleepTimeout,
// ThreadPriority, TextureFormat, particle enums, LayerMask, RaycastHit), SystemInfo, and the Android
// Java bridge. There is no Java VM here: UnityPlayer's current activity is the stand-in in
// AndroidActivity.cs, any other static field reads as null, a call does nothing and gives the default value.
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
	public enum KeyCode
	{
		None = 0,
		Escape = 27,
		Menu = 319,
	}

	public enum RuntimePlatform
	{
		OSXEditor = 0,
		OSXPlayer = 1,
		WindowsPlayer = 2,
		WindowsEditor = 7,
		IPhonePlayer = 8,
		Android = 11,
		LinuxPlayer = 13,
	}

	public sealed class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public enum ThreadPriority
	{
		Low = 0,
		BelowNormal = 1,
		Normal = 2,
		High = 4,
	}

	public enum TextureFormat
	{
		RGB24 = 3,
		RGBA32 = 4,
	}

	public enum ParticleSystemRenderMode
	{
		Billboard = 0,
		Stretch = 1,
		Mesh = 4,
	}

	public enum ParticleSystemSimulationSpace
	{
		Local = 0,
		World = 1,
	}

	public struct LayerMask
	{
		static readonly string[] s_builtIn = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI" };

		/// <summary>The index of a named layer; only the engine's built-in layers exist here, others give -1.</summary>
		public static int NameToLayer(string layerName)
		{
			return layerName == null ? -1 : Array.IndexOf(s_builtIn, layerName);
		}
	}

	public struct RaycastHit
	{
		public Vector3 point { get; set; }
	}

	public sealed class SystemInfo
	{
		static string s_id;

		/// <summary>A hex SHA-1 of this machine's id, the same on every run.</summary>
		public static string deviceUniqueIdentifier
		{
			get
			{
				if (s_id == null)
				{
					string seed = File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName + "/" + Environment.UserName;
					s_id = Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(seed))).ToLowerInvariant();
				}
				return s_id;
			}
		}

		public static string deviceModel
		{
			get { return RuntimeInformation.OSDescription + " (" + RuntimeInformation.OSArchitecture + ")"; }
		}

		/// <summary>No graphics device: the name the engine reports when it runs without one.</summary>
		public static string graphicsDeviceName { get { return "Null Device"; } }
	}

	public delegate void AndroidJavaRunnable();

	public class AndroidJavaObject : IDisposable
	{
		readonly string m_className;

		/// <summary>Would create the Java object; there is no Java VM to create it in.</summary>
		public AndroidJavaObject(string className, params object[] args)
		{
			m_className = className;
		}

		public virtual void Call(string methodName, params object[] args) { }

		public T Call<T>(string methodName, params object[] args) { return default(T); }

		public T CallStatic<T>(string methodName, params object[] args) { return default(T); }

		/// <summary>UnityPlayer's "currentActivity" is the activity stand-in (AndroidActivity); any other field reads as null.</summary>
		public T GetStatic<T>(string fieldName)
		{
			if (m_className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity")
				return (T)(object)AndroidActivity.Current;
			return default(T);
		}

		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
