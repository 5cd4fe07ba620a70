/*
 * Tests that the food court on the world map buys ingredient and drink upgrades and kitchen perks
 * with coins and gems, and that restaurant decor can be bought. The tests check balances, saved
 * levels and keys, labels, and the perk's effect on the customer spawn interval. World boots only
 * when no GamePublic singleton exists yet; later tests reuse that boot and overwrite the saved
 * coin and gem totals, so each test starts from known balances. Click takes full paths here, built
 * from the constants below.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Food court and upgrades; My Restaurant decor.
public class UpgradeTests : HostTest
{
	const string P = "UI Root/Camera/Panel/";
	const string FC = P + "FoodCourt/";
	const string PP = P + "PowerPanel(Clone)/";
	const string Perks = PP + "tabMyRest/";
	/// <summary>
	/// Grid is appended to a panel's path to reach its scroll list.
	/// </summary>
	const string Grid = "/Scroll View/Grid";

	void Click(string path) { Run("click \"" + path + "\""); }

	// The decor grid's items share one name: the i-th (0-based) is clicked by its object.
	void ClickItem(string panel, int i)
	{
		// The items share one name, so a path would not tell them apart; the child is clicked by
		// its index, and a frame step follows to handle the click.
		UICamera.simulateClick(Find(panel + Grid).transform.GetChild(i).gameObject);
		EngineHost.Step(GameHost.FrameTime);
	}

	static long Coins() { return GamePublic.getCoins(); }

	static long Gems() { return GamePublic.getGems(); }

	static int Level(string item) { return GamePublic.getUpgradeFor(Constants.FOOD_INGREDIENT, item); }

	// Boots (GamePublic lives on from there), then opens the world map with these coins and gems.
	void World(long coins, long gems)
	{
		if (GamePublic.msSingleton == null) GameHost.Boot();
		// Both totals are overwritten even when an earlier test left other balances.
		ES2.Save<long>(coins, Key("?tag=totalMoney"));
		ES2.Save<long>(gems, Key("?tag=totalGem"));
		Load("WorldScene");
	}

	// GamePlay's first customer interval, read before the day starts (0.5 s after the load) and counts it down.
	float SpawnInterval()
	{
		Load("GamePlay", 0.2f);
		// The timer is read once without the perk and once with it, and the two values are
		// compared.
		return Find("PlayGameController").GetComponent<AddPersonController>().timeLeft;
	}

	// Food court and upgrades
	[Fact]
	public void FoodCourtUpgradesAnIngredientAndBuysAPerk()
	{
		GameHost.Boot();
		ES2.Save<long>(1234, Key(Constants.TAG_NUMBER_MONEY_EARN));
		// This flag makes the food court appear on the map.
		GamePublic.saveSomething(Constants.IS_SHOW_FOODCOURT_AFTER_DAY6);
		World(1000, 0);
		Assert.Equal("1234", Text(FC + "LblMoneyEarn"));
		Assert.Equal("0%", Text(FC + "LblProgressFood"));
		Assert.Null(GameObject.Find(FC + "LockerFood"));
		Click(FC + "nextBtn");
		Find(FC + "FoodCourtGuideTwo");
		Click(FC + "BtnMission");
		Find(P + "Mission(Clone)");
		Click(FC + "BtnShop");
		Find(P + "shopnew(Clone)");

		Click(FC + "FoodUpgrade");
		Assert.Null(GameObject.Find(FC + "FoodCourtGuideTwo"));
		Click(PP + "tabFood/RightBackground" + Grid + "/1");
		Assert.Equal("MEAT", Text(PP + "tabFood/LeftBackground/TextIngredient"));
		// The Meat upgrade costs 300 coins: 1000 - 300 = 700, the level becomes 1 and one upgrade
		// XP point is counted.
		Assert.Equal("300", Text(PP + "tabFood/LeftBackground/coinPrice"));
		Click(PP + "tabFood/purchaseButton");
		Assert.Equal(700, Coins());
		Assert.Equal(1, Level("Meat"));
		Assert.Equal(1, GamePublic.getNumberCount(Constants.NUMBER_POINT_XP_UPGRADE));
		Find(PP + "tabFood/RightBackground" + Grid + "/1/GameObject/1/On");
		// Level 2 costs 700 coins plus 1 gem, and the balance holds 0 gems.
		Assert.Equal("700", Text(PP + "tabFood/LeftBackground/coinPrice"));
		Assert.Equal("1", Text(PP + "tabFood/LeftBackground/gemPrice"));

		// the mistake: the next level also costs a gem; the not-enough-money popup, nothing taken
		Click(PP + "tabFood/purchaseButton");
		Find(P + "PopupOverCoins(Clone)");
		// The coins suffice but the gem does not, so the coin popup opens and the balance and
		// level stay the same.
		Assert.Equal(700, Coins());
		Assert.Equal(1, Level("Meat"));

		// perk 1 (coins): shown with its price, bought through the confirm popup
		Click(PP + "btnMyRest");
		Click(Perks + "1");
		Assert.Equal("500", Text(Perks + "priceLbl"));
		Click(Perks + "BtnPurchase");
		Click(P + "ConfirmPopup(Clone)/btnBuy");
		// Perk 1 costs 500 coins: 700 - 500 = 200, its saved level goes to 2 and its unlock key is
		// saved.
		Assert.Equal(200, Coins());
		Assert.Equal(2, ES2.Load<int>(Key("?tag=currentupdatelv1")));
		Assert.True(ES2.Exists(GamePublic.sceneObjectFile + "?tag=unlockPower1type1"));

		Click(PP + "BtnClose");
		Wait(0.2f);
		Assert.Equal("4%", Text(FC + "LblProgressFood"));
		Click(FC + "BtnPlay");
		Find(P + "StagePanel(Clone)");
	}

	[Fact]
	public void AnUpgradeCostsWhatGdeDataGivesForTheLevelAndStopsAtFour()
	{
		GameHost.Boot();
		// Coffe is preset to level 3 before the map loads, so one purchase takes it to the maximum
		// of 4.
		ES2.Save<int>(3, Key(Constants.FOOD_INGREDIENT + "Coffe"));
		World(4000, 5);
		Click(FC + "DrinkUpgrade");
		// the drink tab's button is the one lit
		Assert.Equal(new[] { false, true, false }, new[] { "btnFood", "btnDrink", "btnMyRest" }.Select(b => Find(PP + b).transform.Find("bg_select").gameObject.activeSelf).ToArray());
		Assert.Equal("COFFEE", Text(PP + "tabDrink/LeftBackground/TextIngredient"));
		Assert.Equal("3500", Text(PP + "tabDrink/LeftBackground/coinPrice"));
		Assert.Equal("4", Text(PP + "tabDrink/LeftBackground/gemPrice"));
		Assert.Equal(new[] { "x3", "x4" }, new[] { Text(PP + "tabDrink/LeftBackground/CurrentCost"), Text(PP + "tabDrink/LeftBackground/upgradeCost") });
		Click(PP + "tabDrink/purchaseButton");
		// 4000 - 3500 leaves 500 coins and 5 - 4 leaves 1 gem; at level 4 the purchase button is
		// gone.
		Assert.Equal(new long[] { 4, 500, 1 }, new long[] { Level("Coffe"), Coins(), Gems() });
		Assert.Null(GameObject.Find(PP + "tabDrink/purchaseButton"));
		Find(PP + "tabDrink/RightBackground" + Grid + "/1/GameObject/4/On");
	}

	[Fact]
	public void APerkBoughtWithGemsCutsTheCustomerSpawnIntervalByATenth()
	{
		GameHost.Boot();
		GamePublic.current_city = 1;
		GamePublic.current_level = 6;
		float before = SpawnInterval();

		World(0, 15);
		Click(FC + "KitchenUpgrade");
		Click(Perks + "4");
		Assert.Equal("5", Text(Perks + "priceLbl"));
		Click(Perks + "BtnPurchase");
		Click(P + "ConfirmPopup(Clone)/btnBuy");
		// Perk 4 costs 5 gems: 15 - 5 = 10, and its saved level becomes 2.
		Assert.Equal(10, Gems());
		Assert.Equal(2, ES2.Load<int>(Key("?tag=currentupdatelv4")));
		// level 2 (10 gems, affordable) waits for city 2: the button shows buyOff and opens no popup
		Click(Perks + "BtnPurchase");
		Assert.Null(GameObject.Find(P + "ConfirmPopup(Clone)"));

		float after = SpawnInterval();
		Assert.True(before > 0);
		// With the perk, the interval is 0.9 times the old one to three decimals; for example, 10
		// s becomes 9 s.
		Assert.Equal(before * 0.9f, after, 3);
	}

	// My Restaurant decor
	[Fact]
	public void ABoughtPlateKeptWithPlayIsSavedAsNewestAndGamePlayShowsIt()
	{
		GameHost.Boot();
		// 500 coins are saved so the 200-coin plate leaves 300.
		ES2.Save<long>(500, Key("?tag=totalMoney"));
		// the day's results panel; the decor panel opens under it
		FinishDay(2, 6);
		Click(P + "GameOverPrefab(Clone)/MyRestaurant");
		Wait(1f);
		string R = P + "GameOverPrefab(Clone)/MyRestaurantPanel(Clone)";
		Assert.Equal("TABLE", Text(R + "/LabelItem"));

		Click(R + "/Categories/PlateButton");
		Wait(0.2f);
		Assert.Equal("PLATE", Text(R + "/LabelItem"));
		Transform grid = Find(R + Grid).transform;
		// The plate category lists ten items, and item 1 costs 200.
		Assert.Equal(10, grid.childCount);
		Assert.Equal("200", grid.GetChild(1).Find("Price/Label").GetComponent<UILabel>().text);
		ClickItem(R, 1);
		Assert.Equal("p2", Find(R + "/RestaurantItem").GetComponent<UITexture>().mainTexture.name);
		Assert.Equal("200", Text(R + "/PriceItem/Label"));
		Click(R + "/purchaseButton");
		Click(R + "/ConfimPurchase/yesButton");
		Assert.Equal(300, Coins());
		Assert.True(ES2.Load<bool>(GamePublic.sceneObjectFile + "?tag=boughtp2"));
		// The purchase counts once toward the kitchen-upgrade mission and once as an upgrade XP
		// point.
		Assert.Equal(1, GamePublic.getObjectMission(Constants.NUMBER_KITCHEN_UPGRADE));
		Assert.Equal(1, GamePublic.getNumberCount(Constants.NUMBER_POINT_XP_UPGRADE));

		Click(R + "/BtnPlay");
		// Play is what saves the bought plate as the newest one, and the restarted day then shows
		// its display texture on the counter.
		Assert.Equal("p2", ES2.Load<string>(GamePublic.sceneObjectFile + "?tag=newestPlate"));
		Click(P + "GameOverPrefab(Clone)/Restart");
		Wait(1f);
		Assert.Equal("p2_display", Find(P + "Counter/Dia").GetComponent<UITexture>().mainTexture.name);
	}

	[Fact]
	public void ADecorItemIsNotBoughtWithTooFewCoins()
	{
		// 150 coins are less than the 200 price, so confirming opens the coin popup, the balance
		// stays 150 and no bought key is saved.
		World(150, 0);
		Click(P + "MyRestaurantButton");
		Wait(1f);
		string R = P + "MyRestaurantPanel";
		ClickItem(R, 1);
		Assert.Equal("200", Text(R + "/PriceItem/Label"));
		Click(R + "/purchaseButton");
		Click(R + "/ConfimPurchase/yesButton");
		Find(P + "PopupOverCoins(Clone)");
		Assert.Equal(150, Coins());
		Assert.False(ES2.Exists(GamePublic.sceneObjectFile + "?tag=boughtlvl1_tb2"));
	}
}
