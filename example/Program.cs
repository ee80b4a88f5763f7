// The start: boots the menu scene, then plays the player's hands typed one a line on standard input.
using System;
using System.IO;
using UnityEngine;

namespace Example
{
	public static class Program
	{
		public static void Main()
		{
			string folder = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
			if (string.IsNullOrEmpty(folder)) folder = Path.Combine(Path.GetTempPath(), "goat-save");
			Boot.Start(folder);
			string line;
			while (!Host.QuitRequested && (line = Console.ReadLine()) != null) {
				if (line.Trim().Length == 0) continue;
				Console.WriteLine("> " + line);
				Console.WriteLine(Hands.Do(line));
			}
		}
	}
}
