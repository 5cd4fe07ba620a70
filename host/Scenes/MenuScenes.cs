// Scenes 1 "Menu", 2 "WorldScene", 5 "ChooseCharacter" and 6 "Profile": their objects, by the names, paths, tags
// and inspector fields the game's code reads; and 7 "Examples", the plug-in examples that no scene of the game holds.
using System.Collections.Generic;
using UnityEngine;

static class MenuScenes
{
	// The music of the scene with its on/off button, and the mute button (GameAudio).
	static void Music(Transform panel)
	{
		HostPrefabs.Build("BackgroundMusic", panel);
		GameAudio mute = HostBuild.Obj<GameAudio>("MuteButton", panel, null, 500, -320);
		mute.trigger = GameAudio.Trigger.OnClick;
		mute.gameObject.AddComponent<UISprite>();
	}

	// Menu: fetches the rating configuration, then goes to WorldScene, GamePlay or the stage panel.
	public static void BuildMenu()
	{
		Transform panel = HostBuild.UIRoot();
		RattingDownloadObject r = HostBuild.Obj<RattingDownloadObject>("RattingDownloadObject");
		r.stagePanel = HostPrefabs.Get("StagePanel");
		Music(panel);
	}

	public static void BuildWorldScene()
	{
		Transform panel = HostBuild.UIRoot();

		// The shop tutorial pointers: coin shop, gem shop, then the starter pack.
		WorldSceneController w = HostBuild.Obj<WorldSceneController>("WorldSceneController");
		Transform tutorials = HostBuild.Obj("Tutorials", panel).transform;
		w.shopTutorial1 = HostBuild.Obj("ShopTutorial1", tutorials, null, -300, 250, false);
		w.shopTutorial2 = HostBuild.Obj("ShopTutorial2", tutorials, null, -50, 250, false);
		w.worldTutorial5 = HostBuild.Obj("WorldTutorial5", tutorials, null, 400, 200, false);

		// The cities of the map (city "1" is always open).
		Transform cities = HostBuild.Obj("Cities", panel, null, 0, 100).transform;
		for (int i = 1; i <= 7; i++)
		{
			CityItemManager c = HostPrefabs.Btn("City" + i, cities, w, "selectCity", -450 + 150 * (i - 1), 0).gameObject.AddComponent<CityItemManager>();
			c.cityID = i.ToString();
			c.isAvaiableCity = i == 1;
		}

		HostPrefabs.Build("FoodCourt", panel);

		// My Restaurant: the decor panel waits closed; its button opens it.
		GameObject rest = HostPrefabs.Build("MyRestaurantPanel", panel);
		MyRestaurantPanelController mrpc = rest.GetComponent<MyRestaurantPanelController>();
		mrpc.sceneCtrller = w;
		rest.SetActive(false);
		HostPrefabs.Btn("MyRestaurantButton", panel, mrpc, "toggleDialog", -560, -250);

		// The starter-pack offer with its countdown.
		ClockStartPacker clock = HostBuild.Obj<ClockStartPacker>("StartPack", panel, null, 400, 200);
		clock.clock = HostBuild.Label("Clock", clock.transform, "", 0, -40).gameObject;
		clock.Slider = HostBuild.Obj<UISlider>("Slider", clock.transform, null, 0, -60).gameObject;
		clock.objectStartPack = clock.gameObject;
		HostPrefabs.Btn("BtnStartPack", clock.transform, clock, "startPacker1", 0, 0);

		HostPrefabs.Build("BuyContainer", panel);
		HostPrefabs.Build("ComeBack", panel);
		Music(panel);

		SoundManager sounds = HostBuild.Obj<SoundManager>("SoundManager");
		foreach (string clip in new[] { "click", "coin_purchase_upgrade", "collect_gems" })
			sounds.clips.Add(Resources.Load("Sound/" + clip, typeof(AudioClip)) as AudioClip);
	}

	// Examples: NGUI's equipment example and the camera and display helpers, under their own UI root.
	public static void BuildExamples()
	{
		Transform panel = HostBuild.UIRoot();
		Equipment(panel);
		DisplayHelpers(panel, panel.parent.GetComponent<Camera>());
	}

	// The camera and display helpers: a viewport camera between two markers, an object put at the screen's
	// top-right, a renderer's layer and order, and a customer's expression bubble.
	static void DisplayHelpers(Transform panel, Camera uiCamera)
	{
		Transform topLeft = HostBuild.Obj("ViewportTopLeft", panel, null, -320, 180).transform;
		Transform bottomRight = HostBuild.Obj("ViewportBottomRight", panel, null, 320, -180).transform;
		GameObject vc = HostBuild.Obj("ViewportCamera");
		vc.AddComponent<Camera>();
		UIViewport v = vc.AddComponent<UIViewport>();
		v.sourceCamera = uiCamera;
		v.topLeft = topLeft;
		v.bottomRight = bottomRight;
		v.fullSize = 1f;

		GameObject cc = HostBuild.Obj("CornerCamera");
		cc.AddComponent<Camera>();
		NewBehaviourScript n = cc.AddComponent<NewBehaviourScript>();
		n.obj = HostBuild.Obj("CornerMarker");

		GameObject layer = HostBuild.Obj("RenderLayer");
		layer.AddComponent<Renderer>();
		SetRenderingLayer s = layer.AddComponent<SetRenderingLayer>();
		s.sortingLayer = "Foreground";
		s.sortingOrder = 5;

		UISprite bubble = HostBuild.Obj<UISprite>("Expression", panel, null, 0, -100);
		bubble.gameObject.AddComponent<CharExpressionsAnimation>().gamePlay = bubble;
	}

