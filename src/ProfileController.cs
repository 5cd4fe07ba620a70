/*
 * Fills three profile slots with saved coins, gems, stars and the furthest chapter. It then saves
 * the slot the player picks before loading the menu. Slot 0 uses an empty key suffix and slots 1
 * and 2 use their index; selectProfile writes the same suffix to GamePublic.selectProfile.
 */
using UnityEngine;

public class ProfileController : MonoBehaviour {
	public GameObject[] profiles;
	// Use this for initialization
	void Start () {
		if (profiles != null) {
			string profileSuffix = string.Empty;
			// Exactly three slots are read, so profiles needs at least three entries.
			for (int i = 0; i < 3; i++) {
				if (i == 0) {
					profileSuffix = string.Empty;
				} else {
					profileSuffix = i + string.Empty;
				}

				GameObject profile = profiles [i];
				UILabel goldLabel = profile.transform.FindChild ("GoldLabel").GetComponent<UILabel> ();
				UILabel gemLabel = profile.transform.FindChild ("GemsLabel").GetComponent<UILabel> ();
				UILabel starLabel = profile.transform.FindChild ("StarLabel").GetComponent<UILabel> ();
				UILabel chapterLabel = profile.transform.FindChild ("ChapterLabel").GetComponent<UILabel> ();

				// A slot counts as used once its "Profile" flag key exists; otherwise every label
				// shows a dash.
				if(ES2.Exists(GamePublic.sceneObjectFile + "?tag=Profile" + profileSuffix)){
					Debug. Log (GamePublic.sceneObjectFile + "?tag=totalMoney" + profileSuffix);
					goldLabel.text = GamePublic.getCoinsByProfile (i) + string.Empty;
					gemLabel.text = GamePublic.getGemsByProfile (i) + string.Empty;
					starLabel.text = GamePublic.getStarsByProfile (i) + string.Empty;

					int y = 4;
					// Searches cities 4 down to 1, and within each city the day keys j + 10*y from
					// highest to lowest. City 1 is searched even without a lastActiveCity key. For
					// example, city 2 open with lastDayUnlock23 saved gives "Chapter 23".
					for (; y > 0; y--) {
						if (y == 1 || ES2.Exists (GamePublic.sceneObjectFile + "?tag=lastActiveCity-" + y + profileSuffix)) {
							for (int j = 9; j >= 0; j--) {
								if (ES2.Exists (GamePublic.sceneObjectFile + "?tag=lastDayUnlock" + (j + 10 * y) + profileSuffix)) {
									Debug.Log ("break break freaking");
									chapterLabel.text = "Chapter " + (j + 10 * y);
									y = 0; // the furthest open city gives the chapter
									break;
								}
							}
						}
					}
				} else {
					goldLabel.text = "-";
					gemLabel.text = "-";
					starLabel.text = "-";
					chapterLabel.text = "Chapter -";
					Debug.Log ("Not Found");
				}
			}
		}
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void selectProfile(){
		string buttonName = UIButton.current.name;
		// The last character of the button name is the slot number 1 to 3. A name ending in "2"
		// gives value 2, which is saved as index 1 with suffix "1".
		int value = int.Parse (buttonName.Substring (buttonName.Length - 1));
		ES2.Save<int>(value - 1, GamePublic.sceneObjectFile + "?tag=lastSelectProfile");
		GamePublic.selectProfile = value == 1 ? string.Empty : (value - 1) + string.Empty;
		// Marks the slot used, so Start shows its stats next time.
		ES2.Save<bool>(true, GamePublic.sceneObjectFile + "?tag=Profile" + GamePublic.selectProfile);
		Application.LoadLevel ("Menu");
		Debug.Log (value);
	}

	public void backToMenu(){
		Application.LoadLevel ("Menu");
	}
}
