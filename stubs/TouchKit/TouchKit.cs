// Stand-in for TouchKit: pan recognizers fed by the host's touches.
using System;
using System.Collections.Generic;
using UnityEngine;

public class TouchKit
{
	static readonly List<TKAbstractGestureRecognizer> recognizers = new List<TKAbstractGestureRecognizer>();

	public static void addGestureRecognizer(TKAbstractGestureRecognizer recognizer)
	{
		if (!recognizers.Contains(recognizer)) recognizers.Add(recognizer);
	}

	public static void removeAllGestureRecognizers()
	{
		recognizers.Clear();
	}

	// Host-facing: one touch event (Began, Moved, Ended) at a screen position in pixels.
	public static void simulateTouch(TouchPhase phase, Vector2 screenPos)
	{
		foreach (TKAbstractGestureRecognizer r in recognizers.ToArray())
			r.touch(phase, screenPos);
	}
}

public abstract class TKAbstractGestureRecognizer
{
	internal abstract void touch(TouchPhase phase, Vector2 pos);
}

// Recognized once the touch has moved 10 px from where it began; then every move is reported.
public class TKPanRecognizer : TKAbstractGestureRecognizer
{
	const float MinDistancePixels = 10f;

	public event Action<TKPanRecognizer> gestureRecognizedEvent;
	public event Action<TKPanRecognizer> gestureCompleteEvent;
	public Vector2 deltaTranslation;

	bool down, recognized;
	Vector2 start, last;

	public TKPanRecognizer(float minPanDistanceCm = 0.5f) { }

	internal override void touch(TouchPhase phase, Vector2 pos)
	{
		switch (phase)
		{
			case TouchPhase.Began:
				down = true;
				recognized = false;
				start = last = pos;
				deltaTranslation = Vector2.zero;
				break;
			case TouchPhase.Moved:
				if (!down) { down = true; start = last = pos; }
				if (!recognized && Vector2.Distance(pos, start) >= MinDistancePixels) recognized = true;
				deltaTranslation = pos - last;
				last = pos;
				if (recognized) gestureRecognizedEvent?.Invoke(this);
				break;
			case TouchPhase.Ended:
				bool fire = recognized;
				down = recognized = false;
				if (fire) gestureCompleteEvent?.Invoke(this);
				break;
		}
	}
}
