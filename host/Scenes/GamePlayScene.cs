// The "GamePlay" scene (build index 3), built in code as the game's code finds it: the counter with its food trays
// and utensils, the tray, the bin, the drink dock, the power-ups, the coin goal bar, the tutorial panels, and
// PlayGameController with its inspector fields.
//
// Layout (Panel = "UI Root/Camera/Panel", world = screen - (640, 360)):
//   customers (placed by PlayGameController)  y = 100 at x = -268, -68, 142, 331
//   drink dock (when open)   Panel/DrinkPanel/DockItem1..5       y = -80, x = -240..240
//   food trays               Panel/Food/<tag>                     y = -170: Buns -560, Meat -450, Meat1 -340,
//                                                                  Cheese -230, Lectuce 230, Tomato 340, Cucumber 450
//   utensils                 Panel/Counter/<Dia|BatLon|BatNho|Noi-Soup|Noi-Soup-Small|Noi-Soup-Big>
//                                                                  y = -290: -560, -450, -340, -230, 230, 340
//   tray (drop here)         Panel/Khay (0, -290, 300x110); the dish is built in Panel/ObjectContain (0, -301)
//   bin                      Panel/RecycleBin (560, -290)
//   buttons (clicked)        Panel/DrinkButton (560, -170), Panel/CartButton (450, -290), Panel/BtnFreeeze,
//                            Panel/BtnRestock, Panel/FastMaker (x = -580), Panel/PauseButton, Panel/BuyContainer/...
//   tutorial                 Panel/Help/Step<n>, DayTwoStep<n>, DayThreeStep<n>, DayFourStep<n> (inactive until
//                            shown; tap steps have a "Continue" button), Panel/Help/NextButton
using System.Collections.Generic;
using UnityEngine;

static class GamePlayScene
{
	public static void RegisterPrefabs()
	{
		GamePlayPrefabs.Register();
	}

	static UITexture Tex(string name, Transform parent, string tag, float x, float y, int w, int h, string texture = null)
	{
		return GamePlayPrefabs.Tex(name, parent, tag, x, y, w, h, texture);
	}

