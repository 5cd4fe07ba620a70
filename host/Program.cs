// Runs the game: boots the first scene, then reads commands from standard input until it ends.
// Commands: click PATH | tap PATH | drag FROM TO | wait SECONDS | load SCENE | show [PATH]   ("quote" paths with spaces)
using System;

static class Program
{
	static int Main()
	{
		GameHost.Setup();
		GameHost.Boot();
		string scene = ShowScene("");
		string line;
		while ((line = Console.In.ReadLine()) != null)
		{
			if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#")) continue;
			Console.WriteLine("> " + line);
			try
			{
				string output = GameHost.Execute(line);
				if (output.Length > 0) Console.WriteLine(output);
			}
			catch (Exception e)
			{
				// A command that cannot be carried out (no such object, a bad number) is reported; the game goes on.
				Console.WriteLine(e.Message);
			}
			scene = ShowScene(scene);
		}
		return 0;
	}

	// Tells when the game has moved to another scene.
	static string ShowScene(string last)
	{
		string now = UnityEngine.EngineHost.activeSceneName;
		if (now != last) Console.WriteLine("[scene " + now + "]");
		return now;
	}
}
