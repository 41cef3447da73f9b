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
