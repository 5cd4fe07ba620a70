// The prefabs GamePlay's code instantiates: the dishes customers order, the pieces dragged onto the tray,
// the utensils, the drinks, and the popups of PlayGameController's inspector fields.
using System.Collections.Generic;
using UnityEngine;

static class GamePlayPrefabs
{
	// The ingredients of the counter (GamePublic.foodItem() without the bun).
	public static readonly string[] Ingredients = { "Meat", "Meat1", "Lectuce", "Cheese", "Tomato", "Cucumber" };
	public static readonly string[] Drinks = { "Coffe", "Bottle", "Cocacola", "Milk", "Fruit" };

	// Sandwich orders (GamePublic.getBunsInLevel): the ingredients between the two bun halves, one of each at
	// most (bakeryFormula), from the foods open in the cities that serve them (activeFoodInlevel).
	static readonly Dictionary<string, string[]> Sandwiches = new Dictionary<string, string[]>
	{
		{ "Bakery1", new[] { "Meat", "Cheese", "Lectuce" } },
		{ "Bakery2", new[] { "Meat1", "Cheese", "Lectuce" } },
		{ "Bakery5", new[] { "Meat", "Meat1", "Cheese" } },
		{ "Bakery6", new[] { "Meat", "Tomato", "Lectuce" } },
		{ "Bakery7", new[] { "Meat1", "Tomato", "Cheese" } },
		{ "Bakery3", new[] { "Meat", "Meat1", "Tomato", "Lectuce" } },
		{ "Bakery8", new[] { "Meat", "Cucumber", "Lectuce" } },
		{ "Bakery4", new[] { "Meat1", "Cucumber", "Tomato", "Cheese" } },
		{ "Bakery9", new[] { "Meat", "Meat1", "Cheese", "Lectuce", "Tomato", "Cucumber" } },
	};

	// Salad orders (GamePublic.getSaladInLevel): the salad pieces in the large bowl.
	static readonly Dictionary<string, string[]> Salads = new Dictionary<string, string[]>
	{
		{ "Salad1", new[] { "Lectuce", "Cheese" } },
		{ "Salad2", new[] { "Lectuce", "Meat" } },
		{ "Salad3", new[] { "Lectuce", "Meat", "Cheese" } },
		{ "Salad4", new[] { "Lectuce", "Tomato" } },
		{ "Salad5", new[] { "Lectuce", "Cucumber" } },
		{ "Salad6", new[] { "Lectuce", "Tomato", "Cucumber" } },
	};

	// A textured widget (the art is a blank placeholder named after the file).
	public static UITexture Tex(string name, Transform parent, string tag, float x, float y, int w, int h, string texture = null)
	{
		UITexture t = HostBuild.Obj<UITexture>(name, parent, tag, x, y);
		t.width = w;
		t.height = h;
		t.mainTexture = Resources.Load<Texture>("Game Play/" + (texture ?? name));
		return t;
	}

	static GameObject Piece(string name, string tag, int w, int h)
	{
		return Tex(name, null, tag, 0, 0, w, h).gameObject;
	}

	// A plain child whose tag names one part of a dish (checkFoodComplete reads the children's tags).
	static void Part(Transform parent, string tag)
	{
		HostBuild.Obj(tag, parent, tag);
	}

	static GameObject Sandwich(string name)
	{
		GameObject root = Piece(name, "Buns", 110, 70);
		Part(root.transform, "Dia");
		Part(root.transform, "Bakery1");
		foreach (string i in Sandwiches[name]) Part(root.transform, i);
		Part(root.transform, "Bakery2");
		return root;
	}

	static GameObject Salad(string name)
	{
		GameObject root = Piece(name, "BatLon", 110, 70);
		foreach (string i in Salads[name]) Part(root.transform, "Salad_" + i);
		return root;
	}

