// The start: does Unity's part for the game. It registers the scenes and prefabs built in code, points the game's
// fixed config hosts at the shipped data, runs the frame loop, and stands in for the screen and touch input.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

public static class GameHost
{
	public const float FrameTime = 0.05f;

	// Registers everything; the saved data goes to dataDir (or the GAME_DATA_DIR setting, or ./save).
	public static void Setup(string dataDir = null)
	{
		EngineHost.Reset();
		if (dataDir != null) EngineHost.persistentDataPath = dataDir;
		string config = Path.Combine(AppContext.BaseDirectory, "Config");
		if (Environment.GetEnvironmentVariable("GAME_URL_HOSTS") == null)
		{
			EngineHost.urlHosts["files.example"] = config;
			EngineHost.urlHosts["game-config.example"] = config;
		}
		EngineHost.RegisterScene("Boot", BootScene.Build);
		EngineHost.RegisterScene("Menu", MenuScenes.BuildMenu);
		EngineHost.RegisterScene("WorldScene", MenuScenes.BuildWorldScene);
		EngineHost.RegisterScene("GamePlay", GamePlayScene.Build);
		EngineHost.RegisterScene("Washing", WashingScene.Build);
		EngineHost.RegisterScene("ChooseCharacter", MenuScenes.BuildChooseCharacter);
		EngineHost.RegisterScene("Profile", MenuScenes.BuildProfile);
		EngineHost.RegisterScene("Examples", MenuScenes.BuildExamples);
		HostPrefabs.RegisterAll();
		GamePlayScene.RegisterPrefabs();
		WashingScene.RegisterPrefabs();
	}

	// Loads the first scene and runs the frames until its start-up is done.
	public static void Boot(float seconds = 1f)
	{
		EngineHost.LoadFirstScene();
		EngineHost.Run(seconds, FrameTime);
	}

	// Runs one command line; returns what it prints.
	public static string Execute(string line)
	{
		List<string> args = Split(line);
		if (args.Count == 0) return "";
		string cmd = args[0].ToLowerInvariant();
		switch (cmd)
		{
		case "click":
			{
				GameObject go = Need(args, 1);
				UICamera.simulateClick(go);
				EngineHost.Step(FrameTime);
				return "";
			}
		case "tap":
			{
				// Unity runs the Start of an object made in the last frame before it takes input.
				EngineHost.Step(FrameTime);
				Vector2 p = ScreenPoint(Need(args, 1));
				UICamera.lastEventPosition = p;
				Input.mousePosition = p;
				Input.simulateMouseUp();
				Input.simulateTouchBegan();
				EasyTouch.simulateSimpleTap(p);
				EngineHost.Step(FrameTime);
				return "";
			}
		case "drag":
			{
				Drag(ScreenPoint(Need(args, 1)), ScreenPoint(Need(args, 2)));
				return "";
			}
		case "wait":
			EngineHost.Run(float.Parse(args[1], System.Globalization.CultureInfo.InvariantCulture), FrameTime);
			return "";
		case "load":
			Application.LoadLevel(args[1]);
			EngineHost.Step(FrameTime);
			EngineHost.Run(1f, FrameTime);
			return "";
		case "show":
			return Show(args.Count > 1 ? args[1] : null);
		default:
			return "unknown command: " + cmd;
		}
	}

	// A TouchKit pan from one screen point to another, a frame a step. The first move is just past the pan's
	// threshold, so the pan is recognized where the finger went down.
	public static void Drag(Vector2 from, Vector2 to, int steps = 6)
	{
		Touch(TouchPhase.Began, from);
		float dx = to.x - from.x, dy = to.y - from.y;
		float length = (float)Math.Sqrt(dx * dx + dy * dy);
		if (length > 12f) Touch(TouchPhase.Moved, new Vector2(from.x + dx * 12f / length, from.y + dy * 12f / length));
		for (int i = 1; i <= steps; i++)
		{
			float f = (float)i / steps;
			Touch(TouchPhase.Moved, new Vector2(from.x + dx * f, from.y + dy * f));
		}
		Touch(TouchPhase.Ended, to);
	}

	static void Touch(TouchPhase phase, Vector2 p)
	{
		UICamera.lastEventPosition = p;
		Input.mousePosition = p;
		TouchKit.simulateTouch(phase, p);
		EngineHost.Step(FrameTime);
	}

	// The screen point at the centre of an object's widgets, as the UI camera sees it.
	public static Vector2 ScreenPoint(GameObject go)
	{
		Camera cam = NGUITools.FindCameraForLayer(go.layer);
		Bounds b = NGUIMath.CalculateAbsoluteWidgetBounds(go.transform);
		Vector3 s = cam.WorldToScreenPoint(b.center);
		return new Vector2(s.x, s.y);
	}

	// The active objects under path (every root when none), indented, with their labels' text.
	public static string Show(string path)
	{
		StringBuilder sb = new StringBuilder();
		if (path == null)
		{
			foreach (GameObject root in EngineHost.rootObjects()) Show(root.transform, 0, sb);
		}
		else
		{
			GameObject go = GameObject.Find(path);
			if (go == null) return "not found: " + path;
			Show(go.transform, 0, sb);
		}
		return sb.ToString().TrimEnd('\n');
	}

	static void Show(Transform t, int depth, StringBuilder sb)
	{
		if (!t.gameObject.activeSelf) return;
		sb.Append(' ', depth * 2).Append(t.name);
		UILabel label = t.GetComponent<UILabel>();
		if (label != null) sb.Append(" \"").Append(label.text).Append('"');
		sb.Append('\n');
		foreach (Transform c in t) Show(c, depth + 1, sb);
	}

	static GameObject Need(List<string> args, int i)
	{
		if (args.Count <= i) throw new ArgumentException("missing path");
		GameObject go = GameObject.Find(args[i]);
		if (go == null) throw new ArgumentException("not found: " + args[i]);
		return go;
	}

	// Words split on spaces; "quoted words" keep their spaces.
	static List<string> Split(string line)
	{
		List<string> r = new List<string>();
		StringBuilder cur = new StringBuilder();
		bool quoted = false, any = false;
		foreach (char c in line.Trim())
		{
			if (c == '"') { quoted = !quoted; any = true; }
			else if (c == ' ' && !quoted) { if (any) r.Add(cur.ToString()); cur.Clear(); any = false; }
			else { cur.Append(c); any = true; }
		}
		if (any) r.Add(cur.ToString());
		return r;
	}
}