	public static void Build()
	{
		Transform panel = HostBuild.UIRoot();
		Camera cam = panel.parent.GetComponent<Camera>();

		GameObject controller = HostBuild.Obj("PlayGameController");
		PlayGameController pgc = controller.AddComponent<PlayGameController>();
		controller.AddComponent<AddPersonController>();
		pgc.camera = cam;
		pgc.personArray = new GameObject[4];
		pgc.go_foodAndUtensils = new GameObject[0];

		// Sound: the day's music (also the mute button's target) and the named effects.
		GameObject music = HostPrefabs.Build("BackgroundMusic", null);
		pgc.sound = music.GetComponent<AudioSource>();
		GameObject sounds = HostBuild.Obj("SoundManager");
		SoundManager soundManager = sounds.AddComponent<SoundManager>();
		foreach (string clip in new[] { "buzzer", "dish", "trash" })
			soundManager.clips.Add(Resources.Load<AudioClip>("Sound/" + clip));
		pgc.soundManager = soundManager;
		pgc.addIngredientSound = Resources.Load<AudioClip>("Sound/add_ingredient");
		pgc.addSoupSound = Resources.Load<AudioClip>("Sound/add_soup");
		pgc.mistakeSound = Resources.Load<AudioClip>("Sound/mistake");
		pgc.picUpCoin = Resources.Load<AudioClip>("Sound/pickup_coin");
		pgc.collectGems = Resources.Load<AudioClip>("Sound/collect_gems");

		// The restaurant.
		pgc.backgroundTexture = Tex("Background", panel, null, 0, 0, 1280, 720, "background");
		pgc.bananTexture = Tex("Table", panel, null, 0, -230, 1280, 260, "table");

		// The food trays: each child of a tray is one serving; the tray's tag is the food.
		Transform food = HostBuild.Obj("Food", panel).transform;
		Dictionary<string, GameObject> sources = new Dictionary<string, GameObject>();
		string[] trays = { "Buns", "Meat", "Meat1", "Cheese", "Lectuce", "Tomato", "Cucumber" };
		float[] trayX = { -560, -450, -340, -230, 230, 340, 450 };
		for (int i = 0; i < trays.Length; i++)
		{
			GameObject tray = Tex(trays[i], food, trays[i], trayX[i], -170, 100, 90, trays[i] + "_tray").gameObject;
			FoodItemManager f = tray.AddComponent<FoodItemManager>();
			f.closeSpriteName = trays[i] + "_close";
			for (int n = 1; n <= 5; n++) HostBuild.Obj("Item" + n, tray.transform);
			sources[trays[i]] = tray;
		}

		// The utensils on the counter: plates, bowls, soup pots (dragged as new pieces).
		Transform counter = HostBuild.Obj("Counter", panel).transform;
		string[] utensilTags = { "Dia", "BatLon", "BatNho", "Noi-Soup", "Noi-Soup-Small", "Noi-Soup-Big" };
		float[] utensilX = { -560, -450, -340, -230, 230, 340 };
		for (int i = 0; i < utensilTags.Length; i++)
		{
			GameObject u = Tex(utensilTags[i], counter, utensilTags[i], utensilX[i], -290, 100, 90, utensilTags[i] + "_stack").gameObject;
			u.AddComponent<FoodItemManager>();
			sources[utensilTags[i]] = u;
		}
		pgc.Plate = sources["Dia"];
		// Index 2 is the large bowl (UpdateNewestItems shows the newest bowl on it).
		pgc.invisibleObjectSelect = new GameObject[] {
			sources["Dia"], sources["Buns"], sources["BatLon"], sources["Meat"], sources["Meat1"], sources["Cheese"],
			sources["Lectuce"], sources["Tomato"], sources["Cucumber"], sources["BatNho"], sources["Noi-Soup"],
			sources["Noi-Soup-Small"], sources["Noi-Soup-Big"] };
		pgc.foodItems = new List<GameObject>();
		foreach (string t in trays) pgc.foodItems.Add(sources[t]);
		pgc.utensils = GamePlayPrefabs.Utensils();

		// The tray: pieces dropped on Khay are built into ObjectContain, which is dragged to a customer.
		pgc.khay = Tex("Khay", panel, null, 0, -290, 300, 110, "khay").gameObject;
		pgc.objectContain = HostBuild.Obj("ObjectContain", panel, "ObjectSelectIndex", 0, -301);
		Tex("RecycleBin", panel, "RecycleBin", 560, -290, 100, 100, "trash");
		pgc.panelSelect = HostBuild.Obj("PanelSelect", panel);

		// The drink dock (closed at first): DockItem1..5, each tagged with its drink, bought by a click.
		GameObject drinkPanelGo = HostBuild.Obj("DrinkPanel", panel, null, 0, -80, false);
		PanelItemController drinkPanel = drinkPanelGo.AddComponent<PanelItemController>();
		drinkPanel.DockItem = new GameObject[GamePlayPrefabs.Drinks.Length];
		for (int i = 0; i < GamePlayPrefabs.Drinks.Length; i++)
			drinkPanel.DockItem[i] = DockItem(drinkPanelGo.transform, i + 1, GamePlayPrefabs.Drinks[i], -240 + 120 * i);
		pgc.drinkPanel = drinkPanel;

		// The stock (cart) panel (closed at first): one child per food, tagged with it.
		GameObject stockGo = HostBuild.Obj("StockPanel", panel, null, 0, 0, false);
		StockPanelController stock = stockGo.AddComponent<StockPanelController>();
		Tex("Background", stockGo.transform, null, 0, 0, 700, 300, "stock_bg");
		List<string> foods = GamePublic.foodItem();
		for (int i = 0; i < foods.Count; i++)
			Tex(foods[i], stockGo.transform, foods[i], -300 + 100 * i, 0, 90, 90, foods[i] + "_stock");
		pgc.stockPanel = stock;

		pgc.drinkButton = HostBuild.Button("DrinkButton", panel, pgc, "showPanelItem", 560, -170).gameObject;
		pgc.cartButton = HostBuild.Button("CartButton", panel, pgc, "showPanelItem", 450, -290).gameObject;

		// Power-ups (the button's name picks the power in openBuyConfirmsPopup).
		pgc.btnFreeeze = HostBuild.Button("BtnFreeeze", panel, pgc, "openBuyConfirmsPopup", -580, 200).gameObject;
		pgc.btnRestock = HostBuild.Button("BtnRestock", panel, pgc, "openBuyConfirmsPopup", -580, 100).gameObject;
		pgc.btnFastMaker = HostBuild.Button("FastMaker", panel, pgc, "openBuyConfirmsPopup", -580, 0).gameObject;
		HostBuild.Button("PauseButton", panel, pgc, "showPauseMenu", 590, 250);

		// The day's coin goal: the bar, its three star markers (child 1 off, child 2 on) and their animations.
		GameObject progress = HostBuild.Obj("CoinsProgress", panel, null, -100, 250);
		pgc.coinsProgressBar = progress.AddComponent<UIProgressBar>();
		Tex("Background", progress.transform, null, 65, 0, 400, 30, "progress_bg");
		pgc.coinStars = new GameObject[3];
		pgc.starAnims = new Animator[3];
		for (int i = 0; i < 3; i++)
		{
			GameObject star = HostBuild.Obj("Star" + (i + 1), progress.transform, null, -135 + 200 * i, 0);
			Tex("Marker", star.transform, null, 0, 0, 10, 30, "star_marker");
			Tex("Off", star.transform, null, 0, 20, 30, 30, "star_off");
			Tex("On", star.transform, null, 0, 20, 30, 30, "star_on").gameObject.SetActive(false);
			pgc.coinStars[i] = star;
			pgc.starAnims[i] = HostBuild.Obj("StarAnim" + (i + 1), star.transform, null, 0, 20).AddComponent<Animator>();
		}
		pgc.coinLabel = HostBuild.Label("CoinLabel", panel, "0", -450, 250);
		pgc.timeLabel = HostBuild.Label("TimeLabel", panel, "", 450, 250);
		pgc.goalLabel = HostBuild.Label("GoalLabel", panel, "", 450, 210);

		// The top bar (coins, gems, XP, missions, coin and gem shop buttons).
		GameObject top = HostPrefabs.Build("BuyContainer", panel);
		pgc.btnBuyCoin = top.transform.Find("BtnAddCoins").gameObject;
		pgc.btnBuyGems = top.transform.Find("BtnAddGems").gameObject;
		// In play the shop buttons open GamePlay's own shop panels (the panel managers' belong to the world map).
		pgc.btnBuyCoin.GetComponent<UIButton>().onClick = new List<EventDelegate> { new EventDelegate(pgc, "showCoin") };
		pgc.btnBuyGems.GetComponent<UIButton>().onClick = new List<EventDelegate> { new EventDelegate(pgc, "showGems") };
		pgc.topBarPreventClick = Tex("TopBarPreventClick", panel, null, 0, 320, 1280, 80, "fade").gameObject;
		pgc.topBarPreventClick.SetActive(false);

		BuildHelp(panel, pgc);

		// The popups and pieces the controller instantiates.
		pgc.character = EngineHost.MakePrefab(GamePlayCustomer.Build);
		pgc.popupGoalLevel = EngineHost.MakePrefab(GamePlayPrefabs.GoalPopup);
		pgc.TitlePanel = EngineHost.MakePrefab(GamePlayPrefabs.TitlePanel);
		pgc.PopupReward5Gems = EngineHost.MakePrefab(GamePlayPrefabs.Reward5Gems);
		pgc.PauseMenu = EngineHost.MakePrefab(GamePlayPrefabs.PauseMenu);
		GameObject myRestaurant = HostPrefabs.Get("MyRestaurantPanel");
		GameObject stagePanel = HostPrefabs.Get("StagePanel");
		pgc.gameOverPrefab = EngineHost.MakePrefab(() => GamePlayPrefabs.GameOverPrefab(myRestaurant, stagePanel));
		pgc.gamewrongPrefab = EngineHost.MakePrefab(() => GamePlayPrefabs.GameWrong(myRestaurant, stagePanel));
		pgc.unlockNewCharPrefab = EngineHost.MakePrefab(GamePlayPrefabs.UnlockNewCharacter);
		pgc.unlockNewFoodPrefab = EngineHost.MakePrefab(GamePlayPrefabs.UnlockNewFood);
		pgc.errorFood = EngineHost.MakePrefab(GamePlayPrefabs.ErrorFood);
		pgc.errorFoodPersonObj = EngineHost.MakePrefab(GamePlayPrefabs.ErrorFoodPerson);
		pgc.popUpOverGems = HostPrefabs.Get("PopupOverGems");
		pgc.CoinPanel = HostPrefabs.Get("CoinPanel");
		pgc.GemPanel = HostPrefabs.Get("GemPanel");
		pgc.PNPopupInfo = EngineHost.MakePrefab(GamePlayPrefabs.PNPopUpInfo);
	}

