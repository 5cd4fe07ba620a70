/*
 * Runs an upgrade panel with food, drink and my-restaurant tabs. Start seeds the saved levels of
 * four restaurant perks, then opens the tab stored in GamePublic.TAB_UPGRADE_ACTIVE through
 * showFoodTab, showDrinkTab or showMyRestTab. Those methods set that id, rebuild widget references
 * in uiBtnClick and show the first item. On the food and drink tabs, clickIngredient records the
 * chosen 1-based index and updateDetailItem shows that ingredient's price from its game data
 * record. clickUpgradeButton then charges coins and gems, raises the ingredient's upgrade count
 * and relights the markers through updateList. On the restaurant tab, selectItem stores a perk's
 * price and currency in shared GamePublic fields, which onPurchaseItemSelect reads to open a
 * confirmation popup, while the show*Guide methods step through a kitchen tutorial until its flag
 * is saved.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using GameDataEditor;

public class PowerManager: MonoBehaviour
{
    
    /// <summary>
    /// The three button ids equal the values of GamePublic.TAB_UPGRADE_ACTIVE for the food, drink
    /// and my-restaurant tabs, so switches on either use the same numbers.
    /// </summary>
    public const int BTN_FOOD = 1;
    public const int BTN_DRINK = 2;
    public const int BTN_MYREST = 3;
    public UILabel desLbl;
    /// <summary>
    /// Price label of the my-restaurant tab, written by checkPriceCoins and checkPriceGems.
    /// </summary>
    public UILabel priceLbl;
    public bool isExpand;
    /// <summary>
    /// Replaced in uiBtnClick with the grid of the active food or drink tab; updateList and
    /// updateDetailItem walk its children, whose tags key both the upgrade counts and the game data
    /// records.
    /// </summary>
    public UIGrid gridItem;

    /// <summary>
    /// Passed as the item name to the confirmation popup in onPurchaseItemSelect.
    /// </summary>
    public string namePowerUp;
    /// <summary>
    /// Its texture doubles as the buy state: checkCanBuy sets buyOn or buyOff, and
    /// onPurchaseItemSelect compares it with buyOn by reference.
    /// </summary>
    public UITexture btnPurchase;
    public Texture buyOn;
    public Texture buyOff;
    public GameObject shopItem;
    public GameObject iconGems;
    public GameObject iconCoins;
    private bool canBuy;
    private bool isSelected;
    private bool canBuyNotSelected;
    private bool shouldBuyCoinOrGem;
    private int coinPrice;
    private int gemPrice;

    public GameObject foodTab;
    public GameObject drinkTab;
    public GameObject myRestTab;

    public GameObject btnFood;
    public GameObject btnDrink;
    public GameObject btnMyRest;
    private GameObject btnFoodActive;
    private GameObject btnFoodDisable;
    private GameObject btnDrinkActive;
    private GameObject btnDrinkDisable;
    private GameObject btnMyRestActive;
    private GameObject btnMyRestDisable;

    private GameObject leftObject;
    private GameObject rightObject;
    private static int itemInTabActive;

    //Component in FOOD DRINK MYREST
    private GameObject IconIngredient;
    private UILabel coinLbl;
    private UILabel gemLbl;
    private UILabel currentCost;
    private UILabel upgradeCost;
    private int priceItemUpgrade;
    private GameObject iconCoin;
    private GameObject iconGem;
    private GameObject priceItemCoin;
    private GameObject priceItemGem;

    private List<ObjectFood> objectFood;

    private List<ObjectDrink> objectDrink;


    private UILabel TextIngredient;
    private UIButton purchaseBtn;

    public GameObject kitchenGuideOne;
    public GameObject kitchenGuideOne2;
    public GameObject kitchenGuideTwo;
    public GameObject kitchenGuideThree;

    /// <summary>
    /// These hold the 1-based index of the selected food and drink ingredient, taken from the
    /// clicked button's name; the show tab methods reset them to 1, and clickUpgradeButton uses
    /// them to pick the grid child to upgrade.
    /// </summary>
    private int btnIngredientFood;
    private int btnIngredientDrink;

    /// <summary>
    /// Instantiated by popupNotEnoughMoney when an ingredient upgrade can't be paid.
    /// </summary>
    public GameObject popupOverCoinsPrefab;

    /// <summary>
    /// Handed to GamePublic.playButton and animated by playButton.
    /// </summary>
    [Header("Assign stage panel prefab")]
    public GameObject stagePanel;
    public void Start ()
    {
        // Loads the game data before any lookup, because updateDetailItem, reached through the tab
        // calls below, reads ingredient records by tag.
        GameDataEditor.GDEDataManager.Init ("gde_data", false);

        // Guide one shows only until the tutorial flag is saved, which showFourGuide and
        // playButton do.
        if (GamePublic.isSaveSomething (Constants.WATCH_FOODCOURT_TUTORIAL)) {
            kitchenGuideOne.SetActive (false);
        } else {
            kitchenGuideOne.SetActive (true);
        }
        // Seeds the saved level of each of the four my-restaurant perks at 1 when absent, so later
        // loads keyed by "currentupdatelv" plus 1 to 4 find a value and a first-time player sees
        // the level 1 price.
        if (!ES2.Exists (GamePublic.sceneObjectFile + "?tag=currentupdatelv1")) {
            ES2.Save (int.Parse ("1"), GamePublic.sceneObjectFile + "?tag=currentupdatelv1");
        }
        if (!ES2.Exists (GamePublic.sceneObjectFile + "?tag=currentupdatelv2")) {
            ES2.Save (int.Parse ("1"), GamePublic.sceneObjectFile + "?tag=currentupdatelv2");
        }
        if (!ES2.Exists (GamePublic.sceneObjectFile + "?tag=currentupdatelv3")) {
            ES2.Save (int.Parse ("1"), GamePublic.sceneObjectFile + "?tag=currentupdatelv3");
        }
        if (!ES2.Exists (GamePublic.sceneObjectFile + "?tag=currentupdatelv4")) {
            ES2.Save (int.Parse ("1"), GamePublic.sceneObjectFile + "?tag=currentupdatelv4");
        }
        // Indexed by button number minus one in updateDetailItem.
        objectFood = Constants.getListObjectFood();
        objectDrink = Constants.getListObjectDrink();

        // Reopens the tab remembered in the static GamePublic.TAB_UPGRADE_ACTIVE; any value other
        // than 1, 2 or 3 opens no tab.
        switch (GamePublic.TAB_UPGRADE_ACTIVE) {
        case 1:
            showFoodTab();
            uiBtnClick(BTN_FOOD);
            break;
        case 2:
            showDrinkTab();
            uiBtnClick(BTN_DRINK);
            break;
        case 3:
            showMyRestTab();
            break;
        }
        // checkPriceCoins turns the coin icon back on and fills priceLbl with perk 1's coin price,
        // so the my-restaurant side starts on that perk.
        iconGems.SetActive(false);
        iconCoins.SetActive(false);
        checkPriceCoins(1);
		updateList ();
    }

    /// <summary>
    /// Lights the upgrade markers of each visible grid item. Markers are children of the item's
    /// "GameObject" child and are named by number; those numbered at or below the item's upgrade
    /// count are set on. With a count of 2, markers "1" and "2" turn on and "3" and "4" turn off.
    /// Items at count 0 are left as they are, and a marker whose name isn't an integer makes
    /// int.Parse throw.
    /// </summary>
    public void updateList() {
		Debug.Log ("Call update list");
		foreach (Transform item in gridItem.transform) {
			if (item.gameObject.activeInHierarchy) {
				Debug.Log(item.gameObject.tag);
				int upFood = GamePublic.getUpgradeFor (Constants.FOOD_INGREDIENT, item.gameObject.tag);
				if (upFood > 0) {
					Debug.Log (">>>" + item.gameObject.tag + " " + upFood);
					foreach (Transform t in item.FindChild ("GameObject")) {
						if (int.Parse (t.gameObject.name) <= upFood) {
							t.GetComponent<upgradeManager>().setUpdate(true);
						} else {
							t.GetComponent<upgradeManager>().setUpdate(false);
						}
					}
				}
			}
		}
    }

    /// <summary>
    /// Resolves the left panel's widgets from leftObject, so initItems must first set leftObject
    /// for the food or drink tab.
    /// </summary>
    private void initComponentInFoodDrinkTab()
    {
        TextIngredient = leftObject.transform.FindChild("TextIngredient").GetComponent<UILabel>();
        IconIngredient = leftObject.transform.FindChild("IconIngredient").gameObject;
        iconCoin = leftObject.transform.FindChild("coinIcon").gameObject;
        iconGem = leftObject.transform.FindChild("gemIcon").gameObject;
        priceItemCoin = leftObject.transform.FindChild("coinPrice").gameObject;
        priceItemGem = leftObject.transform.FindChild("gemPrice").gameObject;
        coinLbl = priceItemCoin.GetComponent<UILabel>();
        gemLbl = priceItemCoin.GetComponent<UILabel>();
        currentCost = leftObject.transform.FindChild("CurrentCost").gameObject.GetComponent<UILabel>();
        upgradeCost = leftObject.transform.FindChild("upgradeCost").gameObject.GetComponent<UILabel>();
    }

    /// <summary>
    /// Picks the left and right panels and purchase button of the active food or drink tab, then
    /// the selected and normal backgrounds of all three tab buttons; on the my-restaurant tab the
    /// panel fields keep whatever they held before.
    /// </summary>
    private void initItems()
    {
        switch (GamePublic.TAB_UPGRADE_ACTIVE)
        {
            case 1:
                leftObject = foodTab.transform.FindChild("LeftBackground").gameObject;
                rightObject = foodTab.transform.FindChild("RightBackground").gameObject;
                purchaseBtn = foodTab.transform.FindChild("purchaseButton").GetComponent<UIButton>();
                initComponentInFoodDrinkTab();
                break;
            case 2:
                leftObject = drinkTab.transform.FindChild("LeftBackground").gameObject;
                rightObject = drinkTab.transform.FindChild("RightBackground").gameObject;
                purchaseBtn = drinkTab.transform.FindChild("purchaseButton").GetComponent<UIButton>();
                initComponentInFoodDrinkTab();
                break;
        }
        btnFoodActive = btnFood.transform.FindChild("bg_select").gameObject;
        btnFoodDisable = btnFood.transform.FindChild("bg_nomal").gameObject;
        btnDrinkActive = btnDrink.transform.FindChild("bg_select").gameObject;
        btnDrinkDisable = btnDrink.transform.FindChild("bg_nomal").gameObject;
        btnMyRestActive = btnMyRest.transform.FindChild("bg_select").gameObject;
        btnMyRestDisable = btnMyRest.transform.FindChild("bg_nomal").gameObject;
    }

    private void priceLevelUpgrade(int level)
    {
      
    }
    /// <summary>
    /// btn =1 -> food
    /// btn =2 -> drink
    /// btn =3 -> my rest
    /// </summary>
    /// <param name="btn"></param>
    private void uiBtnClick(int btn)
    {
        // initItems runs first because the toggles below use the button backgrounds it resolves.
        initItems();
        // Each case shows bg_select on the chosen button and bg_nomal on the other two, so exactly
        // one tab button looks selected.
        switch (btn)
        {
            case BTN_FOOD:
                btnFoodActive.SetActive(true);
                btnFoodDisable.SetActive(false);
                btnDrinkActive.SetActive(false);
                btnDrinkDisable.SetActive(true);
                btnMyRestActive.SetActive(false);
                btnMyRestDisable.SetActive(true);
                break;
            case BTN_DRINK:
                btnFoodActive.SetActive(false);
                btnFoodDisable.SetActive(true);
                btnDrinkActive.SetActive(true);
                btnDrinkDisable.SetActive(false);
                btnMyRestActive.SetActive(false);
                btnMyRestDisable.SetActive(true);
                break;
            case BTN_MYREST:
                // While the tutorial is unwatched, opening this tab advances the guide from step
                // two to step three.
                if (!GamePublic.isSaveSomething (Constants.WATCH_FOODCOURT_TUTORIAL)) {
                    kitchenGuideTwo.SetActive (false);
                    kitchenGuideThree.SetActive (true);
                }
                btnFoodActive.SetActive(false);
                btnFoodDisable.SetActive(true);
                btnDrinkActive.SetActive(false);
                btnDrinkDisable.SetActive(true);
                btnMyRestActive.SetActive(true);
                btnMyRestDisable.SetActive(false);
                break;
        }

        // For food and drink, the grid, price labels and icons are looked up again by path under
        // this panel. This replaces the inspector grid and the values from
        // initComponentInFoodDrinkTab, and the first ingredient's details are then shown.
        if (GamePublic.TAB_UPGRADE_ACTIVE == 1)
        {
            gridItem = transform.FindChild("tabFood/RightBackground/Scroll View/Grid").GetComponent<UIGrid>();
            coinLbl = transform.FindChild("tabFood/LeftBackground/coinPrice").GetComponent<UILabel>();
            gemLbl = transform.FindChild("tabFood/LeftBackground/gemPrice").GetComponent<UILabel>();
            iconGem = transform.FindChild("tabFood/LeftBackground/gemIcon").gameObject;
            iconCoin = transform.FindChild("tabFood/LeftBackground/coinIcon").gameObject;
			updateDetailItem(1);
        }
        else if (GamePublic.TAB_UPGRADE_ACTIVE == 2)
        {
            gridItem = transform.FindChild("tabDrink/RightBackground/Scroll View/Grid").GetComponent<UIGrid>();
            coinLbl = transform.FindChild("tabDrink/LeftBackground/coinPrice").GetComponent<UILabel>();
            gemLbl = transform.FindChild("tabDrink/LeftBackground/gemPrice").GetComponent<UILabel>();
            iconGem = transform.FindChild("tabDrink/LeftBackground/gemIcon").gameObject;
            iconCoin = transform.FindChild("tabDrink/LeftBackground/coinIcon").gameObject;
			updateDetailItem(1);
        }
        else {
            //my rest panel
        }

    }
    /// <summary>
    /// Reads perk lv's saved level and fills the coin icon, priceLbl and GamePublic.upgradeItem,
    /// with cityUpgradeItem set to the level. Levels 1 to 4 cost 500, 1000, 2000 and 5000; a saved
    /// level of 3 gives 2000 and cityUpgradeItem 3. Any other level leaves the label and the shared
    /// values as they were, and typeMoney "c" tells onPurchaseItemSelect to check coins.
    /// </summary>
    private void checkPriceCoins(int lv) {
        GamePublic.typeMoney = "c";
        iconGems.SetActive(false);
        iconCoins.SetActive(true);
        if (ES2.Load<int>(GamePublic.sceneObjectFile + "?tag=currentupdatelv" + lv) == 1) {
            priceLbl.text = "500";
            GamePublic.upgradeItem = 500;
            GamePublic.cityUpgradeItem = 1;
        }
        else if (ES2.Load<int>(GamePublic.sceneObjectFile + "?tag=currentupdatelv" + lv) == 2)
        {
            priceLbl.text = "1000";
            GamePublic.upgradeItem = 1000;
            GamePublic.cityUpgradeItem = 2;
        }
        else if (ES2.Load<int>(GamePublic.sceneObjectFile + "?tag=currentupdatelv" + lv) == 3)
        {
            priceLbl.text = "2000";
            GamePublic.upgradeItem = 2000;
            GamePublic.cityUpgradeItem = 3;
        }
        else if (ES2.Load<int>(GamePublic.sceneObjectFile + "?tag=currentupdatelv" + lv) == 4)
        {
            priceLbl.text = "5000";
            GamePublic.upgradeItem = 5000;
            GamePublic.cityUpgradeItem = 4;
        }
	
		Debug.Log("city update " + GamePublic.cityUpgradeItem);
    }
    /// <summary>
    /// Gem counterpart of checkPriceCoins with the same level rule: levels 1 to 4 cost 5, 10, 20
    /// and 50 gems, and typeMoney "g" makes onPurchaseItemSelect check gems.
    /// </summary>
    public void checkPriceGems(int lv)
    {
		GamePublic.typeMoney = "g";
        iconGems.SetActive(true);
        iconCoins.SetActive(false);
        if (ES2.Load<int>(GamePublic.sceneObjectFile + "?tag=currentupdatelv" + lv) == 1)
        {
            priceLbl.text = "5";
            GamePublic.upgradeItem = 5;
            GamePublic.cityUpgradeItem = 1;
        }
        else if (ES2.Load<int>(GamePublic.sceneObjectFile + "?tag=currentupdatelv" + lv) ==2)
        {
            priceLbl.text = "10";
            GamePublic.upgradeItem = 10;
            GamePublic.cityUpgradeItem = 2;
        }
        else if (ES2.Load<int>(GamePublic.sceneObjectFile + "?tag=currentupdatelv" + lv) == 3)
        {
            priceLbl.text = "20";
            GamePublic.upgradeItem = 20;
            GamePublic.cityUpgradeItem = 3;
        }
        else if (ES2.Load<int>(GamePublic.sceneObjectFile + "?tag=currentupdatelv"+ lv) == 4)
        {
            priceLbl.text = "50";
            GamePublic.upgradeItem = 50;
            GamePublic.cityUpgradeItem = 4;
        }
	
        Debug.Log("city update " + GamePublic.cityUpgradeItem);
    }
    /// <summary>
    /// Shows btnPurchase as buyOn when the city numbered like perk lv's saved level is active,
    /// else as buyOff; onPurchaseItemSelect buys only while it shows buyOn.
    /// </summary>
    public void checkCanBuy(int lv) {
        // The saved level, turned into a string, is the city id checked; a saved level of 2 asks
        // whether city "2" is active.
        int currentLv = ES2.Load<int>(GamePublic.sceneObjectFile + "?tag=currentupdatelv" + lv);
        Debug.Log("Dang o level may dayyyyy:" + currentLv + " :dc active hay chua???" + GamePublic.isActiveCity(currentLv+""));
        if (GamePublic.isActiveCity(currentLv + ""))
        {
            Debug.Log("BUY ONNNNN");
            btnPurchase.mainTexture = buyOn;
        }
        else {
            Debug.Log("BUY OFFFFFF");
            btnPurchase.mainTexture = buyOff;
        }

    }
    /// <summary>
    /// food tab
    /// </summary>
    /// <param name="idButton"></param>
    private void updateDetailItem(int idButton)
    {
		// Fills the left panel for the 1-based ingredient idButton. Icon and name come from
		// objectFood or objectDrink, and the price and cost labels come from the grid child at
		// idButton - 1, whose tag keys both its upgrade count and its game data record.
		Debug.Log ("update Detail Item");

        if (GamePublic.TAB_UPGRADE_ACTIVE == 1)//FOOD
        {
			Debug.Log("PTAH icon:" + objectFood[idButton-1].iconPath);
            IconIngredient.GetComponent<UITexture>().mainTexture = Resources.Load(objectFood[idButton-1].iconPath) as Texture;
            TextIngredient.text = objectFood[idButton-1].nameIngredient;
        }
        else if (GamePublic.TAB_UPGRADE_ACTIVE == 2)
        {//DRINK
            IconIngredient.GetComponent<UITexture>().mainTexture = Resources.Load(objectDrink[idButton-1].iconPath) as Texture;
            TextIngredient.text = objectDrink[idButton-1].nameIngredient;
        }
		// The selected item's box gets the "box-off" texture and every other box gets "box-on";
		// items are matched by tag, so all items sharing the selected tag are marked.
		foreach (Transform item in gridItem.transform) {
				UITexture boxTexture = item.GetComponent<UIButton>().tweenTarget.transform.GetComponent<UITexture>();
			Debug.Log ("tt: " + item.gameObject.tag);
				if (item.gameObject.tag == gridItem.transform.GetChild (idButton - 1).gameObject.tag) {
						boxTexture.mainTexture = (Resources.Load ("Bigupdate/box-off") as Texture);
				} else {
						boxTexture.mainTexture = (Resources.Load ("Bigupdate/box-on") as Texture);
				}
		}
		int updateNum = GamePublic.getUpgradeFor (Constants.FOOD_INGREDIENT, gridItem.transform.GetChild (idButton - 1).gameObject.tag);
		// Count 4 is the top level: the price, icons and purchase button are hidden, and both cost
		// labels show the current level.
		if (updateNum == 4) {
			iconGem.SetActive(false);
			iconCoin.SetActive(false);
			purchaseBtn.gameObject.SetActive (false);
			coinLbl.gameObject.SetActive(false);
			gemLbl.gameObject.SetActive(false);
		currentCost.text = Constants.FOOD_ORI_INGREDIENT_PRICE + GamePublic.getUpgradeFor (Constants.FOOD_INGREDIENT, gridItem.transform.GetChild (idButton - 1).gameObject.tag) + "";
		upgradeCost.text = Constants.FOOD_ORI_INGREDIENT_PRICE + GamePublic.getUpgradeFor (Constants.FOOD_INGREDIENT, gridItem.transform.GetChild (idButton - 1).gameObject.tag) + "";
		} else {
			purchaseBtn.gameObject.SetActive (true);
			string name = gridItem.transform.GetChild (idButton - 1).gameObject.tag;
			Debug.Log("=====>>>>Tag:" + name);
		GameDataEditor.GDEfoodData foodData;
		if (!GameDataEditor.GDEDataManager.DataDictionary.TryGetCustom(name, out foodData))
		{
			Debug.LogError(("Error reading tunic data!"));
		}
		// p2 holds one price per level, indexed by the current upgrade count, with x the coin cost
		// and y the gem cost; clickUpgradeButton reads the same entry, so the price shown is the
		// price charged.
		Vector2 moneyObj = foodData.p2[GamePublic.getUpgradeFor(Constants.FOOD_INGREDIENT, gridItem.transform.GetChild(idButton - 1).gameObject.tag)];
		coinLbl.text = (moneyObj.x).ToString();
		iconCoin.SetActive (true);
		coinLbl.gameObject.SetActive (true);
		Debug.Log (moneyObj.ToString ());
		// A gem cost of zero hides the gem price, leaving a coin-only price.
		if (moneyObj.y == 0f) {
			iconGem.SetActive(false);
			gemLbl.gameObject.SetActive(false);
		}
		else {
				iconGem.SetActive (true);
				gemLbl.gameObject.SetActive (true);
				gemLbl.text = moneyObj.y +"";
			}
		// Only logs affordability; the purchase button stays active either way, and
		// clickUpgradeButton checks the balance again.
		if (GamePublic.getCoins() >= moneyObj.x && GamePublic.getGems() >= moneyObj.y) {
			//CAN BUY
			Debug.Log ("DU TIENNNNNNNNNNN");
		} else {

			//CAN NOT BUY
			Debug.Log ("KO DU TIENNNNNNNNNNN");
		}
				
		currentCost.text = Constants.FOOD_ORI_INGREDIENT_PRICE + GamePublic.getUpgradeFor(Constants.FOOD_INGREDIENT, gridItem.transform.GetChild(idButton - 1).gameObject.tag) + "";
		// The next level: "x" with level 2 gives "x3".
		upgradeCost.text = (Constants.FOOD_ORI_INGREDIENT_PRICE + (GamePublic.getUpgradeFor (Constants.FOOD_INGREDIENT, gridItem.transform.GetChild (idButton - 1).gameObject.tag)+1)) + "";
		}
				Debug.Log("Current priceeeeeeeee:" +Constants.FOOD_ORI_INGREDIENT_PRICE+ GamePublic.getUpgradeFor(Constants.FOOD_INGREDIENT, gridItem.transform.GetChild(idButton - 1).gameObject.tag));
    }
    /// <summary>
    /// Handler for ingredient and perk buttons. The clicked button's name is its 1-based index,
    /// kept in btnIngredientFood or btnIngredientDrink so a later clickUpgradeButton upgrades the
    /// same item; a name that isn't an integer makes int.Parse throw.
    /// </summary>
    public void clickIngredient()
    {
		Debug.Log ("click IngreDi");
        //Play sound click
        GamePublic.soundClick();
        switch (GamePublic.TAB_UPGRADE_ACTIVE)
        {
            case 1:
			// During the tutorial, picking an ingredient moves the guide on to its second part.
			if (!GamePublic.isSaveSomething (Constants.WATCH_FOODCOURT_TUTORIAL)) {
				kitchenGuideOne.SetActive (false);
				kitchenGuideOne2.SetActive (true);
			}
                btnIngredientFood = int.Parse(UIButton.current.name);
                Debug.Log("DANG OOOOO:FOOD:" + btnIngredientFood);
                updateDetailItem(btnIngredientFood);
                break;
            case 2:
                btnIngredientDrink = int.Parse(UIButton.current.name);
                updateDetailItem(btnIngredientDrink);
                Debug.Log("DANG OOOOO:DRINK:" + btnIngredientDrink);
                break;
            case 3:
                Debug.Log("DANG OOOOO:MY REST");
                selectItem();
                break;
        }
    }

    /// <summary>
    /// Buttons named "1" to "4" map to the four perks; odd ones are priced in coins and even ones
    /// in gems. Each sets the description, the shared price values, the purchase texture and
    /// GamePublic.typeUpgradeItem to the perk number; any other name changes nothing.
    /// </summary>
    public void selectItem() {
        if (UIButton.current.name == "1")
        {
            desLbl.text="Increase profit by 10%";
            checkPriceCoins(1);
            checkCanBuy(1);
			GamePublic.typeUpgradeItem = 1;

        }
        else if (UIButton.current.name == "2")
        {
            desLbl.text="Add 2 secs to customer's patience";
            checkPriceGems(2);
            checkCanBuy(2);
			GamePublic.typeUpgradeItem = 2;
        }
        else if (UIButton.current.name == "3")
        {
            desLbl.text = "Return 20% of ingredient cost";
            checkPriceCoins(3);
            checkCanBuy(3);
			GamePublic.typeUpgradeItem = 3;
        }
        else if (UIButton.current.name == "4")
        {
            desLbl.text="Increase customer frequency by 10%";
            checkPriceGems(4);
            checkCanBuy(4);
			GamePublic.typeUpgradeItem = 4;
        }
        Debug.Log(GamePublic.upgradeItem);
		Debug.Log(GamePublic.typeUpgradeItem);
    }
    private void Update()
    {
    }

    private void popupNotEnoughMoney()
    {
        // The popup is parented to the scene's "UI Root/Camera/Panel", and its local scale and
        // position are reset afterwards, because assigning transform.parent keeps the world
        // transform.
        GameObject popupCoin = Instantiate(popupOverCoinsPrefab, Vector3.zero, Quaternion.identity) as GameObject;
        var panelObjectParent = GameObject.Find("UI Root/Camera/Panel");
        popupCoin.transform.parent = panelObjectParent.transform;
        popupCoin.SetActive(true);
        popupCoin.transform.localScale = Vector3.one;
        popupCoin.transform.localPosition = Vector3.zero;
        //Open animation
        LeanTween.scale(popupCoin, new Vector3(0.95f, 0.95f, 1f), 0.3f).setEase(LeanTweenType.easeInBack).setOnComplete(() =>
        {
            // Second half of the opening pop: after shrinking to 0.95 with easeInBack over 0.3
            // seconds, the popup grows back to full size with easeOutBack over another 0.3
            // seconds.
            LeanTween.scale(popupCoin, new Vector3(1f, 1f, 1f), 0.3f).setEase(LeanTweenType.easeOutBack).setOnComplete(() =>
            {

            });
        });
    }
    public void clickUpgradeButton()
    {
        // Cleared first, so the flag is true only after an upgrade succeeds in this call.
        GamePublic.command_update_xp = false;
        GamePublic.soundClick();
        bool isUpgraded = false;

		// During the tutorial, pressing upgrade moves the guide from the second part of step one
		// to step two.
		if (!GamePublic.isSaveSomething (Constants.WATCH_FOODCOURT_TUTORIAL)) {
			kitchenGuideOne2.SetActive (false);
			kitchenGuideTwo.SetActive (true);
		}

        switch (GamePublic.TAB_UPGRADE_ACTIVE)
        {
            case 1://FOOD
			// An item at 4 or more upgrades returns at once, so no charge, detail refresh or list
			// refresh happens.
			if ( GamePublic.getUpgradeFor (Constants.FOOD_INGREDIENT, gridItem.transform.GetChild (btnIngredientFood - 1).gameObject.tag) >= 4) {
					return;
				}
			string name = gridItem.transform.GetChild (btnIngredientFood - 1).gameObject.tag;
                Debug.Log("DANG OOOOO:FOOD " + gridItem.transform.GetChild(btnIngredientFood - 1).gameObject.tag);
			GameDataEditor.GDEfoodData foodData;
			if (!GameDataEditor.GDEDataManager.DataDictionary.TryGetCustom(name, out foodData))
			{
				Debug.LogError(("Error reading tunic data!"));
			}
			Vector2 moneyObj = foodData.p2[GamePublic.getUpgradeFor(Constants.FOOD_INGREDIENT, gridItem.transform.GetChild(btnIngredientFood - 1).gameObject.tag)];
			Debug.Log ("cv: " + moneyObj.ToString ());
                Debug.Log("Coins : " + GamePublic.getCoins() + "  Gems: " + GamePublic.getGems());
			// Both balances must cover the price. With coins 1500, gems 0 and a price of (1000,
			// 0), addCoins(-1000) leaves 500, the count rises by one, and updateDetailItem then
			// shows the next level's price.
			if(GamePublic.getCoins () >= moneyObj.x && GamePublic.getGems() >= moneyObj.y) {

				GamePublic.addCoins(-moneyObj.x);
                    GamePublic.addGems(-moneyObj.y);
				GamePublic.addUpgradeFor(Constants.FOOD_INGREDIENT, gridItem.transform.GetChild(btnIngredientFood - 1).gameObject.tag);
                isUpgraded = true;
				updateDetailItem(btnIngredientFood);
                // Each successful upgrade adds one to the XP upgrade counter and sets
                // command_update_xp for other code to read.
                GamePublic.addNumberCount(Constants.NUMBER_POINT_XP_UPGRADE, 1);
                GamePublic.command_update_xp = true;

            } else {
                popupNotEnoughMoney();
			}
			Debug.Log("UPDATE DAYYYY:" + GamePublic.getUpgradeFor(Constants.FOOD_INGREDIENT, gridItem.transform.GetChild(btnIngredientFood - 1).gameObject.tag));
                break;
            case 2://DRINK
			if ( GamePublic.getUpgradeFor (Constants.FOOD_INGREDIENT, gridItem.transform.GetChild (btnIngredientDrink - 1).gameObject.tag) >= 4) {
					return;
				}
			// name, foodData and moneyObj are the locals declared in the food case; C# gives all
			// switch sections one scope, so the drink case assigns them without declaring them.
			name = gridItem.transform.GetChild (btnIngredientDrink - 1).gameObject.tag;
			if (!GameDataEditor.GDEDataManager.DataDictionary.TryGetCustom(name, out foodData))
			{
				Debug.LogError(("Error reading tunic data!"));
			}
			moneyObj = foodData.p2[GamePublic.getUpgradeFor(Constants.FOOD_INGREDIENT, gridItem.transform.GetChild(btnIngredientDrink - 1).gameObject.tag)];
			Debug.Log ("DANG OOOOO:DRINK " + gridItem.transform.GetChild (btnIngredientDrink - 1).gameObject.tag);
                if (GamePublic.getCoins() >= moneyObj.x && GamePublic.getGems() >= moneyObj.y) {
				GamePublic.addCoins(-moneyObj.x);
                    GamePublic.addGems(-moneyObj.y);
                    isUpgraded = true;
				GamePublic.addUpgradeFor(Constants.FOOD_INGREDIENT, gridItem.transform.GetChild(btnIngredientDrink - 1).gameObject.tag);
                GamePublic.addNumberCount(Constants.NUMBER_POINT_XP_UPGRADE, 1);
                GamePublic.command_update_xp = true;
                updateDetailItem(btnIngredientDrink);
            } else {
                popupNotEnoughMoney();
			}
			Debug.Log("UPDATE DAYYYY:" + GamePublic.getUpgradeFor(Constants.FOOD_INGREDIENT, gridItem.transform.GetChild(btnIngredientDrink - 1).gameObject.tag));
                break;
            case 3://MY RESTAURANT
                Debug.Log("DANG OOOOO:MY REST");
                break;
        }
		// Markers are refreshed only after a paid upgrade.
		if (isUpgraded) {
			updateList ();
		}
	}
    public void onPurchaseItemSelect()
    {
        // The analytics event is sent on every press, before the buy state or the balance is
        // checked.
        string eventKey = "Purchase Shop";
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        parameters.Add("potions", 1);
        UnityEngine.Analytics.Analytics.CustomEvent(eventKey, parameters);

        GamePublic.soundClick();
        Debug.Log("on purchase Item:");
        // Reference comparison with buyOn, as set by checkCanBuy for the selected perk.
        if (btnPurchase.mainTexture == buyOn)
        {
            // Any typeMoney other than "c" is treated as gems. The balance is compared with
            // GamePublic.upgradeItem from the last price check. Enough money opens the
            // confirmation popup, passing true for coins and false for gems, and too little opens
            // the coin or gem panel; no money is taken here.
            if (GamePublic.typeMoney == "c")
            {
                if (GamePublic.getCoins() >= GamePublic.upgradeItem)
                {
                    GamePublic.showConfirmtionPopup(namePowerUp, "" + GamePublic.upgradeItem, true);
                }
                else
                {
                    GamePublic.openCoinPanel();
                }
            }
            else
            {
                if (GamePublic.getGems() >= GamePublic.upgradeItem)
                {
                    GamePublic.showConfirmtionPopup(namePowerUp, "" + GamePublic.upgradeItem, false);
                }
                else
                {
                    GamePublic.openGemPanel();
                }
            }
        }
        else {
            Debug.Log(" 0 mua duoc");
        }

    }
    public void showFoodTab()
    {
        GamePublic.soundClick();
        // The tab id is set before uiBtnClick because initItems and the lookups there read it; the
        // selection resets to 1 to match the first item that uiBtnClick displays.
        btnIngredientFood = 1;
        GamePublic.TAB_UPGRADE_ACTIVE = 1;
        uiBtnClick(BTN_FOOD);
        Debug.Log("FOODDDDDDDDDDDDDDD");
        // updateList runs after the tab is activated because it skips items that aren't active in
        // the hierarchy.
        foodTab.SetActive(true);
        drinkTab.SetActive(false);
        myRestTab.SetActive(false);
		updateList ();
    }
    public void showDrinkTab()
    {
        GamePublic.soundClick();
        btnIngredientDrink = 1;
        GamePublic.TAB_UPGRADE_ACTIVE = 2;
        uiBtnClick(BTN_DRINK);
        Debug.Log("DRINKKKKKKKKKKKKKKKKKK");
        foodTab.SetActive(false);
        drinkTab.SetActive(true);
        myRestTab.SetActive(false);
		updateList ();
    }
    public void showMyRestTab()
    {
        GamePublic.soundClick();
        // Unlike the other two tabs, this one doesn't call updateList, and gridItem keeps pointing
        // at the last food or drink grid.
        GamePublic.TAB_UPGRADE_ACTIVE = 3;
        uiBtnClick(BTN_MYREST);
        foodTab.SetActive(false);
        drinkTab.SetActive(false);
        myRestTab.SetActive(true);
    }
    public void closePanel()
    {
        GamePublic.soundClick();
          // Sets command_update_shop for other code to read, then the panel destroys itself.
          GamePublic.command_update_shop = true; 

        Destroy(this.gameObject);
    }

    public void showSecondGuide ()
    {
        // Unity objects test false when unassigned or destroyed, so each guide is toggled only if
        // present.
        if (kitchenGuideOne) {
            kitchenGuideOne.SetActive (false);
        }
        if (kitchenGuideTwo) {
            kitchenGuideTwo.SetActive (true);
        }
    }

    public void showThreeGuide ()
    {
        // Switching tabs first also runs uiBtnClick's tutorial step, which makes the same guide
        // change while the tutorial is unwatched.
        showMyRestTab ();
        if (kitchenGuideTwo) {
            kitchenGuideTwo.SetActive (false);
        }
        if (kitchenGuideThree) {
            kitchenGuideThree.SetActive (true);
        }
    }

    public void showFourGuide ()
    {
		// Saving the flag ends the tutorial: Start then hides guide one, and the guide branches in
		// the click handlers are skipped.
		GamePublic.saveSomething (Constants.WATCH_FOODCOURT_TUTORIAL);

        if (kitchenGuideThree) {
            kitchenGuideThree.SetActive (false);
        }

        // Also saves the IS_SHOW_CONGRA_DAY6 flag once the last guide closes.
        GamePublic.saveSomething (Constants.IS_SHOW_CONGRA_DAY6);

    }

    public void playButton ()
    {
		// Leaving through play also marks the tutorial as watched.
		GamePublic.saveSomething (Constants.WATCH_FOODCOURT_TUTORIAL);
        var panelObjectParent = GameObject.Find ("UI Root/Camera/Panel");
        GamePublic.playButton (panelObjectParent, stagePanel);

        // Same two-step pop to 0.95 and back to 1 as popupNotEnoughMoney, applied to stagePanel.
        LeanTween.scale (stagePanel, new Vector3 (0.95f, 0.95f, 1f), 0.3f).setEase (LeanTweenType.easeInBack).setOnComplete (() => {
            LeanTween.scale (stagePanel, new Vector3 (1f, 1f, 1f), 0.3f).setEase (LeanTweenType.easeOutBack).setOnComplete (() => {
                
            });
        });
    }
}