	// The bun taken from the bun tray: its two halves (kept) and a crumb shadow (removed on pick-up).
	static GameObject BakeryUtensil()
	{
		GameObject root = Piece("Bakery", "Buns", 120, 60);
		HostBuild.Obj("Top", root.transform, "Bakery1");
		HostBuild.Obj("Bottom", root.transform, "Bakery2");
		HostBuild.Obj("Shadow", root.transform);
		return root;
	}

	public static void Register()
	{
		// Pieces that PlayGameController loads from Resources.
		EngineHost.RegisterPrefab("Prefab/Dia", () => Piece("Dia", "Dia", 200, 80));
		EngineHost.RegisterPrefab("Prefab/Batlon", () => Piece("Batlon", "BatLon", 180, 90));
		EngineHost.RegisterPrefab("Prefab/bakery10", () => Piece("bakery10", "Buns", 160, 60));
		foreach (string i in Ingredients)
		{
			string tag = i;
			EngineHost.RegisterPrefab("Prefab/" + tag, () => Piece(tag, tag, 80, 60));
			EngineHost.RegisterPrefab("Prefab/SubFood/" + tag, () => Piece(tag, tag, 140, 40));
			EngineHost.RegisterPrefab("Prefab/SubFood/Salad_" + tag, () => Piece("Salad_" + tag, "Salad_" + tag, 120, 40));
		}
		// The first lettuce in a bowl is the salad's base; it counts as lettuce in the salad.
		EngineHost.RegisterPrefab("Prefab/SubFood/Salad_Lectuce1", () => Piece("Salad_Lectuce1", "Salad_Lectuce", 150, 50));

		// The dishes customers order (GamePublic.getFood) and the drinks (GamePublic.getDrink).
		foreach (string s in Sandwiches.Keys)
		{
			string name = s;
			EngineHost.RegisterPrefab("Prefab/" + name, () => Sandwich(name));
		}
		foreach (string s in Salads.Keys)
		{
			string name = s;
			EngineHost.RegisterPrefab("Prefab/" + name, () => Salad(name));
		}
		EngineHost.RegisterPrefab("Prefab/PaidMoney", GamePlayCustomer.PaidMoney);
		EngineHost.RegisterPrefab("Prefab/Batnho-smallsoup", () => Piece("Batnho-smallsoup", "BatNho-SmallSoup", 120, 80));
		EngineHost.RegisterPrefab("Prefab/Batnho-bigsoup", () => Piece("Batnho-bigsoup", "BatNho-BigSoup", 120, 80));
		foreach (string d in Drinks)
		{
			string name = d;
			EngineHost.RegisterPrefab("Prefab/" + name, () => Piece(name, name, 50, 70));
		}
	}

	// PlayGameController.utensils: found by name (the pieces dragged from the counter, the soup steps, and the
	// ordered dishes that the fast maker flies to the customer).
	public static List<GameObject> Utensils()
	{
		List<GameObject> list = new List<GameObject>();
		list.Add(Resources.Load<GameObject>("Prefab/Dia"));
		list.Add(EngineHost.MakePrefab(BakeryUtensil));
		list.Add(EngineHost.MakePrefab(() => Piece("Batnho", "BatNho", 120, 80)));
		list.Add(EngineHost.MakePrefab(() => Piece("Batmy", "Thia-Soup", 120, 80)));
		list.Add(EngineHost.MakePrefab(() => Piece("Thia-Soup", "Thia-Soup", 60, 90)));
		list.Add(EngineHost.MakePrefab(() => Piece("Thia-Soup-Small", "Thia-Soup-Small", 60, 90)));
		list.Add(EngineHost.MakePrefab(() => Piece("Thia-Soup-Big", "Thia-Soup-Big", 60, 90)));
		list.Add(Resources.Load<GameObject>("Prefab/Batnho-smallsoup"));
		list.Add(Resources.Load<GameObject>("Prefab/Batnho-bigsoup"));
		foreach (string s in Sandwiches.Keys) list.Add(Resources.Load<GameObject>("Prefab/" + s));
		foreach (string s in Salads.Keys) list.Add(Resources.Load<GameObject>("Prefab/" + s));
		return list;
	}