	// A dock slot as ItemManager reads it: child 0 the drink (tagged; its child 0 the coffee/cola drop),
	// "Progress Bar" (tag Progress), child 2 the cup sprite (children: empty, full), "countLabel".
	static GameObject DockItem(Transform parent, int n, string drink, float x)
	{
		GameObject dock = Tex("DockItem" + n, parent, drink, x, 0, 100, 100, "dock").gameObject;
		ItemManager item = dock.AddComponent<ItemManager>();
		UIButton buy = dock.AddComponent<UIButton>();
		buy.onClick.Add(new EventDelegate(item, "BuyItem"));
		GameObject cup = Tex(drink, dock.transform, drink, 0, 0, 50, 70, drink).gameObject;
		Tex("Drop", cup.transform, null, 0, 20, 20, 20, drink + "_drop");
		GameObject bar = HostBuild.Obj("Progress Bar", dock.transform, "Progress", 0, -45);
		item.progressBar = bar.AddComponent<UIProgressBar>();
		Tex("Foreground", bar.transform, null, 0, 0, 80, 8, "progress_fg");
		UISprite sprite = HostBuild.Obj<UISprite>("Cup", dock.transform, null, 0, 0);
		sprite.width = 60;
		sprite.height = 80;
		HostBuild.Obj("Empty", sprite.transform);
		HostBuild.Obj("Full", sprite.transform, null, 0, 0, false);
		UILabel count = HostBuild.Label("countLabel", dock.transform, "", 35, 35);
		count.width = 30;
		count.height = 20;
		return dock;
	}

