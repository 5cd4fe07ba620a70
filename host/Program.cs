// Runs the game: boots the first scene, then reads commands from standard input until it ends.
// Commands: click PATH | tap PATH | drag FROM TO | wait SECONDS | load SCENE | show [PATH]   ("quote" paths with spaces)
using System;

static class Program
{
	static int Main()
	{
		GameHost.Setup();
		GameHost.Boot();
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
			catch (ArgumentException e)
			{
				Console.WriteLine(e.Message);
			}
		}
		return 0;
	}
}
