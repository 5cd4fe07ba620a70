// The shared prefabs: the Resources "Prefab/..." popups and panels that code outside GamePlay loads, and the
// prefabs that inspector fields take in several scenes (shop panels, mission panel, upgrade panel, top bar...).
// Each is built by one function; Get(name) makes it an asset once, Build(name, parent) builds it in a scene.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Static registry of UI hierarchy builders. Each builder takes a parent Transform, or null when
/// the result is to become a prefab asset, and returns the root GameObject it creates. Get, Build
/// and the "Prefab/" registrations all go through Prepare first, so the assets a builder's
/// inspector fields point at exist before it runs.
/// </summary>
static class HostPrefabs
{
	/// <summary>
	/// Maps a prefab name to the function that builds it. "BuyContainer" is built by TopBar, and
	/// both restaurant item names share RestaurantItem, which differs only in the root object's
	/// name. A name missing here makes the builders[name] lookups in RegisterAll, Get and Build
	/// throw KeyNotFoundException.
	/// </summary>
	static readonly Dictionary<string, Func<Transform, GameObject>> builders = new Dictionary<string, Func<Transform, GameObject>>
	{
		{ "CoinPanel", CoinPanel },
		{ "GemPanel", GemPanel },
		{ "shopnew", ShopNew },
		{ "ConfirmPopup", ConfirmPopup },
		{ "ConfirmPopupGameplay", ConfirmPopupGameplay },
		{ "PopupVideo", PopupVideo },
		{ "PopUp100Coins", PopUp100Coins },
		{ "Startpacker", Startpacker },
		{ "RestorePopUp", RestorePopUp },
		{ "RatingMenuAD", RatingMenuAD },
		{ "DoneTrainingPopup", DoneTrainingPopup },
		{ "loadingPrefab", LoadingPrefab },
		{ "MyRestaurantPanel", MyRestaurantPanel },
		{ "RestaurantItem", p => RestaurantItem("RestaurantItem", p) },
		{ "RestaurantItemMyRest", p => RestaurantItem("RestaurantItemMyRest", p) },
		{ "PopupOverCoins", PopupOverCoins },
		{ "PopupOverGems", PopupOverGems },
		{ "StagePanel", StagePanel },
		{ "Mission", MissionPanel },
		{ "MissionCell", MissionCell },
		{ "MissionComplete", MissionComplete },
		{ "PowerPanel", PowerPanel },
		{ "BuyContainer", TopBar },
		{ "FoodCourt", FoodCourt },
		{ "ComeBack", ComeBack },
		{ "BackgroundMusic", BackgroundMusic },
	};

	// Prefabs whose inspector fields take other prefabs: those are made assets first.
	static readonly Dictionary<string, string[]> uses = new Dictionary<string, string[]>
	{
		{ "MyRestaurantPanel", new[] { "RestaurantItem", "RestaurantItemMyRest", "PopupOverCoins" } },
		{ "PopupOverCoins", new[] { "CoinPanel" } },
		{ "Mission", new[] { "MissionCell", "MissionComplete" } },
		{ "PowerPanel", new[] { "PopupOverCoins", "StagePanel" } },
		{ "BuyContainer", new[] { "Mission", "CoinPanel", "GemPanel" } },
		{ "FoodCourt", new[] { "Mission", "PowerPanel", "shopnew", "StagePanel" } },
	};

	// Loaded through Resources.Load("Prefab/" + name) by code outside GamePlay.
	static readonly string[] resourcePrefabs =
	{
		"CoinPanel", "GemPanel", "ConfirmPopup", "ConfirmPopupGameplay", "PopupVideo", "PopUp100Coins", "Startpacker",
		"RestorePopUp", "RatingMenuAD", "MyRestaurantPanel", "loadingPrefab", "DoneTrainingPopup",
	};

	/// <summary>
	/// Cache of the assets made by Get, keyed by prefab name, so each dependency is made at most
	/// once per RegisterAll. RegisterAll empties it, and Get rebuilds an entry whose object
	/// compares equal to null, which is how Unity reports a destroyed object.
	/// </summary>
	static readonly Dictionary<string, GameObject> assets = new Dictionary<string, GameObject>();

	/// <summary>
	/// Registers one factory for each resourcePrefabs name under "Prefab/" + name, for example
	/// "Prefab/CoinPanel". Each entry must also be a builders key, or the factory throws when it is
	/// invoked.
	/// </summary>
	public static void RegisterAll()
	{
		// Clearing first means the dependencies are made again for the newly registered prefabs
		// rather than reused from an earlier run.
		assets.Clear();
		foreach (string name in resourcePrefabs)
		{
			// n is the name this iteration's lambda captures. When EngineHost invokes that
			// factory, it prepares n's dependencies and then builds n with no parent.
			string n = name;
			EngineHost.RegisterPrefab("Prefab/" + n, () => { Prepare(n); return builders[n](null); });
		}
	}

