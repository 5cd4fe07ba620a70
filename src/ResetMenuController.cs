using UnityEngine;

public class ResetMenuController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void resetGame(){
		// Keys carry the current profile's suffix, covering cities 1 to 4 and their day keys 10 to 49.
		removeKey (GamePublic.sceneObjectFile + "?tag=totalGem" + GamePublic.selectProfile);
		removeKey (GamePublic.sceneObjectFile + "?tag=totalMoney" + GamePublic.selectProfile);
		for (int i = 1; i <= 4; i++) {
			removeKey(GamePublic.sceneObjectFile + "?tag=lastActiveCity-" + i + string.Empty + GamePublic.selectProfile);
		}
		for (int j = 10; j < 50; j++) {
			removeKey (GamePublic.sceneObjectFile + "?tag=totalStar" + j + string.Empty + GamePublic.selectProfile);
			removeKey(GamePublic.sceneObjectFile + "?tag=lastDayUnlock" + j + string.Empty + GamePublic.selectProfile);
		}
		Application.LoadLevel ("ChooseCharacter");
	}

	public void removeKey(string key){
		ES2.Delete (key);
	}

	public void closeDialog(){
		Destroy (gameObject);
	}
}
