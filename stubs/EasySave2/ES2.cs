// Stand-in for Easy Save 2: a persisted store of typed values keyed by the whole identifier ("file?tag=name").
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;
using System.Text.Json.Nodes;
using UnityEngine;

public class ES2
{
	// One JSON file in EngineHost.persistentDataPath: { identifier: { "type": ..., "value": ... } }.
	const string FileName = "es2.json";

	static Dictionary<string, JsonObject> store;
	static string loadedFile;
	static DateTime loadedStamp;

	public static bool Exists(string identifier)
	{
		return Data().ContainsKey(identifier);
	}

	public static T Load<T>(string identifier)
	{
		if (!Data().TryGetValue(identifier, out JsonObject entry))
			throw new InvalidOperationException("ES2: nothing saved under '" + identifier + "'");
		object v = FromJson(entry);
		if (v is T t) return t;
		return (T)Convert.ChangeType(v, typeof(T), CultureInfo.InvariantCulture);
	}

	public static void Save<T>(T param, string identifier)
	{
		Data()[identifier] = ToJson(param, typeof(T));
		Write();
	}

	public static void Delete(string identifier)
	{
		if (Data().Remove(identifier)) Write();
	}

	static string FilePath => Path.Combine(EngineHost.persistentDataPath, FileName);

	// Reads the file again when the folder changed or the file changed on disk (e.g. a test cleared the folder).
	static Dictionary<string, JsonObject> Data()
	{
		string file = FilePath;
		DateTime stamp = File.Exists(file) ? File.GetLastWriteTimeUtc(file) : DateTime.MinValue;
		if (store != null && file == loadedFile && stamp == loadedStamp) return store;
		store = new Dictionary<string, JsonObject>();
		if (stamp != DateTime.MinValue)
		{
			JsonObject root = JsonNode.Parse(File.ReadAllText(file)) as JsonObject;
			if (root != null)
				foreach (var kv in root)
					if (kv.Value is JsonObject o) store[kv.Key] = (JsonObject)o.DeepClone();
		}
		loadedFile = file;
		loadedStamp = stamp;
		return store;
	}

	static void Write()
	{
		string file = FilePath;
		Directory.CreateDirectory(Path.GetDirectoryName(file));
		JsonObject root = new JsonObject();
		foreach (var kv in store) root[kv.Key] = kv.Value.DeepClone();
		File.WriteAllText(file, root.ToJsonString(new JsonSerializerOptions { WriteIndented = true }));
		loadedFile = file;
		loadedStamp = File.GetLastWriteTimeUtc(file);
	}

	static JsonObject ToJson(object value, Type declared)
	{
		Type type = value != null ? value.GetType() : declared;
		return new JsonObject { ["type"] = type.FullName, ["value"] = JsonSerializer.SerializeToNode(value, type) };
	}

	static object FromJson(JsonObject entry)
	{
		string typeName = (string)entry["type"];
		JsonNode node = entry["value"];
		Type type = Type.GetType(typeName) ?? typeof(string);
		return node == null ? null : node.Deserialize(type);
	}
}