	// The prefab asset (built once) for an inspector field.
	public static GameObject Get(string name)
	{
		// Fast path: a cached asset that Unity has not destroyed is returned unchanged.
		GameObject go;
		if (assets.TryGetValue(name, out go) && go != null) return go;
		// The dependencies go first because the builder calls Get on them itself; an asset is
		// stored only after its build finishes. Tracing Get("PowerPanel"): Prepare calls
		// Get("PopupOverCoins"), which prepares and makes CoinPanel, then PopupOverCoins; next it
		// makes StagePanel, and only then PowerPanel. The uses table must stay free of cycles,
		// because a cycle would recurse without end before anything is cached.
		Prepare(name);
		// The builder gets a null parent and runs inside EngineHost.MakePrefab; what MakePrefab
		// returns is cached and handed out.
		go = EngineHost.MakePrefab(() => builders[name](null));
		assets[name] = go;
		return go;
	}

	// The same hierarchy built straight into the scene being built, under parent.
	public static GameObject Build(string name, Transform parent)
	{
		// Nothing is cached here, so every call builds a new hierarchy under parent. The prefabs
		// it depends on are still shared assets made through Get.
		Prepare(name);
		return builders[name](parent);
	}

	/// <summary>
	/// Names with no uses entry, such as CoinPanel, need nothing made first. Names listed as
	/// dependencies are fetched one level at a time, and Get recurses through Prepare for deeper
	/// ones.
	/// </summary>
	static void Prepare(string name)
	{
		string[] deps;
		if (uses.TryGetValue(name, out deps)) foreach (string d in deps) Get(d);
	}

	// ---- small helpers ----
	static GameObject O(string name, Transform p, float x = 0, float y = 0, bool active = true, string tag = null)
	{
		// Argument order differs from HostBuild.Obj: the tag comes third there, so callers here
		// can leave it off.
		return HostBuild.Obj(name, p, tag, x, y, active);
	}

	/// <summary>
	/// A Tex with no texture path leaves mainTexture as it was created. A path with no matching
	/// resource sets mainTexture to null, since Resources.Load returns null then.
	/// </summary>
	static UITexture Tex(string name, Transform p, string texture = null, float x = 0, float y = 0, bool active = true)
	{
		UITexture t = HostBuild.Obj<UITexture>(name, p, null, x, y, active);
		if (texture != null) t.mainTexture = Resources.Load<Texture>(texture);
		return t;
	}

	// A button with a widget to aim the click at; the other scenes' buttons use it too.
	internal static UIButton Btn(string name, Transform p, MonoBehaviour target, string method, float x = 0, float y = 0, string tag = null)
	{
		// Btn receives the target and method and passes them to HostBuild.Button, which wires the
		// click. Callers that pass a null target, such as BtnNext in StagePanel, add their
		// delegates to onClick afterwards.
		UIButton b = HostBuild.Button(name, p, target, method, x, y, tag);
		// the widget the click is aimed at
		UISprite s = b.gameObject.AddComponent<UISprite>();
		// Every button shares this 80 by 40 size, whatever its visual.
		s.width = 80;
		s.height = 40;
		return b;
	}

	static AudioClip Clip(string path)
	{
		// The "as" cast yields null when nothing is loaded at path or the asset is not an
		// AudioClip.
		return Resources.Load(path, typeof(AudioClip)) as AudioClip;
	}

	/// <summary>
	/// The panel flag adds a UIPanel before T on the same root object. The returned component is
	/// how each builder reaches the root's transform and gameObject.
	/// </summary>
	static T Root<T>(string name, Transform p, bool panel = false) where T : Component
	{
		GameObject go = O(name, p);
		if (panel) go.AddComponent<UIPanel>();
		return go.AddComponent<T>();
	}

	// ---- shop ----
	// A shop dialog: one buy button per product, named after the product id, with its price and currency labels.
	static GameObject Shop(string name, Transform p, string[] products, bool coinHelp, bool gemsHelp)
	{
		// Product i's price and currency labels are added at index i of coinsInApps and currency,
		// so the lists follow the order of the products array.
		DiaLogController d = Root<DiaLogController>(name, p, true);
		Transform t = d.transform;
		for (int i = 0; i < products.Length; i++)
		{
			// Products are laid out six to a row, 120 units apart. For shopnew's ten products, i =
			// 7 gives x = -300 + 120 * 1 = -180 and y = 100 - 120 * 1 = -20, the second slot of
			// row two. Every button calls buyCoins and is named after its product id.
			UIButton b = Btn(products[i], t, d, "buyCoins", -300 + 120 * (i % 6), 100 - 120 * (i / 6));
			d.coinsInApps.Add(HostBuild.Label("Price", b.transform, "", 0, -30));
			d.currency.Add(HostBuild.Label("Currency", b.transform, "", 0, -50));
		}
		// The help notes start hidden. Only CoinPanel and shopnew set shopCoinHelp, and only
		// GemPanel sets shopGemsHelp.
		if (coinHelp) d.shopCoinHelp = O("ShopCoinHelp", t, 0, 200, false);
		if (gemsHelp) d.shopGemsHelp = O("ShopGemsHelp", t, 0, 200, false);
		d.missionHelpInfo = O("MissionHelpInfo", t, 0, 250, false);
		Btn("BtnClose", t, d, "closeDialog", 360, 250);
		return d.gameObject;
	}

	static GameObject CoinPanel(Transform p)
	{
		// Six products give exactly one row of the Shop grid.
		return Shop("CoinPanel", p, new[] { "coins2000", "coins4000", "coins10000", "coins25000", "pack1", "pack2" }, true, false);
	}

