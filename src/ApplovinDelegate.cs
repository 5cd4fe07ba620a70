/*
 * Keeps one AppLovin object alive across scenes, initializes the SDK, registers itself by name for
 * ad events and preloads both ad kinds.
 */
using UnityEngine;

public class ApplovinDelegate : MonoBehaviour {
	void Start () {
		Debug.Log("=====Preload Applovin======");
		AppLovin.SetSdkKey(GamePublic.ApplovinSdkKey);
		AppLovin.InitializeSdk();
		AppLovin.SetUnityAdListener(gameObject.name);
		AppLovin.LoadRewardedInterstitial();
		AppLovin.PreloadInterstitial();
    }
	void Awake () {
		DontDestroyOnLoad(gameObject);
	}
	
	void Update () {
	}
	
	/// <summary>
	/// A granted reward shows the earned prefab, and closing a rewarded ad loads the next one.
	/// </summary>
	void onAppLovinEventReceived (string ev) {
		if (ev.Contains("REWARDAPPROVEDINFO")) {
			GamePublic.showYouEarnPrefab(WorldSceneController.is100FreeCoins);
		} else 
		if (ev.Contains("LOADEDREWARDED")) {
		} else 
		if (ev.Contains("LOADREWARDEDFAILED")) {
		} else 
		if (ev.Contains("HIDDENREWARDED")) {
			AppLovin.LoadRewardedInterstitial();
		}
	}
}
