using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Facebook.Unity;
using UnityEngine;
using Xunit;

// A day without tutorial (city 2 day 1): customers, dishes built on the tray, pay, the day's end;
// drinks and the stock panel.
public class PlayDayTests : HostTest
{
	const string P = "UI Root/Camera/Panel/";

	static string Q(string path) { return "\"" + P + path + "\""; }

	// The level data the config host serves, with the goals of city 2 day 1 (its <Day2>) set.
	void ServeGoals(int one, int two, int three)
	{
		string dir = Path.Combine(dataDir, "config-host");
		Directory.CreateDirectory(dir);
		string shipped = Path.Combine(AppContext.BaseDirectory, "Config");
		foreach (string f in Directory.GetFiles(shipped)) File.Copy(f, Path.Combine(dir, Path.GetFileName(f)));
		XDocument doc = XDocument.Load(Path.Combine(shipped, "GameData.xml"));
		XElement day = doc.Root.Element("LevelData").Element("City2").Element("Day2");
		day.Element("OneStar").Value = one.ToString();
		day.Element("TwoStar").Value = two.ToString();
		day.Element("ThreeStar").Value = three.ToString();
		doc.Save(Path.Combine(dir, "GameData.xml"));
		EngineHost.urlHosts["files.example"] = dir;
		EngineHost.urlHosts["game-config.example"] = dir;
	}

	// Boots as the game does (a fresh save enters the first tutorial), then opens a day without tutorial.
	PlayGameController Open(int city = 2, int day = 1)
	{
		if (GamePublic.msSingleton == null) GameHost.Boot();
		PlayGameController.isHelp = false;
		GamePublic.current_city = city;
		GamePublic.current_level = day;
		Load("GamePlay");
		return Find("PlayGameController").GetComponent<PlayGameController>();
	}

	// The first seated customer that has ordered food and passes `which`.
	MyCharacterController WaitForOrder(PlayGameController pgc, Func<MyCharacterController, bool> which = null, float seconds = 30)
	{
		for (float t = 0; t < seconds; t += 0.5f)
		{
			MyCharacterController c = pgc.personArray.Where(g => g != null).Select(g => g.GetComponent<MyCharacterController>())
				.FirstOrDefault(m => m.foodRequest != null && (which == null || which(m)));
			if (c != null) return c;
			Wait(0.5f);
		}
		return null;
	}

	GameObject WaitFor(string path, float seconds)
	{
		for (float t = 0; t < seconds && !Shown(path); t += 1) Wait(1);
		return Find(path);
	}

	void Put(string part) { Run("drag " + Q(part) + " " + Q("Khay")); }

	void Serve(PlayGameController pgc, MyCharacterController c)
	{
		GameHost.Drag(GameHost.ScreenPoint(pgc.objectContain), GameHost.ScreenPoint(c.gameObject));
	}

	void Bin() { Run("drag " + Q("ObjectContain") + " " + Q("RecycleBin")); }

	// A piece on the tray carries the error overlay.
	static bool Marked(PlayGameController pgc)
	{
		return pgc.objectContain.transform.Cast<Transform>().Any(p => p.Find("ErrorFood(Clone)") != null);
	}

	static bool ShowsError(MyCharacterController c)
	{
		Transform e = c.transform.Find("ErrorFoodPerson(Clone)");
		return e != null && e.gameObject.activeSelf;
	}