	static GameObject GemPanel(Transform p)
	{
		// Four products fill the first four slots of row one.
		return Shop("GemPanel", p, new[] { "gems20", "gems40", "gems100", "gems250" }, false, true);
	}

	static GameObject ShopNew(Transform p)
	{
		// Ten products give one full row of six and four slots in the second row, in this order.
		return Shop("shopnew", p, new[] { "gems20", "pack1", "gems40", "gems100", "gems250", "pack2", "coins2000", "coins4000", "coins10000", "coins25000" }, true, false);
	}

	static GameObject Startpacker(Transform p)
	{
		// The label assigned to price is the one shown in the starter pack dialog; the
		// "startpacker" button calls BuyStarted and the close button calls ClosedStarted.
		StartedPackController s = Root<StartedPackController>("Startpacker", p, true);
		s.price = HostBuild.Label("Price", s.transform, "", 0, -60);
		Btn("startpacker", s.transform, s, "BuyStarted", 0, -120);
		Btn("BtnClose", s.transform, s, "ClosedStarted", 300, 200);
		return s.gameObject;
	}

	static GameObject RestorePopUp(Transform p)
	{
		DiaLogController d = Root<DiaLogController>("RestorePopUp", p, true);
		// Restoring is handled by a CoinPanelManager on the same root, while closing goes to the
		// DiaLogController.
		CoinPanelManager c = d.gameObject.AddComponent<CoinPanelManager>();
		HostBuild.Label("Message", d.transform, "Restore your purchases", 0, 60);
		Btn("BtnRestore", d.transform, c, "restoreIAP", 0, -60);
		Btn("BtnClose", d.transform, d, "closeDialog", 250, 150);
		return d.gameObject;
	}

	// Not enough coins: close, or open the coin shop.
	static GameObject PopupOverCoins(Transform p)
	{
		BuyPowerController b = Root<BuyPowerController>("PopupOverCoins", p, true);
		// The tag on the root separates this popup from PopupOverGems, which is built from the
		// same component.
		b.gameObject.tag = "PopupOverCoin";
		CoinPanelManager c = b.gameObject.AddComponent<CoinPanelManager>();
		// CoinPanel is listed in uses, so Prepare has made it already and this Get returns the
		// cached asset.
		c.coinPanel = Get("CoinPanel");
		HostBuild.Label("Message", b.transform, "Not enough coins", 0, 60);
		Btn("BtnGetCoins", b.transform, c, "showCoin", 0, -60);
		Btn("BtnClose", b.transform, b, "closeDialog", 250, 150);
		return b.gameObject;
	}

	// Not enough gems: close, or open the gem shop.
	static GameObject PopupOverGems(Transform p)
	{
		BuyPowerController b = Root<BuyPowerController>("PopupOverGems", p, true);
		// Unlike PopupOverCoins, there is no CoinPanelManager here: the gem shop is opened by
		// BuyPowerController.openGemsPanel.
		b.gameObject.tag = "PopupOverGem";
		HostBuild.Label("Message", b.transform, "Not enough gems", 0, 60);
		Btn("BtnGetGems", b.transform, b, "openGemsPanel", 0, -60);
		Btn("BtnClose", b.transform, b, "closeDialog", 250, 150);
		return b.gameObject;
	}

	// ---- confirm popups ----
	static GameObject ConfirmPopup(Transform p)
	{
		// ConfirmPopupControler reads its title, price, texture and both currency icons through
		// these fields. Both icons sit at the same spot (-60, 20) and both start active.
		ConfirmPopupControler c = Root<ConfirmPopupControler>("ConfirmPopup", p, true);
		Transform t = c.transform;
		c.title = HostBuild.Label("LabelTitle", t, "", 0, 100);
		c.TitleTexture = Tex("TitleTexture", t, null, 0, 160);
		c.price = HostBuild.Label("LabelPrice", t, "", 0, 20);
		c.iconCoin = Tex("IconCoin", t, "Bigupdate/coins", -60, 20).gameObject;
		c.iconGem = Tex("IconGem", t, "Bigupdate/gem", -60, 20).gameObject;
		Btn("btnBuy", t, c, "BuyItemUpgrade", -100, -100);
		Btn("btnCancel", t, c, "closePopup", 100, -100);
		// The arrow is a hidden child that no field here refers to.
		O("ArrowUp", t, -100, -160, false);
		return c.gameObject;
	}

	static GameObject ConfirmPopupGameplay(Transform p)
	{
		// The same layout as ConfirmPopup, except the title label is named LabelName, there is no
		// arrow, and the coin icon starts hidden while the gem icon stays visible.
		ConfirmPopupControler c = Root<ConfirmPopupControler>("ConfirmPopupGameplay", p, true);
		Transform t = c.transform;
		c.title = HostBuild.Label("LabelName", t, "", 0, 100);
		c.price = HostBuild.Label("LabelPrice", t, "", 0, 20);
		c.TitleTexture = Tex("TitleTexture", t, null, 0, 160);
		c.iconCoin = Tex("IconCoin", t, "Bigupdate/coins", -60, 20, false).gameObject;
		c.iconGem = Tex("IconGem", t, "Bigupdate/gem", -60, 20).gameObject;
		// btnBuy gets no target or method here, so this builder adds no buy click handler to it.
		Btn("btnBuy", t, null, null, -100, -100);
		Btn("btnCancel", t, c, "closePopup", 100, -100);
		return c.gameObject;
	}

