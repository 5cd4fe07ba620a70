// Stand-in for the Facebook SDK: never logged in unless a test calls FB.simulateLogin; events, Graph calls kept; callbacks on the next frame.
using System.Collections.Generic;
using UnityEngine;

// The game imports this namespace without using any type from it.
namespace Facebook.MiniJSON { internal static class NamespaceMarker { } }

namespace Facebook.Unity
{
	public delegate void FacebookDelegate<T>(T result) where T : IResult;

	public enum HttpMethod { POST }

	public interface IResult
	{
		string Error { get; }
	}
	public interface ILoginResult : IResult { }
	public interface IGraphResult : IResult { }

	class Result : ILoginResult, IGraphResult
	{
		public string Error { get; set; }
	}

	public class AccessToken
	{
		public static AccessToken CurrentAccessToken { get; internal set; }
		internal AccessToken(IEnumerable<string> permissions) => Permissions = new List<string>(permissions);
		public IEnumerable<string> Permissions { get; }
	}

	public static class FB
	{
		public static readonly List<(string name, float? value, Dictionary<string, object> parameters)> loggedEvents
			= new List<(string, float?, Dictionary<string, object>)>();
		public static readonly List<(string query, HttpMethod method, WWWForm formData)> apiCalls
			= new List<(string, HttpMethod, WWWForm)>();

		static FB()
		{
			EngineHost.resetting += () => { loggedEvents.Clear(); apiCalls.Clear(); AccessToken.CurrentAccessToken = null; };
		}

		// Nothing calls FB.Init, so the SDK is never initialized here.
		public static bool IsInitialized => false;
		public static bool IsLoggedIn => AccessToken.CurrentAccessToken != null;

		// Test-only: the only way to be logged in.
		public static void simulateLogin(params string[] permissions) => AccessToken.CurrentAccessToken = new AccessToken(permissions);

		public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null)
			=> loggedEvents.Add((logEvent, valueToSum, parameters == null ? null : new Dictionary<string, object>(parameters)));

		// A login request is answered as cancelled by the user (no error, no token, nothing granted).
		public static void LogInWithReadPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
			=> EngineHost.nextFrame(() => callback?.Invoke(new Result()));

		public static void LogInWithPublishPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
			=> EngineHost.nextFrame(() => callback?.Invoke(new Result()));

		// Graph calls are kept; the answer is an error unless logged in.
		public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback = null, WWWForm formData = null)
		{
			apiCalls.Add((query, method, formData));
			var r = new Result { Error = IsLoggedIn ? null : "not logged in" };
			EngineHost.nextFrame(() => callback?.Invoke(r));
		}
	}

	public static class Utilities
	{
		public static string ToCommaSeparateList(this IEnumerable<string> list) => list == null ? "" : string.Join(",", list);
	}
}
