// Stand-in for the share dialog: nothing is posted; it prints what it was asked to share.
using System;

public static class ShareDialog
{
	public static void Share(string url)
	{
		Console.WriteLine("share: " + url);
	}
}
