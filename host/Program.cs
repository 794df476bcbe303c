using System;
using UnityEngine;

/// <summary>
/// Starts a scene and reads one command a line from standard input until "quit" or the end.
/// Usage: Host [--scene kitchen|steak] [--prefs FILE]
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		string scene = "kitchen";
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			if (args[i] == "--scene")
			{
				scene = args[i + 1];
			}
			else if (args[i] == "--prefs")
			{
				PlayerPrefs.FilePath = args[i + 1];
			}
			else
			{
				Console.Error.WriteLine("unknown option " + args[i]);
				return 2;
			}
		}
		if (scene != "kitchen" && scene != "steak")
		{
			Console.Error.WriteLine("unknown scene " + scene + " (kitchen or steak)");
			return 2;
		}
		Session session = new Session(scene, Console.Out);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (Console.IsInputRedirected && line.Trim().Length > 0)
			{
				Console.WriteLine("> " + line);
			}
			if (!session.Execute(line))
			{
				break;
			}
		}
		return Engine.Errors.Count == 0 ? 0 : 1;
	}
}