	// The tutorial panels of city 1 days 0-3, in the arrays PlayGameController steps through. Panels that wait
	// for a tap carry a full-screen "Continue" button wired to the step method of their day; the others wait for
	// a drag or a power-up button (the code advances them).
	static void BuildHelp(Transform panel, PlayGameController pgc)
	{
		GameObject help = HostBuild.Obj("Help", panel, "Help");
		pgc.helpObject = help;
		pgc.helpContainer = help;
		pgc.stepsHelpArray = Steps(help.transform, "Step", 23);
		pgc.stepsHelpArrayDayTwo = Steps(help.transform, "DayTwoStep", 5);
		pgc.stepsHelpArrayDayThree = Steps(help.transform, "DayThreeStep", 3);
		pgc.stepsHelpArrayDayFour = Steps(help.transform, "DayFourStep", 5);
		// Day one: the three intro screens (also advanced by any touch), then the customer's first hint,
		// which hides itself and shows the plate hint (the code shows no panel at step 1).
		foreach (int i in new[] { 20, 21, 22 }) Continue(pgc.stepsHelpArray[i], pgc, "nextHelpDayOne");
		Continue(pgc.stepsHelpArray[0], pgc, "nextHelpDayOne", "nextHelpDayOne");
		// Day two reuses day one's panels 8-10: 8 (serve the dish) and 10 (serve the drink) wait for the serve;
		// 9, between them, waits for a tap.
		Continue(pgc.stepsHelpArray[9], pgc, "nextHelpDayTwo");
		foreach (GameObject step in pgc.stepsHelpArrayDayThree) Continue(step, pgc, "nextHelpDayThree");
		pgc.nextButton = HostBuild.Button("NextButton", help.transform, pgc, "nextButtonHelpDayTwo", 500, -100).gameObject;
		pgc.nextButton.SetActive(false);
		pgc.bakeryFomulaObsject = new GameObject[0];

		// Day four's first hint is read by a raycast on its colliders: "more" opens the info panel, the
		// breathing fade behind it moves on.
		Transform four = pgc.stepsHelpArrayDayFour[4].transform;
		Tex("BreathingFadeBG", four, null, 0, 0, 1280, 720, "fade").gameObject.AddComponent<BoxCollider>().size = new Vector3(1280, 720, 0);
		Tex("more", four, null, 300, -100, 100, 60, "more").gameObject.AddComponent<BoxCollider>().size = new Vector3(100, 60, 0);

		// The "more info" panel over a blurred background; a click on either closes it.
		UIButton blur = HostBuild.Button("MoreInfoBlurBackground", help.transform, pgc, "moreInfoBgClicked");
		UITexture blurTex = blur.gameObject.AddComponent<UITexture>();
		blurTex.width = 1280;
		blurTex.height = 720;
		blur.gameObject.AddComponent<BoxCollider>().size = new Vector3(1280, 720, 0);
		pgc.blurBg = blur.gameObject;
		pgc.blurBg.SetActive(false);
		pgc.moreInfo = Tex("MoreInfo", help.transform, null, 0, 0, 600, 400, "more_info").gameObject;
		HostBuild.Button("Close", pgc.moreInfo.transform, pgc, "moreInfoBgClicked", 0, -150);
		HostBuild.Button("Share", pgc.moreInfo.transform, pgc, "FBShare", 0, -100);
		pgc.moreInfo.SetActive(false);
	}

	static void Continue(GameObject step, MonoBehaviour target, params string[] methods)
	{
		UIButton b = HostBuild.Button("Continue", step.transform, null, null, 0, 0);
		UITexture t = b.gameObject.AddComponent<UITexture>();
		t.width = 1280;
		t.height = 720;
		foreach (string m in methods) b.onClick.Add(new EventDelegate(target, m));
	}

	static GameObject[] Steps(Transform parent, string prefix, int count)
	{
		GameObject[] steps = new GameObject[count];
		for (int i = 0; i < count; i++)
		{
			steps[i] = HostBuild.Obj(prefix + i, parent, null, 0, 0, false);
			HostBuild.Label("Label", steps[i].transform, prefix + i, 0, 150);
		}
		return steps;
	}
}