	[Fact]
	public void ADayServesADishTakesThePayAndEndsWithItsStarsSaved()
	{
		ServeGoals(5, 7, 100);
		// The second slot was the one last chosen: the launch plays it; the first slot's wallet stays as it is.
		ES2.Save<int>(1, GamePublic.sceneObjectFile + "?tag=lastSelectProfile");
		ES2.Save<long>(17, GamePublic.sceneObjectFile + "?tag=totalMoney");
		PlayGameController pgc = Open();
		Assert.Equal("2", Text(P + "PopupGoaLevel(Clone)/dayLbl"));
		Assert.Equal("5", Text(P + "PopupGoaLevel(Clone)/numberCoinLbl"));
		Run("click " + Q("PopupGoaLevel(Clone)/yesButton"));
		Assert.False(Shown(P + "PopupGoaLevel(Clone)"));

		MyCharacterController c = WaitForOrder(pgc);
		string kind = c.foodRequest.tag;
		foreach (string part in Parts(c.foodRequest)) Put(part);
		Assert.False(Marked(pgc));
		Serve(pgc, c);
		Assert.True(c.foodRequest == null);
		Assert.Equal(MyCharacterController.CharacterState.CharacterEating, c.currentState);
		Assert.Equal(0, pgc.objectContain.transform.childCount);

		// Paid at the counter (after the drink it also ordered stops being waited for); the tap credits the coins.
		int paid = WaitFor(P + "PaidMoney(Clone)", 60).GetComponent<PaidMoney>().tagMoney;
		int price = kind == "Buns" ? 10 : kind == "BatLon" ? 12 : 7;
		Assert.InRange(paid - price, 0, 2);
		long coins = GamePublic.getCoins();
		// The automatic pickup switched on while the tapped coin flies does not take it again.
		Run("tap " + Q("PaidMoney(Clone)"));
		GamePublic.PICK_UP_MONEY_AFTER_2_SECOND = true;
		Wait(1);
		GamePublic.PICK_UP_MONEY_AFTER_2_SECOND = false;
		Assert.False(Shown(P + "PaidMoney(Clone)"));
		Assert.Equal(paid.ToString(), Text(P + "CoinLabel"));
		Assert.Equal((coins + paid).ToString(), Text(P + "BuyContainer/CoinsLabel"));
		Assert.True(Shown(P + "CoinsProgress/Star1/On") && Shown(P + "CoinsProgress/Star2/On"));
		Assert.False(Shown(P + "CoinsProgress/Star3/On"));

		// Time runs out, the last customers leave, and the results show two of three stars; the coins count once.
		const string R = P + "GameOverPrefab(Clone)/";
		WaitFor(R.TrimEnd('/'), 200);
		Assert.Equal(new[] { coins + paid, 17 }, new[] { GamePublic.getCoins(), ES2.Load<long>(GamePublic.sceneObjectFile + "?tag=totalMoney") });
		Assert.Equal((paid - price).ToString(), Text(R + "Tips"));
		Assert.Equal(price.ToString(), Text(R + "MoneyEarner"));
		Assert.True(Shown(R + "Stars/Star1") && Shown(R + "Stars/Star2"));
		Assert.False(Shown(R + "Stars/Star3"));
		Assert.Equal(2, ES2.Load<int>(Key("?tag=totalStar21")));
		Assert.True(ES2.Load<bool>(Key("?tag=lastDayUnlock22")));
		Assert.Contains(FB.loggedEvents, e => e.name == "LevelCompleted" && e.parameters.ContainsKey("coins"));
	}

	[Fact]
	public void TheTrayTakesPartsOnlyInBuildingOrder()
	{
		PlayGameController pgc = Open();
		MyCharacterController c = WaitForOrder(pgc);

		// The harmless mistake: meat before a plate and a bun is marked, and the tray cannot be served until binned.
		Put("Food/Meat");
		Assert.True(Marked(pgc));
		Serve(pgc, c);
		Assert.True(c.foodRequest != null && ShowsError(c));
		Bin();
		Assert.Equal(0, pgc.objectContain.transform.childCount);

		// Plate, bun, then each ingredient once.
		Put("Counter/Dia");
		Put("Food/Buns");
		Put("Food/Meat");
		Put("Food/Cheese");
		Assert.Equal(4, pgc.objectContain.transform.childCount);
		Assert.False(Marked(pgc));
		Put("Food/Cheese");
		Assert.True(Marked(pgc));
		Bin();

		// A bun needs a plate; a spoon of soup needs a small bowl.
		Put("Food/Buns");
		Assert.True(Marked(pgc));
		Bin();
		Put("Counter/Noi-Soup");
		Assert.True(Marked(pgc));
		Bin();

		// A large bowl takes ingredients again and again; a plate goes only on an empty tray.
		Put("Counter/BatLon");
		Put("Food/Lectuce");
		Put("Food/Lectuce");
		Assert.False(Marked(pgc));
		Put("Counter/Dia");
		Assert.True(Marked(pgc));
	}

