// Stand-in for UnityEngine: Component and Behaviour (owner GameObject, lookups, enabled flag).
namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return ReferenceEquals(owner, null) ? null : owner.transform; } }
		public string tag { get { return owner.tag; } }
		public override string name { get { return ReferenceEquals(owner, null) ? base.name : owner.name; } set { if (!ReferenceEquals(owner, null)) owner.name = value; } }

		public T GetComponent<T>() { return owner.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		internal bool enabledFlag = true;

		// Disabled behaviours get no Update/LateUpdate; toggling on an active object sends OnEnable/OnDisable.
		public bool enabled
		{
			get { return enabledFlag; }
			set
			{
				if (enabledFlag == value) return;
				enabledFlag = value;
				if (this is MonoBehaviour mb) EngineHost.EnabledChanged(mb);
			}
		}
	}
}
