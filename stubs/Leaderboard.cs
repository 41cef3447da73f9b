// Stand-in for the leaderboard service: no service is reached; each call prints what it was asked.
using System;

public static class Leaderboard
{
	public static void Show()
	{
		Console.WriteLine("leaderboard: show");
	}

	public static void ReportScore(int score)
	{
		Console.WriteLine("leaderboard: score " + score);
	}
}