	public static void BuildChooseCharacter()
	{
		Transform panel = HostBuild.UIRoot();
		ChooseCharacter c = HostBuild.Obj<ChooseCharacter>("ChooseCharacter", panel);
		c.characterSelect = 1;
		c.blurBackground = HostBuild.Obj("BlurBackground", c.transform, null, 0, 0, false);
		GameObject[] cards = new GameObject[2];
		string[] names = { "Girl", "Boy" };
		for (int i = 0; i < 2; i++)
		{
			UIButton card = HostPrefabs.Btn(names[i], c.transform, c, "toggleCharacter", -200 + 400 * i, 0);
			HostBuild.Obj<UISprite>("Background", card.transform);
			cards[i] = card.gameObject;
		}
		c.character1 = cards[0];
		c.character2 = cards[1];
		c.select1 = HostBuild.Obj("Select", cards[0].transform, null, 0, -150, false);
		c.select2 = HostBuild.Obj("Select", cards[1].transform, null, 0, -150, false);
		c.message1 = HostBuild.Label("Message", cards[0].transform, "Hi!", 0, 150).gameObject;
		c.message2 = HostBuild.Label("Message", cards[1].transform, "Hi!", 0, 150).gameObject;
		c.message1.SetActive(false);
		c.message2.SetActive(false);
		HostPrefabs.Btn("BtnPlay", c.transform, c, "goToGamePlay", 0, -280);
		HostPrefabs.Btn("BtnBack", c.transform, c, "backToPrevScene", -560, 300);
		Music(panel);
	}

	public static void BuildProfile()
	{
		Transform panel = HostBuild.UIRoot();
		ProfileController pc = HostBuild.Obj<ProfileController>("ProfileController", panel);
		pc.profiles = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			// the button's name ends in the slot number (1 to 3)
			UIButton slot = HostPrefabs.Btn("Profile" + (i + 1), pc.transform, pc, "selectProfile", -400 + 400 * i, 0);
			HostBuild.Label("GoldLabel", slot.transform, "", 0, 90);
			HostBuild.Label("GemsLabel", slot.transform, "", 0, 60);
			HostBuild.Label("StarLabel", slot.transform, "", 0, 30);
			HostBuild.Label("ChapterLabel", slot.transform, "", 0, -30);
			pc.profiles[i] = slot.gameObject;
		}
		HostPrefabs.Btn("BtnBack", pc.transform, pc, "backToMenu", -560, 300);

		ResetMenuController reset = HostBuild.Obj<ResetMenuController>("ResetMenu", panel, null, 0, -250);
		HostPrefabs.Btn("BtnReset", reset.transform, reset, "resetGame", -100, 0);
		HostPrefabs.Btn("BtnClose", reset.transform, reset, "closeDialog", 100, 0);

		Music(panel);
	}

	// NGUI's equipment example: an item database, the worn items, a random-equip button and two slots.
	static void Equipment(Transform panel)
	{
		GameObject eq = HostBuild.Obj("Equipment", panel, null, 0, 250);
		InvDatabase db = eq.AddComponent<InvDatabase>();
		db.items = new List<InvBaseItem>
		{
			new InvBaseItem { id16 = 0, name = "Sword", slot = InvBaseItem.Slot.Weapon, minItemLevel = 1, maxItemLevel = 10 },
			new InvBaseItem { id16 = 1, name = "Shield", slot = InvBaseItem.Slot.Shield, minItemLevel = 1, maxItemLevel = 10 },
			new InvBaseItem { id16 = 2, name = "Axe", slot = InvBaseItem.Slot.Weapon, minItemLevel = 5, maxItemLevel = 20 },
			new InvBaseItem { id16 = 3, name = "Buckler", slot = InvBaseItem.Slot.Shield, minItemLevel = 5, maxItemLevel = 20 },
		};
		InvEquipment inv = eq.AddComponent<InvEquipment>();
		eq.AddComponent<EquipItems>().itemIDs = new[] { 0, 1, 9 }; // 9 is in no database: a warning

		EquipRandomItem random = HostBuild.Obj<EquipRandomItem>("EquipRandom", eq.transform, null, -200, 0);
		random.gameObject.AddComponent<UISprite>();
		random.equipment = inv;
		string[] slots = { "WeaponSlot", "ShieldSlot" };
		InvBaseItem.Slot[] kinds = { InvBaseItem.Slot.Weapon, InvBaseItem.Slot.Shield };
		for (int i = 0; i < 2; i++)
		{
			UIEquipmentSlot s = HostBuild.Obj<UIEquipmentSlot>(slots[i], eq.transform, null, 100 + 200 * i, 0);
			s.gameObject.AddComponent<UISprite>();
			s.equipment = inv;
			s.slot = kinds[i];
			s.label = HostBuild.Label("Label", s.transform, "");
		}
	}
}
