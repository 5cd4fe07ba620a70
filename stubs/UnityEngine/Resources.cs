// Stand-in for UnityEngine: Resources.Load, the host's registered prefabs, else blank placeholders named like the file.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, Object> placeholders = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);

		public static Object Load(string path) { return Load(path, typeof(Object)); }

		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

		public static Object Load(string path, Type systemTypeInstance)
		{
			Type type = systemTypeInstance ?? typeof(Object);
			GameObject prefab = EngineHost.GetPrefab(path);
			if (prefab != null)
			{
				if (type.IsAssignableFrom(typeof(GameObject))) return prefab;
				return typeof(Component).IsAssignableFrom(type) ? prefab.GetComponent(type) : null;
			}
			// Prefabs exist only when the host registered them; art and sound are placeholders.
			if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type)
				|| (type == typeof(Object) && path.StartsWith("Prefab/", StringComparison.OrdinalIgnoreCase)))
			{
				// Unity returns null here without logging an error.
				Debug.LogError("Resources.Load: no prefab registered for '" + path + "'");
				return null;
			}
			Object o;
			if (placeholders.TryGetValue(path, out o) && o && type.IsInstanceOfType(o)) return o;
			string key = path + "|" + type.FullName;
			if (placeholders.TryGetValue(key, out o) && o) return o;
			// A missing non-prefab asset gets a cached blank placeholder named after its last path
			// segment, whereas Unity returns null.
			o = Placeholder(type);
			if (o == null) return null;
			o.name = path.Substring(path.LastIndexOf('/') + 1);
			if (!placeholders.ContainsKey(path)) placeholders[path] = o;
			placeholders[key] = o;
			return o;
		}

		static Object Placeholder(Type type)
		{
			if (type.IsAssignableFrom(typeof(Texture2D))) return new Texture2D(1, 1, TextureFormat.RGB24, false);
			if (type.IsAbstract || !typeof(Object).IsAssignableFrom(type)) return null;
			try { return (Object)Activator.CreateInstance(type, true); }
			catch (Exception) { return null; }
		}

		internal static void Forget() { placeholders.Clear(); }
	}
}
