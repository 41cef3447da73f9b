// The example host's command loop: one command a line on standard input (open, tap NAME, show).
using System;

public static class Program
{
	public static void Main()
	{
		PlayScene.CreateDataController();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(' ', 2);
			if (words[0] == "open")
			{
				PlayScene.Open();
			}
			else if (words[0] == "tap" && words.Length == 2)
			{
				PlayScene.Tap(words[1].Trim());
			}
			else if (words[0] == "show")
			{
				Console.Write(PlayScene.Show());
			}
			else if (words[0].Length > 0)
			{
				Console.WriteLine("commands: open, tap NAME, show");
			}
		}
	}
}
