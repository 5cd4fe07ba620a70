// Stand-in for UnityEngine: GameObject (components, active state, tags, Find, SendMessage).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeFlag = true;
		internal bool isAsset;      // built by EngineHost.MakePrefab: in no scene, no messages
		internal bool keepOnLoad;   // DontDestroyOnLoad
		Transform mTransform;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			EngineHost.RegisterObject(this);
			mTransform = (Transform)EngineHost.CreateComponent(this, typeof(Transform));
		}

		public Transform transform { get { return mTransform; } }
		public GameObject gameObject { get { return this; } }
		public string tag { get; set; } = "Untagged";
		public int layer { get; set; }

		public bool activeSelf { get { return activeFlag; } }

		public bool activeInHierarchy
		{
			get
			{
				if (isAsset || destroyed) return false;
				for (Transform t = mTransform; t != null; t = t.parentT)
					if (!t.gameObject.activeFlag) return false;
				return true;
			}
		}

		// Sets activeSelf; OnEnable/OnDisable (and the first Awake) run when activeInHierarchy changes.
		public void SetActive(bool value)
		{
			if (activeFlag == value) return;
			bool before = activeInHierarchy;
			activeFlag = value;
			bool after = activeInHierarchy;
			if (before != after) EngineHost.HierarchyActiveChanged(this, after);
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components) if (c is T t) return t;
			return default(T);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		public T[] GetComponents<T>()
		{
			List<T> list = new List<T>();
			foreach (Component c in components) if (c is T t) list.Add(t);
			return list.ToArray();
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)EngineHost.AddComponent(this, typeof(T));
		}

		// Calls the method of that name (any visibility) on every MonoBehaviour of this active object.
		public void SendMessage(string methodName) { EngineHost.SendMessage(this, methodName, null, false); }

		public void SendMessage(string methodName, object value) { EngineHost.SendMessage(this, methodName, value, true); }

		// By name, or by slash path ("UI Root/Camera/Panel", trailing slash tolerated); active objects only.
		public static GameObject Find(string name)
		{
			if (name == null) return null;
			bool fromRoot = name.StartsWith("/");
			string[] parts = name.Trim('/').Split('/');
			foreach (GameObject go in EngineHost.ActiveObjects())
			{
				if (fromRoot && go.transform.parentT != null) continue;
				if (go.name != parts[0]) continue;
				Transform t = MatchPath(go.transform, parts, 1);
				if (t != null) return t.gameObject;
			}
			return null;
		}

		static Transform MatchPath(Transform t, string[] parts, int i)
		{
			if (i == parts.Length) return t;
			foreach (Transform c in t.children)
			{
				if (c.name != parts[i] || !c.gameObject.activeFlag) continue;
				Transform r = MatchPath(c, parts, i + 1);
				if (r != null) return r;
			}
			return null;
		}

		/// <summary>
		/// In Unity, a tag that is not defined in the tag manager throws a UnityException. This
		/// stub has no tag list, so an unknown tag simply matches nothing and gives null.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject go in EngineHost.ActiveObjects()) if (go.tag == tag) return go;
			return null;
		}

		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }

		/// <summary>
		/// An unknown tag gives an empty array here, whereas Unity throws for a tag that is not
		/// defined.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject go in EngineHost.ActiveObjects()) if (go.tag == tag) list.Add(go);
			return list.ToArray();
		}
	}
}
