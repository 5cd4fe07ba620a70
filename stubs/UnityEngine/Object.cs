// Stand-in for UnityEngine: Object, the base of every engine object (name, fake null, Instantiate, Destroy).

namespace UnityEngine
{
	public class Object
	{
		string mName = "";
		internal bool destroyed;

		public virtual string name { get { return mName; } set { mName = value; } }

		static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

		// A destroyed object counts as null, as in Unity.
		public static implicit operator bool(Object o) { return Alive(o); }

		public static bool operator ==(Object a, Object b)
		{
			bool la = Alive(a), lb = Alive(b);
			if (!la || !lb) return !la && !lb;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public override bool Equals(object other) { return ReferenceEquals(this, other) || (other == null && destroyed); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return destroyed ? "null" : name + " (" + GetType().FullName + ")"; }

		// Deep copy of a GameObject hierarchy (or of a component's GameObject), named "<name>(Clone)", at the scene root.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Cloner.Instantiate(original, position);
		}

		// Memberwise copy of a plain asset (texture, clip...).
		internal Object CopyAsset()
		{
			Object o = (Object)MemberwiseClone();
			o.mName = mName + "(Clone)";
			return o;
		}

		// Takes effect at the end of the frame (or after t seconds); null is ignored.
		public static void Destroy(Object obj) { Destroy(obj, 0f); }

		public static void Destroy(Object obj, float t)
		{
			if (!Alive(obj)) return;
			EngineHost.ScheduleDestroy(obj, t);
		}

		// Keeps the object's root GameObject across scene loads.
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if (go == null && target is Component c) go = c.gameObject;
			if (go == null) return;
			go.transform.root.gameObject.keepOnLoad = true;
		}
	}
}