	// checkFoodComplete: a dish one part off the order is refused with the customer's error, the exact one eaten.
	// Orders are random, so customers are taken as they come (over more days if need be) until a sandwich, a
	// salad and a soup have each been judged.
	[Fact]
	public void AServedDishMustMatchTheOrderExactly()
	{
		HashSet<string> judged = new HashSet<string>();
		Func<GameObject, string> kindOf = o => o.tag.StartsWith("BatNho") ? "Soup" : o.tag;
		for (int day = 0; day < 4 && judged.Count < 3; day++)
		{
			PlayGameController pgc = Open(4, 2);
			MyCharacterController c;
			while (judged.Count < 3 && (c = WaitForOrder(pgc, m => !judged.Contains(kindOf(m.foodRequest)), 100)) != null)
			{
				string kind = kindOf(c.foodRequest);
				List<string> parts = Parts(c.foodRequest);
				string last = parts[parts.Count - 1];
				if (kind == "Soup") parts[parts.Count - 1] = last.EndsWith("Small") ? "Counter/Noi-Soup-Big" : "Counter/Noi-Soup-Small";
				else parts.RemoveAt(parts.Count - 1);
				foreach (string part in parts) Put(part);
				Serve(pgc, c);
				Assert.True(c.foodRequest != null && ShowsError(c), kind + " one part off was eaten");
				if (kind == "Soup")
				{
					Bin();
					foreach (string part in Parts(c.foodRequest)) Put(part);
				}
				else Put(last);
				Serve(pgc, c);
				Assert.True(c.foodRequest == null, kind + " as ordered was refused");
				judged.Add(kind);
			}
		}
		Assert.Equal(3, judged.Count);
	}

	[Fact]
	public void AnUnservedCustomerLeavesAndADayUnderTheGoalFails()
	{
		PlayGameController pgc = Open();
		GameObject first = WaitForOrder(pgc).gameObject;
		// Patience: happy 3 s, waiting 13 s, angry 12 s and 17 s.
		Wait(43);
		Assert.True(first != null);
		Wait(3);
		Assert.True(first == null);
		Assert.Equal(1, GamePublic.getObjectMission(Constants.TAG_NUMBER_CHARACTER_LOSE));

		// No coins against a one-star goal of 30: the failure panel, and nothing saved or unlocked.
		WaitFor(P + "GameWrong(Clone)", 200);
		Assert.False(Shown(P + "GameOverPrefab(Clone)"));
		Assert.False(ES2.Exists(Key("?tag=totalStar21")));
		Assert.False(ES2.Exists(Key("?tag=lastDayUnlock22")));
	}

	// The times between the spawner's customers in city 2 day 1 (the first comes with the day's start).
	List<float> SpawnGaps()
	{
		Open();
		List<float> arrivals = new List<float>();
		int seen = PlayGameController.totalPerson;
		float end = Time.time + 40;
		while (arrivals.Count < 4 && Time.time < end)
		{
			EngineHost.Step(GameHost.FrameTime);
			if (PlayGameController.totalPerson > seen) arrivals.Add(Time.time);
			seen = PlayGameController.totalPerson;
		}
		return arrivals.Skip(1).Zip(arrivals.Skip(2), (a, b) => b - a).ToList();
	}

	[Fact]
	public void CustomersArriveOnTheSpawnIntervalOfTheCityAndDay()
	{
		List<float> gaps = SpawnGaps();
		Assert.Equal(2, gaps.Count);
		Assert.All(gaps, g => Assert.InRange(g, 6.95f, 7.1f));
	}

	[Fact]
	public void ABoughtDrinkFillsAndGoesToTheCustomerWhoOrderedIt()
	{
		PlayGameController pgc = Open();
		Run("click " + Q("CartButton"));
		Assert.True(pgc.stockPanel.isExpand && Shown(P + "StockPanel"));
		Run("click " + Q("CartButton"));
		Wait(0.5f);
		Assert.False(Shown(P + "StockPanel"));

		// On day 1 every customer also orders a drink.
		MyCharacterController c = WaitForOrder(pgc);
		Assert.True(c.isReadMenu && c.drinkRequest != null);
		Run("click " + Q("DrinkButton"));
		Assert.True(pgc.drinkPanel.isExpand && Shown(P + "DrinkPanel"));
		GameObject dock = pgc.drinkPanel.DockItem.First(d => d.tag == c.drinkRequest.tag);
		ItemManager item = dock.GetComponent<ItemManager>();

		// Not bought yet: nothing to drag.
		GameHost.Drag(GameHost.ScreenPoint(dock), GameHost.ScreenPoint(c.gameObject));
		Assert.True(c.drinkRequest != null);

		Run("click " + Q("DrinkPanel/" + dock.name));
		Wait(GamePublic.itemBuy_time / 2);
		Assert.Equal(0, item.numItem);
		Assert.InRange(item.progressBar.value, 0.3f, 0.7f);
		Wait(GamePublic.itemBuy_time / 2 + 0.1f);
		Assert.Equal(1, item.numItem);
		Assert.Equal(1f, item.progressBar.value);

		GameHost.Drag(GameHost.ScreenPoint(dock), GameHost.ScreenPoint(c.gameObject));
		Assert.True(c.drinkRequest == null);
		Assert.Equal(0, item.numItem);
	}
}
