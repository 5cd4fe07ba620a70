/*
 * Drives the game's shop, purchase, reward and ad flows by sending click commands to UI paths,
 * then checks balances, saved keys, open panels and ad counters. World saves progress flags before
 * booting so the game opens on the world map, and every Click waits half a second so new popups
 * exist before the next lookup. A purchase only grants its product after markPaid: the same click
 * before that leaves the balance alone and logs PurchaseCanceled. ShopAndMissionPay is shared by
 * two tests that reach the shops from different starting states.
 */
using System;
using Facebook.Unity;
using UnityEngine;
using Xunit;

// The shop and purchases, rewarded videos and interstitials.
public class ShopTests : HostTest
{
	/// <summary>
	/// P starts with a double quote and Click appends the closing one, so Click("PauseButton")
	/// runs: click "UI Root/Camera/Panel/PauseButton".
	/// </summary>
	const string UI = "UI Root/Camera/Panel/", P = "\"" + UI;

	// Boots to the world map as a player who has finished the first day's tutorial (plus any other saved flags).
	void World(params string[] saved)
	{
		PlayGameController.isHelp = false;
		GamePublic.isShopHelp = false;
		ES2.Save(true, Key(Constants.IS_COMPLETE_TUTORIAL_4_FIRST_DAY));
		// Each extra flag is saved as true under its key before Boot, so the boot already sees it.
		foreach (string s in saved) ES2.Save(true, Key(s));
		GameHost.Boot(2f);
		Assert.Equal("WorldScene", EngineHost.activeSceneName);
	}

	void Click(string path) { Run("click " + P + path + "\""); Wait(0.5f); }

	/// <summary>
	/// GameObject.Find only returns active objects, so a null here means the panel is closed or
	/// hidden.
	/// </summary>
	static GameObject Panel(string path) { return GameObject.Find(UI + path); }

	[Fact]
	public void ShopShowsPricesAndGrantsOnlyAProductTheTestPaidFor()
	{
		World(Constants.IS_SHOW_SHOPTUTORIAL_AFTER_DAY7);
		Assert.NotNull(Panel("Tutorials/ShopTutorial1"));
		long coins = GamePublic.getCoins();

		Click("BuyContainer/BtnAddCoins");
		// OpenShop counts shop openings: 1 after the coin shop here, 2 after the gem shop below.
		Assert.Equal(1, PlayerPrefs.GetInt("OpenShop"));
		Assert.Null(Panel("Tutorials/ShopTutorial1"));
		Assert.Equal("$19.99", Panel("CoinPanel(Clone)/coins2000/Price").GetComponent<UILabel>().text);
		Assert.Equal("USD", Panel("CoinPanel(Clone)/pack2/Currency").GetComponent<UILabel>().text);
		Assert.NotNull(Panel("CoinPanel(Clone)/ShopCoinHelp"));
		// An open shop pauses the game, and closing it returns the state to GameRunning.
		Assert.Equal(GamePublic.GameState.GamePause, GamePublic.currentState);

		Click("CoinPanel(Clone)/coins2000");
		// No product is marked paid yet, so the purchase is cancelled: the coins stay the same,
		// give_noads is not saved and a PurchaseCanceled event is logged.
		Assert.Equal(coins, GamePublic.getCoins());
		Assert.False(ES2.Exists("give_noads"));
		Assert.Contains(FB.loggedEvents, e => e.name == "PurchaseCanceled");

		// Once coins2000 is marked paid, the same click adds 2000 coins and saves give_noads, the
		// key that stops interstitials in the ad test below.
		UM_InAppPurchaseManager.markPaid("coins2000");
		Click("CoinPanel(Clone)/coins2000");
		Assert.Equal(coins + 2000, GamePublic.getCoins());
		Assert.True(ES2.Exists("give_noads"));

		Click("CoinPanel(Clone)/BtnClose");
		Assert.Null(Panel("CoinPanel(Clone)"));
		// Closing the coin shop moves the shop tutorial on to its second panel.
		Assert.NotNull(Panel("Tutorials/ShopTutorial2"));
		Assert.Equal(GamePublic.GameState.GameRunning, GamePublic.currentState);

		Click("BuyContainer/BtnAddGems");
		Assert.Equal(2, PlayerPrefs.GetInt("OpenShop"));
		Assert.Null(Panel("Tutorials/ShopTutorial2"));
		Assert.Equal("$0.99", Panel("GemPanel(Clone)/gems20/Price").GetComponent<UILabel>().text);
		// The coin shop showed its help object, and the gem shop has none.
		Assert.Null(Panel("GemPanel(Clone)/ShopGemsHelp"));

		// The tutorial followed, the gem shop opens in play too.
		Load("GamePlay");
		// GamePlay is loaded on the line above, so this checks that the gem button also opens its
		// shop during play.
		Click("BuyContainer/BtnAddGems");
		Assert.NotNull(Panel("GemPanel(Clone)"));
	}