	// Ends like the prefab's animation clip: the object switches itself off after its length.
	public static void ClipEnd(GameObject go, float length)
	{
		go.AddComponent<HostClipEnd>().length = length;
	}

	// showGoalPopup: the day and the coin goal, with the button that closes it.
	public static GameObject GoalPopup()
	{
		GameObject root = HostBuild.Obj("PopupGoaLevel");
		Tex("Background", root.transform, null, 0, 0, 500, 350, "popup_goal");
		HostBuild.Label("dayLbl", root.transform, "1", 0, 100);
		HostBuild.Label("numberCoinLbl", root.transform, "0", 0, 0);
		HostBuild.Button("yesButton", root.transform, null, null, 0, -120);
		return root;
	}

	// The "Day N" banner that slides over the screen at the start of a day and then goes away.
	public static GameObject TitlePanel()
	{
		GameObject root = HostBuild.Obj("TitlePanel", null, "TitlePanel");
		Tex("Banner", root.transform, null, 0, 0, 600, 150, "title_banner");
		ClipEnd(root, 2.5f);
		return root;
	}

	public static GameObject Reward5Gems()
	{
		GameObject root = HostBuild.Obj("PopupReward5Gems");
		Tex("Background", root.transform, null, 0, 0, 500, 350, "popup_reward");
		HostBuild.Label("Label", root.transform, "5", 0, 0);
		HostBuild.Button("okBtn", root.transform, null, null, 0, -120);
		return root;
	}

	// Game over with a result: the day's figures, its stars, the level-up window and the way on.
	public static GameObject GameOverPrefab(GameObject myRestaurantPrefab, GameObject stagePanelPrefab)
	{
		GameObject root = HostBuild.Obj("GameOverPrefab");
		GameOverController c = root.AddComponent<GameOverController>();
		Tex("Background", root.transform, null, 0, 0, 700, 500, "gameover_bg");
		GameObject win = HostBuild.Obj("win", root.transform);
		win.AddComponent<Animator>();
		c.Level = HostBuild.Label("Level", root.transform, "", 0, 200);
		c.Served = HostBuild.Label("Served", root.transform, "", -150, 100);
		c.Throw = HostBuild.Label("Throw", root.transform, "", -150, 60);
		c.BestTime = HostBuild.Label("BestTime", root.transform, "", -150, 20);
		c.averageTime = HostBuild.Label("AverageTime", root.transform, "", -150, -20);
		c.Tips = HostBuild.Label("Tips", root.transform, "", 150, 100);
		c.moneyEarner = HostBuild.Label("MoneyEarner", root.transform, "", 150, 60);
		c.totalMoney = HostBuild.Label("TotalMoney", root.transform, "", 150, 20);
		c.LabelMessage = Tex("LabelMessage", root.transform, null, 0, 150, 300, 60);
		GameObject stars = HostBuild.Obj("Stars", root.transform, null, 0, 230);
		c.screenStars = new GameObject[3];
		for (int i = 0; i < 3; i++)
			c.screenStars[i] = Tex("Star" + (i + 1), stars.transform, null, -100 + 100 * i, 0, 80, 80, "star_on").gameObject;
		c.topPanel = HostBuild.Obj("TopPanel", root.transform, null, 0, 300);

		GameObject levelUp = HostBuild.Obj("LevelUp", root.transform, null, 0, 0, false);
		Tex("Fade", levelUp.transform, null, 0, 0, 1280, 720, "fade");
		GameObject window = Tex("Window", levelUp.transform, null, 0, 0, 500, 400, "levelup_bg").gameObject;
		window.AddComponent<Animator>();
		c.reachLevelTop = HostBuild.Label("ReachLevelTop", window.transform, "", 0, 150);
		c.reachLevel = HostBuild.Label("ReachLevel", window.transform, "", 0, 80);
		c.collectCoin = HostBuild.Label("CollectCoin", window.transform, "", -80, 0);
		c.collectGem = HostBuild.Label("CollectGem", window.transform, "", 80, 0);
		HostBuild.Button("Take", window.transform, c, "collectCoinGem", 0, -120);
		c.gameObjLevelUp = levelUp;

		c.clipTap_1_star = Resources.Load<AudioClip>("Sound/1star");
		c.clipTap_2_star = Resources.Load<AudioClip>("Sound/2star");
		c.clipTap_3_star = Resources.Load<AudioClip>("Sound/3star");
		c.collectGems = Resources.Load<AudioClip>("Sound/collect_gems");
		c.myRestaurantPrefab = myRestaurantPrefab;
		c.stagePanelPrefab = stagePanelPrefab;
		c.stagePanel = stagePanelPrefab;

		HostBuild.Button("Next", root.transform, c, "nextLevel", 200, -200);
		HostBuild.Button("Restart", root.transform, c, "onRestart", 0, -200);
		HostBuild.Button("Home", root.transform, c, "onGoToMenuScene", -200, -200);
		HostBuild.Button("Share", root.transform, c, "shareFB", 300, 200);
		MyRestaurantButton(root.transform);
		return root;
	}

