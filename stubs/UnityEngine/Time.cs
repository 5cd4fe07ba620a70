// Stand-in for UnityEngine: Time, the host's frame clock (set by EngineHost.Step).
namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}
}
