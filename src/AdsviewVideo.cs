/*
 * A confirmation popup that offers a rewarded ad for coins or for a gem, chosen by the static
 * isCoin flag. While it is open it pauses a running game, unless help is showing. Either button
 * closes it and resumes the game, unless the pause menu is up. Yes tries the AppLovin rewarded
 * interstitial first and shows the earn prefab after a fixed wait. If that ad is not ready, it
 * falls back to the matching Unity Ads placement, pausing the background music until
 * HandleShowResult restores it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;

public class AdsviewVideo : MonoBehaviour {
	/// <summary>
	/// Static, so HandleShowResult can still read it when the Unity ad ends and pick the coins or
	/// gem reward.
	/// </summary>
	public static bool isCoin;
	/// <summary>
	/// Looked up only when PlaceWashing is false and otherwise left null, so each use checks it
	/// first.
	/// </summary>
	private BackgroundMusicManager bgMusic;
	// Use this for initialization
	void Start () {
		// Cleared on open and set again only by the No button, when ads are not removed.
		GamePublic.clickNoViewVideo = false;
		if (!GamePublic.PlaceWashing) {
			bgMusic = GameObject.FindGameObjectWithTag ("backgroundMusic").GetComponent<BackgroundMusicManager>();
		}
		if (!PlayGameController.isHelp && GamePublic.currentState == GamePublic.GameState.GameRunning) {
			GamePublic.currentState = GamePublic.GameState.GamePause;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void NoConfimPopup(){
		GamePublic.soundClick();
		if (GamePublic.isShowPause) {
		}else {
			if ( GamePublic.currentState == GamePublic.GameState.GamePause) {
				GamePublic.currentState = GamePublic.GameState.GameRunning;
			}
		}
		// Declining calls showCB only when ads are not removed and no "give_noads" key is stored;
		// clickNoViewVideo is set whenever ads are not removed.
		if (!GamePublic.isSaveRemoveAds ()) {
			if(!ES2.Exists("give_noads")){
				GamePublic.showCB ();
			}
			GamePublic.clickNoViewVideo = true;
		}
		Destroy (gameObject);
	}

	/// <summary>
	/// The AppLovin branches use this timed wait, not a result callback, to show the earn prefab.
	/// </summary>
	IEnumerator showRewardAfter(long seconds, bool isCoin) {
		yield return new WaitForSeconds(seconds);
		if (isCoin) {
			GamePublic.showYouEarnPrefab (true);
		} else {
			GamePublic.showYouEarnPrefab (false);
		}
	}

	public void YesConfimPopup(){
		GamePublic.soundClick();
		if (isCoin) {
			WorldSceneController.is100FreeCoins = true;
			// AppLovin takes priority. Unity Ads is tried only when AppLovin has no ad ready. If
			// neither is ready, nothing plays, but the popup still resumes the game and closes.
			if(AppLovin.IsIncentInterstitialReady()){
				AppLovin.ShowRewardedInterstitial();
				StartCoroutine (showRewardAfter(5, true));
			} else if (Advertisement.IsReady (GamePublic.unityAds_100Coins)) {
				var options = new ShowOptions { resultCallback = HandleShowResult };
				Advertisement.Show(GamePublic.unityAds_100Coins, options);
				if (bgMusic)
					bgMusic.audioSouce.Pause ();
				isCoin = true;
			}
		} else {
			if(AppLovin.IsIncentInterstitialReady()){
				AppLovin.ShowRewardedInterstitial();
				StartCoroutine(showRewardAfter(5, false));
			} else if (Advertisement.IsReady (GamePublic.unityAds_1Gem)) {
				var options = new ShowOptions { resultCallback = HandleShowResult };
				Advertisement.Show(GamePublic.unityAds_1Gem, options);
				if (bgMusic)
					bgMusic.audioSouce.Pause ();
				isCoin = false;
			}
		}
		if (GamePublic.isShowPause) {
		}else {
			if ( GamePublic.currentState == GamePublic.GameState.GamePause) {
				GamePublic.currentState = GamePublic.GameState.GameRunning;
			}
		}
			
		Destroy (gameObject);
	}
	/// <summary>
	/// Result callback for the Unity Ads branches only.
	/// </summary>
	void HandleShowResult (ShowResult result)
	{
		// Whatever the result, the music the ad paused is restored.
		if (bgMusic)
			bgMusic.UpdateState ();
		switch (result) {
		// Only a finished ad removes the "PopupOverCoin" popup and grants the reward. Skipped or
		// failed ads only log.
		case ShowResult.Finished:
			Debug.Log ("The ad was successfully shown.");
			GameObject popUpOverCoin = GameObject.FindGameObjectWithTag("PopupOverCoin");
			if(popUpOverCoin){
				Destroy(popUpOverCoin);
			}
			if(isCoin){
				GamePublic.showYouEarnPrefab(true);
			}
			else {
				GamePublic.showYouEarnPrefab(false);
			}
			break;
		case ShowResult.Skipped:
			Debug.Log ("The ad was skipped before reaching the end.");
			break;
		case ShowResult.Failed:
			Debug.LogError ("The ad failed to be shown.");
			break;
		}
	}
}
