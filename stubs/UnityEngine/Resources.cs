// Stands in for the Unity engine: Resources (assets loaded by path), TextAsset, and the placeholder
// objects that stand for prefabs the repository does not hold.
// Resources.Load(path) reads, under Resources.RootPath (by default the folder "007_pocket/Resources"
// found upward from the current folder or the program's folder):
//  - <path>.prefab.json: a prefab (see LoadPrefab for the format);
//  - <path>.txt / .xml / .bytes / .json: a TextAsset;
//  - nothing: a blank placeholder prefab named after the last part of the path.
// A placeholder GameObject, anything cloned from it, and its children are placeholders too: on them
// Transform.Find creates a missing child, GetComponent<T>/GetComponentInChildren<T> add a missing T,
// and a component added to one gets each empty public or [SerializeField] field of type GameObject,
// Transform or a component filled with a placeholder child named after the field (arrays and lists:
// 10 children named field0..field9), nesting at most three levels deep.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		readonly byte[] m_bytes;

		public TextAsset(byte[] data)
		{
			m_bytes = data ?? new byte[0];
		}

		public byte[] bytes
		{
			get { return m_bytes; }
		}

		public string text
		{
			get
			{
				int skip = m_bytes.Length >= 3 && m_bytes[0] == 0xEF && m_bytes[1] == 0xBB && m_bytes[2] == 0xBF ? 3 : 0;
				return Encoding.UTF8.GetString(m_bytes, skip, m_bytes.Length - skip);
			}
		}

		public override string ToString()
		{
			return text;
		}
	}

	public static class Resources
	{
		static readonly string[] TextExtensions = { ".txt", ".xml", ".bytes", ".json" };
		static readonly Dictionary<string, Object> s_loaded = new Dictionary<string, Object>();
		static string s_root;

		/// <summary>The Resources folder; settable by the host and tests.</summary>
		public static string RootPath
		{
			get
			{
				if (s_root == null) s_root = FindRoot(Environment.CurrentDirectory) ?? FindRoot(AppContext.BaseDirectory) ?? "Resources";
				return s_root;
			}
			set
			{
				s_root = value;
				s_loaded.Clear();
			}
		}

		static string FindRoot(string dir)
		{
			for (DirectoryInfo d = new DirectoryInfo(dir); d != null; d = d.Parent)
			{
				string candidate = Path.Combine(d.FullName, "007_pocket", "Resources");
				if (Directory.Exists(candidate)) return candidate;
			}
			return null;
		}

		public static Object Load(string path)
		{
			return Load(path, typeof(Object));
		}

		/// <summary>A GameObject or component type gives the prefab (its component); TextAsset a text file.</summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			if (path == null) return null;
			string file = Path.Combine(RootPath, path);
			Object asset = null;
			if (systemTypeInstance == typeof(Object) || systemTypeInstance == typeof(TextAsset))
				asset = LoadText(path, file);
			if (asset != null) return asset;
			// no sound is played here: a clip is a blank placeholder named after the path
			if (systemTypeInstance == typeof(AudioClip)) return new AudioClip(Path.GetFileName(path));
			if (systemTypeInstance != typeof(Object) && systemTypeInstance != typeof(GameObject) && !typeof(Component).IsAssignableFrom(systemTypeInstance))
				return null;
			GameObject prefab = LoadPrefab(path, file);
			if (typeof(Component).IsAssignableFrom(systemTypeInstance)) return prefab.GetComponent(systemTypeInstance);
			return prefab;
		}

		/// <summary>Forgets loaded assets; the next Load reads them again.</summary>
		public static AsyncOperation UnloadUnusedAssets()
		{
			s_loaded.Clear();
			return AsyncOperation.Done();
		}

		static Object LoadText(string path, string file)
		{
			Object asset;
			if (s_loaded.TryGetValue("text:" + path, out asset)) return asset;
			foreach (string ext in TextExtensions)
			{
				if (!File.Exists(file + ext)) continue;
				asset = new TextAsset(File.ReadAllBytes(file + ext));
				asset.name = Path.GetFileName(path);
				s_loaded["text:" + path] = asset;
				return asset;
			}
			return null;
		}

		static GameObject LoadPrefab(string path, string file)
		{
			Object asset;
			if (s_loaded.TryGetValue("prefab:" + path, out asset) && asset) return (GameObject)asset;
			GameObject prefab;
			Engine.BuildingAssets++;
			try
			{
				string json = file + ".prefab.json";
				prefab = File.Exists(json) ? PrefabFile.Build(File.ReadAllText(json)) : Placeholder.Create(LastPart(path));
			}
			finally
			{
				Engine.BuildingAssets--;
			}
			s_loaded["prefab:" + path] = prefab;
			return prefab;
		}

		static string LastPart(string path)
		{
			string p = path.Replace('\\', '/').TrimEnd('/');
			return p.Substring(p.LastIndexOf('/') + 1);
		}
	}

	/// <summary>
	/// A bundle of assets loaded from data. Bundles here hold one prefab: the data is the UTF-8 text of
	/// a prefab file (see PrefabFile); other data does not load (null), as the engine answers for data
	/// it cannot read.
	/// </summary>
	public sealed class AssetBundle : Object
	{
		Object m_mainAsset;

		public static AssetBundle LoadFromMemory(byte[] binary)
		{
			if (binary == null) return null;
			GameObject prefab;
			Engine.BuildingAssets++;
			try
			{
				prefab = PrefabFile.Build(Encoding.UTF8.GetString(binary));
			}
			catch (Exception e) when (e is JsonException || e is ArgumentException || e is InvalidOperationException || e is KeyNotFoundException)
			{
				Debug.LogError("AssetBundle.LoadFromMemory: the data is not a bundle (" + e.Message + ")");
				return null;
			}
			finally
			{
				Engine.BuildingAssets--;
			}
			AssetBundle bundle = new AssetBundle();
			bundle.name = prefab.name;
			bundle.m_mainAsset = prefab;
			return bundle;
		}

		public Object mainAsset
		{
			get { return m_mainAsset; }
		}

		/// <summary>Releases the bundle; with 'true' the assets taken from it are destroyed too.</summary>
		public void Unload(bool unloadAllLoadedObjects)
		{
			if (unloadAllLoadedObjects && m_mainAsset != null) Engine.DestroyNow(m_mainAsset);
			m_mainAsset = null;
			m_destroyed = true;
		}
	}

	internal static class Placeholder
	{
		const int MaxDepth = 3;
		const int ArrayLength = 10;

		internal static GameObject Create(string name)
		{
			GameObject go = new GameObject(name, true);
			go.m_placeholder = true;
			return go;
		}

		internal static bool CanAdd(Type t)
		{
			return typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && !t.ContainsGenericParameters && t != typeof(Transform);
		}

		internal static Transform CreateChild(Transform parent, string name, int depth)
		{
			GameObject go = new GameObject(name, parent.m_gameObject.m_isAsset);
			go.m_placeholder = true;
			go.m_fillDepth = depth;
			go.transform.SetParent(parent, false);
			return go.transform;
		}

		static bool Fillable(Type t)
		{
			return t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t);
		}

		/// <summary>Fills the component's empty object fields with placeholder children.</summary>
		internal static void Fill(Component c, int depth)
		{
			if (depth >= MaxDepth) return;
			foreach (FieldInfo f in Cloner.SerializedFields(c.GetType()))
			{
				Type ft = f.FieldType;
				if (Fillable(ft))
				{
					if (f.GetValue(c) == null) f.SetValue(c, Make(ft, c, f.Name, depth + 1));
				}
				else if (ft.IsArray && Fillable(ft.GetElementType()))
				{
					Array arr = (Array)f.GetValue(c);
					if (arr != null) continue;
					arr = Array.CreateInstance(ft.GetElementType(), ArrayLength);
					for (int i = 0; i < ArrayLength; i++) arr.SetValue(Make(ft.GetElementType(), c, f.Name + i, depth + 1), i);
					f.SetValue(c, arr);
				}
				else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>) && Fillable(ft.GetGenericArguments()[0]))
				{
					IList list = (IList)f.GetValue(c);
					if (list != null) continue;
					list = (IList)Activator.CreateInstance(ft);
					for (int i = 0; i < ArrayLength; i++) list.Add(Make(ft.GetGenericArguments()[0], c, f.Name + i, depth + 1));
					f.SetValue(c, list);
				}
			}
		}

		static object Make(Type type, Component owner, string name, int depth)
		{
			Transform child = null;
			foreach (Transform t in owner.transform.m_children)
				if (t.m_gameObject.name == name) { child = t; break; }
			if ((object)child == null) child = CreateChild(owner.transform, name, depth);
			if (type == typeof(GameObject)) return child.m_gameObject;
			if (type == typeof(Transform)) return child;
			Component c = child.m_gameObject.FindComponent(type);
			if (c == null && CanAdd(type)) c = child.m_gameObject.AddComponent(type);
			return c;
		}
	}
}
