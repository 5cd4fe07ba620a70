// Stand-in for EasyTouch: the static simple-tap event, raised by the host's taps.
using UnityEngine;

public class EasyTouch
{
	public delegate void SimpleTapHandler(Gesture gesture);

	public static event SimpleTapHandler On_SimpleTap;

	// Host-facing: a short tap at a screen position (pixels, bottom-left origin).
	public static void simulateSimpleTap(Vector2 screenPos)
	{
		On_SimpleTap?.Invoke(new Gesture { position = screenPos });
	}
}

// What a gesture handler receives.
public class Gesture
{
	public Vector2 position;
	public Vector2 deltaPosition;

	// The game passes screen rects only (guiRect false).
	public bool IsInRect(Rect rect, bool guiRect = false) => rect.Contains(position);
}
