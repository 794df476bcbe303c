// Stand-in for the game engine (UnityEngine): clock, input, saved preferences, resources, sound,
// clips and the small engine types the scripts use.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>Scales WaitForSeconds, Invoke, clip events and tweens; 0 freezes them.</summary>
		public static float timeScale = 1f;

		public static float deltaTime { get; internal set; }

		public static float time { get { return (float)Engine.now; } }
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Engine.Report(null, "log: " + message);
		}
	}

	public static class Random
	{
		private static System.Random generator = new System.Random();

		public static void InitState(int seed)
		{
			generator = new System.Random(seed);
		}

		/// <summary>The upper bound is exclusive.</summary>
		public static int Range(int min, int max)
		{
			return max <= min ? min : generator.Next(min, max);
		}
	}

	public enum KeyCode
	{
		Escape
	}

	public static class Input
	{
		/// <summary>Set by the host when it moves the pointer.</summary>
		public static Vector3 mousePosition;

		internal static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();

		public static bool GetKey(KeyCode key)
		{
			return keysHeld.Contains(key);
		}

		/// <summary>The host holds a key down or lets it go.</summary>
		public static void SetKey(KeyCode key, bool down)
		{
			if (down)
			{
				keysHeld.Add(key);
			}
			else
			{
				keysHeld.Remove(key);
			}
		}
	}

	public static class Application
	{
		/// <summary>The scene index last asked for; the host reloads the scene.</summary>
		public static int? requestedLevel;

		public static void LoadLevel(int index)
		{
			requestedLevel = index;
			Engine.Report(null, "LoadLevel " + index);
		}

		public static void OpenURL(string url)
		{
			Engine.Report(null, "opens " + url);
		}
	}

	public struct LayerMask
	{
		public static int NameToLayer(string layerName)
		{
			return layerName == "UI" ? 5 : -1;
		}
	}

	/// <summary>Saved integers, kept in a text file (a key and its value a line).</summary>
	public static class PlayerPrefs
	{
		private static Dictionary<string, int> values;
		private static string path = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE")
			?? Path.Combine(AppContext.BaseDirectory, "playerprefs.txt");

		/// <summary>The file; setting it reads that file on next use.</summary>
		public static string FilePath
		{
			get { return path; }
			set { path = value; values = null; }
		}

		private static Dictionary<string, int> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, int>();
					if (File.Exists(path))
					{
						foreach (string line in File.ReadAllLines(path))
						{
							int tab = line.LastIndexOf('\t');
							if (tab > 0 && int.TryParse(line.Substring(tab + 1), out int value))
							{
								values[line.Substring(0, tab)] = value;
							}
						}
					}
				}
				return values;
			}
		}

		public static int GetInt(string key)
		{
			return GetInt(key, 0);
		}

		public static int GetInt(string key, int defaultValue)
		{
			return Values.TryGetValue(key, out int value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
			File.WriteAllLines(path, values.Select(p => p.Key + "\t" + p.Value));
		}

		public static void DeleteAll()
		{
			values = new Dictionary<string, int>();
			File.Delete(path);
		}
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public class Sprite : Object { }

	public class AudioClip : Object { }

	/// <summary>Files under the Resources folder beside the program.</summary>
	public static class Resources
	{
		public static Object Load(string path, Type systemTypeInstance)
		{
			string basePath = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			if (systemTypeInstance == typeof(TextAsset))
			{
				string file = new[] { ".json", ".txt" }.Select(e => basePath + e).FirstOrDefault(File.Exists);
				return file == null ? null : new TextAsset { name = path, text = File.ReadAllText(file) };
			}
			if (systemTypeInstance == typeof(Sprite))
			{
				string file = new[] { ".png", ".jpg" }.Select(e => basePath + e).FirstOrDefault(File.Exists);
				return file == null ? null : new Sprite { name = path };
			}
			return null;
		}

		public static T Load<T>(string path) where T : Object
		{
			return Load(path, typeof(T)) as T;
		}
	}

	/// <summary>Records what it plays; nothing is heard.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public void Play()
		{
			Engine.Report(gameObject, "plays " + (clip != null ? clip.name : name));
		}

		public void Stop()
		{
			Engine.Report(gameObject, "stops " + (clip != null ? clip.name : name));
		}

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			if (clip != null)
			{
				Engine.Report(gameObject, "sound " + clip.name);
			}
		}
	}

	public sealed class AnimationEvent
	{
		public string functionName;
		public float time;
	}

	/// <summary>A clip: its name and the events it calls on the object's scripts.</summary>
	public class AnimationClip : Object
	{
		public readonly List<AnimationEvent> events = new List<AnimationEvent>();

		public void AddEvent(AnimationEvent evt)
		{
			events.Add(evt);
		}

		/// <summary>Plays on an object: each event calls its method on the object's scripts after
		/// its time.</summary>
		internal void PlayOn(Behaviour player)
		{
			Engine.Cancel(player);
			Engine.Report(player.gameObject, "plays clip " + name);
			foreach (AnimationEvent evt in events)
			{
				Engine.Schedule(player, evt.time, () =>
				{
					if (player.gameObject.activeInHierarchy)
					{
						foreach (MonoBehaviour script in player.GetComponents<MonoBehaviour>())
						{
							Engine.Call(script, evt.functionName);
						}
					}
				}, player);
			}
		}
	}

	public sealed class AnimationState
	{
		public string name { get; internal set; }
	}

	public class Animation : Behaviour
	{
		public List<AnimationClip> clips = new List<AnimationClip>();

		public void AddClip(AnimationClip clip, string newName)
		{
			clip.name = newName;
			clips.Add(clip);
		}

		/// <summary>The clip's state, or null when the clip is not there.</summary>
		public AnimationState this[string name]
		{
			get { return clips.Any(c => c.name == name) ? new AnimationState { name = name } : null; }
		}

		public bool Play()
		{
			return clips.Count > 0 && Play(clips[0].name);
		}

		public bool Play(string animation)
		{
			AnimationClip clip = clips.FirstOrDefault(c => c.name == animation);
			if (clip == null || !isActiveAndEnabled)
			{
				return false;
			}
			clip.PlayOn(this);
			return true;
		}

		public void Stop()
		{
			Engine.Cancel(this);
		}
	}

	/// <summary>Plays the clip the scene binds to a bool parameter when it turns true.</summary>
	public class Animator : Behaviour
	{
		public List<string> parameters = new List<string>();
		public List<AnimationClip> parameterClips = new List<AnimationClip>();
		private List<string> trueParameters = new List<string>();

		public void BindBool(string parameter, AnimationClip clip)
		{
			parameters.Add(parameter);
			parameterClips.Add(clip);
		}

		public void SetBool(string name, bool value)
		{
			bool was = trueParameters.Contains(name);
			trueParameters.Remove(name);
			if (value)
			{
				trueParameters.Add(name);
			}
			int index = parameters.IndexOf(name);
			if (value && !was && index >= 0 && isActiveAndEnabled)
			{
				parameterClips[index].PlayOn(this);
			}
		}
	}

	/// <summary>Screen and world coincide: a screen point is the world point of the same x and y.</summary>
	public class Camera : Behaviour
	{
		public int cullingMask = -1;

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return position;
		}
	}

	public class Canvas : Behaviour
	{
		public Camera worldCamera;
	}

	public static class RectTransformUtility
	{
		public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
		{
			localPoint = (Vector3)screenPoint - rect.position;
			return true;
		}
	}

	public class Collider2D : Behaviour { }

	public class BoxCollider2D : Collider2D { }
}