	// The coin and gem shops open and close, and a mission's collect pays.
	void ShopAndMissionPay()
	{
		// The balance is read first so the check below sees only the mission's pay.
		long coins = GamePublic.getCoins();
		Click("BuyContainer/BtnAddCoins");
		Click("CoinPanel(Clone)/BtnClose");
		Assert.Null(Panel("CoinPanel(Clone)"));
		Click("BuyContainer/BtnAddGems");
		Click("GemPanel(Clone)/BtnClose");
		Assert.Null(Panel("GemPanel(Clone)"));
		Click("BuyContainer/tick");
		Click("Mission(Clone)/Scroll View/Grid/1/CollectBtn");
		Click("MissionComplete(Clone)/Collect");
		Wait(3);
		Assert.Null(Panel("MissionComplete(Clone)"));
		// Opening and closing both shops adds nothing, so the whole 50-coin gain comes from
		// collecting the mission in grid slot 1.
		Assert.Equal(coins + 50, GamePublic.getCoins());
		// No log line written during the run may start with "Exception".
		Assert.DoesNotContain(log, l => l.StartsWith("Exception"));
	}

	[Fact]
	public void AfterTheWorldMapsShopTutorialTheShopsAndMissionsWorkInPlay()
	{
		World(Constants.IS_SHOW_SHOPTUTORIAL_AFTER_DAY7);
		// The served-customer count and level are set before Load so that GamePlay starts with
		// them.
		ES2.Save<long>(10, Key(Constants.TAG_NUMBER_CUSTOMER_GET_SERVED));
		GamePublic.current_level = 6;
		Load("GamePlay");   // the tutorial shown on the map, not followed (followed: the end of the test above)
		ShopAndMissionPay();
	}

	[Fact]
	public void ATutorialDayQuitToTheMapLeavesItsShopAndMissionsWorking()
	{
		World();
		ES2.Save<long>(10, Key(Constants.TAG_NUMBER_CUSTOMER_GET_SERVED));
		GamePublic.current_level = 2;
		Load("GamePlay");
		// World() saves only the first-day flag, so level 2 starts in help mode; quitting from the
		// pause menu must still return to the map.
		Assert.True(PlayGameController.isHelp);
		Click("PauseButton");
		Click("PauseMenu(Clone)/Quit");
		Wait(1);
		Assert.Equal("WorldScene", EngineHost.activeSceneName);
		ShopAndMissionPay();
	}

	[Fact]
	public void StarterPackCountsDownAndRestoreGrantsItOnlyWhenOwned()
	{
		// The offer was first seen a moment ago and ends in 90 minutes.
		DateTime now = DateTime.Now;
		// Both times are saved as OLE Automation dates: the offer started now and expires 90
		// minutes from now.
		ES2.Save(now.ToOADate(), GamePublic.sceneObjectFile + "?tag=TimeForStartPacker");
		ES2.Save(now.AddMinutes(90).ToOADate(), GamePublic.sceneObjectFile + "?tag=expiredTime");
		World();
		// Boot takes a few seconds, so the clock already reads under 90 minutes, at 1h:29.
		Assert.StartsWith("1h:29:", Text(UI + "StartPack/Clock"));
		Assert.InRange(Find(UI + "StartPack/Slider").GetComponent<UISlider>().value, 0.62f, 0.63f);
		// The saved expiry still matches the preset one to six decimal places, so the boot kept
		// the running offer instead of restarting it.
		Assert.Equal(now.AddMinutes(90).ToOADate(), ES2.Load<double>(GamePublic.sceneObjectFile + "?tag=expiredTime"), 6);
		long coins = GamePublic.getCoins(), gems = GamePublic.getGems();

		Click("StartPack/BtnStartPack");
		Assert.Equal("USD 2.99", Text(UI + "Startpacker(Clone)/Price"));
		Click("Startpacker(Clone)/startpacker");
		// A restore before anything is paid grants no coins or gems, saves no ad removal and
		// leaves the pack panel open.
		GamePublic.showPopupRestore();
		Wait(0.5f);
		Click("RestorePopUp(Clone)/BtnRestore");
		Assert.Equal(new[] { coins, gems }, new[] { GamePublic.getCoins(), GamePublic.getGems() });
		Assert.False(GamePublic.isSaveRemoveAds());
		Assert.NotNull(Panel("Startpacker(Clone)"));

		// After the starter pack is marked paid, a restore adds 2500 coins and 25 gems, saves the
		// ad removal and removes both the pack panel and its map button.
		UM_InAppPurchaseManager.markPaid("startpacker");
		Click("RestorePopUp(Clone)/BtnRestore");
		Assert.Equal(new[] { coins + 2500, gems + 25 }, new[] { GamePublic.getCoins(), GamePublic.getGems() });
		Assert.True(GamePublic.isSaveRemoveAds());
		Assert.Null(Panel("Startpacker(Clone)"));
		Assert.Null(Panel("StartPack"));
	}

