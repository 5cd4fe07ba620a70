using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test gets a fresh engine, a fresh save folder and the host's scenes; the game's log is kept.
public abstract class HostTest : IDisposable
{
	protected readonly string dataDir;
	protected readonly List<string> log = new List<string>();

	protected HostTest()
	{
		dataDir = Path.Combine(Path.GetTempPath(), "gametest-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dataDir);
		EngineHost.log = s => log.Add(s);
		EngineHost.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		GameHost.Setup(dataDir);
		// The game's statics outlive a scene; each test starts from the state a fresh launch has.
		GamePublic.selectProfile = "";
		GamePublic.currentState = GamePublic.GameState.GameRunning;
		GamePublic.current_city = 1;
		GamePublic.current_level = 0;
		GamePublic.isShopHelp = false;
		PlayGameController.isHelp = false;
	}

	public void Dispose()
	{
		EngineHost.Reset();
		try { Directory.Delete(dataDir, true); } catch (IOException) { }
	}

	protected string Run(string command) { return GameHost.Execute(command); }

	protected void Wait(float seconds) { EngineHost.Run(seconds, GameHost.FrameTime); }

	protected GameObject Find(string path)
	{
		GameObject go = GameObject.Find(path);
		Assert.True(go != null, "not found: " + path);
		return go;
	}

	protected static bool Shown(string path) { return GameObject.Find(path) != null; }

	protected string Text(string path) { return Find(path).GetComponent<UILabel>().text; }

	protected static string Key(string tag) { return GamePublic.sceneObjectFile + tag + GamePublic.selectProfile; }

	// Loads a scene as the game does, and lets its start-up run.
	protected void Load(string scene, float seconds = 1f)
	{
		Application.LoadLevel(scene);
		EngineHost.Step(GameHost.FrameTime);
		Wait(seconds);
	}

	// Plays a GamePlay day to its results, its coins at the day's one-star goal. Not for a day that waits for a
	// button first (city 1's tutorial days, days that open with a popup).
	protected void FinishDay(int city, int day)
	{
		const string results = "UI Root/Camera/Panel/GameOverPrefab(Clone)";
		GamePublic.current_city = city;
		GamePublic.current_level = day;
		Load("GamePlay");
		Find("PlayGameController").GetComponent<PlayGameController>().currentLevelCoins = GamePublic.msSingleton.starsPerLevel[(city - 1) * 10 + day].onestar;
		for (int t = 0; t < 240 && GameObject.Find(results) == null; t += 5) Wait(5);
		Find(results);
	}

	// The drags that build an order, read from the ordered dish: its tag is the kind, its children's tags the parts.
	protected static List<string> Parts(GameObject order)
	{
		List<string> tags = order.transform.Cast<Transform>().Select(t => t.tag).ToList();
		if (order.tag == "Buns")
			return new[] { "Counter/Dia", "Food/Buns" }
				.Concat(tags.Where(t => t != "Dia" && t != "Bakery1" && t != "Bakery2").Select(t => "Food/" + t)).ToList();
		if (order.tag == "BatLon")
			return new[] { "Counter/BatLon" }.Concat(tags.Select(t => "Food/" + t.Substring("Salad_".Length))).ToList();
		return new List<string> { "Counter/BatNho", "Counter/Noi-Soup", order.tag == "BatNho-SmallSoup" ? "Counter/Noi-Soup-Small" : "Counter/Noi-Soup-Big" };
	}
}
