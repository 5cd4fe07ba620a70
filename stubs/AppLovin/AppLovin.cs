// Stand-in for the AppLovin plug-in: ads are always loaded; a shown ad sends the SDK's event strings to the listener object on following frames.
using System.Collections.Generic;
using UnityEngine;

public static class AppLovin
{
	public static int interstitialsShown, rewardedShown;

	static string listener;
	// One event is delivered per frame, in order, to the object named by SetUnityAdListener at that time.
	static readonly Queue<string> events = new Queue<string>();
	static AppLovin() { EngineHost.resetting += () => { events.Clear(); listener = null; interstitialsShown = rewardedShown = 0; }; }

	public static void SetSdkKey(string sdkKey) { }
	public static void InitializeSdk() { }
	public static void SetUnityAdListener(string gameObjectToNotify) => listener = gameObjectToNotify;

	public static void PreloadInterstitial() { }
	public static bool HasPreloadedInterstitial() => true;
	public static void ShowInterstitial()
	{
		interstitialsShown++;
		Send("DISPLAYEDINTER", "HIDDENINTER");
	}

	public static void LoadRewardedInterstitial() { }
	public static bool IsIncentInterstitialReady() => true;
	public static void ShowRewardedInterstitial()
	{
		rewardedShown++;
		Send("REWARDAPPROVEDINFO", "HIDDENREWARDED");
	}

	// While events wait, one Deliver is queued.
	static void Send(params string[] evs)
	{
		bool idle = events.Count == 0;
		foreach (var e in evs) events.Enqueue(e);
		if (idle) EngineHost.nextFrame(Deliver);
	}

	static void Deliver()
	{
		if (events.Count == 0) return;
		string ev = events.Dequeue();
		if (events.Count > 0) EngineHost.nextFrame(Deliver);
		var go = listener == null ? null : GameObject.Find(listener);
		if (go != null) go.SendMessage("onAppLovinEventReceived", ev);
	}
}
