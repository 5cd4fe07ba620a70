// The "Washing" scene (build index 4), built in code as WashingController finds it: the pile of dirty dishes,
// the sink with its tap, the finished area with its three stacks, the help pages, the labels, and the prefabs the
// controller instantiates (dishes, brush, pause menu, results and failure panels, day-6 congratulations).
//
// Layout (Panel = "UI Root/Camera/Panel", world = screen - (640, 360)); the drop zones do not overlap:
//   pile (drag a dirty dish from here)   Panel/Pile      (-360, -155)  240x260  -> screen x 160..400, y 75..335
//   sink (drop the dirty dish here)      Panel/Sink      (0, -230); its basin Panel/Sink/Basin at (0, -155) 360x260
//                                        -> screen x 460..820, y 75..335; the dish sits at the basin's centre
//                                        (so dragging from "Panel/Sink" starts on the dish), Panel/Sink/Drain at
//                                        (-140, -230): drag Drain -> Sink to scrub (215 px >= totalWashDistance 100)
//   finished area (drop the clean dish)  Panel/Finished  (360, -155)  260x260  -> screen x 870..1130, y 75..335;
//                                        stacks Panel/Finished/DiaContainer|BattoContainer|BatnhoContainer
//   tap                                  Panel/WaterOff, Panel/WaterOn (0, 20), above the basin
//   help pages                           Panel/Help1|Help2|Help3, each with a "Next" button (nextHelp)
//   labels                               Panel/TimeLabel, Panel/CounterLabel, Panel/QuestLabel
//   pause button                         Panel/PauseButton (showPauseMenu)
//   dragged objects                      Panel/PanelSelect
// A pan is recognized at its first move (a sixth of a host drag, 60 px here), so the dishes are at least 160 wide:
// the clean dish in the sink is still under the finger there.
using UnityEngine;

static class WashingScene
{
	public static void RegisterPrefabs()
	{
		// WashingController.showTitleAnimation loads the "Day" banner from Resources (GamePlay takes it from an
		// inspector field instead); the banner is GamePlay's.
		EngineHost.RegisterPrefab("Prefab/TitlePanel", GamePlayPrefabs.TitlePanel);
	}

	static UITexture Tex(string name, Transform parent, float x, float y, int w, int h, string texture, bool active = true)
	{
		UITexture t = HostBuild.Obj<UITexture>(name, parent, null, x, y, active);
		t.width = w;
		t.height = h;
		t.mainTexture = Resources.Load<Texture>("Washing/" + texture);
		return t;
	}

	// A dish or the brush: one textured widget, hit-tested by its bounds; the code switches on its name.
	static GameObject Piece(string name, int w, int h)
	{
		return Tex(name, null, 0, 0, w, h, name).gameObject;
	}

