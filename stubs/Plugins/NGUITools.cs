// Stands in for NGUI (Tasharen's UI library): NGUITools, BetterList and NGUIText (text measuring
// and wrapping for labels; glyphs are measured as half the font size for narrow characters and the
// full size for wide ones, since there are no font files).
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

public static class NGUITools
{
	/// <summary>Sets the object's own active flag, if it differs.</summary>
	public static void SetActiveSelf(GameObject go, bool state)
	{
		if (go.activeSelf != state) go.SetActive(state);
	}

	/// <summary>The component on the object or the nearest parent that has one.</summary>
	public static T FindInParents<T>(GameObject go) where T : Component
	{
		if (go == null) return null;
		T comp = go.GetComponentInParent<T>();
		// A stand-in prefab has no parts of its own; the engine adds the missing one to it.
		return comp != null ? comp : go.GetComponent<T>();
	}

	// The component on the object itself, never adding one (even on a stand-in prefab).
	internal static T Own<T>(GameObject go) where T : class
	{
		T[] all = go.GetComponents<T>();
		return all.Length > 0 ? all[0] : null;
	}

	// The nearest one above the object (its parents only).
	internal static T Above<T>(Transform t) where T : Component
	{
		return t == null || t.parent == null ? null : t.parent.GetComponentInParent<T>();
	}
}

public class BetterList<T>
{
	public T[] buffer = new T[0];
	public int size;

	public T this[int i]
	{
		get { return buffer[i]; }
		set { buffer[i] = value; }
	}

	public void Add(T item)
	{
		if (size == buffer.Length) System.Array.Resize(ref buffer, size == 0 ? 32 : size * 2);
		buffer[size++] = item;
	}

	public void Clear()
	{
		size = 0;
	}
}

public static class NGUIText
{
	public enum Alignment
	{
		Automatic,
		Left,
		Center,
		Right,
		Justified,
	}

	// Colour, style and link tags that are not printed.
	static readonly Regex Tag = new Regex(@"\[(?:[0-9a-fA-F]{6}|[0-9a-fA-F]{8}|-|/?[bisuc]|/?su[bp]|url=[^\]]*|/url)\]");

	internal struct Glyph
	{
		public char ch;
		public int source;   // index in the original text
		public string url;   // the link the character belongs to, if any
		public float x0, x1;
	}

	internal static float Width(char c, int fontSize)
	{
		return c < 0x2E80 ? fontSize * 0.5f : fontSize;
	}

	/// <summary>Lays the text out in lines; wrapWidth 0 or less means no wrapping.</summary>
	internal static List<List<Glyph>> Layout(string text, int fontSize, float wrapWidth)
	{
		List<List<Glyph>> lines = new List<List<Glyph>>();
		List<Glyph> line = new List<Glyph>();
		lines.Add(line);
		if (string.IsNullOrEmpty(text)) return lines;
		string url = null;
		float x = 0f;
		int i = 0;
		while (i < text.Length)
		{
			Match m = Tag.Match(text, i);
			if (m.Success && m.Index == i)
			{
				string t = m.Value;
				if (t.StartsWith("[url=")) url = t.Substring(5, t.Length - 6);
				else if (t == "[/url]") url = null;
				i += m.Length;
				continue;
			}
			char c = text[i];
			if (c == '\n')
			{
				line = new List<Glyph>();
				lines.Add(line);
				x = 0f;
				i++;
				continue;
			}
			float w = Width(c, fontSize);
			if (wrapWidth > 0f && x + w > wrapWidth && line.Count > 0 && c != ' ')
			{
				// Words of narrow letters move to the next line whole; wide characters break anywhere.
				int cut = line.Count;
				if (c < 0x2E80)
				{
					int space = line.FindLastIndex(g => g.ch == ' ');
					if (space >= 0) cut = space + 1;
				}
				List<Glyph> next = line.GetRange(cut, line.Count - cut);
				line.RemoveRange(cut, line.Count - cut);
				while (line.Count > 0 && line[line.Count - 1].ch == ' ') line.RemoveAt(line.Count - 1);
				line = new List<Glyph>();
				lines.Add(line);
				x = 0f;
				foreach (Glyph g in next)
				{
					float gw = g.x1 - g.x0;
					line.Add(new Glyph { ch = g.ch, source = g.source, url = g.url, x0 = x, x1 = x + gw });
					x += gw;
				}
			}
			line.Add(new Glyph { ch = c, source = i, url = url, x0 = x, x1 = x + w });
			x += w;
			i++;
		}
		return lines;
	}

	internal static float LineWidth(List<Glyph> line)
	{
		return line.Count == 0 ? 0f : line[line.Count - 1].x1;
	}

	/// <summary>The text with the line breaks the layout added, cut after 'maxLines' lines (0: all).</summary>
	internal static string Processed(string text, List<List<Glyph>> lines, int maxLines)
	{
		if (string.IsNullOrEmpty(text)) return "";
		int count = maxLines > 0 && maxLines < lines.Count ? maxLines : lines.Count;
		StringBuilder sb = new StringBuilder();
		int pos = 0;
		for (int l = 0; l < count; l++)
		{
			if (l > 0) sb.Append('\n');
			List<Glyph> line = lines[l];
			if (line.Count == 0) continue;
			// Between lines only the tags stay; the spaces or breaks there gave way to the new line.
			sb.Append(Tags(text.Substring(pos, line[0].source - pos)));
			int end = line[line.Count - 1].source + 1;
			sb.Append(text, line[0].source, end - line[0].source);
			pos = end;
		}
		sb.Append(Tags(text.Substring(pos)));
		return sb.ToString();
	}

	static string Tags(string s)
	{
		StringBuilder sb = new StringBuilder();
		foreach (Match m in Tag.Matches(s)) sb.Append(m.Value);
		return sb.ToString();
	}
}
