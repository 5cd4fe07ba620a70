// Stand-in for NGUI: UICamera, the UI camera's event statics and the host's click entry point.
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
	static readonly List<UICamera> mList = new List<UICamera>();

	// Screen position of the last touch/click (set by the host and by simulateClick).
	public static Vector2 lastEventPosition { get; set; }

	// The UI camera: the Camera of the first active UICamera.
	public static Camera currentCamera { get { return FirstCamera(); } }

	void OnEnable() { if (!mList.Contains(this)) mList.Add(this); }
	void OnDisable() { mList.Remove(this); }

	internal static Camera FirstCamera()
	{
		mList.RemoveAll(u => u == null);
		foreach (UICamera u in mList)
		{
			if (!u.enabled || !u.gameObject.activeInHierarchy) continue;
			Camera c = u.GetComponent<Camera>();
			if (c != null && c.enabled) return c;
		}
		return Camera.main;
	}

	// Host input: a click on go. Sets lastEventPosition to the centre of go's widget bounds on screen,
	// then sends "OnClick" to go's behaviours. Inactive objects cannot be clicked.
	public static void simulateClick(GameObject go)
	{
		if (go == null) return;
		if (!go.activeInHierarchy) { Debug.LogWarning("simulateClick: " + go.name + " is not active"); return; }
		Bounds b = NGUIMath.CalculateAbsoluteWidgetBounds(go.transform);
		Camera cam = NGUITools.FindCameraForLayer(go.layer);
		if (cam != null)
		{
			Vector3 min = b.min, max = b.max;
			Vector3 s = cam.WorldToScreenPoint(new Vector3((min.x + max.x) * 0.5f, (min.y + max.y) * 0.5f, (min.z + max.z) * 0.5f));
			lastEventPosition = new Vector2(s.x, s.y);
		}
		go.SendMessage("OnClick");
	}
}
