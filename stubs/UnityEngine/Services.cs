// Stand-in for UnityEngine services (Social, Unity Analytics, Unity Ads, network state, uGUI namespace): calls are accepted and kept for tests.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

	public static class Social
	{
		// Every score reported: (board, score).
		public static readonly List<KeyValuePair<string, long>> reportedScores = new List<KeyValuePair<string, long>>();

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			reportedScores.Add(new KeyValuePair<string, long>(board, score));
			callback?.Invoke(true);
		}
	}
}

namespace UnityEngine.Analytics
{
	public enum AnalyticsResult { Ok }

	public static class Analytics
	{
		// Every custom event sent: (name, parameters).
		public static readonly List<KeyValuePair<string, IDictionary<string, object>>> events = new List<KeyValuePair<string, IDictionary<string, object>>>();

		public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData)
		{
			events.Add(new KeyValuePair<string, IDictionary<string, object>>(customEventName, eventData));
			return AnalyticsResult.Ok;
		}
	}
}

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	// Every placement is ready; showing one finishes it and the result arrives in the next frame.
	public static class Advertisement
	{
		public static bool IsReady(string placementId) => true;

		public static void Show(string placementId, ShowOptions options)
		{
			Action<ShowResult> callback = options?.resultCallback;
			if (callback != null) EngineHost.nextFrame(() => callback(ShowResult.Finished));
		}
	}
}

namespace UnityEngine.UI
{
	// uGUI is imported by the game but none of its types are used.
	internal class Placeholder { }
}
