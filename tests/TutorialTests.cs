using System.Linq;
using UnityEngine;
using Xunit;

// The tutorial days of city 1; the power-ups.
public class TutorialTests : HostTest
{
	const string P = "UI Root/Camera/Panel/";

	void Click(string path) { Run("click \"" + P + path + "\""); }
	void Drag(string from, string to) { Run("drag \"" + P + from + "\" \"" + P + to + "\""); }
	bool Shown(string path) { return GameObject.Find(P + path) != null; }
	int Items(string tray) { return Find(P + "Food/" + tray).GetComponent<FoodItemManager>().getActiveChildCount(); }

	// The tutorial panels on screen.
	string Steps()
	{
		GameObject help = GameObject.Find(P + "Help");
		if (help == null) return "";
		return string.Join(",", help.transform.Cast<Transform>().Where(t => t.gameObject.activeSelf && t.name.Contains("Step")).Select(t => t.name));
	}

	MyCharacterController[] Customers()
	{
		return Find("PlayGameController").GetComponent<PlayGameController>().personArray
			.Where(g => g != null).Select(g => g.GetComponent<MyCharacterController>()).ToArray();
	}

	void Open(int day, bool help = false)
	{
		PlayGameController.isHelp = help;
		GamePublic.current_city = 1;
		GamePublic.current_level = day;
		Load("GamePlay");
	}

	[Fact]
	public void DayOneTutorialRunsFromTheFirstTouchesToTheRealDay()
	{
		// A fresh start: city 1, day 0, no saved progress.
		GamePublic.current_city = 1;
		GamePublic.current_level = 0;
		GameHost.Boot();
		Assert.Equal("GamePlay", EngineHost.activeSceneName);
		foreach (string intro in new[] { "Step20", "Step21", "Step22" })
		{
			Assert.Equal(intro, Steps());
			Run("tap \"" + P + "Help/" + intro + "\"");
		}
		Wait(3);
		Assert.Equal("Step0", Steps());
		Assert.Equal("Bakery1", Find(P + "Customer(Clone)").GetComponent<MyCharacterController>().foodRequest.name);
		Click("Help/Step0/Continue");
		Assert.Equal("Step2", Steps());

		// Meat before the plate is refused and goes back to its tray.
		Drag("Food/Meat", "Khay");
		Assert.Equal(("Step2", 0, 5), (Steps(), Find(P + "ObjectContain").transform.childCount, Items("Meat")));

		string[][] drops = { new[] { "Counter/Dia", "Step3" }, new[] { "Food/Buns", "Step4" }, new[] { "Food/Meat", "Step5" },
			new[] { "Food/Cheese", "Step6" }, new[] { "Food/Lectuce", "Step7" } };
		foreach (string[] drop in drops)
		{
			Drag(drop[0], "Khay");
			Assert.Equal(drop[1], Steps());
		}
		Drag("ObjectContain", "Customer(Clone)");
		Wait(8);
		// The customer has paid; a wrong dish is planted for the bin.
		Assert.Equal("Step11", Steps());
		Assert.True(Shown("ObjectContain/Dia(Clone)/ErrorFood(Clone)") && Shown("PaidMoney(Clone)"));
		Drag("ObjectContain", "RecycleBin");
		Assert.Equal(("Step19", 0), (Steps(), Find(P + "ObjectContain").transform.childCount));

		long coins = GamePublic.getCoins();
		Click("PaidMoney(Clone)");
		Wait(3);
		Assert.False(PlayGameController.isHelp);
		Assert.True(GamePublic.isSaveSomething(Constants.IS_COMPLETE_TUTORIAL_DAY_1));
		Assert.True(GamePublic.getCoins() > coins);
		Assert.False(Shown("Help"));
		Assert.True(Shown("PopupGoaLevel(Clone)"));
		Assert.NotEqual("01:00", Text(P + "TimeLabel"));
		// The drink button is hidden on this day: its customers order no drink.
		Wait(10);
		Assert.NotEmpty(Customers());
		Assert.All(Customers(), c => Assert.True(c.drinkRequest == null));
	}

	[Fact]
	public void LaterTutorialDaysPowerUpsFiveGemsOnceAndUnlockPanels()
	{
		GameHost.Boot();
		// Day 3: three panels, each moved on by its button, then the real day.
		Open(2, true);
		foreach (string step in new[] { "DayThreeStep0", "DayThreeStep1", "DayThreeStep2" })
		{
			Assert.Equal(step, Steps());
			Click("Help/" + step + "/Continue");
		}
		Assert.Equal(("", false), (Steps(), PlayGameController.isHelp));

		// Day 4: customers come to empty trays; a tap opens the power-up hint, then each power-up is free.
		Open(3, true);
		Wait(5);
		Assert.Equal(("", 0), (Steps(), Items("Meat")));
		Run("tap \"" + P + "Help\"");
		Assert.Equal("DayFourStep4", Steps());
		Run("tap \"" + P + "Help/DayFourStep4/BreathingFadeBG\"");
		Assert.Equal("DayFourStep0", Steps());
		Click("BtnFreeeze");
		Click("ConfirmPopup(Clone)/btnBuy");
		Assert.Equal("DayFourStep1", Steps());
		Click("FastMaker");
		Click("ConfirmPopup(Clone)/btnBuy");
		Wait(6);
		Assert.Equal("DayFourStep2", Steps());
		Click("BtnRestock");
		Click("ConfirmPopup(Clone)/btnBuy");
		Wait(2);
		Assert.False(PlayGameController.isHelp);
		Assert.Equal(5, Items("Meat"));
		Assert.Equal(0, GamePublic.getGems());

		// Day 5: the reward popup gives 5 gems, once.
		ES2.Save<long>(2, Key("?tag=totalGem"));
		Open(4);
		Assert.Equal(GamePublic.GameState.GamePause, GamePublic.currentState);
		Click("PopupReward5Gems(Clone)/okBtn");
		Assert.Equal(7, GamePublic.getGems());
		Open(4);
		Assert.False(Shown("PopupReward5Gems(Clone)"));
		Assert.Equal(7, GamePublic.getGems());

		// Day 7: a new customer is unlocked (not yet seen in this run); "Got it" starts the day.
		GamePublic.unLockNewCharacter9 = false;
		Open(6);
		Wait(2);
		Assert.Equal("02:00", Text(P + "TimeLabel"));
		Click("UnlockNewCharacter(Clone)/BtnGotIt");
		Wait(5);
		Assert.False(Shown("UnlockNewCharacter(Clone)"));
		Assert.Equal(GamePublic.GameState.GameRunning, GamePublic.currentState);
		Assert.NotEqual("02:00", Text(P + "TimeLabel"));
		// the unlocked character is the first customer
		Assert.Contains(Customers(), c => c.loadCharNo == 9);
	}