	// Game over under the day's goal: replay or leave.
	public static GameObject GameWrong(GameObject myRestaurantPrefab, GameObject stagePanelPrefab)
	{
		GameObject root = HostBuild.Obj("GameWrong");
		GameOverController c = root.AddComponent<GameOverController>();
		Tex("Background", root.transform, null, 0, 0, 600, 400, "gamewrong_bg");
		HostBuild.Label("Message", root.transform, "Goal not reached", 0, 100);
		c.screenStars = new GameObject[0];
		c.myRestaurantPrefab = myRestaurantPrefab;
		c.stagePanelPrefab = stagePanelPrefab;
		c.stagePanel = stagePanelPrefab;
		HostBuild.Button("Restart", root.transform, c, "onRestart", 100, -150);
		HostBuild.Button("Home", root.transform, c, "onGoToMenuScene", -100, -150);
		MyRestaurantButton(root.transform);
		return root;
	}

	// GamePublic.openMyRestPanel opens the decor panel under the results or failure panel that shows this button.
	static void MyRestaurantButton(Transform panel)
	{
		HostBuild.Button("MyRestaurant", panel, null, null, -300, 200).onClick.Add(new EventDelegate(GamePublic.openMyRestPanel));
	}

	// The pause menu of GamePlay.
	public static GameObject PauseMenu()
	{
		GameObject root = HostBuild.Obj("PauseMenu");
		PauseMenuController c = root.AddComponent<PauseMenuController>();
		Tex("Background", root.transform, null, 0, 0, 500, 450, "pause_bg");
		HostBuild.Button("Resume", root.transform, c, "resumeGame", 0, 100);
		HostBuild.Button("Restart", root.transform, c, "restartGame", 0, 0);
		HostBuild.Button("Quit", root.transform, c, "quitGame", 0, -100);
		return root;
	}

	// loadUnlockNewCharacterPanel: the new customer's face; both buttons restart the day (wired by the code)
	// after the dialog closes itself.
	public static GameObject UnlockNewCharacter()
	{
		GameObject root = HostBuild.Obj("UnlockNewCharacter");
		DiaLogController d = root.AddComponent<DiaLogController>();
		Tex("Background", root.transform, null, 0, 0, 600, 400, "unlock_bg");
		Tex("ClientFace", root.transform, null, 0, 50, 200, 200, "joyful");
		HostBuild.Button("BtnGotIt", root.transform, d, "closeDialogNewUnlockFood", 0, -150);
		HostBuild.Button("ok", root.transform, d, "closeDialogNewUnlockFood", 250, 170);
		return root;
	}

