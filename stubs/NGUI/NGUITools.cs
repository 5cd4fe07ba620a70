// Stand-in for NGUI: NGUITools (sound, destroy, camera lookup, random) and NGUIMath (widget bounds in world space).
using UnityEngine;

public static class NGUITools
{
	// The clip of the last audible PlaySound call (tests read it).
	public static AudioClip lastPlayedClip;

	// One-shot UI sound scaled by AudioListener.volume; no audio output here, the clip is recorded.
	public static AudioSource PlaySound(AudioClip clip) { return PlaySound(clip, 1f); }

	public static AudioSource PlaySound(AudioClip clip, float volume)
	{
		if (clip != null && volume * AudioListener.volume > 0.01f) lastPlayedClip = clip;
		return null;
	}

	// Detaches a GameObject from its parent at once (so a grid no longer sees it), then destroys it.
	public static void Destroy(Object obj)
	{
		if (obj == null) return;
		GameObject go = obj as GameObject;
		if (go != null) go.transform.parent = null;
		Object.Destroy(obj);
	}

	// Every object is on layer 0 here: the UI camera.
	public static Camera FindCameraForLayer(int layer) { return UICamera.FirstCamera(); }

	// Random int in [min, max], max included.
	public static int RandomRange(int min, int max)
	{
		if (min >= max) return min;
		return Random.Range(min, max + 1);
	}
}

public static class NGUIMath
{
	// Union of the rects of the enabled widgets on trans and its active descendants, each centred at the
	// widget's world position with size (width * lossyScale.x, height * lossyScale.y); no widget: empty at trans.
	public static Bounds CalculateAbsoluteWidgetBounds(Transform trans)
	{
		if (trans == null) return new Bounds(Vector3.zero, Vector3.zero);
		float[] r = null;
		Collect(trans, ref r);
		if (r == null) return new Bounds(trans.position, Vector3.zero);
		return new Bounds(new Vector3((r[0] + r[2]) * 0.5f, (r[1] + r[3]) * 0.5f, r[4]),
			new Vector3(r[2] - r[0], r[3] - r[1], 0f));
	}

	static void Collect(Transform t, ref float[] r)
	{
		UIWidget w = t.GetComponent<UIWidget>();
		if (w != null && w.enabled)
		{
			Vector3 p = t.position, s = t.lossyScale;
			float hw = System.Math.Abs(w.width * s.x) * 0.5f, hh = System.Math.Abs(w.height * s.y) * 0.5f;
			if (r == null) r = new float[] { p.x - hw, p.y - hh, p.x + hw, p.y + hh, p.z };
			else
			{
				r[0] = System.Math.Min(r[0], p.x - hw); r[1] = System.Math.Min(r[1], p.y - hh);
				r[2] = System.Math.Max(r[2], p.x + hw); r[3] = System.Math.Max(r[3], p.y + hh);
			}
		}
		foreach (Transform c in t)
			if (c.gameObject.activeSelf) Collect(c, ref r);
	}
}
