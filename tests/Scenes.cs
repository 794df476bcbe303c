using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts a scene through the host's own Session, with saved progress in a fresh file.
/// </summary>
public static class Scenes
{
	public static Session Start(string scene)
	{
		PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "cooking-tests-prefs.txt");
		PlayerPrefs.DeleteAll();
		Engine.Errors.Clear();
		return new Session(scene, TextWriter.Null);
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
