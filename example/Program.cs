// The start: runs the game from scene 1 at 30 frames a second and reads one command a line from
// standard input: wait SECONDS, tap NAME, key escape, quit. After each it prints the screen.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Host.Start();
		Console.Write(Host.Print());
		string line;
		while (!Host.ended && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(' ', 2);
			KeyCode key;
			if (words[0] == "quit")
			{
				break;
			}
			else if (words[0] == "wait" && words.Length == 2)
			{
				Host.Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
			}
			else if (words[0] == "tap" && words.Length == 2)
			{
				if (!Host.Tap(words[1]))
				{
					Console.WriteLine("nothing shown can be tapped by the name " + words[1]);
				}
			}
			else if (words[0] == "key" && words.Length == 2 && Enum.TryParse(words[1], true, out key))
			{
				Host.Key(key);
			}
			else
			{
				Console.WriteLine("commands: wait SECONDS, tap NAME, key escape, quit");
				continue;
			}
			if (EngineHost.hasQuit)
			{
				Console.WriteLine("the game quit");
			}
			else if (!Host.ended)
			{
				Console.Write(Host.Print());
			}
		}
		PlayerPrefs.Save();
	}
}
