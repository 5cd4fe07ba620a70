// Stand-in for UnityEngine (input and screen): pointer state set by the host, held for one frame.
namespace UnityEngine
{
	public static class Screen
	{
		public static int width => 1280;
		public static int height => 720;
	}

	public enum TouchPhase { Began, Moved, Ended }

	public struct Touch
	{
		public TouchPhase phase;
	}

	public static class Input
	{
		static bool mouseUp;
		static bool touchBegan;

		// Pointer position in screen pixels; the host sets it before a click or touch.
		public static Vector3 mousePosition { get; set; }

		public static bool GetMouseButtonUp(int button) => button == 0 && mouseUp;

		public static int touchCount => touchBegan ? 1 : 0;

		public static Touch GetTouch(int index)
		{
			if (index != 0 || !touchBegan) throw new System.ArgumentException("Index out of bounds.");
			return new Touch { phase = TouchPhase.Began };
		}

		// Host-facing: button 0 is released in the next frame.
		public static void simulateMouseUp() { mouseUp = true; }

		// Host-facing: one touch begins (at mousePosition) in the next frame.
		public static void simulateTouchBegan() { touchBegan = true; }

		// Called by EngineHost.Step at the end of each frame: the simulated events last one frame.
		internal static void endFrame()
		{
			mouseUp = false;
			touchBegan = false;
		}
	}
}
