// Stands in for the Unity engine: PlayerPrefs, a key-value store kept in memory and written to
// PlayerPrefs.json under Application.persistentDataPath by Save() (and by Application.Quit() and at
// process exit). It is read from that file on first use, and again when persistentDataPath changes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static readonly object s_lock = new object();
		static Dictionary<string, object> s_values;
		static string s_file;
		static bool s_exitHooked;

		// Call under s_lock.
		static Dictionary<string, object> Values()
		{
			string file = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
			if (s_values != null && file == s_file) return s_values;
			s_file = file;
			s_values = new Dictionary<string, object>();
			if (!s_exitHooked)
			{
				s_exitHooked = true;
				AppDomain.CurrentDomain.ProcessExit += delegate
				{
					try { Save(); }
					catch (Exception e) { Debug.LogError("PlayerPrefs: cannot save: " + e.Message); }
				};
			}
			if (!File.Exists(file)) return s_values;
			try
			{
				using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file)))
				{
					// Each entry is "key": ["i"|"f"|"s", value].
					foreach (JsonProperty p in doc.RootElement.EnumerateObject())
					{
						string kind = p.Value[0].GetString();
						JsonElement v = p.Value[1];
						if (kind == "i") s_values[p.Name] = v.GetInt32();
						else if (kind == "f") s_values[p.Name] = v.GetSingle();
						else s_values[p.Name] = v.GetString();
					}
				}
			}
			catch (Exception e)
			{
				Debug.LogError("PlayerPrefs: cannot read " + file + ": " + e.Message);
			}
			return s_values;
		}

		static void Set(string key, object value)
		{
			lock (s_lock) Values()[key] = value;
		}

		static T Get<T>(string key, T defaultValue)
		{
			lock (s_lock)
			{
				object v;
				return Values().TryGetValue(key, out v) && v is T ? (T)v : defaultValue;
			}
		}

		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value ?? ""); }

		public static int GetInt(string key) { return Get(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
		public static float GetFloat(string key) { return Get(key, 0f); }
		public static string GetString(string key) { return Get(key, ""); }

		public static bool HasKey(string key)
		{
			lock (s_lock) return Values().ContainsKey(key);
		}

		public static void Save()
		{
			lock (s_lock)
			{
				if (s_values == null) return;
				using (MemoryStream ms = new MemoryStream())
				{
					using (Utf8JsonWriter w = new Utf8JsonWriter(ms, new JsonWriterOptions { Indented = true }))
					{
						w.WriteStartObject();
						foreach (KeyValuePair<string, object> kv in s_values)
						{
							w.WriteStartArray(kv.Key);
							if (kv.Value is int) { w.WriteStringValue("i"); w.WriteNumberValue((int)kv.Value); }
							else if (kv.Value is float) { w.WriteStringValue("f"); w.WriteNumberValue((float)kv.Value); }
							else { w.WriteStringValue("s"); w.WriteStringValue((string)kv.Value); }
							w.WriteEndArray();
						}
						w.WriteEndObject();
					}
					Directory.CreateDirectory(Path.GetDirectoryName(s_file));
					File.WriteAllBytes(s_file, ms.ToArray());
				}
			}
		}
	}
}