	// ---- rewarded video and reward popups ----
	// Child order matters: GamePublic.showDontMissOutPopUp reads children 4 (label), 7 and 8.
	static GameObject PopupVideo(Transform p)
	{
		// Counting children from zero in the order they are created below: Background 0, Title 1,
		// BtnYes 2, BtnNo 3, LabelReward 4, IconCoin 5, IconGem 6, GemInfo 7, CoinInfo 8. Adding,
		// removing or reordering a child before CoinInfo shifts the indexes that code reads.
		AdsviewVideo a = Root<AdsviewVideo>("PopupVideo", p, true);
		Transform t = a.transform;
		Tex("Background", t);
		HostBuild.Label("Title", t, "Watch a video", 0, 150);
		Btn("BtnYes", t, a, "YesConfimPopup", -100, -120);
		Btn("BtnNo", t, a, "NoConfimPopup", 100, -120);
		HostBuild.Label("LabelReward", t, " 1 ", 0, 40);
		Tex("IconCoin", t, "Bigupdate/coins", -60, 40);
		Tex("IconGem", t, "Bigupdate/gem", -60, 40);
		// GemInfo starts visible and CoinInfo hidden.
		O("GemInfo", t, 0, 0);
		O("CoinInfo", t, 0, 0, false);
		return a.gameObject;
	}

	static GameObject PopUp100Coins(Transform p)
	{
		// PopUpCoinGemFree toggles the coin and gem icons and the x1 label through these fields.
		// The collect button is stored as a GameObject, and collectGems is the clip the component
		// holds.
		PopUpCoinGemFree f = Root<PopUpCoinGemFree>("PopUp100Coins", p, true);
		Transform t = f.transform;
		f.lbl = HostBuild.Label("Label", t, "", 0, 40).gameObject;
		f.coins = Tex("IconCoins", t, "Bigupdate/coins", -60, 40).gameObject;
		f.gem = Tex("IconGem", t, "Bigupdate/gem", -60, 40).gameObject;
		f.x1 = HostBuild.Label("x1", t, "x1", 40, 40).gameObject;
		// x1 is created and then hidden.
		f.x1.SetActive(false);
		f.button = Btn("BtnCollect", t, f, "Collect", 0, -100).gameObject;
		f.collectGems = Clip("Sound/collect_gems");
		Btn("BtnClose", t, f, "Closed", 250, 150);
		return f.gameObject;
	}

	static GameObject RatingMenuAD(Transform p)
	{
		DiaLogController d = Root<DiaLogController>("RatingMenuAD", p, true);
		HostBuild.Label("Message", d.transform, "Enjoying the game? Rate us!", 0, 60);
		// The only control is a close button below the message.
		Btn("BtnClose", d.transform, d, "closeDialog", 0, -80);
		return d.gameObject;
	}

	static GameObject DoneTrainingPopup(Transform p)
	{
		DiaLogController d = Root<DiaLogController>("DoneTrainingPopup", p, true);
		// The coin label is not stored in any field.
		HostBuild.Label("LableCoins", d.transform, "", 0, 40);
		// Its one button calls closeDialogNewUnlockFood instead of closeDialog.
		Btn("BtnOk", d.transform, d, "closeDialogNewUnlockFood", 0, -80);
		return d.gameObject;
	}

	static GameObject LoadingPrefab(Transform p)
	{
		// With panel left false, the single UIPanel is the one Root adds as T.
		UIPanel u = Root<UIPanel>("loadingPrefab", p);
		HostBuild.Label("Label", u.transform, "Loading...");
		return u.gameObject;
	}

	// The day's panel: its play button starts the current day (GamePlay, or Washing on day 5).
	static GameObject StagePanel(Transform p)
	{
		// RestartItemManager is on the panel's root, and BtnPlay calls its restartGamePlay.
		RestartItemManager r = Root<RestartItemManager>("StagePanel", p, true);
		HostBuild.Label("Title", r.transform, "STAGE", 0, 150);
		Btn("BtnPlay", r.transform, r, "restartGamePlay", 0, -100);
		// the next day: GamePublic.nextDay (Washing on day 5, the world map after day 9)
		Btn("BtnNext", r.transform, null, null, 150, -100).onClick.Add(new EventDelegate(GamePublic.nextDay));
		return r.gameObject;
	}

