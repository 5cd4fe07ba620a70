using UnityEngine;

/// <summary>
/// One grid item of the decor panel. The panel fills mrpc, imageName and price after the item is
/// instantiated. A visible "Price" child means the item is not bought yet; a purchase is kept under
/// the item's image name, so the item shows as bought whenever the grid is built again.
/// </summary>
public class MyRestaurantItems : MonoBehaviour {
	public MyRestaurantPanelController mrpc;
	public string imageName;
	public int price;
	public bool isSelected;
	public bool isBought;

	// The panel and the game read the table of city 1 whatever the city.
	const int tableCity = 1;

	void Start () {
		if(ES2.Exists(GamePublic.sceneObjectFile + "?tag=bought" + imageName) && ES2.Load<bool>(GamePublic.sceneObjectFile + "?tag=bought" + imageName)) {
			isBought = true;
			hidePrice();
		}
	}

	/// <summary>
	/// The item's own click: it becomes the selected item; the panel's handler on its button then shows it.
	/// </summary>
	void OnClick () {
		Select();
	}

	/// <summary>
	/// Makes this the only selected item, so the panel finds it first.
	/// </summary>
	public void Select() {
		GameObject[] myRestaurantItems = GameObject.FindGameObjectsWithTag("RestaurantItem");
		foreach(GameObject item in myRestaurantItems) {
			MyRestaurantItems _item = item.GetComponent<MyRestaurantItems>();
			if(_item) {
				_item.isSelected = false;
			}
		}
		isSelected = true;
	}

	/// <summary>
	/// Called after the coins are taken.
	/// </summary>
	public void buyItem() {
		isBought = true;
		ES2.Save<bool>(true, GamePublic.sceneObjectFile + "?tag=bought" + imageName);
		hidePrice();
	}

	/// <summary>
	/// Saves this item as the newest of its category. The category is the one whose decor slots
	/// ("?tag=lvl1_imageTable1..10", "?tag=image<Category>1..10") hold this image name.
	/// </summary>
	public void saveNewestItem() {
		for(int i = 1;i <= 10;i++) {
			if(isSlot("?tag=lvl" + tableCity + "_imageTable" + i)) {
				ES2.Save<string>(imageName, GamePublic.sceneObjectFile + "?tag=newestTable_lvl" + tableCity);
				return;
			}
		}
		string[] categories = new string[]{"SmallTable", "Plate", "SmallBowl", "LargerBowl"};
		foreach(string category in categories) {
			for(int i = 1;i <= 10;i++) {
				if(isSlot("?tag=image" + category + i)) {
					ES2.Save<string>(imageName, GamePublic.sceneObjectFile + "?tag=newest" + category);
					return;
				}
			}
		}
	}

	bool isSlot(string key) {
		return ES2.Exists(GamePublic.sceneObjectFile + key) && ES2.Load<string>(GamePublic.sceneObjectFile + key) == imageName;
	}

	void hidePrice() {
		Transform itemPrice = transform.Find("Price");
		if(itemPrice) {
			itemPrice.gameObject.SetActive(false);
		}
	}
}