	[Fact]
	public void PowerUpsTakeTheGemsFreezeServeAndRestock()
	{
		GameHost.Boot();
		ES2.Save<long>(10, Key("?tag=totalGem"));
		Open(5);
		for (int i = 0; i < 100 && !Customers().Any(c => c.currentState == MyCharacterController.CharacterState.CharacterHappy); i++) Wait(0.1f);

		Click("BtnFreeeze");
		Assert.Equal("FREEZE CLIENTS PATIENCE FOR 5 SECS", Text(P + "ConfirmPopup(Clone)/LabelTitle"));
		Click("ConfirmPopup(Clone)/btnBuy");
		Assert.Equal(9, GamePublic.getGems());
		MyCharacterController happy = Customers().First(c => c.currentState == MyCharacterController.CharacterState.CharacterHappy);
		Wait(4.5f);
		Assert.Equal(MyCharacterController.CharacterState.CharacterHappy, happy.currentState);
		Wait(4);
		Assert.NotEqual(MyCharacterController.CharacterState.CharacterHappy, happy.currentState);

		MyCharacterController[] ordered = Customers().Where(c => c.foodRequest != null).ToArray();
		Click("FastMaker");
		Click("ConfirmPopup(Clone)/btnBuy");
		Wait(1);
		Assert.Equal(6, GamePublic.getGems());
		Assert.All(ordered, c => Assert.Equal(MyCharacterController.CharacterState.CharacterEating, c.currentState));

		for (int i = 0; i < 4; i++) Drag("Food/Meat", "Khay");
		Assert.Equal(1, Items("Meat"));
		Click("BtnRestock");
		Click("ConfirmPopup(Clone)/btnBuy");
		Assert.Equal((5, 4L), (Items("Meat"), GamePublic.getGems()));

		// Too few gems: the popup shows, once; it leads to the gem shop.
		ES2.Save<long>(0, Key("?tag=totalGem"));
		for (int i = 0; i < 2; i++)
		{
			Click("BtnFreeeze");
			Click("ConfirmPopup(Clone)/btnBuy");
		}
		Assert.Single(GameObject.FindGameObjectsWithTag("PopupOverGem"));
		Assert.Equal(0, GamePublic.getGems());
		Click("PopupOverGems(Clone)/BtnGetGems");
		Wait(1);
		Assert.True(Shown("GemPanel(Clone)") && !Shown("PopupOverGems(Clone)"));
	}

	// Day 2: the mission hint, the Next hints, then a customer whose dish and drink are served; drinks wait their turn.
	[Fact]
	public void DayTwoTutorialTeachesTheDrinksAndEndsInTheRealDay()
	{
		GameHost.Boot();
		Open(1, true);
		Assert.Equal("DayTwoStep0", Steps());
		Click("BuyContainer/BtnMission");
		Click("Mission(Clone)/BtnClose");
		for (int i = 1; i <= 4; i++)
		{
			Assert.Equal("DayTwoStep" + i, Steps());
			Click("Help/NextButton");
		}
		Wait(3);
		MyCharacterController c = Customers().Single();
		Assert.Equal(("Step8", true), (Steps(), c.drinkRequest != null));

		// The dish the customer ordered, built and served.
		foreach (string part in Parts(c.foodRequest)) Drag(part, "Khay");
		Drag("ObjectContain", "Customer(Clone)");
		Assert.Equal(("Step9", true), (Steps(), c.foodRequest == null));

		// The drink is made, but it cannot be dragged before its hint.
		PlayGameController pgc = Find("PlayGameController").GetComponent<PlayGameController>();
		string dock = "DrinkPanel/" + pgc.drinkPanel.DockItem.First(d => d.tag == c.drinkRequest.tag).name;
		Click("DrinkButton");
		Click(dock);
		Wait(2);
		Drag(dock, "Customer(Clone)");
		Assert.True(c.drinkRequest != null);
		Click("Help/Step9/Continue");
		Assert.Equal("Step10", Steps());
		Drag(dock, "Customer(Clone)");
		Assert.Equal(("", false, false), (Steps(), PlayGameController.isHelp, pgc.drinkPanel.isExpand));
		Assert.Contains(Facebook.Unity.FB.loggedEvents, e => e.name == "Day2Tutorial");

		// The real day: the clock runs and customers come.
		Wait(8);
		Assert.NotEqual("01:00", Text(P + "TimeLabel"));
		Assert.NotEmpty(Customers());
	}
}
