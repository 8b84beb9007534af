/*
 * Key/value store kept as "key=value" lines in one file. The first access loads it into memory,
 * reads are served from memory, and each SetInt rewrites the whole file.
 */
using System.Collections.Generic;
using System.IO;

/// <summary>
/// 本地存档 (PlayerPrefs 的替代): 每次写入都落到文件, 重启后仍能读到.
/// </summary>
public static class GamePrefs
{
    public static string FilePath = Path.Combine(System.AppContext.BaseDirectory, "gameprefs.txt");
    private static Dictionary<string, string> _values;

    private static Dictionary<string, string> Values
    {
        get
        {
            if (_values == null) Load();
            return _values;
        }
    }

    /// <summary>重新从文件读取 (一次"重启").</summary>
    public static void Load()
    {
        _values = new Dictionary<string, string>();
        if (!File.Exists(FilePath)) return;
        foreach (string line in File.ReadAllLines(FilePath))
        {
            int i = line.IndexOf('=');
            // Splits at the first '=', so values may contain '='; lines without one, or starting
            // with it, are skipped.
            if (i > 0) _values[line.Substring(0, i)] = line.Substring(i + 1);
        }
    }

    public static bool HasKey(string key) { return Values.ContainsKey(key); }

    public static int GetInt(string key, int defaultValue = 0)
    {
        string s;
        int v;
        // Missing keys and non-integer values both yield the default; for example,
        // GetInt("music_active", 1) on "music_active=x" returns 1.
        return Values.TryGetValue(key, out s) && int.TryParse(s, out v) ? v : defaultValue;
    }

    public static void SetInt(string key, int value)
    {
        Values[key] = value.ToString();
        var lines = new List<string>();
        foreach (var kv in Values) lines.Add(kv.Key + "=" + kv.Value);
        // Creates the folder first so that a FilePath in a new directory can be written.
        Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FilePath)));
        File.WriteAllLines(FilePath, lines);
    }
}
