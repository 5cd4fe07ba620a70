// The host's helpers for building scene and prefab objects in code, as Unity's scene files would hold them.
using UnityEngine;

static class HostBuild
{
	// A GameObject under parent (or at the root), with its tag, local position and active state.
	public static GameObject Obj(string name, Transform parent = null, string tag = null, float x = 0, float y = 0, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, 0);
		if (tag != null) go.tag = tag;
		go.SetActive(active);
		return go;
	}

	// A GameObject with one component, returned typed.
	public static T Obj<T>(string name, Transform parent = null, string tag = null, float x = 0, float y = 0, bool active = true) where T : Component
	{
		return Obj(name, parent, tag, x, y, active).AddComponent<T>();
	}

	public static UILabel Label(string name, Transform parent, string text = "", float x = 0, float y = 0)
	{
		UILabel l = Obj<UILabel>(name, parent, null, x, y);
		l.text = text;
		return l;
	}

	// A button whose onClick calls target.method, as a prefab's inspector wires it.
	public static UIButton Button(string name, Transform parent, MonoBehaviour target = null, string method = null, float x = 0, float y = 0, string tag = null)
	{
		UIButton b = Obj<UIButton>(name, parent, tag, x, y);
		if (target != null) b.onClick.Add(new EventDelegate(target, method));
		return b;
	}

	// "UI Root/Camera/Panel": the NGUI root with its camera and the panel every popup goes under.
	public static Transform UIRoot()
	{
		GameObject root = Obj("UI Root");
		GameObject cam = Obj("Camera", root.transform);
		cam.AddComponent<Camera>();
		cam.AddComponent<UICamera>();
		return Obj<UIPanel>("Panel", cam.transform).transform;
	}
}
