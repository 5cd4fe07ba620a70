/*
 * Drives the world scene through the host harness for missions, the top bar and the daily
 * come-back bonus. Each test first seeds ES2 saves under keys built by Key. It then boots or loads
 * the scene, clicks UI paths, and reads labels, sliders and the recorded game-service lists. The
 * constructor replaces the achievements singleton so that earlier tests' reports cannot satisfy
 * these assertions.
 */
using System;
using UnityEngine;
using Xunit;

// Missions and the top bar; the daily come-back bonus (both in WorldScene).
public class MissionTests : HostTest
{
	const string Panel = "UI Root/Camera/Panel/";
	const string Bar = Panel + "BuyContainer/";
	const string Cells = Panel + "Mission(Clone)/Scroll View/Grid/";
	const string Bonus = Panel + "ComeBack/";

	public MissionTests()
	{
		// A fresh run: nothing reported to the game services yet.
		GameAchievements.instance = new GameAchievements();
	}

	/// <summary>
	/// The path is wrapped in quotes so that the harness command keeps paths with spaces, such as
	/// "Scroll View", as one argument.
	/// </summary>
	void Click(string path) { Run("click \"" + path + "\""); }

	static void SaveLong(string tag, long v) { ES2.Save<long>(v, Key(tag)); }

	static long LoadLong(string tag) { return ES2.Load<long>(Key(tag)); }

	/// <summary>
	/// Stores the streak and the last claim date as an OLE Automation date, daysAgo days before
	/// now: 1 means yesterday, 2 means a day was skipped.
	/// </summary>
	static void SaveBonus(int streak, int daysAgo)
	{
		ES2.Save<int>(streak, Key("?tag=DailyBonus"));
		ES2.Save<double>(DateTime.Now.AddDays(-daysAgo).ToOADate(), Key("?tag=DateBonus"));
	}

	float Slider(string path) { return Find(path).GetComponent<UISlider>().value; }

	[Fact]
	public void TheMissionScreenShowsProgressAndCollectingPaysTheReward()
	{
		SaveLong("?tag=totalMoney", 120);
		SaveLong("?tag=totalGem", 7);
		SaveLong(Constants.TAG_NUMBER_CUSTOMER_GET_SERVED, 37);
		SaveLong(Constants.TAG_NUMBER_DRINK_GET_SALED, 25);
		SaveLong(Constants.NUMBER_POINT_XP_UPGRADE, 20);
		ES2.Save<bool>(true, Key(Constants.IS_COMPLETE_TUTORIAL_4_FIRST_DAY));
		GameHost.Boot();
		Assert.Equal("WorldScene", EngineHost.activeSceneName);
		// With 20 XP points the bar expects level 3 and "5/12". The badge counts missions ready to
		// collect, and drops to 1 after the collect below.
		Assert.Equal(new[] { "120", "7", "3", "5/12", "2" },
			new[] { Text(Bar + "CoinsLabel"), Text(Bar + "GemsLabel"), Text(Bar + "XpLevel"), Text(Bar + "XpPoints"), Text(Bar + "MissionBadge/MissionDone") });
		Assert.True(Find(Bar + "MissionBadge").GetComponent<MissionDoneAnimation>().isAnimating);
		Assert.Contains(("TotalGems", 7L), UM_GameServiceManager.submittedScores);

		Click(Bar + "tick");
		Assert.Equal(new[] { "First Customers", "Serve 10 customers", "10/10", "50" },
			new[] { Text(Cells + "1/name"), Text(Cells + "1/Description"), Text(Cells + "1/Ration"), Text(Cells + "1/NumberCoin") });
		// 37 served customers stay under this mission's goal of 50, so the cell shows the count
		// and no collect button.
		Assert.Equal("37/50", Text(Cells + "2/Ration"));
		Assert.False(Shown(Cells + "2/CollectBtn"));
		Assert.Equal("2/19", Text(Panel + "Mission(Clone)/TotalMissionDone"));

		Click(Cells + "1/CollectBtn");
		Assert.Equal("50", Text(Panel + "MissionComplete(Clone)/reward"));
		Click(Panel + "MissionComplete(Clone)/Collect");
		// The wait gives the collect step time to finish before the saved coins are read: the
		// starting 120 plus the reward of 50 gives 170.
		Wait(3);
		Assert.Equal(170, LoadLong("?tag=totalMoney"));
		Assert.True(ES2.Load<bool>(Key(Constants.TAG_MISSION_COMPLETE + 1)));
		Assert.False(Shown(Panel + "MissionComplete(Clone)"));
		Assert.True(Shown(Cells + "1/completeIcon"));
		Assert.False(Shown(Cells + "1/CollectBtn"));
		Assert.Equal(new[] { "170", "1" }, new[] { Text(Bar + "CoinsLabel"), Text(Bar + "MissionBadge/MissionDone") });
		Assert.Contains("mission_1", UM_GameServiceManager.reportedAchievements);
	}

