using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Menu routing, rating and notifications; profiles and reset; choose character; world map and days.
public class NavigationTests : HostTest
{
	const string Panel = "UI Root/Camera/Panel/";
	static readonly string Rating = GamePublic.sceneObjectFile + "?tag=Ratting";

	string Scene { get { return EngineHost.activeSceneName; } }

	void Click(string path, float wait = 0.5f)
	{
		Run("click \"" + path + "\"");
		Wait(wait);
	}

	// A folder the rating host serves from, holding the shipped plist changed by edit.
	string RatingHost(Func<string, string> edit)
	{
		string dir = Path.Combine(dataDir, "rating-host");
		Directory.CreateDirectory(dir);
		string shipped = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Config", "rating.plist"));
		File.WriteAllText(Path.Combine(dir, "rating.plist"), edit(shipped));
		return dir;
	}

	// The first opening of the menu fetches the rating plist, saves it and starts play.
	[Fact]
	public void TheMenuSavesTheFetchedRatingAndItsFirstOpeningStartsPlay()
	{
		GameHost.Boot();
		Assert.Equal(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Config", "rating.plist")), ES2.Load<string>(Rating));
		Assert.Equal("GamePlay", Scene);
	}

	[Fact]
	public void LaterMenuOpeningsShowTheStagePanelAndADoneTutorialGoesToTheWorldMap()
	{
		GameHost.Boot();
		Load("Menu");
		Assert.Equal("Menu", Scene);
		Find(Panel + "StagePanel(Clone)");
		GamePublic.saveSomething(Constants.IS_COMPLETE_TUTORIAL_4_FIRST_DAY);
		Load("Menu");
		Assert.Equal("WorldScene", Scene);
	}

	[Fact]
	public void AFailedRatingFetchKeepsTheSavedRatingAndNoNetworkGoesToTheWorldMap()
	{
		string earlier = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Config", "rating.plist")).Replace("<integer>3<", "<integer>4<");
		ES2.Save(earlier, Rating);
		EngineHost.urlHosts["files.example"] = RatingHost(s => s);
		File.Delete(Path.Combine(EngineHost.urlHosts["files.example"], "rating.plist"));
		GameHost.Boot();
		Assert.Equal(earlier, ES2.Load<string>(Rating));
		Assert.Equal("GamePlay", Scene);

		EngineHost.internetReachability = NetworkReachability.NotReachable;
		Load("Menu");
		Assert.Equal("WorldScene", Scene);
	}

	[Fact]
	public void NotificationsFollowThePlistDayListAndMinutesInTestMode()
	{
		GameHost.Boot();
		Assert.Equal(new[] { 1, 3, 7, 14, 30, 40, 50 }.Select(d => d * 86400), AndroidNotificationManager.scheduled.Select(b => b.Time));

		EngineHost.urlHosts["files.example"] = RatingHost(s => s.Replace("<string>NO</string>", "<string>YES</string>")
			.Replace("<key>TimePushNotificationByMinutes</key>\n\t<string>1|3|7|14|30|40|50", "<key>TimePushNotificationByMinutes</key>\n\t<string>2|5"));
		AndroidNotificationManager.scheduled.Clear();
		Load("Menu");
		Assert.Equal(new[] { 120, 300 }, AndroidNotificationManager.scheduled.Select(b => b.Time));
	}

	// What a game over shows: R rating popup, A interstitial, S starter pack, - nothing.
	string AfterGameOver(int index)
	{
		int ads = AppLovin.interstitialsShown + GoogleMobileAd.interstitialsShown;
		GamePublic.showCustomRate(index);
		EngineHost.Step(GameHost.FrameTime);
		string r = "-";
		foreach (string shown in new[] { "RatingMenuAD(Clone)", "Startpacker(Clone)" })
		{
			GameObject go = GameObject.Find(shown);
			if (go == null) continue;
			r = shown.Substring(0, 1);
			UnityEngine.Object.Destroy(go);
		}
		EngineHost.Step(GameHost.FrameTime);
		return AppLovin.interstitialsShown + GoogleMobileAd.interstitialsShown > ads ? "A" : r;
	}

	[Fact]
	public void GameOversOfferRatingByThePlistCountersElseAdsAndOnlyAdsOnceRated()
	{
		GameHost.Boot();
		GamePublic.current_level = 1;
		Assert.Equal("-", AfterGameOver(1));   // the first launch shows nothing before day 2,
		GamePublic.current_level = 2;
		Assert.Equal("S", AfterGameOver(1));   // then offers the starter pack at once

		GameHost.Setup(dataDir);
		GameHost.Boot();   // a later launch; the plist has rateCounter1 3, rateCounter2 5
		Assert.Equal("--RS-RS-ASR", string.Concat(Enumerable.Range(1, 11).Select(AfterGameOver)));
		ES2.Save<bool>(true, GamePublic.sceneObjectFile + "?tag=isRating");
		Assert.Equal("A", AfterGameOver(6));
		GamePublic.saveRemoveAds();
		Assert.Equal("--", AfterGameOver(4) + AfterGameOver(6));
	}

	// Each slot shows its own saves; the chosen slot's keys are the ones the game then reads and writes, also
	// after a restart.
	[Fact]
	public void ProfileSlotsShowTheirSavesAndTheChosenSlotIsTheOneThenPlayed()
	{
		string f = GamePublic.sceneObjectFile;
		// slot 1 (no suffix) reached city 1 day 3; slot 2 ("1") reached city 2 day 2 and can collect mission 1
		foreach (string k in new[] { "?tag=Profile", "?tag=lastDayUnlock13", Constants.IS_COMPLETE_TUTORIAL_4_FIRST_DAY, "?tag=Profile1", "?tag=lastActiveCity-21",
			"?tag=lastDayUnlock131", "?tag=lastDayUnlock221", Constants.IS_COMPLETE_TUTORIAL_4_FIRST_DAY + "1" })
			ES2.Save<bool>(true, f + k);
		ES2.Save<long>(29, f + "?tag=totalMoney");
		ES2.Save<int>(2, f + "?tag=totalStar12");
		ES2.Save<long>(700, f + "?tag=totalMoney1");
		ES2.Save<long>(12, f + "?tag=totalGem1");
		ES2.Save<int>(3, f + "?tag=totalStar111");
		ES2.Save<long>(10, f + Constants.TAG_NUMBER_CUSTOMER_GET_SERVED + "1");
		GameHost.Boot();
		Load("Profile");
		string slots = Panel + "ProfileController/";
		string[] labels = { "GoldLabel", "GemsLabel", "StarLabel", "ChapterLabel" };
		Func<int, string[]> slot = n => labels.Select(l => Text(slots + "Profile" + n + "/" + l)).ToArray();
		Assert.Equal(new[] { "29", "0", "2", "Chapter 13" }, slot(1));
		Assert.Equal(new[] { "700", "12", "3", "Chapter 22" }, slot(2));
		Assert.Equal(new[] { "-", "-", "-", "Chapter -" }, slot(3));

		Click(slots + "Profile2", 1f);
		Assert.Equal("WorldScene", Scene);   // by this slot's tutorial flag
		Click(Panel + "BuyContainer/tick");
		Click(Panel + "Mission(Clone)/Scroll View/Grid/1/CollectBtn");
		Click(Panel + "MissionComplete(Clone)/Collect", 3f);
		Assert.Equal("750", Text(Panel + "BuyContainer/CoinsLabel"));

		GamePublic.selectProfile = "";   // a new launch
		GameHost.Setup(dataDir);
		GameHost.Boot();
		Assert.Equal("WorldScene", Scene);
		Assert.Equal("750", Text(Panel + "BuyContainer/CoinsLabel"));
	}

	// Resetting slot 2 deletes only its keys; Play then starts a new game.
	[Fact]
	public void ResetDeletesOnlyTheCurrentProfilesKeysAndOpensChooseCharacter()
	{
		string f = GamePublic.sceneObjectFile;
		string[] mine = { "?tag=totalMoney1", "?tag=totalGem1", "?tag=lastActiveCity-21", "?tag=totalStar121", "?tag=lastDayUnlock131" };
		string[] others = { "?tag=totalMoney", "?tag=totalMoney2", "?tag=totalStar13", "?tag=lastDayUnlock11" };
		foreach (string k in mine.Concat(others)) ES2.Save<int>(1, f + k);
		GamePublic.selectProfile = "1";
		GamePublic.current_level = 3;
		Load("Profile");
		Click(Panel + "ResetMenu/BtnReset");
		Assert.Equal("ChooseCharacter", Scene);
		Assert.DoesNotContain(mine, k => ES2.Exists(f + k));
		Assert.All(others, k => Assert.True(ES2.Exists(f + k)));
		Click(Panel + "ChooseCharacter/BtnPlay");
		Assert.Equal(new object[] { "GamePlay", 1, 0 }, new object[] { Scene, GamePublic.current_city, GamePublic.current_level });
	}

	// Choose character (its Play: the reset test)
	[Fact]
	public void ChooseCharacterHighlightsTheClickedCardAndGoesBack()
	{
		GameHost.Boot();
		Load("ChooseCharacter");
		string c = Panel + "ChooseCharacter/";
		Transform girl = Find(c + "Girl").transform, boy = Find(c + "Boy").transform;
		Assert.True(girl.Find("Select").gameObject.activeSelf);
		Click(c + "Boy");
		Assert.Equal(new[] { false, true }, new[] { girl.Find("Select").gameObject.activeSelf, boy.Find("Select").gameObject.activeSelf });
		Assert.Equal(new[] { 1, 3 }, new[] { girl.Find("Background").GetComponent<UISprite>().depth, boy.Find("Background").GetComponent<UISprite>().depth });
		Click(c + "BtnBack");
		Assert.Equal("Profile", Scene);
	}

	// The world map starts the shop tutorial after day 7, once, and marks itself seen.
	[Fact]
	public void TheWorldMapStartsTheShopTutorialAfterDay7UntilItIsWatched()
	{
		GameHost.Boot();
		GamePublic.saveSomething(Constants.IS_SHOW_SHOPTUTORIAL_AFTER_DAY7);
		Load("WorldScene");
		Assert.True(GamePublic.isShopHelp);
		Find(Panel + "Tutorials/ShopTutorial1");
		Assert.True(GamePublic.isSaveSomething(Constants.WATCH_WORLD_TUTORIAL));

		Click(Panel + "StartPack/BtnStartPack");   // the starter pack's button marks the shop tutorial watched
		Load("WorldScene");
		Assert.False(GamePublic.isShopHelp);
		Assert.Null(GameObject.Find(Panel + "Tutorials/ShopTutorial1"));
	}

	[Fact]
	public void NextLevelGoesToTheWorldMapOnDay3ThenTheStagePanelOrMyRestaurantAfterDay5()
	{
		GameHost.Boot();
		FinishDay(2, 3);
		Click(Panel + "GameOverPrefab(Clone)/Next", 1f);
		Assert.Equal("WorldScene", Scene);

		FinishDay(2, 3);
		Click(Panel + "GameOverPrefab(Clone)/Next");
		Find(Panel + "StagePanel(Clone)");
		FinishDay(2, 6);
		Click(Panel + "GameOverPrefab(Clone)/Next");
		Find(Panel + "MyRestaurantPanel(Clone)");
	}

	[Fact]
	public void NextDayReplayAndHomeLoadTheirScenes()
	{
		GameHost.Boot();
		GamePublic.current_level = 4;
		Load("Menu");
		Click(Panel + "StagePanel(Clone)/BtnNext");
		Assert.Equal(new object[] { "Washing", 5 }, new object[] { Scene, GamePublic.current_level });
		GamePublic.current_level = 9;
		Load("Menu");
		Click(Panel + "StagePanel(Clone)/BtnNext");
		Assert.Equal(new object[] { "WorldScene", 9 }, new object[] { Scene, GamePublic.current_level });

		GamePublic.current_level = 5;
		Load("Menu");
		Click(Panel + "StagePanel(Clone)/BtnPlay");
		Assert.Equal("Washing", Scene);

		FinishDay(2, 7);
		Click(Panel + "GameOverPrefab(Clone)/Restart");
		Assert.Equal("GamePlay", Scene);
		Assert.Null(GameObject.Find(Panel + "GameOverPrefab(Clone)"));
		FinishDay(2, 7);
		Click(Panel + "GameOverPrefab(Clone)/Home");
		Assert.Equal("Menu", Scene);
	}

	[Fact]
	public void FinishingDayNineOpensTheNextCityWhichATapOnTheMapThenPlays()
	{
		GameHost.Boot();
		GamePublic.current_level = 9;
		Load("GamePlay");
		Assert.False(GamePublic.isActiveCity("2"));
		// the coins a played day leaves, at its one-star goal (day 10 of city 1 in the shipped GameData.xml)
		Find("PlayGameController").GetComponent<PlayGameController>().currentLevelCoins = 100;
		for (int t = 0; t < 240 && GameObject.Find(Panel + "GameOverPrefab(Clone)") == null; t += 5) Wait(5);
		Find(Panel + "GameOverPrefab(Clone)");
		Assert.True(GamePublic.isActiveCity("2"));

		// On the map a closed city does nothing; the open one is played from its day 0, with its new food.
		Load("WorldScene");
		Click(Panel + "Cities/City3");
		Assert.Equal(new[] { 1, 9 }, new[] { GamePublic.current_city, GamePublic.current_level });
		Click(Panel + "Cities/City2");
		Click(Panel + "FoodCourt/BtnPlay");
		Click(Panel + "StagePanel(Clone)/BtnPlay", 1f);
		Assert.Equal(new object[] { "GamePlay", 2, 0 }, new object[] { Scene, GamePublic.current_city, GamePublic.current_level });
		Find(Panel + "UnlockNewFood(Clone)");
	}
}