	[Fact]
	public void ClosingTheStarterPackOffersAVideoThatPays100Coins()
	{
		World();
		// The offer's expiry has been saved by the time the map is shown, without this test
		// presetting it.
		Assert.True(ES2.Exists(GamePublic.sceneObjectFile + "?tag=expiredTime"));
		long coins = GamePublic.getCoins();
		Click("StartPack/BtnStartPack");
		Click("Startpacker(Clone)/BtnClose");
		Assert.Null(Panel("Startpacker(Clone)"));
		Assert.Equal(" 100 ", Text(UI + "PopupVideo(Clone)/LabelReward"));

		Click("PopupVideo(Clone)/BtnYes");
		// Yes shows one rewarded video, and the coins are only added when Collect is clicked in
		// the next popup.
		Assert.Equal(1, AppLovin.rewardedShown);
		Assert.Null(Panel("PopupVideo(Clone)"));
		Assert.Equal("  100 ", Text(UI + "PopUp100Coins(Clone)/Label"));
		Assert.NotNull(Panel("PopUp100Coins(Clone)/IconCoins"));
		Click("PopUp100Coins(Clone)/BtnCollect");
		Assert.Null(Panel("PopUp100Coins(Clone)"));
		Assert.Equal(coins + 100, GamePublic.getCoins());
	}

	[Fact]
	public void TheRewardIsAGemWhenThePopupShowedAGem()
	{
		World();
		long coins = GamePublic.getCoins(), gems = GamePublic.getGems();
		// With false, the popup shows the gem icon in place of the coin icon, and Collect then
		// adds one gem and no coins.
		GamePublic.showYouEarnPrefab(false);
		Wait(0.5f);
		Assert.Null(Panel("PopUp100Coins(Clone)/IconCoins"));
		Assert.NotNull(Panel("PopUp100Coins(Clone)/IconGem"));
		Click("PopUp100Coins(Clone)/BtnCollect");
		Assert.Equal(new[] { coins, gems + 1 }, new[] { GamePublic.getCoins(), GamePublic.getGems() });
	}

	[Fact]
	public void InterstitialsShowOnlyWhileAdsAreNotRemovedAndPausePlay()
	{
		World();
		GamePublic.showDontMissOutPopUp();
		Wait(0.5f);
		Click("PopupVideo(Clone)/BtnNo");
		// Declining the video offer shows one interstitial from GoogleMobileAd.
		Assert.Equal(1, GoogleMobileAd.interstitialsShown);

		GamePublic.currentState = GamePublic.GameState.GameRunning;
		// showApplovin pauses the game for one frame step, and the next step sets GameRunning
		// again.
		GamePublic.showApplovin();
		EngineHost.Step(GameHost.FrameTime);
		Assert.Equal(GamePublic.GameState.GamePause, GamePublic.currentState);
		EngineHost.Step(GameHost.FrameTime);
		Assert.Equal(GamePublic.GameState.GameRunning, GamePublic.currentState);
		GamePublic.callAd();
		GamePublic.showCBWithALBackUp();
		// This AppLovin count includes the one showApplovin shows above, and the two calls on the
		// previous lines bring both counters to 2.
		Assert.Equal(2, AppLovin.interstitialsShown);
		Assert.Equal(2, GoogleMobileAd.interstitialsShown);

		// A bought product saved "give_noads": no interstitial from any of them.
		ES2.Save(true, "give_noads");
		// With give_noads saved, none of these four calls raises either counter.
		GamePublic.showApplovin();
		GamePublic.showCB();
		GamePublic.showCBWithALBackUp();
		GamePublic.callAd();
		Assert.Equal(2, AppLovin.interstitialsShown);
		Assert.Equal(2, GoogleMobileAd.interstitialsShown);

		// The starter pack removed ads: declining the video and callAd show none.
		ES2.Delete("give_noads");
		// give_noads is deleted first, so only the ad removal saved here suppresses the ads.
		GamePublic.saveRemoveAds();
		GamePublic.showDontMissOutPopUp();
		Wait(0.5f);
		Click("PopupVideo(Clone)/BtnNo");
		GamePublic.callAd();
		Assert.Equal(2, AppLovin.interstitialsShown);
		Assert.Equal(2, GoogleMobileAd.interstitialsShown);
	}
}