	// loadUnlockNewFoodPanel reads its children by index: 0 and 1 the foods known so far, 2 the new food (one
	// child per city 2..4), 3 a second new piece, 4 the new dish (one child per city 2..3); then BtnGotIt.
	public static GameObject UnlockNewFood()
	{
		GameObject root = HostBuild.Obj("UnlockNewFood");
		DiaLogController d = root.AddComponent<DiaLogController>();
		Tex("OldFood1", root.transform, null, -200, 50, 100, 100, "food_old1");
		Tex("OldFood2", root.transform, null, -80, 50, 100, 100, "food_old2");
		GameObject newFood = HostBuild.Obj("NewFood1", root.transform, null, 60, 50);
		Tex("Meat1", newFood.transform, null, 0, 0, 100, 100, "Meat1");
		Tex("Tomato", newFood.transform, null, 0, 0, 100, 100, "Tomato");
		Tex("Cucumber", newFood.transform, null, 0, 0, 100, 100, "Cucumber");
		Tex("NewFoodSecond", root.transform, null, 180, 50, 100, 100, "food_new2");
		GameObject third = HostBuild.Obj("NewFoodThird", root.transform, null, 0, -40);
		Tex("Dish2", third.transform, null, 0, 0, 100, 100, "Bakery2");
		Tex("Dish3", third.transform, null, 0, 0, 100, 100, "Bakery6");
		HostBuild.Button("BtnGotIt", root.transform, d, "closeDialogNewUnlockFood", 0, -150);
		return root;
	}

	// After day 3 of city 1: asks the player to allow the daily reminders.
	public static GameObject PNPopUpInfo()
	{
		GameObject root = HostBuild.Obj("PNPopUpInfo");
		DiaLogController d = root.AddComponent<DiaLogController>();
		Tex("Background", root.transform, null, 0, 0, 500, 300, "popup_pn");
		HostBuild.Label("Message", root.transform, "Allow reminders", 0, 50);
		HostBuild.Button("Close", root.transform, d, "closeDialogNewUnlockFood", 0, -100);
		return root;
	}

	// The cross over a dish that breaks the building order (a child of the piece on the tray).
	public static GameObject ErrorFood()
	{
		return Piece("ErrorFood", null, 40, 40);
	}

	// The cross over a customer given a wrong dish; it plays once and goes.
	public static GameObject ErrorFoodPerson()
	{
		GameObject root = Piece("ErrorFoodPerson", null, 40, 40);
		ClipEnd(root, 1f);
		return root;
	}
}

// The customer (PlayGameController.character): MyCharacterController on a face texture; the orders are put
// above its head by the controller. "Prefab/PaidMoney": the money it leaves at its counter spot.
static class GamePlayCustomer
{
	public static GameObject Build()
	{
		GameObject root = GamePlayPrefabs.Tex("Customer", null, null, 0, 0, 150, 220, "joyful").gameObject;
		root.AddComponent<MyCharacterController>();
		return root;
	}

	public static GameObject PaidMoney()
	{
		GameObject root = GamePlayPrefabs.Tex("PaidMoney", null, null, 0, 0, 90, 60, "coins_stack").gameObject;
		PaidMoney paid = root.AddComponent<PaidMoney>();
		HostBuild.Obj("Coins", root.transform).AddComponent<Animator>();
		// During day one's tutorial the coin is picked up by this button (taps are not listened to then).
		root.AddComponent<UIButton>().onClick.Add(new EventDelegate(paid, "startGameAfterHelpDayOne"));
		return root;
	}
}

// Stands in for an animation clip that ends by switching its object off (title banner, error marks).
public class HostClipEnd : MonoBehaviour
{
	public float length = 1f;
	float elapsed;

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed >= length) gameObject.SetActive(false);
	}
}
