/*
 * Two-character selection screen: it highlights the picked character's card and message, then
 * starts the game at city 1, level 0.
 */
using UnityEngine;

public class ChooseCharacter : MonoBehaviour {
	public int characterSelect;
	public GameObject blurBackground;
	public GameObject character1, character2;
	public GameObject select1, select2;
	public GameObject message1, message2;
	// Use this for initialization
	void Start () {
		toggleCharacter ();
	}
	
	public void toggleCharacter () {
		// show the blur background
		blurBackground.SetActive(true);

		// UIButton.current is set only during an NGUI click. On Start the inspector value of
		// characterSelect decides; a click on "Boy" picks 2 and any other button picks 1.
		if (UIButton.current) {
			if(UIButton.current.name == "Boy"){
				characterSelect = 2;
			}else {
				characterSelect = 1;
			}	
		}
		
		Debug.Log ("====DEV====\n Character Select " + characterSelect);
		// The chosen card's background gets depth 3 so it draws over the other card at depth 1.
		// Any value other than 1 counts as character 2.
		if (characterSelect == 1) {
			UISprite bg2 = character2.transform.FindChild("Background").GetComponent<UISprite> ();
			bg2.depth = 1;
			UISprite bg1 = character1.transform.FindChild("Background").GetComponent<UISprite> ();
			bg1.depth = 3;
			message2.SetActive(false);
			select2.SetActive(false);
			message1.SetActive(true);
			select1.SetActive(true);
		} else {
			UISprite bg2 = character2.transform.FindChild("Background").GetComponent<UISprite> ();
			bg2.depth = 3;
			UISprite bg1 = character1.transform.FindChild("Background").GetComponent<UISprite> ();
			bg1.depth = 1;
			message2.SetActive(true);
			select2.SetActive(true);
			message1.SetActive(false);
			select1.SetActive(false);
		}


	}


	public void goToGamePlay () {
		// Starts a new run at the first city and level zero.
		GamePublic.current_city = 1;
		GamePublic.current_level = 0;
		Application.LoadLevel ("GamePlay");
	}


	public void backToPrevScene () {
		Application.LoadLevel ("Profile");
	}

	// Update is called once per frame
	void Update () {
	
	}
}
