/*
 * Pauses the game while an interstitial ad is on screen, then resumes it and preloads the next ad
 * once it is hidden.
 */
using UnityEngine;

public class ApplovinEvent : MonoBehaviour {
	void Start () {
		if (Application.loadedLevelName == "WorldScene") {
	        AppLovin.InitializeSdk();
	        AppLovin.PreloadInterstitial();
		}
		
        // Events go to the object named Applovin, not necessarily to this one.
        AppLovin.SetUnityAdListener("Applovin");
    }
	
	void Update () {
	}
	
	void onAppLovinEventReceived (string ev) {
		if (ev.Contains("DISPLAYEDINTER")) {
			GamePublic.currentState = GamePublic.GameState.GamePause;
		} else 
		if (ev.Contains("HIDDENINTER")) {
			AppLovin.PreloadInterstitial();
			GamePublic.currentState = GamePublic.GameState.GameRunning;
		} else 
		if (ev.Contains("LOADEDINTER")) {
		} else 
		if (string.Equals(ev, "LOADINTERFAILED")) {
		}
	}
}
