using UnityEngine;

public class RestartItemManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void restartGamePlay(){
		// Level 5 replays in the Washing scene, and every other level reloads GamePlay.
		if (GamePublic.current_level != 5) {
			Application.LoadLevel ("GamePlay");
		} else {
			Application.LoadLevel ("Washing");
		}
	}
}
