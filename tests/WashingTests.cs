/*
 * Plays the day-5 washing scene of a city and checks dish handling, pay, saved results and stars.
 * Open sets the city and day, loads Washing and clicks through the three help pages, which starts
 * the clock. PlayMinute sets the controller's dish count directly and waits past the one-minute
 * timer, so that the day ends with that count. StarsShown counts the star objects that are active
 * on the results panel.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The Washing day (day 5).
public class WashingTests : HostTest
{
	/// <summary>
	/// As in the shop tests, P carries the opening quote of a path argument and each command adds
	/// the closing one.
	/// </summary>
	const string UI = "UI Root/Camera/Panel/", P = "\"" + UI;

	// Opens the Washing day of a city and reads the three help pages.
	WashingController Open(int city)
	{
		GamePublic.current_city = city;
		GamePublic.current_level = 5;
		Load("Washing");
		// The game stays paused until all three pages are moved on.
		for (int i = 1; i <= 3; i++) Run("click " + P + "Help" + i + "/Next\"");
		return Find("WashingController").GetComponent<WashingController>();
	}

	// A minute in which `dishes` were washed, then the time runs out.
	void PlayMinute(int city, int dishes)
	{
		// Sets the count of washed dishes directly, without playing the dishes.
		Open(city).currentQuest = dishes;
		// The clock starts at 01:00, so 61 s lets it run out.
		Wait(61);
	}

	int StarsShown()
	{
		return Enumerable.Range(1, 3).Count(i => Shown(UI + "GameOverPrefab(Clone)/Stars/Star" + i));
	}

	[Fact]
	public void ADishGoesFromThePileThroughTheSinkAndBrushToTheStack()
	{
		GamePublic.current_city = 1;
		GamePublic.current_level = 5;
		Load("Washing");
		Wait(3);
		Assert.Equal(GamePublic.GameState.GamePause, GamePublic.currentState);
		Assert.Equal("01:00", Text(UI + "TimeLabel"));
		for (int i = 1; i <= 3; i++) Run("click " + P + "Help" + i + "/Next\"");
		Assert.Equal(GamePublic.GameState.GameRunning, GamePublic.currentState);
		Assert.True(Shown(UI + "TitlePanel(Clone)"));

		Transform sink = Find(UI + "Sink").transform;
		Run("drag " + P + "Pile\" " + P + "Sink\"");
		// Dropping a dish from the pile adds a third child to the sink, one of the three dirty
		// dish kinds.
		Assert.Equal(3, sink.childCount);
		string dirty = sink.GetChild(2).name;
		Assert.Contains(dirty, new[] { "diaban", "batto-ban", "batnho-ban" });
		Assert.True(Shown(UI + "WaterOn"));

		// Dragging the drain onto the sink makes the last child one of the clean kinds.
		Run("drag " + P + "Sink/Drain\" " + P + "Sink\"");
		Assert.Contains(sink.GetChild(sink.childCount - 1).name, new[] { "Diasach", "Batto-sach", "Batnho-sach" });

		Run("drag " + P + "Sink\" " + P + "Finished\"");
		Assert.Equal("1", Text(UI + "CounterLabel"));
		Transform finished = Find(UI + "Finished").transform;
		// Finished holds stacks, so the washed dishes are counted as grandchildren.
		Assert.Equal(1, finished.Cast<Transform>().Sum(c => c.childCount));
		Assert.True(Shown(UI + "WaterOff"));

		// A dirty dish dropped outside the sink counts for nothing.
		Run("drag " + P + "Pile\" " + P + "Finished\"");
		Wait(0.2f);
		Assert.Equal("1", Text(UI + "CounterLabel"));
		Assert.Equal(1, finished.Cast<Transform>().Sum(c => c.childCount));
		// The dish dropped outside the sink is gone, and the sink is back to its two children.
		Assert.Equal(2, sink.childCount);
		Assert.Equal(0, Find(UI + "PanelSelect").transform.childCount);
	}

	[Fact]
	public void AMetQuestPaysSavesTheDayAndShowsTheStars()
	{
		GamePublic.selectProfile = "2";   // the third slot: the day's keys carry its suffix
		ES2.Save(100L, Key("?tag=totalMoney"));
		// 27 dishes pay 270, so the total goes from 100 to 370; the saved tags end in 25 for city
		// 2 and day 5, and in 26 for the unlocked next day.
		PlayMinute(2, 27);
		Assert.True(Shown(UI + "GameOverPrefab(Clone)"));
		Assert.False(Shown(UI + "GameWrong(Clone)"));
		Assert.Equal("270", Text(UI + "GameOverPrefab(Clone)/TotalMoney"));
		Assert.Equal("270", Text(UI + "GameOverPrefab(Clone)/MoneyEarner"));
		Assert.Equal(370L, ES2.Load<long>(Key("?tag=totalMoney")));
		Assert.Equal(270, ES2.Load<int>(GamePublic.sceneObjectFile + "?tag=bestProfit25"));
		Assert.Equal(2, ES2.Load<int>(Key("?tag=totalStar25")));
		Assert.True(ES2.Load<bool>(Key("?tag=lastDayUnlock26")));
		Assert.Equal(2, StarsShown());
		Assert.False(Shown(UI + "CongratsDay6(Clone)"));
	}

	[Fact]
	public void AQuestShortByOneFailsAndCity1CongratulatesOnce()
	{
		ES2.Save(100L, Key("?tag=totalMoney"));
		// In city 1, 14 dishes fail: no pay, no best profit and no unlock are saved.
		PlayMinute(1, 14);
		Assert.True(Shown(UI + "GameWrong(Clone)"));
		Assert.False(Shown(UI + "GameOverPrefab(Clone)"));
		Assert.Equal(100L, ES2.Load<long>(Key("?tag=totalMoney")));
		Assert.False(ES2.Exists(Key("?tag=lastDayUnlock16")));
		Assert.False(ES2.Exists(Key("?tag=bestProfit15")));

		Assert.True(Shown(UI + "CongratsDay6(Clone)"));
		Run("click " + P + "CongratsDay6(Clone)/Continue\"");
		Wait(1);
		Assert.Equal("WorldScene", EngineHost.activeSceneName);

		// A second failure shows no congratulations, because it is shown only once.
		PlayMinute(1, 14);
		Assert.True(Shown(UI + "GameWrong(Clone)"));
		Assert.False(Shown(UI + "CongratsDay6(Clone)"));
	}

	[Fact]
	public void StarsFollowTheCityThresholds()
	{
		// Each case is {city, dishes, stars expected}; for example, in city 4, 30 dishes give 1
		// star and 31 give 2.
		int[][] cases =
		{
			new[] { 1, 15, 1 }, new[] { 1, 25, 2 }, new[] { 1, 40, 3 },
			new[] { 4, 30, 1 }, new[] { 4, 31, 2 }, new[] { 4, 46, 3 },
			new[] { 7, 51, 2 }, new[] { 7, 52, 3 },
		};
		foreach (int[] c in cases)
		{
			PlayMinute(c[0], c[1]);
			// The failure message gives the star count actually shown.
			Assert.True(c[2] == StarsShown(), "city " + c[0] + ", " + c[1] + " dishes: " + StarsShown() + " stars");
		}
	}

	[Fact]
	public void ThePauseMenuKeepsTheGamePaused()
	{
		// As a city-1 tutorial day leaves it: the video offer then does not pause, so the menu must.
		PlayGameController.isHelp = true;
		WashingController wc = Open(1);
		Run("click " + P + "PauseButton\"");
		PauseMenuController menu = Find(UI + "PauseMenu(Clone)").GetComponent<PauseMenuController>();
		// The pause menu holds a reference to this scene's controller.
		Assert.Same(wc, menu.washinController);
		string time = Text(UI + "TimeLabel");
		Run("click " + P + "PopupVideo(Clone)/BtnNo\"");
		// 70 s is longer than the clock, yet the time label stays the same and no fail panel
		// appears while the menu is open.
		Wait(70);
		Assert.Equal(GamePublic.GameState.GamePause, GamePublic.currentState);
		Assert.Equal(time, Text(UI + "TimeLabel"));
		Assert.False(Shown(UI + "GameWrong(Clone)"));

		Run("click " + P + "PauseMenu(Clone)/Resume\"");
		Wait(3);
		Assert.Equal(GamePublic.GameState.GameRunning, GamePublic.currentState);
		// After Resume, the clock runs again.
		Assert.NotEqual(time, Text(UI + "TimeLabel"));
		Assert.False(Shown(UI + "PauseMenu(Clone)"));
	}
}