	[Fact]
	public void TheBonusAdvancesTheStreakOncePerDayAndClosingPaysTheDaysGems()
	{
		SaveLong("?tag=totalGem", 7);
		// A streak of 3 last claimed yesterday advances to 4 when the scene loads. Days 1–4 show
		// unlocked, day 5 is marked as tomorrow, and later days stay locked.
		SaveBonus(3, 1);
		Load("WorldScene");
		for (int day = 1; day <= 4; day++) Assert.False(Shown(Bonus + "Day" + day + "/Lock"), "day " + day);
		Assert.True(Shown(Bonus + "Day5/Tomorrow"));
		Assert.True(Shown(Bonus + "Day6/Lock"));
		Assert.False(Shown(Bonus + "Day6/Tomorrow"));
		Assert.Equal(new[] { "DAY 5", "5 GEMS", "1 GEM" }, new[] { Text(Bonus + "Day5/DayLabel"), Text(Bonus + "Day5/DayGems"), Text(Bonus + "Day1/DayGems") });
		Assert.Equal(4, ES2.Load<int>(Key("?tag=DailyBonus")));
		Assert.Equal(DateTime.Today, DateTime.FromOADate(ES2.Load<double>(Key("?tag=DateBonus"))).Date);

		Click(Bonus + "BtnClose");
		Wait(1);
		Assert.False(Shown(Panel + "ComeBack"));
		// Closing pays the current day's gems: the saved 7 plus 4 for day 4 gives 11.
		Assert.Equal(11, LoadLong("?tag=totalGem"));
		Assert.Equal("11", Text(Bar + "GemsLabel"));

		// Opened again the same day: nothing advances and nothing is paid.
		Load("WorldScene");
		Assert.False(Shown(Panel + "ComeBack"));
		Assert.Equal(4, ES2.Load<int>(Key("?tag=DailyBonus")));
		Assert.Equal(11, LoadLong("?tag=totalGem"));
	}

	[Fact]
	public void TheStreakStartsAgainAfterAMissedDayAndAfterDaySeven()
	{
		// Both cases restart the streak: streak 3 with a two-day gap, and streak 7 claimed
		// yesterday. Each ends on day 1 and pays 1 gem from an empty wallet.
		foreach (int[] saved in new[] { new[] { 3, 2 }, new[] { 7, 1 } })
		{
			SaveLong("?tag=totalGem", 0);
			SaveBonus(saved[0], saved[1]);
			Load("WorldScene");
			Assert.False(Shown(Bonus + "Day1/Lock"));
			Assert.True(Shown(Bonus + "Day2/Tomorrow"));
			Assert.True(Shown(Bonus + "Day3/Lock"));
			Assert.Equal(1, ES2.Load<int>(Key("?tag=DailyBonus")));
			Click(Bonus + "BtnClose");
			Assert.Equal(1, LoadLong("?tag=totalGem"));
		}
	}

	[Fact]
	public void ProgressComesFromEachMissionsCounterAndStopsAtTheGoal()
	{
		SaveLong(Constants.TAG_NUMBER_MONEY_EARN, 5000);
		SaveLong(Constants.TAG_NUMBER_TIP, 40);
		SaveLong(Constants.TAG_NUMBER_SANDWICH_SOLD, 12);
		SaveLong(Constants.TAG_NUMBER_PLATE_GET_THROW, 3);
		// missions 13, 15-18: a city opened, a decor item bought, an ingredient upgraded, a perk, the starter pack
		foreach (string done in new[] { "?tag=lastActiveCity-2", Constants.REMOVE_ADS })
			ES2.Save<bool>(true, Key(done));
		// This unlock flag is saved under sceneObjectFile directly, without Key, unlike the other
		// seeded values.
		ES2.Save<bool>(true, GamePublic.sceneObjectFile + "?tag=unlockPower3type2");
		SaveLong(Constants.NUMBER_KITCHEN_UPGRADE, 1);
		ES2.Save<int>(1, Key(Constants.FOOD_INGREDIENT + "Tomato"));
		Load("WorldScene");
		Click(Bar + "tick");
		// Progress is capped at the goal: 5000 money earned shows 1000/1000 with a full slider,
		// while 40 tips shows 40/100 and a slider of 0.4.
		Assert.Equal(new[] { "1000/1000", "40/100", "10/10", "12/50", "3/10", "1/1" },
			new[] { Text(Cells + "10/Ration"), Text(Cells + "11/Ration"), Text(Cells + "7/Ration"), Text(Cells + "8/Ration"), Text(Cells + "19/Ration"), Text(Cells + "13/Ration") });
		Assert.Equal(new[] { 1f, 0.4f, 1f }, new[] { Slider(Cells + "10/ProgessMission"), Slider(Cells + "11/ProgessMission"), Slider(Cells + "7/ProgessMission") });
		Assert.True(Shown(Cells + "10/CollectBtn"));
		Assert.True(Shown(Cells + "7/CollectBtn"));
		Assert.False(Shown(Cells + "11/CollectBtn"));
		Assert.All(new[] { 13, 15, 16, 17, 18 }, m => Assert.True(Shown(Cells + m + "/CollectBtn"), "mission " + m));
		// Seven missions are ready: 7, 10, 13, 15, 16, 17 and 18.
		Assert.Equal("7", Text(Bar + "MissionBadge/MissionDone"));
	}

	[Fact]
	public void TheXpLevelFollowsItsBandsAndRefreshesWhenTheGameAsks()
	{
		ES2.Save<int>(3, Key("?tag=totalStar10"));
		SaveLong(Constants.NUMBER_POINT_XP_UPGRADE, 2);
		Load("WorldScene");
		Assert.Equal(new[] { "1", "5/6" }, new[] { Text(Bar + "XpLevel"), Text(Bar + "XpPoints") });
		// Each case holds the saved XP points, the expected level and the expected "points/needed"
		// label. Raising command_update_xp makes the scene refresh the bar, clear the flag and
		// save the level under total_level.
		foreach (object[] c in new[] { new object[] { 3L, "2", "0/9" }, new object[] { 191L, "10", "32/33" } })
		{
			SaveLong(Constants.NUMBER_POINT_XP_UPGRADE, (long)c[0]);
			GamePublic.command_update_xp = true;
			Wait(0.1f);
			Assert.False(GamePublic.command_update_xp);
			Assert.Equal(new[] { (string)c[1], (string)c[2] }, new[] { Text(Bar + "XpLevel"), Text(Bar + "XpPoints") });
			Assert.Equal(long.Parse((string)c[1]), LoadLong("total_level"));
		}
	}
}
