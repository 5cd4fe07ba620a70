// Stand-in for UnityEngine: the deep copy behind Object.Instantiate (hierarchy, components, fields, internal refs remapped).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	static class Cloner
	{
		static readonly object Keep = new object();
		static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();
		static readonly Dictionary<Type, bool> deepCache = new Dictionary<Type, bool>();

		internal static Object Instantiate(Object original, Vector3 position)
		{
			if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject;
			if (src == null && original is Component comp) src = comp.gameObject;
			if (src == null) return original.CopyAsset();

			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
			GameObject root = CopyTree(src, null, map, pairs);
			foreach (KeyValuePair<Component, Component> p in pairs) CopyComponent(p.Key, p.Value, map);
			root.name = src.name + "(Clone)";
			root.transform.localPosition = position;
			EngineHost.Instantiated(root);
			return original is Component ? (Object)map[original] : root;
		}

		// New objects and components (no messages yet) in the original's child and component order.
		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
		{
			GameObject go = new GameObject(src.name);
			go.tag = src.tag;
			go.layer = src.layer;
			go.activeFlag = src.activeFlag;
			Transform st = src.transform, dt = go.transform;
			dt.localPosition = st.localPosition;
			dt.localScale = st.localScale;
			if (parent != null) { dt.parentT = parent; parent.children.Add(dt); }
			map[src] = go;
			map[st] = dt;
			foreach (Component c in src.components.ToArray())
			{
				if (c is Transform) continue;
				Component n = EngineHost.CreateComponent(go, c.GetType());
				map[c] = n;
				pairs.Add(new KeyValuePair<Component, Component>(c, n));
			}
			foreach (Transform ch in st.children.ToArray()) CopyTree(ch.gameObject, dt, map, pairs);
			return go;
		}

		// Every instance field of the game/stub classes except [NonSerialized] ones; fields of System types
		// that Unity does not serialize (dictionaries, sets...) keep the clone's initializer value.
		static void CopyComponent(Component src, Component dst, Dictionary<object, object> map)
		{
			// Private fields without [SerializeField] and auto-property backing fields are copied
			// too, whereas Unity's Instantiate copies only serialized fields and leaves the others
			// as the new component's constructor set them.
			foreach (FieldInfo f in Fields(src.GetType()))
			{
				if (f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
				object r = Remap(f.GetValue(src), map, true);
				if (!ReferenceEquals(r, Keep)) f.SetValue(dst, r);
			}
			if (src is Behaviour b) ((Behaviour)dst).enabledFlag = b.enabledFlag;
		}

		static FieldInfo[] Fields(Type type)
		{
			FieldInfo[] fs;
			if (fieldCache.TryGetValue(type, out fs)) return fs;
			List<FieldInfo> list = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(object) && t != typeof(Object) && t != typeof(Component)
				&& t != typeof(Behaviour) && t != typeof(MonoBehaviour) && t != typeof(Transform); t = t.BaseType)
				list.AddRange(t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic));
			fs = list.ToArray();
			fieldCache[type] = fs;
			return fs;
		}

		static object Remap(object v, Dictionary<object, object> map, bool allowKeep)
		{
			if (v == null) return null;
			if (v is Object uo)
			{
				object m;
				return map.TryGetValue(uo, out m) ? m : uo;
			}
			Type t = v.GetType();
			if (t.IsValueType || v is string || v is MemberInfo) return v;
			// Delegates are copied here, and entries whose target is in the hierarchy are rebound
			// to the copy; Unity does not serialize plain delegates or events, so a clone's
			// delegate fields keep their constructor values.
			if (v is Delegate d) return Retarget(d, map);
			object done;
			if (map.TryGetValue(v, out done)) return done;
			if (v is Array a)
			{
				Array c = (Array)a.Clone();
				map[v] = c;
				if (a.Rank == 1 && !t.GetElementType().IsValueType)
					for (int i = 0; i < a.Length; i++) c.SetValue(Remap(a.GetValue(i), map, false), i);
				return c;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList l = (IList)Activator.CreateInstance(t);
				map[v] = l;
				foreach (object e in (IList)v) l.Add(Remap(e, map, false));
				return l;
			}
			if (!DeepCopied(t)) return allowKeep ? Keep : v;
			object copy = RuntimeHelpers.GetUninitializedObject(t);
			map[v] = copy;
			foreach (FieldInfo f in Fields(t)) f.SetValue(copy, Remap(f.GetValue(v), map, false));
			return copy;
		}

		// Plain classes of the game and the stand-ins (e.g. EventDelegate) are copied like Unity's serializable classes.
		static bool DeepCopied(Type t)
		{
			bool r;
			if (deepCache.TryGetValue(t, out r)) return r;
			Assembly asm = t.Assembly;
			string n = asm.GetName().Name;
			bool system = asm == typeof(object).Assembly || n.StartsWith("System") || n.StartsWith("Microsoft") || n == "mscorlib" || n == "netstandard";
			bool closure = t.Name.Contains("<") || t.IsDefined(typeof(CompilerGeneratedAttribute), false);
			r = !system && !closure && (t.IsDefined(typeof(SerializableAttribute), false) || asm == typeof(Object).Assembly
				|| asm.GetReferencedAssemblies().Any(a => a.Name == typeof(Object).Assembly.GetName().Name));
			deepCache[t] = r;
			return r;
		}

		// Delegate entries bound to an object of the copied hierarchy are bound to its copy.
		static Delegate Retarget(Delegate d, Dictionary<object, object> map)
		{
			Delegate result = null;
			foreach (Delegate e in d.GetInvocationList())
			{
				object to;
				Delegate n = e.Target is Object o && map.TryGetValue(o, out to) ? Delegate.CreateDelegate(e.GetType(), to, e.Method) : e;
				result = Delegate.Combine(result, n);
			}
			return result;
		}
	}
}
