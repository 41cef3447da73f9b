using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is one static world.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the play screen through the example host, as the program joins it.
/// </summary>
static class Play
{
	/// <summary>
	/// A new session with no saved progress: the last test's DataController is set inactive, so it
	/// is no longer found.
	/// </summary>
	public static DataController NewSession()
	{
		EndSession();
		return PlayScene.CreateDataController();
	}

	public static void EndSession()
	{
		DataController old = UnityEngine.Object.FindObjectOfType<DataController>();
		if (old != null)
		{
			old.gameObject.SetActive(false);
		}
		File.Delete("PlayerPrefs.txt");
	}

	public static Text Text(string name)
	{
		return GameObject.Find(name).GetComponent<Text>();
	}

	public static string Sprite(string name)
	{
		GameObject item = GameObject.Find(name);
		return (item.GetComponent<SpriteRenderer>()?.sprite ?? item.GetComponent<Image>().sprite)?.name;
	}

	public static bool Shown(string name)
	{
		return GameObject.Find(name) != null;
	}

	/// <summary>
	/// Taps every line of the answer whose dots are still free.
	/// </summary>
	public static void Solve(GameController game, int[,] answer)
	{
		int size = answer.GetLength(0);
		for (int r = 0; r < size; r++)
		{
			for (int c = 0; c < size; c++)
			{
				if (answer[r, c] != 0 && game.getMatrixValueAt(r, c) == 0)
				{
					PlayScene.Tap(c + 1 < size && answer[r, c + 1] == answer[r, c] ? "8" + r + c + r + (c + 1) : "9" + r + c + (r + 1) + c);
				}
			}
		}
	}

	/// <summary>
	/// What the action printed: engine, ad, share, leaderboard and analytics calls.
	/// </summary>
	public static string Output(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}
}
