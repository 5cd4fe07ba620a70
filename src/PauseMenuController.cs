using UnityEngine;

/// <summary>
/// Pause menu of GamePlay and Washing. The game stays paused while it is open; washinController is
/// set when it was opened from the Washing scene.
/// </summary>
public class PauseMenuController : MonoBehaviour {

	public WashingController washinController;

	void Start () {
		GamePublic.currentState = GamePublic.GameState.GamePause;
	}

	public void resumeGame() {
		GamePublic.soundClick();
		GamePublic.isShowPause = false;
		GamePublic.currentState = GamePublic.GameState.GameRunning;
		// Only GamePlay pauses its music when the menu opens; UpdateState plays it again unless sound is off.
		if (washinController == null) {
			PlayGameController playGame = GameObject.Find("PlayGameController").GetComponent<PlayGameController>();
			playGame.sound.GetComponent<BackgroundMusicManager>().UpdateState();
		}
		Destroy(gameObject);
	}

	public void restartGame() {
		GamePublic.soundClick();
		GamePublic.isShowPause = false;
		// Level 5 replays in the Washing scene, every other level in GamePlay.
		if (GamePublic.current_level != 5) {
			Application.LoadLevel("GamePlay");
		} else {
			Application.LoadLevel("Washing");
		}
	}

	public void quitGame() {
		GamePublic.soundClick();
		GamePublic.isShowPause = false;
		// A tutorial day quit to the map ends its tutorial.
		PlayGameController.isHelp = false;
		Application.LoadLevel("WorldScene");
	}
}
