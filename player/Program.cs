using System;
using UnityEngine;

/// <summary>
/// The console player: does the Unity player's part. Builds the first scene, then runs one typed
/// command a line from standard input until quit, the end of input or Application.Quit.
/// </summary>
class Program
{
	static void Main(string[] args)
	{
		Scenes.RegisterAll();
		Host.LoadScene(args.Length > 0 ? args[0] : "SelectWorld");
		Host.Step();
		string line;
		while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
		{
			if (!Commands.Run(line, Console.Out))
				break;
		}
	}
}
