// Stand-in for the analytics service: nothing is sent; each event is printed with its parameters.
using System;

public static class Analytics
{
	public static void LogEvent(string eventName, params object[] parameters)
	{
		Console.WriteLine("analytics: " + eventName + " " + string.Join(" ", parameters));
	}
}
