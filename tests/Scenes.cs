using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts a scene through the host's own Session, with saved progress in a fresh file (holding
/// only what the test saves first).
/// </summary>
public static class Scenes
{
	public static Session Start(string scene, params (string key, int value)[] saved)
	{
		PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "cooking-tests-prefs.txt");
		PlayerPrefs.DeleteAll();
		Engine.Errors.Clear();
		Session session = new Session(scene, TextWriter.Null);
		if (saved.Length > 0)
		{
			// Saved over a first start, as a later start of the game finds them.
			foreach ((string key, int value) in saved)
			{
				PlayerPrefs.SetInt(key, value);
			}
			session.Load();
		}
		return session;
	}

	/// <summary>Runs each command line, as typed into the host.</summary>
	public static Session Run(this Session session, params string[] commands)
	{
		foreach (string command in commands)
		{
			session.Execute(command);
		}
		return session;
	}

	public static T Get<T>(this Session session, string name)
	{
		return session.Find(name).GetComponent<T>();
	}
}
