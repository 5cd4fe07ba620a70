// Stand-in for UnityEngine: Transform (hierarchy, child order, local/world position and scale; no rotation).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; } = Vector3.zero;
		public Vector3 localScale { get; set; } = Vector3.one;

		// world = parent.position + parent.lossyScale * localPosition (component-wise), no rotation.
		public Vector3 position
		{
			get
			{
				if (parentT == null) return localPosition;
				Vector3 p = parentT.position, s = parentT.lossyScale, l = localPosition;
				return new Vector3(p.x + s.x * l.x, p.y + s.y * l.y, p.z + s.z * l.z);
			}
			set
			{
				if (parentT == null) { localPosition = value; return; }
				Vector3 p = parentT.position, s = parentT.lossyScale;
				localPosition = new Vector3(Div(value.x - p.x, s.x), Div(value.y - p.y, s.y), Div(value.z - p.z, s.z));
			}
		}

		static float Div(float a, float b) { return b == 0f ? 0f : a / b; }

		public Vector3 lossyScale
		{
			get
			{
				if (parentT == null) return localScale;
				Vector3 p = parentT.lossyScale, l = localScale;
				return new Vector3(p.x * l.x, p.y * l.y, p.z * l.z);
			}
		}

		// Reparenting keeps the local values; the child goes last in the new parent's order.
		public Transform parent { get { return parentT; } set { SetParent(value); } }

		public void SetParent(Transform newParent)
		{
			if (ReferenceEquals(newParent, parentT)) return;
			for (Transform t = newParent; t != null; t = t.parentT) if (ReferenceEquals(t, this)) return;
			GameObject go = gameObject;
			bool before = go.activeInHierarchy;
			if (parentT != null) parentT.children.Remove(this);
			parentT = newParent;
			if (newParent != null) newParent.children.Add(this);
			bool after = go.activeInHierarchy;
			if (before != after) EngineHost.HierarchyActiveChanged(go, after);
		}

		public Transform root
		{
			get
			{
				Transform t = this;
				while (t.parentT != null) t = t.parentT;
				return t;
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) { return children[index]; }

		// Direct child by name, or a relative slash path; inactive children included.
		public Transform Find(string n)
		{
			if (n == null) return null;
			Transform t = this;
			foreach (string part in n.Split('/'))
			{
				if (part.Length == 0) continue;
				Transform next = null;
				foreach (Transform c in t.children) if (c.name == part) { next = c; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}

		public Transform FindChild(string n) { return Find(n); }

		// Direct children in sibling order (a snapshot, so the loop may reparent or destroy them).
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
	}
}
