// Stand-in for UnityEngine: Debug, logging through EngineHost.log (warnings and errors prefixed).
namespace UnityEngine
{
	public static class Debug
	{
		public static bool isDebugBuild { get { return false; } }

		public static void Log(object message) { EngineHost.Write(Text(message)); }
		public static void LogWarning(object message) { EngineHost.Write("Warning: " + Text(message)); }
		public static void LogError(object message) { EngineHost.Write("Error: " + Text(message)); }

		static string Text(object message) { return message == null ? "Null" : message.ToString(); }
	}
}
