// The host's screen and hands: the active hierarchy as text (each label's text, sprite name, input
// value and toggle state), and the typed commands tree / click / type / wait / quit.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using UnityEngine;

namespace PocketHost
{
	public static class TextScreen
	{
		/// <summary>The active objects under 'path' (all roots when empty), one per line, indented.</summary>
		public static string Tree(string path)
		{
			StringBuilder sb = new StringBuilder();
			if (string.IsNullOrEmpty(path))
			{
				foreach (GameObject go in Roots())
					Write(sb, go.transform, 0);
			}
			else
			{
				GameObject go = Shown(path);
				if (go == null)
					return "no active object at " + path + "\n";
				Write(sb, go.transform, 0);
			}
			return sb.ToString();
		}

		/// <summary>The active root objects of the scene, oldest first.</summary>
		public static List<GameObject> Roots()
		{
			// The engine stand-in keeps its object list to itself; the host is the engine's part.
			MethodInfo m = typeof(Engine).GetMethod("SceneObjects", BindingFlags.NonPublic | BindingFlags.Static);
			List<GameObject> roots = new List<GameObject>();
			foreach (GameObject go in (IEnumerable<GameObject>)m.Invoke(null, null))
				if (go.transform.parent == null && go.activeInHierarchy)
					roots.Add(go);
			return roots;
		}

		/// <summary>
		/// The active object at path, from a root. Where children share a name (a hidden page and
		/// the page shown after it), the path goes on through the active one, as the screen shows it.
		/// </summary>
		static GameObject Shown(string path)
		{
			string[] names = path.Trim('/').Split('/');
			foreach (GameObject root in Roots())
			{
				GameObject go = Shown(root.transform, names, 0);
				if (go != null) return go;
			}
			return null;
		}

		static GameObject Shown(Transform t, string[] names, int i)
		{
			if (t.gameObject.name != names[i] || !t.gameObject.activeSelf) return null;
			for (int c = 0; c < t.childCount && i + 1 < names.Length; c++)
			{
				GameObject go = Shown(t.GetChild(c), names, i + 1);
				if (go != null) return go;
			}
			return i + 1 == names.Length ? t.gameObject : null;
		}

		static void Write(StringBuilder sb, Transform t, int depth)
		{
			sb.Append(' ', depth * 2).Append(t.gameObject.name);
			UILabel label = Own<UILabel>(t);
			if (label != null) sb.Append(" [label \"").Append(label.text).Append("\"]");
			UISprite sprite = Own<UISprite>(t);
			if (sprite != null && !string.IsNullOrEmpty(sprite.spriteName)) sb.Append(" [sprite ").Append(sprite.spriteName).Append(']');
			UIInput input = Own<UIInput>(t);
			if (input != null) sb.Append(" [input \"").Append(input.value).Append("\"]");
			UIToggle toggle = Own<UIToggle>(t);
			if (toggle != null) sb.Append(toggle.value ? " [toggle on]" : " [toggle off]");
			sb.Append('\n');
			for (int i = 0; i < t.childCount; i++)
			{
				Transform c = t.GetChild(i);
				if (c.gameObject.activeSelf)
					Write(sb, c, depth + 1);
			}
		}

		// The component the object holds, without adding one (placeholders add on GetComponent).
		static T Own<T>(Transform t) where T : Component
		{
			T[] all = t.gameObject.GetComponents<T>();
			return all.Length > 0 ? all[0] : null;
		}

		/// <summary>A click as NGUI's camera delivers it.</summary>
		public static bool Click(string path)
		{
			GameObject go = Shown(path);
			if (go == null) return false;
			go.SendMessage("OnClick");
			return true;
		}

		/// <summary>Sets the input's value and submits it.</summary>
		public static bool Type(string path, string text)
		{
			GameObject go = Shown(path);
			UIInput input = go != null ? Own<UIInput>(go.transform) : null;
			if (input == null) return false;
			input.value = text;
			input.Submit();
			return true;
		}

		/// <summary>Runs frames at 30 per second for 'seconds'.</summary>
		public static void Wait(float seconds)
		{
			DateTime end = DateTime.UtcNow.AddSeconds(seconds);
			do
			{
				Program.Frame();
			}
			while (DateTime.UtcNow < end);
		}

		/// <summary>Runs one typed command; false for quit.</summary>
		public static bool Run(string line, TextWriter output)
		{
			List<string> args = Split(line);
			if (args.Count == 0) return true;
			switch (args[0])
			{
				case "quit":
					return false;
				case "tree":
					output.Write(Tree(args.Count > 1 ? args[1] : null));
					break;
				case "click":
					if (args.Count < 2 || !Click(args[1])) output.WriteLine("no active object at " + (args.Count > 1 ? args[1] : ""));
					break;
				case "type":
					if (args.Count < 3 || !Type(args[1], args[2])) output.WriteLine("no active input at " + (args.Count > 1 ? args[1] : ""));
					break;
				case "wait":
					float s;
					if (args.Count > 1 && float.TryParse(args[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out s)) Wait(s);
					else output.WriteLine("wait <seconds>");
					break;
				default:
					output.WriteLine("commands: tree [path] | click <path> | type <path> <text> | wait <seconds> | quit");
					break;
			}
			return true;
		}

		/// <summary>
		/// The command word, then arguments: a "quoted" argument may hold spaces, and the last
		/// argument of click, tree and type is the rest of the line.
		/// </summary>
		static List<string> Split(string line)
		{
			List<string> args = new List<string>();
			string rest = line.Trim();
			while (rest.Length > 0)
			{
				int last = args.Count > 0 && args[0] == "type" ? 2 : 1;
				string arg;
				if (rest[0] == '"')
				{
					int close = rest.IndexOf('"', 1);
					if (close < 0) close = rest.Length;
					arg = rest.Substring(1, close - 1);
					rest = close + 1 < rest.Length ? rest.Substring(close + 1) : "";
				}
				else if (args.Count == last)
				{
					arg = rest;
					rest = "";
				}
				else
				{
					int space = rest.IndexOf(' ');
					arg = space < 0 ? rest : rest.Substring(0, space);
					rest = space < 0 ? "" : rest.Substring(space + 1);
				}
				args.Add(arg);
				rest = rest.TrimStart();
			}
			return args;
		}
	}
}
