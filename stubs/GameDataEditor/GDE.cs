// Stand-in for Game Data Editor: loads the shipped gde_data (JSON) and reads "food" items (p2 = upgrade costs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

namespace GameDataEditor
{
	public static class GDEDataManager
	{
		// Every item by name: its fields as Dictionary<string, object> (lists, numbers, strings).
		public static Dictionary<string, object> DataDictionary { get; } = new Dictionary<string, object>();

		// dataFilePath is a Resources name ("gde_data"); the file ships as Resources/<name>.json beside the assembly.
		public static bool Init(string dataFilePath, bool encrypted = false)
		{
			string name = Path.HasExtension(dataFilePath) ? dataFilePath : dataFilePath + ".json";
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", name);
			if (!File.Exists(file))
				file = Path.Combine(Path.GetDirectoryName(typeof(GDEDataManager).Assembly.Location), "Resources", name);
			DataDictionary.Clear();
			if (!File.Exists(file)) return false;
			using JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file));
			foreach (JsonProperty p in doc.RootElement.EnumerateObject())
				DataDictionary[p.Name] = Plain(p.Value);
			return true;
		}

		static object Plain(JsonElement e)
		{
			switch (e.ValueKind)
			{
				case JsonValueKind.Object:
					var d = new Dictionary<string, object>();
					foreach (JsonProperty p in e.EnumerateObject()) d[p.Name] = Plain(p.Value);
					return d;
				case JsonValueKind.Array:
					var l = new List<object>();
					foreach (JsonElement x in e.EnumerateArray()) l.Add(Plain(x));
					return l;
				case JsonValueKind.Number: return e.GetDouble();
				case JsonValueKind.String: return e.GetString();
				case JsonValueKind.True: return true;
				case JsonValueKind.False: return false;
				default: return null;
			}
		}
	}

	// Generated from the project's "food" schema: per upgrade level (index 0..3) Vector2(coin cost, gem cost).
	public class GDEfoodData
	{
		public List<Vector2> p2 = new List<Vector2>();

		internal void load(Dictionary<string, object> fields)
		{
			p2 = new List<Vector2>();
			if (fields.TryGetValue("p2", out object v) && v is List<object> levels)
				foreach (object level in levels)
					if (level is List<object> xy && xy.Count >= 2)
						p2.Add(new Vector2(Convert.ToSingle(xy[0]), Convert.ToSingle(xy[1])));
		}
	}

	public static class DictionaryExtensions
	{
		// value is always a new T; it is filled and true is returned when key names an item.
		public static bool TryGetCustom<TKey, TValue, T>(this Dictionary<TKey, TValue> variable, TKey key, out T value) where T : new()
		{
			value = new T();
			if (key == null || !variable.TryGetValue(key, out TValue item) || !(item is Dictionary<string, object> fields))
				return false;
			if (value is GDEfoodData food) food.load(fields);
			return true;
		}
	}
}