	// ---- missions ----
	static GameObject MissionPanel(Transform p)
	{
		// Mission and a DiaLogController share the root object. Rows are made from
		// missionCellPrefab under stageGrid, which stacks them 60 units apart.
		Mission m = Root<Mission>("Mission", p, true);
		Transform t = m.transform;
		GameObject view = O("Scroll View", t, 0, 150);
		UIGrid grid = HostBuild.Obj<UIGrid>("Grid", view.transform);
		grid.arrangement = UIGrid.Arrangement.Vertical;
		grid.cellHeight = 60;
		m.stageGrid = grid.gameObject;
		m.scrollbar = HostBuild.Obj<UIScrollBar>("ScrollBar", t, null, 500, 0).gameObject;
		m.totalMissionDone = HostBuild.Label("TotalMissionDone", t, "", 0, 300);
		// Both row and completion prefabs come from the cache, since Prepare made them through the
		// uses entry for "Mission".
		m.missionCellPrefab = Get("MissionCell");
		m.missionComplete = Get("MissionComplete");
		// The dialog part: its help note shows during the tutorial, and closing it resumes play and steps day two's help.
		DiaLogController d = m.gameObject.AddComponent<DiaLogController>();
		d.missionHelpInfo = O("MissionHelpInfo", t, 0, 250);
		// The button's click list holds the closeMission handler set up by Btn and then the
		// dialog's closeDialog, appended here.
		Btn("BtnClose", t, m, "closeMission", 560, 300).onClick.Add(new EventDelegate(d, "closeDialog"));
		return m.gameObject;
	}

	// One row of the mission list; Mission renames it to the mission id.
	static GameObject MissionCell(Transform p)
	{
		// The children's names are the lookup keys for whatever fills the row. The slider and
		// labels start empty, completeIcon is hidden, and CollectBtn is hidden and has no handler.
		GameObject c = O("MissionCell", p);
		Transform t = c.transform;
		HostBuild.Label("name", t, "", -400, 0);
		HostBuild.Label("Description", t, "", -250, 0);
		HostBuild.Obj<UISlider>("ProgessMission", t, null, -50, 0);
		HostBuild.Label("Ration", t, "", 50, 0);
		HostBuild.Label("NumberCoin", t, "", 150, 0);
		Tex("CoinIcon", t, null, 200, 0);
		Tex("completeIcon", t, null, 300, 0, false);
		UIButton b = Btn("CollectBtn", t, null, null, 400, 0);
		b.gameObject.SetActive(false);
		return c;
	}

	static GameObject MissionComplete(Transform p)
	{
		// Collecting calls closeDialogMissionCollect. The coin texture is created with no texture,
		// and the reward label starts empty.
		DiaLogController d = Root<DiaLogController>("MissionComplete", p, true);
		Tex("coins", d.transform, null, -40, 40);
		HostBuild.Label("reward", d.transform, "", 40, 40);
		Btn("Collect", d.transform, d, "closeDialogMissionCollect", 0, -80);
		return d.gameObject;
	}

	// ---- top bar: coins, gems, XP, missions ready; the shop and mission buttons ----
	static GameObject TopBar(Transform p)
	{
		// The bar sits 320 units up, tagged "BuyContainer". BuyContainerManager, CoinPanelManager
		// and GemsPanelManager share this one object, and the buttons below are split among them.
		GameObject bar = O("BuyContainer", p, 0, 320, true, "BuyContainer");
		Transform t = bar.transform;
		BuyContainerManager m = bar.AddComponent<BuyContainerManager>();
		CoinPanelManager coins = bar.AddComponent<CoinPanelManager>();
		GemsPanelManager gems = bar.AddComponent<GemsPanelManager>();
		m.coinsLabel = HostBuild.Label("CoinsLabel", t, "0", -400, 0);
		m.gemsLabel = HostBuild.Label("GemsLabel", t, "0", -150, 0);
		m.xpLevel = HostBuild.Label("XpLevel", t, "1", 100, 0);
		m.xpPoints = HostBuild.Label("XpPoints", t, "", 200, 0);
		m.processbar = HostBuild.Obj<UISlider>("XpBar", t, null, 200, -20).gameObject;
		// The mission counter label is a child of the badge, so it moves and animates with
		// MissionDoneAnimation.
		m.bgMission = HostBuild.Obj<MissionDoneAnimation>("MissionBadge", t, null, 450, 0);
		m.missionDone = HostBuild.Label("MissionDone", m.bgMission.transform, "0", 0, 0);
		m.tick = Btn("tick", t, m, "clickTick", 500, 0).gameObject;
		m.mission = Get("Mission");
		coins.coinPanel = Get("CoinPanel");
		// mission and mission5 receive the same cached asset, because Get returns one object per
		// name.
		coins.mission5 = Get("Mission");
		gems.gemPanel = Get("GemPanel");
		Btn("BtnAddCoins", t, coins, "showCoin", -300, 0);
		Btn("BtnAddGems", t, gems, "showGems", -50, 0);
		// The mission button goes through CoinPanelManager.showMission rather than
		// BuyContainerManager.
		Btn("BtnMission", t, coins, "showMission", 580, 0);
		return bar;
	}