	public static void Build()
	{
		Transform panel = HostBuild.UIRoot();

		GameObject go = HostBuild.Obj("WashingController");
		WashingController wc = go.AddComponent<WashingController>();
		go.AddComponent<AudioSource>();

		wc.backgroundTexture = Tex("Background", panel, 0, 0, 1280, 720, "background");

		// The pile of dirty dishes.
		wc.batdiaban = Tex("Pile", panel, -360, -155, 240, 260, "batdiaban").gameObject;

		// The sink: the dish sits 75 above its pivot, at the basin's centre.
		GameObject sink = HostBuild.Obj("Sink", panel, null, 0, -230);
		Tex("Basin", sink.transform, 0, 75, 360, 260, "sink");
		Tex("Drain", sink.transform, -140, 0, 40, 40, "drain");
		wc.containerWash = sink;
		wc.panelWash = sink;
		wc.voinuoc_normal = Tex("WaterOff", panel, 0, 20, 80, 60, "voinuoc_normal").gameObject;
		wc.voinuoc_wash = Tex("WaterOn", panel, 0, 20, 80, 60, "voinuoc_wash", false).gameObject;

		// The finished area and its stacks.
		GameObject finished = Tex("Finished", panel, 360, -155, 260, 260, "rack").gameObject;
		wc.containerComplete = finished;
		wc.DiaContainer = HostBuild.Obj("DiaContainer", finished.transform, null, -80, -100);
		wc.BattoContainer = HostBuild.Obj("BattoContainer", finished.transform, null, 0, -100);
		wc.BatnhoContainer = HostBuild.Obj("BatnhoContainer", finished.transform, null, 80, -100);

		wc.panelSelect = HostBuild.Obj("PanelSelect", panel);

		wc.timeLabel = HostBuild.Label("TimeLabel", panel, "01:00", 450, 300);
		wc.counterLabel = HostBuild.Label("CounterLabel", panel, "0", -450, 300);
		HostPrefabs.Btn("PauseButton", panel, wc, "showPauseMenu", 590, 300);

		// The help pages (pages 2 and 3 hidden at first); the quest text is on the first page.
		GameObject[] help = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			help[i] = Tex("Help" + (i + 1), panel, 0, 0, 900, 560, "help" + (i + 1), i == 0).gameObject;
			HostPrefabs.Btn("Next", help[i].transform, wc, "nextHelp", 0, -220);
		}
		wc.help1 = help[0];
		wc.help2 = help[1];
		wc.help3 = help[2];
		wc.questLabel = HostBuild.Label("QuestLabel", help[0].transform, "", 0, 150);

		wc.soundTap = Resources.Load<AudioClip>("Sound/tap");
		wc.dishWash = Resources.Load<AudioClip>("Sound/dish_wash");
		wc.clickSound = Resources.Load<AudioClip>("Sound/click");

		// The prefabs the controller instantiates.
		wc.washTool = EngineHost.MakePrefab(() => Piece("washtool", 80, 80));
		wc.dirtyPlate = EngineHost.MakePrefab(() => Piece("diaban", 200, 120));
		wc.dirtyBowl = EngineHost.MakePrefab(() => Piece("batto-ban", 180, 120));
		wc.dirtySmallBowl = EngineHost.MakePrefab(() => Piece("batnho-ban", 160, 110));
		wc.cleanPlate = EngineHost.MakePrefab(() => Piece("Diasach", 200, 120));
		wc.cleanBowl = EngineHost.MakePrefab(() => Piece("Batto-sach", 180, 120));
		wc.cleanBowlStack = EngineHost.MakePrefab(() => Piece("Batto-crop", 180, 30));
		wc.cleanSmallBowl = EngineHost.MakePrefab(() => Piece("Batnho-sach", 160, 110));
		wc.cleanSmallBowlStack = EngineHost.MakePrefab(() => Piece("Batnho-crop", 160, 30));

		wc.congratsDay6 = EngineHost.MakePrefab(CongratsDay6);
		wc.pauseScreen = EngineHost.MakePrefab(GamePlayPrefabs.PauseMenu);
		GameObject myRestaurant = HostPrefabs.Get("MyRestaurantPanel");
		GameObject stagePanel = HostPrefabs.Get("StagePanel");
		wc.gameOverPrefab = EngineHost.MakePrefab(() => GamePlayPrefabs.GameOverPrefab(myRestaurant, stagePanel));
		wc.gameOverPanel = EngineHost.MakePrefab(() => GamePlayPrefabs.GameWrong(myRestaurant, stagePanel));
	}

	// The end of the sixth day of city 1: a panel whose Continue button the code wires to the world map.
	static GameObject CongratsDay6()
	{
		GameObject root = HostBuild.Obj("CongratsDay6");
		root.AddComponent<UIPanel>();
		Tex("Background", root.transform, 0, 0, 600, 400, "congrats_day6");
		HostBuild.Label("Message", root.transform, "Congratulations!", 0, 100);
		HostPrefabs.Btn("Continue", root.transform, null, null, 0, -120);
		return root;
	}
}
