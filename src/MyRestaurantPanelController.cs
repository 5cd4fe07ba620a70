/*
 * Runs a shop panel for restaurant decor in five categories (tables, small tables, plates, small
 * bowls, larger bowls), each with ten slots whose image names are stored in ES2 keys under
 * GamePublic.sceneObjectFile. Awake seeds those keys, and showGridItems or showUpGridItems rebuild
 * the grid from them, pricing each slot by its image name. The restaurantItem texture is both the
 * preview and the marker of the current slot, because slots are matched by comparing their
 * imageName with that texture's name. Purchases go through a confirmation to PurchaseItemSelect.
 * The play button saves selected bought items, then destroys the panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class MyRestaurantPanelController : MonoBehaviour {
	/// <summary>
	/// True while the panel is shown. toggleDialog flips it, and onFinishAnimation reads it to
	/// decide whether to destroy the panel.
	/// </summary>
	public bool isExpand;
	public UIGrid gridItem;
	/// <summary>
	/// Large preview texture. Its mainTexture.name is compared with each slot's imageName to find
	/// the current slot, so textures must be loaded by the same name that the slot stores.
	/// </summary>
	public UITexture restaurantItem;
	public UILabel labelItem;
	public GameObject purchaseButton;
	public GameObject confimPurchase;
	public GameObject playButton;
	public WorldSceneController sceneCtrller;
	/// <summary>
	/// Resources subfolder that holds every slot and preview texture, used as resourceFolderName +
	/// "/" + imageName.
	/// </summary>
	public string resourceFolderName;
	public GameObject textPurchase;
	public string catolory;
	public GameObject priceItem;
	public GameObject restaurantItemPowerPrefab;
	public GameObject restaurantItemMyRestPrefab;
	public AudioClip coinPurchaseUpgrade;
	public GameObject popupOverCoinsPrefab;
	public AudioClip soundClick;
	/// <summary>
	/// Seeds the ten decor slots of each category on first run, before any grid loads them. Awake
	/// runs before the category buttons' Start, which already fills the grid.
	/// </summary>
	void Awake () {
		for(int i = 1;i <= 10;i++) {
			// Table keys and values carry "lvl1" because the grid methods read tables with "lvl" +
			// city, and city is fixed at 1 there. For example, i = 3 writes "lvl1_tb3" under
			// "?tag=lvl1_imageTable3".
			saveDefaultSlot("?tag=lvl1_imageTable" + i, "lvl1_tb" + i);
			saveDefaultSlot("?tag=imageSmallTable" + i, "st" + i);
			saveDefaultSlot("?tag=imagePlate" + i, "p" + i);
			saveDefaultSlot("?tag=imageSmallBowl" + i, "sb" + i);
			saveDefaultSlot("?tag=imageLargerBowl" + i, "lb" + i);
		}
	}

	/// <summary>
	/// Writes the default only when the key is absent, so any image name already saved for that
	/// slot is kept.
	/// </summary>
	void saveDefaultSlot(string key, string imageName) {
		if(!ES2.Exists(GamePublic.sceneObjectFile + key)) {
			ES2.Save<string>(imageName, GamePublic.sceneObjectFile + key);
		}
	}

	// Use this for initialization
	void Start () {
		// The price box stays hidden until selectItem picks an item that is not yet bought.
		priceItem.SetActive(false);
		// Selects the TableButton category and refreshes its state, so the panel opens on tables.
		// The loop stops at the first button with that name.
		GameObject[] categoryButtons = GameObject.FindGameObjectsWithTag("CatoloryButton");
		foreach(GameObject button in categoryButtons) {
			if(button.name == "TableButton") {
				button.GetComponent<CatoloryButtonManager>().isSelectButton = true;
				button.GetComponent<CatoloryButtonManager>().checkState();
				break;
			}
		}
		isExpand = true;
		checkPurchaseButtonState();
		// The play button is shown only when the panel is a child of one of these two cloned
		// prefabs.
		if(transform.parent.name == "GameOverPrefab(Clone)" || transform.parent.name == "GameWrong(Clone)"){
			playButton.SetActive(true);
		}
	}
	
	/// <summary>
	/// Marks the grid item whose image matches the current preview texture. The loop breaks after
	/// the first match.
	/// </summary>
	public void checkPurchaseButtonState() {
		GamePublic.soundClick();
		GameObject[] myRestaurantItems = GameObject.FindGameObjectsWithTag("RestaurantItem");
		foreach(GameObject item in myRestaurantItems) {
			MyRestaurantItems myRestaurantItem = item.GetComponent<MyRestaurantItems>();
			if(myRestaurantItem.imageName == restaurantItem.mainTexture.name) {
				myRestaurantItem.Select();
				break;
			}
		}
	}

	/// <summary>
	/// Clears the grid and rebuilds ten slots for one category. Each slot's image name is read from
	/// its saved key, its price comes from that name, and the preview is set to the last bought
	/// item or the category's first image. Any slot whose image equals the preview is selected.
	/// </summary>
	public void showGridItems(string itemName) {
		// DESTROY------------
		ArrayList listItem = new ArrayList();
		foreach (Transform child in gridItem.GetChildList()) {
			NGUITools.Destroy(child.gameObject);	
		}
		if(listItem.Count == 0) {
			for(int i = 1;i <= 10;i++) {
				GameObject itemPrefab = Instantiate(restaurantItemPowerPrefab, Vector3.one, Quaternion.identity) as GameObject;
				listItem.Add(itemPrefab);
				MyRestaurantItems myRestaurantItem = itemPrefab.GetComponent<MyRestaurantItems>();
				myRestaurantItem.mrpc = this;
				int city = GamePublic.current_city;
				// City is set to 1 here, so only the lvl1 table keys that Awake seeds are read.
				city = 1;
				switch(itemName) {
				case "Table":
					myRestaurantItem.imageName = ES2.Load<string>(GamePublic.sceneObjectFile + "?tag=lvl" + city + "_imageTable" + i);
					// Table prices use Contains on the full name. For example, "lvl1_tb8" costs
					// 200, "lvl1_tb9" costs 300 and "lvl1_tb4" costs 100.
					if(myRestaurantItem.imageName.Contains("tb2") || myRestaurantItem.imageName.Contains("tb8")) {
						myRestaurantItem.price = 200;
					}
					else if(myRestaurantItem.imageName.Contains("tb6") || myRestaurantItem.imageName.Contains("tb9")) {
						myRestaurantItem.price = 300;
					}
					else {
						myRestaurantItem.price = 100;
					}
					Debug.Log(GamePublic.sceneObjectFile + "?tag=newest" + itemName + "_lvl" + city);
					// Only the table category adds the "_lvl" + city suffix to its last-bought
					// key. The other categories use "?tag=newest" + itemName alone.
					if(ES2.Exists(GamePublic.sceneObjectFile + "?tag=newest" + itemName + "_lvl" + city)) {
						Debug.Log("exist bought item" + itemName);
						restaurantItem.mainTexture = Resources.Load(resourceFolderName + "/" + ES2.Load<string>(GamePublic.sceneObjectFile + "?tag=newest" + itemName + "_lvl" + city)) as Texture;
					}
					else {
						restaurantItem.mainTexture = Resources.Load(resourceFolderName + "/lvl" + city + "_tb1") as Texture;
					}
					// Runs on each of the ten passes. The preview is set the same way every time,
					// so exactly the slots whose image matches it become selected.
					if(myRestaurantItem.imageName == restaurantItem.mainTexture.name) {
						myRestaurantItem.Select();
					}
					break;
				case "SmallTable":
					// The other categories compare exact names, so "st1" and "st10" are told apart
					// and "st10" costs 100.
					myRestaurantItem.imageName = ES2.Load<string>(GamePublic.sceneObjectFile + "?tag=imageSmallTable" + i);
					if(myRestaurantItem.imageName == "st3" || myRestaurantItem.imageName == "st5" || myRestaurantItem.imageName == "st7") {
						myRestaurantItem.price = 200;
					}
					else if(myRestaurantItem.imageName == "st6" || myRestaurantItem.imageName == "st9"){
						myRestaurantItem.price = 300;
					}
					else {
						myRestaurantItem.price = 100;
					}
					if(ES2.Exists(GamePublic.sceneObjectFile + "?tag=newest" + itemName)) {
						restaurantItem.mainTexture = Resources.Load(resourceFolderName + "/" + ES2.Load<string>(GamePublic.sceneObjectFile + "?tag=newest" + itemName)) as Texture;
					}
					else {
						restaurantItem.mainTexture = Resources.Load(resourceFolderName + "/st1") as Texture;
					}
					if(myRestaurantItem.imageName == restaurantItem.mainTexture.name) {
						myRestaurantItem.Select();
					}
					break;
				case "Plate":
					myRestaurantItem.imageName = ES2.Load<string>(GamePublic.sceneObjectFile + "?tag=imagePlate" + i);
					if(myRestaurantItem.imageName == "p2" || myRestaurantItem.imageName == "p6" || myRestaurantItem.imageName == "p7" || myRestaurantItem.imageName == "p9") {
						myRestaurantItem.price = 200;
					}
					else {
						myRestaurantItem.price = 100;
					}
					if(ES2.Exists(GamePublic.sceneObjectFile + "?tag=newest" + itemName)) {
						restaurantItem.mainTexture = Resources.Load(resourceFolderName + "/" + ES2.Load<string>(GamePublic.sceneObjectFile + "?tag=newest" + itemName)) as Texture;
					}
					else {
						restaurantItem.mainTexture = Resources.Load(resourceFolderName + "/p1") as Texture;
					}
					if(myRestaurantItem.imageName == restaurantItem.mainTexture.name) {
						myRestaurantItem.Select();
					}
					break;
				case "SmallBowl":
					myRestaurantItem.imageName = ES2.Load<string>(GamePublic.sceneObjectFile + "?tag=imageSmallBowl" + i);
					// Because the match is exact, "sb10" costs 300 while "sb1" falls through to
					// 100.
					if(myRestaurantItem.imageName == "sb3" || myRestaurantItem.imageName == "sb4" || myRestaurantItem.imageName == "sb9") {
						myRestaurantItem.price = 200;
					}
					else if(myRestaurantItem.imageName == "sb10"){
						myRestaurantItem.price = 300;
					}
					else {
						myRestaurantItem.price = 100;
					}
					if(ES2.Exists(GamePublic.sceneObjectFile + "?tag=newest" + itemName)) {
						restaurantItem.mainTexture = Resources.Load(resourceFolderName + "/" + ES2.Load<string>(GamePublic.sceneObjectFile + "?tag=newest" + itemName)) as Texture;
					}
					else {
						restaurantItem.mainTexture = Resources.Load(resourceFolderName + "/sb1") as Texture;
					}
					if(myRestaurantItem.imageName == restaurantItem.mainTexture.name) {
						myRestaurantItem.Select();
					}
					break;
				case "LargerBowl":
					myRestaurantItem.imageName = ES2.Load<string>(GamePublic.sceneObjectFile + "?tag=imageLargerBowl" + i);
					if(myRestaurantItem.imageName == "lb3" || myRestaurantItem.imageName == "lb9" || myRestaurantItem.imageName == "lb10") {
						myRestaurantItem.price = 200;
					}
					else if(myRestaurantItem.imageName == "lb5"){
						myRestaurantItem.price = 300;
					}
					else {
						myRestaurantItem.price = 100;
					}
					if(ES2.Exists(GamePublic.sceneObjectFile + "?tag=newest" + itemName)) {
						restaurantItem.mainTexture = Resources.Load(resourceFolderName + "/" + ES2.Load<string>(GamePublic.sceneObjectFile + "?tag=newest" + itemName)) as Texture;
					}
					else {
						restaurantItem.mainTexture = Resources.Load(resourceFolderName + "/lb1") as Texture;
					}
					if(myRestaurantItem.imageName == restaurantItem.mainTexture.name) {
						myRestaurantItem.Select();
					}
					break;
				}
				// ---
				itemPrefab.transform.Find("Item").GetComponent<UITexture>().mainTexture = Resources.Load(resourceFolderName + "/" + myRestaurantItem.imageName) as Texture;
				// Each slot prefab needs an "Item" child with a UITexture for its image and a
				// "Price/Label" child with a UILabel for the price text.
				itemPrefab.transform.Find("Price").FindChild("Label").GetComponent<UILabel>().text = myRestaurantItem.price.ToString();
			}
		}
		// The header shows the category key in upper case. For example, "SmallBowl" becomes
		// "SMALLBOWL".
		labelItem.text = itemName.ToUpper();
		// ADD
		foreach(GameObject item in listItem) {
            // Slots were instantiated at world position (1,1,1). Parenting them under the grid and
            // zeroing their local position and scale leaves placement to the grid.
            item.transform.parent = gridItem.transform;
			item.transform.localScale = Vector3.one;
			item.transform.localPosition = Vector3.zero;
			item.SetActive(true);
			UIButton buttonItem = item.GetComponent<UIButton>();
			// Every slot click runs selectItem, which reads back whichever slot reports
			// isSelected.
			EventDelegate.Add(buttonItem.onClick, selectItem);
		}
		// Lays the slots out now and flags the grid to lay them out again on its next update.
		gridItem.Reposition();
		gridItem.repositionNow = true;
	}
	/// <summary>
	/// Same rebuild as showGridItems, except that each slot is made from restaurantItemMyRestPrefab
	/// instead of restaurantItemPowerPrefab.
	/// </summary>
	public void showUpGridItems(string itemName) {
		// DESTROY------------
		ArrayList listItem = new ArrayList();
		foreach (Transform child in gridItem.GetChildList()) {
			NGUITools.Destroy(child.gameObject);	
		}
		int city = GamePublic.current_city;
		city = 1;
		if(listItem.Count == 0) {
			for(int i = 1;i <= 10;i++) {
				GameObject itemPrefab = Instantiate(restaurantItemMyRestPrefab, Vector3.one, Quaternion.identity) as GameObject;
				listItem.Add(itemPrefab);
				MyRestaurantItems myRestaurantItem = itemPrefab.GetComponent<MyRestaurantItems>();
				myRestaurantItem.mrpc = this;
				switch(itemName) {
				case "Table":
					myRestaurantItem.imageName = ES2.Load<string>(GamePublic.sceneObjectFile + "?tag=lvl" + city + "_imageTable" + i);
					if(myRestaurantItem.imageName.Contains("tb2") || myRestaurantItem.imageName.Contains("tb8")) {
						myRestaurantItem.price = 200;
					}
					else if(myRestaurantItem.imageName.Contains("tb6") || myRestaurantItem.imageName.Contains("tb9")) {
						myRestaurantItem.price = 300;
					}
					else {
						myRestaurantItem.price = 100;
					}
					Debug.Log(GamePublic.sceneObjectFile + "?tag=newest" + itemName + "_lvl" + city);
					if(ES2.Exists(GamePublic.sceneObjectFile + "?tag=newest" + itemName + "_lvl" + city)) {
						Debug.Log("exist bought item" + itemName);
						restaurantItem.mainTexture = Resources.Load(resourceFolderName + "/" + ES2.Load<string>(GamePublic.sceneObjectFile + "?tag=newest" + itemName + "_lvl" + city)) as Texture;
					}
					else {
						restaurantItem.mainTexture = Resources.Load(resourceFolderName + "/lvl" + city + "_tb1") as Texture;
					}
					if(myRestaurantItem.imageName == restaurantItem.mainTexture.name) {
						myRestaurantItem.Select();
					}
					break;
				case "SmallTable":
					myRestaurantItem.imageName = ES2.Load<string>(GamePublic.sceneObjectFile + "?tag=imageSmallTable" + i);
					if(myRestaurantItem.imageName == "st3" || myRestaurantItem.imageName == "st5" || myRestaurantItem.imageName == "st7") {
						myRestaurantItem.price = 200;
					}
					else if(myRestaurantItem.imageName == "st6" || myRestaurantItem.imageName == "st9"){
						myRestaurantItem.price = 300;
					}
					else {
						myRestaurantItem.price = 100;
					}
					if(ES2.Exists(GamePublic.sceneObjectFile + "?tag=newest" + itemName)) {
						restaurantItem.mainTexture = Resources.Load(resourceFolderName + "/" + ES2.Load<string>(GamePublic.sceneObjectFile + "?tag=newest" + itemName)) as Texture;
					}
					else {
						restaurantItem.mainTexture = Resources.Load(resourceFolderName + "/st1") as Texture;
					}
					if(myRestaurantItem.imageName == restaurantItem.mainTexture.name) {
						myRestaurantItem.Select();
					}
					break;
				case "Plate":
					myRestaurantItem.imageName = ES2.Load<string>(GamePublic.sceneObjectFile + "?tag=imagePlate" + i);
					if(myRestaurantItem.imageName == "p2" || myRestaurantItem.imageName == "p6" || myRestaurantItem.imageName == "p7" || myRestaurantItem.imageName == "p9") {
						myRestaurantItem.price = 200;
					}
					else {
						myRestaurantItem.price = 100;
					}
					if(ES2.Exists(GamePublic.sceneObjectFile + "?tag=newest" + itemName)) {
						restaurantItem.mainTexture = Resources.Load(resourceFolderName + "/" + ES2.Load<string>(GamePublic.sceneObjectFile + "?tag=newest" + itemName)) as Texture;
					}
					else {
						restaurantItem.mainTexture = Resources.Load(resourceFolderName + "/p1") as Texture;
					}
					if(myRestaurantItem.imageName == restaurantItem.mainTexture.name) {
						myRestaurantItem.Select();
					}
					break;
				case "SmallBowl":
					myRestaurantItem.imageName = ES2.Load<string>(GamePublic.sceneObjectFile + "?tag=imageSmallBowl" + i);
					if(myRestaurantItem.imageName == "sb3" || myRestaurantItem.imageName == "sb4" || myRestaurantItem.imageName == "sb9") {
						myRestaurantItem.price = 200;
					}
					else if(myRestaurantItem.imageName == "sb10"){
						myRestaurantItem.price = 300;
					}
					else {
						myRestaurantItem.price = 100;
					}
					if(ES2.Exists(GamePublic.sceneObjectFile + "?tag=newest" + itemName)) {
						restaurantItem.mainTexture = Resources.Load(resourceFolderName + "/" + ES2.Load<string>(GamePublic.sceneObjectFile + "?tag=newest" + itemName)) as Texture;
					}
					else {
						restaurantItem.mainTexture = Resources.Load(resourceFolderName + "/sb1") as Texture;
					}
					if(myRestaurantItem.imageName == restaurantItem.mainTexture.name) {
						myRestaurantItem.Select();
					}
					break;
				case "LargerBowl":
					myRestaurantItem.imageName = ES2.Load<string>(GamePublic.sceneObjectFile + "?tag=imageLargerBowl" + i);
					if(myRestaurantItem.imageName == "lb3" || myRestaurantItem.imageName == "lb9" || myRestaurantItem.imageName == "lb10") {
						myRestaurantItem.price = 200;
					}
					else if(myRestaurantItem.imageName == "lb5"){
						myRestaurantItem.price = 300;
					}
					else {
						myRestaurantItem.price = 100;
					}
					if(ES2.Exists(GamePublic.sceneObjectFile + "?tag=newest" + itemName)) {
						restaurantItem.mainTexture = Resources.Load(resourceFolderName + "/" + ES2.Load<string>(GamePublic.sceneObjectFile + "?tag=newest" + itemName)) as Texture;
					}
					else {
						restaurantItem.mainTexture = Resources.Load(resourceFolderName + "/lb1") as Texture;
					}
					if(myRestaurantItem.imageName == restaurantItem.mainTexture.name) {
						myRestaurantItem.Select();
					}
					break;
				}
				// ---
				itemPrefab.transform.Find("Item").GetComponent<UITexture>().mainTexture = Resources.Load(resourceFolderName + "/" + myRestaurantItem.imageName) as Texture;
				itemPrefab.transform.Find("Price").FindChild("Label").GetComponent<UILabel>().text = myRestaurantItem.price.ToString();
			}
		}
		labelItem.text = itemName.ToUpper();
			// ADD
		foreach(GameObject item in listItem) {
            item.transform.parent = gridItem.transform;
			item.transform.localScale = Vector3.one;
			item.transform.localPosition = Vector3.zero;
			item.SetActive(true);
			UIButton buttonItem = item.GetComponent<UIButton>();
			EventDelegate.Add(buttonItem.onClick, selectItem);
		}
		gridItem.Reposition();
		gridItem.repositionNow = true;
	}
	/// <summary>
	/// Copies the first selected tagged item into the panel: its price into the price label and its
	/// image into the preview. The purchase button and price box appear only if the item is not yet
	/// bought.
	/// </summary>
	public void selectItem() {
		GamePublic.soundClick();
		GameObject[] myRestaurantItems = GameObject.FindGameObjectsWithTag("RestaurantItem");
		foreach(GameObject item in myRestaurantItems) {
			MyRestaurantItems myRestaurantItem = item.GetComponent<MyRestaurantItems>();
			if(myRestaurantItem.isSelected) {
				priceItem.transform.FindChild("Label").GetComponent<UILabel>().text = myRestaurantItem.price + "";
				restaurantItem.mainTexture = Resources.Load(resourceFolderName + "/" + myRestaurantItem.imageName) as Texture;
				if(myRestaurantItem.isBought) {
					purchaseButton.SetActive(false);
					priceItem.SetActive(false);
				}
				else {
					purchaseButton.SetActive(true);
					priceItem.SetActive(true);
				}
				break;
			}
		}
	}
	// Update is called once per frame
	void Update () {
		// Finds the price of the first selected item. A result of 0, from no selection or a zero
		// price, becomes 100.
		int price = 0;
		GameObject[] myRestaurantItems = GameObject.FindGameObjectsWithTag("RestaurantItem");
		foreach(GameObject item in myRestaurantItems) {
			MyRestaurantItems myRestaurantItem = item.GetComponent<MyRestaurantItems>();
			if(myRestaurantItem.isSelected) {
				price = myRestaurantItem.price;
				break;
			}
		}
		if(price == 0) {
			price = 100;
		}
		// An empty category name falls back to "TABLE".
		if(catolory == string.Empty) {
			catolory = "TABLE";
		}
	}
	/// <summary>
	/// Opens the confirmation dialog and sends an analytics custom event. Coins are spent only
	/// after YesConfimPurchase calls PurchaseItemSelect.
	/// </summary>
	public void OnPurchaseItemSelect() {
		GamePublic.soundClick();
		confimPurchase.SetActive(true);
		string eventName = " Purchase MyRestaurant";
		var options = new Dictionary<string, object>();
		options["potions"] = 1;
		UnityEngine.Analytics.Analytics.CustomEvent(eventName, options);
	}
	
	public void YesConfimPurchase() {
		GamePublic.soundClick();
		confimPurchase.SetActive(false);
		PurchaseItemSelect();
	}
	
	public void NoConfimPurchase() {
		GamePublic.soundClick();
		confimPurchase.SetActive(false);
	}
	
	/// <summary>
	/// Buys the item whose image matches the preview texture, and only while that item's "Price"
	/// child is active. command_update_xp is cleared first and set again only on a successful
	/// purchase. The loop does not break, so every matching tagged item is checked.
	/// </summary>
	public void PurchaseItemSelect() {
		Debug.Log("purchase Item Select");
		GamePublic.command_update_xp = false;
		GameObject[] myRestaurantItems = GameObject.FindGameObjectsWithTag("RestaurantItem");
		foreach(GameObject item in myRestaurantItems) {
			MyRestaurantItems myRestaurantItem = item.GetComponent<MyRestaurantItems>();
			if(myRestaurantItem && myRestaurantItem.imageName == restaurantItem.mainTexture.name) {
				GameObject itemPrice = myRestaurantItem.transform.Find("Price").gameObject;
				if(itemPrice.activeSelf) {
					int price = myRestaurantItem.price;
					// With 150 coins and a price of 200, this check fails and the shortage popup
					// opens. With 250 coins, 200 is deducted, leaving 50.
					if(GamePublic.getCoins() >= price) {
						NGUITools.PlaySound(coinPurchaseUpgrade);
						GamePublic.addCoins(-price);
						myRestaurantItem.buyItem();
						purchaseButton.SetActive(false);
						priceItem.SetActive(false);
						// update mission
						GamePublic.addObjectMission(Constants.NUMBER_KITCHEN_UPGRADE, 1);
						GamePublic.addNumberCount(Constants.NUMBER_POINT_XP_UPGRADE, 1);
						GamePublic.command_update_xp = true;
					}
					else {
						// not enough coins
						GameObject popupCoin = Instantiate(popupOverCoinsPrefab, Vector3.zero, Quaternion.identity) as GameObject;
						// The popup is parented to the panel found at this scene path. It shrinks
						// to 0.95 over 0.3 s, then returns to full size over another 0.3 s.
						GameObject Panel = GameObject.Find("UI Root/Camera/Panel");
						popupCoin.transform.parent = Panel.transform;
						popupCoin.SetActive(true);
						popupCoin.transform.localScale = Vector3.one;
						popupCoin.transform.localPosition = Vector3.zero;
						LeanTween.scale(popupCoin, new Vector3(0.95f,0.95f, 1),0.3f).setEase(LeanTweenType.easeInBack).setOnComplete(()=>{
							LeanTween.scale(popupCoin, new Vector3(1f,1f, 1),0.3f).setEase(LeanTweenType.easeOutBack).setOnComplete(()=>{
								
							});
						});
					}
				}
			}
		}
	}

	public void onClickPlayButton() {
		GamePublic.soundClick();
		// In either game state, every tagged item that is both selected and bought saves itself as
		// the newest choice before the panel is destroyed.
		if(GamePublic.currentState == GamePublic.GameState.GameShow || GamePublic.currentState == GamePublic.GameState.GamePause) {
			GameObject[] myRestaurantItems = GameObject.FindGameObjectsWithTag("RestaurantItem");
			foreach(GameObject item in myRestaurantItems) {
				MyRestaurantItems myRestaurantItem = item.GetComponent<MyRestaurantItems>();
				if(myRestaurantItem && myRestaurantItem.isSelected && myRestaurantItem.isBought) {
					myRestaurantItem.saveNewestItem();
				}
			}
		}
		else {
			GameObject[] myRestaurantItems = GameObject.FindGameObjectsWithTag("RestaurantItem");
			foreach(GameObject item in myRestaurantItems) {
				MyRestaurantItems myRestaurantItem = item.GetComponent<MyRestaurantItems>();
				if(myRestaurantItem && myRestaurantItem.isSelected && myRestaurantItem.isBought) {
					myRestaurantItem.saveNewestItem();
				}
			}
		}
	   NGUITools.PlaySound(soundClick);
		Destroy(this.gameObject);

	}
	
	/// <summary>
	/// Fades the panel's alpha from 1 to 0 when expanded, and from 0 to 1 otherwise, each over 0.5
	/// s. isExpand changes before the fade ends, so onFinishAnimation sees the new state.
	/// </summary>
	public void toggleDialog() {
		GamePublic.soundClick();
		if(isExpand) {
			isExpand = false;
			TweenAlpha _tween = TweenAlpha.Begin(this.gameObject,0.5f,1);
			_tween.from = 1;	
			_tween.to = 0;
			_tween.AddOnFinished(onFinishAnimation);
		} else {
			this.gameObject.SetActive(true);
			TweenAlpha _tween = TweenAlpha.Begin(this.gameObject,0.5f,1);
			_tween.from = 0;	
			_tween.to = 1;
			_tween.AddOnFinished(onFinishAnimation);
			isExpand = true;
		}
		
	}
	
	/// <summary>
	/// Destroys the panel only after a collapse. After an expand, isExpand is true and the panel
	/// stays.
	/// </summary>
	void onFinishAnimation() {
		if(isExpand) {
			//nothing
		}
		else {
			Destroy(this.gameObject);
		}
	}
}