	// ---- upgrades: food, drink and restaurant-perk tabs ----
	static GameObject UpgradeTab(string name, Transform p, PowerManager pm, string[] items)
	{
		// The left side holds the selected ingredient's details and costs. The right side holds a
		// vertical grid with one button per item, and a purchase button sits under the tab.
		GameObject tab = O(name, p);
		Transform left = O("LeftBackground", tab.transform, -300, 0).transform;
		HostBuild.Label("TextIngredient", left, "", 0, 150);
		Tex("IconIngredient", left, null, 0, 80);
		Tex("coinIcon", left, "Bigupdate/coins", -60, 0);
		HostBuild.Label("coinPrice", left, "", 0, 0);
		Tex("gemIcon", left, "Bigupdate/gem", -60, -40);
		HostBuild.Label("gemPrice", left, "", 0, -40);
		HostBuild.Label("CurrentCost", left, "", -60, -100);
		HostBuild.Label("upgradeCost", left, "", 60, -100);
		Transform right = O("RightBackground", tab.transform, 150, 0).transform;
		Transform view = O("Scroll View", right, 0, 200).transform;
		UIGrid grid = HostBuild.Obj<UIGrid>("Grid", view);
		grid.arrangement = UIGrid.Arrangement.Vertical;
		grid.cellHeight = 60;
		for (int i = 0; i < items.Length; i++)
		{
			// the grid button's name is its 1-based index, its tag the ingredient
			UIButton b = Btn((i + 1).ToString(), grid.transform, pm, "clickIngredient", 0, -60 * i, items[i]);
			b.gameObject.AddComponent<UITexture>().mainTexture = Resources.Load<Texture>("Bigupdate/box-on");
			// Pointing tweenTarget at the button's own object makes the click tween act on the box
			// texture added above.
			b.tweenTarget = b.gameObject;
			HostBuild.Label("Name", b.transform, items[i], 60, 0);
			Transform pips = O("GameObject", b.transform, 150, 0).transform;
			// Four level pips per item sit at x = 30, 60, 90 and 120 inside "GameObject". Each is
			// named by its level and has a hidden "On" child, its updateOn.
			for (int lv = 1; lv <= 4; lv++)
			{
				upgradeManager u = HostBuild.Obj<upgradeManager>(lv.ToString(), pips, null, 30 * lv, 0);
				u.updateOn = O("On", u.transform, 0, 0, false);
			}
		}
		Btn("purchaseButton", tab.transform, pm, "clickUpgradeButton", -300, -200);
		return tab;
	}

	static GameObject TabButton(string name, Transform p, PowerManager pm, string method, float x)
	{
		UIButton b = Btn(name, p, pm, method, x, 280);
		// Each tab starts in its unselected look, with bg_select hidden and bg_nomal shown.
		O("bg_select", b.transform, 0, 0, false);
		O("bg_nomal", b.transform);
		return b.gameObject;
	}

	static GameObject PowerPanel(Transform p)
	{
		PowerManager pm = Root<PowerManager>("PowerPanel", p, true);
		Transform t = pm.transform;
		pm.namePowerUp = "RESTAURANT UPGRADE";
		// The food and drink tabs list their items in the order the two GamePublic lists return
		// them. Only the food tab starts visible.
		pm.foodTab = UpgradeTab("tabFood", t, pm, GamePublic.bakeryFormula2().ToArray());
		pm.drinkTab = UpgradeTab("tabDrink", t, pm, GamePublic.getDrinkAll().ToArray());
		pm.drinkTab.SetActive(false);
		// The path must match the object names UpgradeTab creates. If any of them is renamed, Find
		// returns null and the GetComponent call throws.
		pm.gridItem = pm.foodTab.transform.Find("RightBackground/Scroll View/Grid").GetComponent<UIGrid>();

		GameObject rest = O("tabMyRest", t, 0, 0, false);
		pm.myRestTab = rest;
		// The four perk buttons, named "1" to "4", are at x = -300, -150, 0 and 150, and each
		// calls selectItem.
		for (int i = 1; i <= 4; i++) Btn(i.ToString(), rest.transform, pm, "selectItem", -300 + 150 * (i - 1), 100);
		pm.desLbl = HostBuild.Label("desLbl", rest.transform, "", 0, 0);
		pm.priceLbl = HostBuild.Label("priceLbl", rest.transform, "", 0, -60);
		pm.iconCoins = Tex("iconCoins", rest.transform, "Bigupdate/coins", -60, -60).gameObject;
		pm.iconGems = Tex("iconGems", rest.transform, "Bigupdate/gem", -60, -60).gameObject;
		pm.buyOn = Resources.Load<Texture>("Bigupdate/buy-on");
		pm.buyOff = Resources.Load<Texture>("Bigupdate/buy-off");
		UIButton buy = Btn("BtnPurchase", rest.transform, pm, "onPurchaseItemSelect", 0, -150);
		pm.btnPurchase = buy.gameObject.AddComponent<UITexture>();
		// The purchase button shows the buyOff texture until PowerManager changes it.
		pm.btnPurchase.mainTexture = pm.buyOff;

		pm.btnFood = TabButton("btnFood", t, pm, "showFoodTab", -300);
		pm.btnDrink = TabButton("btnDrink", t, pm, "showDrinkTab", -100);
		pm.btnMyRest = TabButton("btnMyRest", t, pm, "showMyRestTab", 100);

		Transform guides = O("Guides", t).transform;
		// All four kitchen guide steps start hidden under "Guides". Steps two and three carry
		// buttons that call the next step's method.
		pm.kitchenGuideOne = O("KitchenGuideOne", guides, 0, 0, false);
		pm.kitchenGuideOne2 = O("KitchenGuideOne2", guides, 0, 0, false);
		pm.kitchenGuideTwo = O("KitchenGuideTwo", guides, 0, 0, false);
		Btn("BtnNext", pm.kitchenGuideTwo.transform, pm, "showThreeGuide", 0, -250);
		pm.kitchenGuideThree = O("KitchenGuideThree", guides, 0, 0, false);
		Btn("BtnGotIt", pm.kitchenGuideThree.transform, pm, "showFourGuide", 0, -250);

		// Both assets were made by Prepare through the uses entry for "PowerPanel".
		pm.popupOverCoinsPrefab = Get("PopupOverCoins");
		pm.stagePanel = Get("StagePanel");
		Btn("BtnClose", t, pm, "closePanel", 560, 300);
		Btn("BtnPlay", t, pm, "playButton", 450, -300);
		return pm.gameObject;
	}

