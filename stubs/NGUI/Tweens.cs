// Stand-in for NGUI: UITweener with TweenPosition/TweenAlpha, advanced by the host's frameTick, then onFinished runs.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	static readonly List<UITweener> mRunning = new List<UITweener>();

	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	float mFactor;

	public void AddOnFinished(EventDelegate.Callback del) { EventDelegate.Add(onFinished, del); }

	// Sets the tweened value for factor f in 0..1.
	protected abstract void OnUpdate(float f);

	// Starts (or restarts) playing from the beginning; the first sample is taken on the next frame tick.
	protected void Play(float seconds)
	{
		duration = seconds;
		mFactor = 0f;
		enabled = true;
		if (!mRunning.Contains(this)) mRunning.Add(this);
		EngineHost.frameTick -= Tick;
		EngineHost.frameTick += Tick;
	}

	static void Tick()
	{
		foreach (UITweener t in mRunning.ToArray())
		{
			if (t == null || !t.enabled) { mRunning.Remove(t); continue; }
			if (!t.gameObject.activeInHierarchy) continue;
			t.mFactor = t.duration > 0f ? t.mFactor + Time.deltaTime / t.duration : 1f;
			bool done = t.mFactor >= 1f;
			t.OnUpdate(done ? 1f : t.mFactor);
			if (!done) continue;
			mRunning.Remove(t);
			t.enabled = false;
			EventDelegate.Execute(t.onFinished);
		}
		if (mRunning.Count == 0) EngineHost.frameTick -= Tick;
	}
}

// Moves the object's local position from `from` to `to`.
public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float f)
	{
		transform.localPosition = new Vector3(from.x + (to.x - from.x) * f, from.y + (to.y - from.y) * f, from.z + (to.z - from.z) * f);
	}

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition t = go.GetComponent<TweenPosition>();
		if (t == null) t = go.AddComponent<TweenPosition>();
		t.from = go.transform.localPosition;
		t.to = pos;
		t.Play(duration);
		return t;
	}
}

// Fades the alpha of the object's UIRect (widget or panel) from `from` to `to`.
public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	protected override void OnUpdate(float f)
	{
		UIRect r = GetComponent<UIRect>();
		if (r != null) r.alpha = from + (to - from) * f;
	}

	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha t = go.GetComponent<TweenAlpha>();
		if (t == null) t = go.AddComponent<TweenAlpha>();
		UIRect r = go.GetComponent<UIRect>();
		t.from = r != null ? r.alpha : 1f;
		t.to = alpha;
		t.Play(duration);
		return t;
	}
}
