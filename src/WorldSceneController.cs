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

	/// <summary>
	/// A city's button: an open city becomes the current city, from its day 0 when it was not the current one.
	/// A city not yet open does nothing.
	/// </summary>
	public void selectCity () {
		CityItemManager city = UIButton.current.GetComponent<CityItemManager>();
		if (GamePublic.isActiveCity(city.cityID) && int.Parse(city.cityID) != GamePublic.current_city) {
			GamePublic.current_city = int.Parse(city.cityID);
			GamePublic.current_level = 0;
		}
	}

	// The shop tutorial belongs to the world map: it ends when the map is left.
	void OnDestroy () {
		GamePublic.isShopHelp = false;
	}
}