	// ---- My Restaurant decor ----
	static GameObject RestaurantItem(string name, Transform p)
	{
		// The "RestaurantItem" tag is set for both names this builder serves. The UISprite is
		// sized to the 100 by 100 item as the button's click area.
		GameObject go = O(name, p, 0, 0, true, "RestaurantItem");
		go.AddComponent<MyRestaurantItems>();
		go.AddComponent<UIButton>();
		UISprite s = go.AddComponent<UISprite>();
		s.width = 100;
		s.height = 100;
		Tex("Item", go.transform);
		// The price label is nested under a "Price" object instead of sitting directly on the
		// item.
		GameObject price = O("Price", go.transform, 0, -40);
		HostBuild.Label("Label", price.transform, "", 0, 0);
		return go;
	}

	static GameObject MyRestaurantPanel(Transform p)
	{
		MyRestaurantPanelController m = Root<MyRestaurantPanelController>("MyRestaurantPanel", p, true);
		Transform t = m.transform;
		// The panel starts with its resource folder and category fields set to these values.
		m.resourceFolderName = "MyRestaurant";
		m.catolory = "TABLE";
		m.restaurantItem = Tex("RestaurantItem", t, null, -350, 100);
		m.labelItem = HostBuild.Label("LabelItem", t, "", -350, 250);
		m.textPurchase = HostBuild.Label("TextPurchase", t, "", -350, -50).gameObject;
		m.priceItem = O("PriceItem", t, -350, -100);
		HostBuild.Label("Label", m.priceItem.transform, "");
		m.purchaseButton = Btn("purchaseButton", t, m, "OnPurchaseItemSelect", -350, -180).gameObject;
		// Yes and no buttons live under the hidden ConfimPurchase object, so they appear only when
		// it is shown.
		m.confimPurchase = O("ConfimPurchase", t, 0, 0, false);
		Btn("yesButton", m.confimPurchase.transform, m, "YesConfimPurchase", -100, -50);
		Btn("noButton", m.confimPurchase.transform, m, "NoConfimPurchase", 100, -50);
		// shown by Start only when the panel opens under a game-over panel
		m.playButton = Btn("BtnPlay", t, m, "onClickPlayButton", 450, -300).gameObject;
		m.playButton.SetActive(false);
		Btn("BtnClose", t, m, "toggleDialog", 560, 300);

		Transform view = O("Scroll View", t, 0, 150).transform;
		m.gridItem = HostBuild.Obj<UIGrid>("Grid", view);
		// Items wrap five to a line in 120 by 130 cells.
		m.gridItem.maxPerLine = 5;
		m.gridItem.cellWidth = 120;
		m.gridItem.cellHeight = 130;

		string[] categories = { "Table", "SmallTable", "Plate", "SmallBowl", "LargerBowl" };
		Transform tabs = O("Categories", t, -100, 300).transform;
		for (int i = 0; i < categories.Length; i++)
		{
			// The tabs are 130 units apart inside "Categories" at x = -100: Table at -100 and
			// LargerBowl at -100 + 520 = 420 in panel space. Each is tagged "CatoloryButton".
			GameObject tab = O(categories[i] + "Button", tabs, 130 * i, 0, true, "CatoloryButton");
			CatoloryButtonManager c = tab.AddComponent<CatoloryButtonManager>();
			c.mrpc = m;
			c.nomal = Tex("bg_nomal", tab.transform);
			c.select = Tex("bg_select", tab.transform, null, 0, 0, false);
			UIButton b = tab.AddComponent<UIButton>();
			// Tabs are wired by hand, not through Btn, because the click goes to the tab's own
			// CatoloryButtonManager.onSelect. The sprite added next is its 120 by 40 click area.
			b.onClick.Add(new EventDelegate(c, "onSelect"));
			UISprite s = tab.AddComponent<UISprite>();
			s.width = 120;
			s.height = 40;
		}

		// All three come from the cache, made by Prepare through the uses entry for
		// "MyRestaurantPanel".
		m.restaurantItemPowerPrefab = Get("RestaurantItem");
		m.restaurantItemMyRestPrefab = Get("RestaurantItemMyRest");
		m.popupOverCoinsPrefab = Get("PopupOverCoins");
		m.coinPurchaseUpgrade = Clip("Sound/coin_purchase_upgrade");
		m.soundClick = Clip("Sound/click");
		return m.gameObject;
	}

