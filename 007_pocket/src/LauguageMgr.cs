using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Texts shown to the player, looked up by key in the language table
/// Resources/Language/&lt;GameConfig.LanType&gt;.txt: one "key=text" per line, "\n" in a text
/// stands for a line break, lines starting with '#' are comments. A key with no line shows the
/// key itself. Texts that callers format carry {0}, {1} ... marks.
/// </summary>
public class LauguageMgr
{
    private static LauguageMgr _instance;
    private static readonly object _lockHelper = new object();

    private Dictionary<string, string> _texts;
    private GameConfig.LanguageType _loadedType;

    public static LauguageMgr GetInstance()
    {
        if (_instance == null)
        {
            lock (_lockHelper)
            {
                if (_instance == null)
                    _instance = new LauguageMgr();
            }
        }
        return _instance;
    }

    public string ShowText(string key)
    {
        if (key == null)
            return string.Empty;
        // The table follows the chosen language; switching LanType reloads it on the next lookup.
        if (_texts == null || _loadedType != GameConfig.LanType)
            Load(GameConfig.LanType);

        string text;
        if (_texts.TryGetValue(key, out text))
            return text;
        return key;
    }

    private void Load(GameConfig.LanguageType type)
    {
        _loadedType = type;
        _texts = Parse(null);
        TextAsset asset = Resources.Load("Language/" + type.ToString()) as TextAsset;
        if (asset == null)
        {
            Log.W(ELogTag.Config, "Language table {0} is missing, keys are shown", type.ToString());
            return;
        }
        _texts = Parse(asset.text);
    }

    private static Dictionary<string, string> Parse(string content)
    {
        Dictionary<string, string> texts = new Dictionary<string, string>();
        if (string.IsNullOrEmpty(content))
            return texts;

        string[] lines = content.Split('\n');
        for (int i = 0; i < lines.Length; i++)
        {
            string line = lines[i].TrimEnd('\r');
            if (line.Length == 0 || line[0] == '#')
                continue;
            int eq = line.IndexOf('=');
            if (eq <= 0)
                continue;
            string key = line.Substring(0, eq).Trim();
            // A repeated key keeps its last line.
            texts[key] = line.Substring(eq + 1).Replace("\\n", "\n");
        }
        return texts;
    }
}
