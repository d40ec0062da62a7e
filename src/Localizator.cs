using UnityEngine;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// The game's strings, read once from data/strings.txt: one key=value a line, "\n" in a value
/// for a line break. A missing key gives the key back.
/// </summary>
public static class Localizator
{
	static Dictionary<string, string> strings;

	/// <summary>
	/// True once the strings file has been read.
	/// </summary>
	public static bool isInited
	{
		get
		{
			Load();
			return strings != null;
		}
	}

	public static string GetString(string key)
	{
		Load();
		string value;
		if (strings != null && key != null && strings.TryGetValue(key, out value))
			return value;
		return key;
	}

	static bool tried;

	static void Load()
	{
		if (tried)
			return;
		tried = true;
		string path = Path.Combine(Application.dataPath, "strings.txt");
		if (!File.Exists(path))
		{
			Debug.LogError("Localizator: no strings file at " + path);
			return;
		}
		Dictionary<string, string> loaded = new Dictionary<string, string>();
		foreach (string line in File.ReadAllLines(path))
		{
			int eq = line.IndexOf('=');
			if (eq <= 0)
				continue;
			loaded[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Replace("\\n", "\n");
		}
		strings = loaded;
	}
}