	// ---- world map pieces ----
	// The food court: progress of the upgrades, the upgrade tabs, missions, shop and play.
	static GameObject FoodCourt(Transform p)
	{
		// Root is called without the panel flag, so this root gets no UIPanel of its own.
		FoodCourtController f = Root<FoodCourtController>("FoodCourt", p);
		Transform t = f.transform;
		f.goalObj = O("Goal", t, 0, 200);
		f.lblMoneyEarn = HostBuild.Label("LblMoneyEarn", t, "", 300, 200);
		// The three upgrade buttons all call openShopPanel and differ by their tags: FoodUpgrade,
		// DrinkUpgrade and KitchenUpgrade.
		Btn("FoodUpgrade", t, f, "openShopPanel", -300, 50, "FoodUpgrade");
		f.lblProgressFood = HostBuild.Label("LblProgressFood", t, "", -300, 0);
		Btn("DrinkUpgrade", t, f, "openShopPanel", 0, 50, "DrinkUpgrade");
		f.lblProgressDrink = HostBuild.Label("LblProgressDrink", t, "", 0, 0);
		Btn("KitchenUpgrade", t, f, "openShopPanel", 300, 50, "KitchenUpgrade");
		f.lblProgressKichen = HostBuild.Label("LblProgressKitchen", t, "", 300, 0);
		// Each locker is placed at the same position as the button or earnings label it covers,
		// and all four start visible.
		f.lockerFood = O("LockerFood", t, -300, 50);
		f.lockerDrink = O("LockerDrink", t, 0, 50);
		f.lockerKitchen = O("LockerKitchen", t, 300, 50);
		f.lockerEarn = O("LockerEarn", t, 300, 200);
		Btn("BtnPlay", t, f, "playButton", 0, -200);
		Btn("BtnMission", t, f, "openMission", -300, -200);
		Btn("BtnShop", t, f, "Shopnew", 300, -200);
		Btn("BtnClose", t, f, "closeButton", 560, 250);
		f.nextBtn = Btn("nextBtn", t, f, "clickNextHelpButton", 0, -100).gameObject;
		f.nextBtn.SetActive(false);
		// The PrevenClick objects start hidden and sit over the drink, kitchen, play and close
		// buttons at those buttons' positions.
		f.prevenClickDrink = O("PrevenClickDrink", t, 0, 50, false);
		f.prevenClickKitchen = O("PrevenClickKitchen", t, 300, 50, false);
		f.prevenClickPlay = O("PrevenClickPlay", t, 0, -200, false);
		f.prevenClickCancel = O("PrevenClickCancel", t, 560, 250, false);
		// The first guide starts visible and the second hidden.
		f.FoodCourtGuideOne = O("FoodCourtGuideOne", t);
		f.FoodCourtGuideTwo = O("FoodCourtGuideTwo", t, 0, 0, false);
		f.blurBackGround = O("BlurBackGround", t, 0, 0, false);
		// These four prefabs are the uses entries for "FoodCourt", already made by Prepare.
		f.missionPrefab = Get("Mission");
		f.powerPanelPrefab = Get("PowerPanel");
		f.shopnewPrefab = Get("shopnew");
		f.stagePanel = Get("StagePanel");
		return f.gameObject;
	}

	// The daily come-back bonus: seven day cells (names end in the day digit) and the close button.
	static GameObject ComeBack(Transform p)
	{
		ComeBackController c = Root<ComeBackController>("ComeBack", p, true);
		for (int day = 1; day <= 7; day++)
		{
			// Cells are 150 units apart, from x = -450 for Day1 to -450 + 150 * 6 = 450 for Day7.
			// Each is tagged "CellComeBack".
			GameObject cell = O("Day" + day, c.transform, -450 + 150 * (day - 1), 0, true, "CellComeBack");
			cell.AddComponent<UITexture>();
			CellCBManager m = cell.AddComponent<CellCBManager>();
			m.daylabel = HostBuild.Label("DayLabel", cell.transform, "", 0, 50);
			m.daygems = HostBuild.Label("DayGems", cell.transform, "", 0, -50);
			m.typeTexture = Tex("TypeTexture", cell.transform);
			m.lockTexture = O("Lock", cell.transform);
			// Every cell starts with its lock shown and its tomorrow marker hidden.
			m.tomorrowTexture = O("Tomorrow", cell.transform, 0, 0, false);
		}
		Btn("BtnClose", c.transform, c, "closeDialog", 0, -200);
		return c.gameObject;
	}

	// The scene's music (tagged for AdsviewVideo) and its on/off button "musicButton" under parent.
	static GameObject BackgroundMusic(Transform p)
	{
		// The "backgroundMusic" tag is on the object holding the AudioSource.
		GameObject go = O("BackgroundMusic", p, 0, 0, true, "backgroundMusic");
		AudioSource a = go.AddComponent<AudioSource>();
		a.clip = Clip("Sound/background");
		BackgroundMusicManager m = go.AddComponent<BackgroundMusicManager>();
		m.audioSouce = a;
		// The music button is a child of the music object, at (580, -320) from it. Its SoundOn
		// child starts shown and SoundOff hidden.
		m.musicButtonSprite = Btn("musicButton", go.transform, m, "toggleMusicStage", 580, -320);
		m.SoundOn = O("SoundOn", m.musicButtonSprite.transform);
		m.SoundOff = O("SoundOff", m.musicButtonSprite.transform, 0, 0, false);
		return go;
	}
}
