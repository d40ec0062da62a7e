// Stand-in for Unity's PlayerPrefs: int, float and string values, read at start from and written on Save to PlayerPrefs.txt in Application.persistentDataPath.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;

		static string FilePath
		{
			get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); }
		}

		static Dictionary<string, object> Values
		{
			get
			{
				if (values == null) values = Load();
				return values;
			}
		}

		static Dictionary<string, object> Load()
		{
			Dictionary<string, object> loaded = new Dictionary<string, object>();
			if (!File.Exists(FilePath)) return loaded;
			foreach (string line in File.ReadAllLines(FilePath))
			{
				string[] parts = line.Split('\t');
				if (parts.Length != 3) continue;
				string key = Unescape(parts[1]);
				string value = Unescape(parts[2]);
				if (parts[0] == "int") loaded[key] = int.Parse(value, CultureInfo.InvariantCulture);
				else if (parts[0] == "float") loaded[key] = float.Parse(value, CultureInfo.InvariantCulture);
				else loaded[key] = value;
			}
			return loaded;
		}

		static string Escape(string s)
		{
			return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n");
		}

		static string Unescape(string s)
		{
			return s.Replace("\\n", "\n").Replace("\\t", "\t").Replace("\\\\", "\\");
		}

		// Reads the file again (the tests point persistentDataPath at a fresh folder first).
		public static void Reload()
		{
			values = null;
		}

		// Every key and value, for the host's "prefs" command.
		public static IEnumerable<KeyValuePair<string, object>> All()
		{
			return Values.OrderBy(p => p.Key, StringComparer.Ordinal).ToList();
		}

		/// <summary>
		/// Nothing in this class writes on quit, whereas Unity saves PlayerPrefs to disk on
		/// application quit without a call to Save.
		/// </summary>
		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> p in Values)
			{
				string type = p.Value is int ? "int" : p.Value is float ? "float" : "string";
				lines.Add(type + "\t" + Escape(p.Key) + "\t" + Escape(Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
			}
			File.WriteAllLines(FilePath, lines);
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { Values.Remove(key); }
		public static void DeleteAll() { Values.Clear(); }

		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void SetFloat(string key, float value) { Values[key] = value; }
		public static void SetString(string key, string value) { Values[key] = value; }

		public static int GetInt(string key, int defaultValue = 0)
		{
			return Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue = 0f)
		{
			return Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
		}
	}
}
