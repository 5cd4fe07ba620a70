// Stand-in for LeanTween: scale tweens on GameObjects, advanced each frame on EngineHost.frameTick.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// This stub has only three ease types; LeanTween's own LeanTweenType has many more, such as
/// easeInQuad and easeOutElastic.
/// </summary>
public enum LeanTweenType { linear, easeInBack, easeOutBack }

public class LTDescr
{
	internal GameObject target;
	internal Vector3 from, to;
	internal float time, elapsed;
	internal bool started;
	internal LeanTweenType ease = LeanTweenType.linear;
	internal Action onComplete;

	public LTDescr setEase(LeanTweenType easeType) { ease = easeType; return this; }
	public LTDescr setOnComplete(Action onComplete) { this.onComplete = onComplete; return this; }
}

public class LeanTween
{
	static readonly List<LTDescr> tweens = new List<LTDescr>();
	static LeanTween() { EngineHost.resetting += () => tweens.Clear(); }

	public static LTDescr scale(GameObject gameObject, Vector3 to, float time)
	{
		var d = new LTDescr { target = gameObject, to = to, time = time };
		tweens.Add(d);
		// Re-subscribing each time keeps one subscription even if the host cleared the event.
		EngineHost.frameTick -= Tick;
		EngineHost.frameTick += Tick;
		return d;
	}

	static float Ease(LeanTweenType e, float t)
	{
		const float s = 1.70158f;
		switch (e)
		{
			case LeanTweenType.easeInBack: return t * t * ((s + 1) * t - s);
			case LeanTweenType.easeOutBack: t -= 1; return t * t * ((s + 1) * t + s) + 1;
			default: return t;
		}
	}

	static Vector3 Lerp(Vector3 a, Vector3 b, float k) =>
		new Vector3(a.x + (b.x - a.x) * k, a.y + (b.y - a.y) * k, a.z + (b.z - a.z) * k);

	static void Tick()
	{
		foreach (var d in tweens.ToArray())
		{
			if (d.target == null) { tweens.Remove(d); continue; } // destroyed: ends silently
			if (!d.started) { d.from = d.target.transform.localScale; d.started = true; }
			d.elapsed += Time.deltaTime;
			float t = d.time <= 0 ? 1 : Math.Min(1f, d.elapsed / d.time);
			float k = Ease(d.ease, t);
			d.target.transform.localScale = Lerp(d.from, d.to, k);
			if (t < 1) continue;
			tweens.Remove(d);
			try { d.onComplete?.Invoke(); }
			catch (Exception e) { Debug.LogError(e.ToString()); }
		}
	}
}
