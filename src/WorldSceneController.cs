using UnityEngine;

/// <summary>
/// World map. Starts the shop tutorial once day 7 has been played, and marks the world map as seen.
/// </summary>
public class WorldSceneController : MonoBehaviour {

	// The rewarded video pays 100 coins when true, else 1 gem.
	public static bool is100FreeCoins;

	public GameObject shopTutorial1;
	public GameObject shopTutorial2;
	public GameObject worldTutorial5;

	void Start () {
		if (GamePublic.isSaveSomething(Constants.IS_SHOW_SHOPTUTORIAL_AFTER_DAY7) && !GamePublic.isSaveSomething(Constants.WATCH_SHOP_TUTORIAL)) {
			GamePublic.isShopHelp = true;
			shopTutorial1.SetActive(true);
		}
		GamePublic.saveSomething(Constants.WATCH_WORLD_TUTORIAL);
	}

	// The shop tutorial belongs to the world map: it ends when the map is left.
	void OnDestroy () {
		GamePublic.isShopHelp = false;
	}
}
