// Stand-in for UnityEngine: PlayerPrefs, int values kept in PlayerPrefs.txt under EngineHost.persistentDataPath.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, int> data;
		static string file;

		static Dictionary<string, int> Data
		{
			get
			{
				string f = Path.Combine(EngineHost.persistentDataPath, "PlayerPrefs.txt");
				if (data != null && f == file) return data;
				file = f;
				data = new Dictionary<string, int>();
				if (File.Exists(f))
					foreach (string line in File.ReadAllLines(f))
					{
						int tab = line.IndexOf('\t');
						if (tab > 0) data[Uri.UnescapeDataString(line.Substring(0, tab))] = int.Parse(line.Substring(tab + 1), CultureInfo.InvariantCulture);
					}
				return data;
			}
		}

		public static void SetInt(string key, int value)
		{
			Data[key] = value;
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, int> kv in data)
				sb.Append(Uri.EscapeDataString(kv.Key)).Append('\t').Append(kv.Value.ToString(CultureInfo.InvariantCulture)).Append('\n');
			// Writes every key to disk on each SetInt, whereas Unity keeps changes in memory until
			// PlayerPrefs.Save or quit.
			File.WriteAllText(file, sb.ToString());
		}

		public static int GetInt(string key) { return GetInt(key, 0); }

		public static int GetInt(string key, int defaultValue)
		{
			int v;
			return Data.TryGetValue(key, out v) ? v : defaultValue;
		}

		public static bool HasKey(string key) { return Data.ContainsKey(key); }

		internal static void Forget() { data = null; }
	}
}
