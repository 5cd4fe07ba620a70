using System;
using System.Collections.Generic;
using System.IO;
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

	protected string Text(string path) { return Find(path).GetComponent<UILabel>().text; }

	protected static string Key(string tag) { return GamePublic.sceneObjectFile + tag + GamePublic.selectProfile; }

	// Loads a scene as the game does, and lets its start-up run.
	protected void Load(string scene, float seconds = 1f)
	{
		Application.LoadLevel(scene);
		EngineHost.Step(GameHost.FrameTime);
		Wait(seconds);
	}
}
