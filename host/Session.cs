using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// One run of a scene: loads it as the engine would, runs its frames and carries out the typed
/// commands, printing what a player would see and hear.
/// </summary>
public sealed class Session
{
	private readonly string scene;
	private readonly TextWriter output;

	/// <summary>Every line printed, for the tests.</summary>
	public readonly List<string> Lines = new List<string>();

	public Session(string scene, TextWriter output)
	{
		this.scene = scene;
		this.output = output;
		Engine.Sink = (go, what) => Print((go == null ? "" : PathOf(go) + ": ") + what);
		Load();
	}

	/// <summary>Clears the engine and builds the scene afresh, then runs its first frame.</summary>
	public void Load()
	{
		Engine.Clear();
		Engine.BeginLoad();
		if (scene == "steak")
		{
			SteakScene.Build();
		}
		else
		{
			KitchenScene.Build();
		}
		Engine.EndLoad();
		Engine.Step();
		CheckLoadLevel();
	}

	private void Print(string text)
	{
		string line = "[" + Time.time.ToString("0.00", CultureInfo.InvariantCulture) + "s] " + text;
		Lines.Add(line);
		output.WriteLine(line);
	}

	/// <summary>Carries out one command; false after "quit".</summary>
	public bool Execute(string line)
	{
		string[] words = Split(line);
		if (words.Length == 0 || words[0].StartsWith("#"))
		{
			return true;
		}
		try
		{
			switch (words[0])
			{
				case "click":
					Need(words, 2, 2);
					Click(Find(words[1]));
					break;
				case "drag":
					Need(words, 3, 3);
					Drag(Find(words[1]), Find(words[2]));
					break;
				case "wait":
					Need(words, 2, 2);
					Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
					break;
				case "show":
					Need(words, 2, 2);
					Show(Find(words[1]), 0);
					break;
				case "key":
					Need(words, 2, 2);
					Input.SetKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1]), true);
					Engine.Step();
					Input.SetKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1]), false);
					break;
				case "prefs":
					Need(words, 2, 2);
					Print("prefs " + words[1] + " = " + PlayerPrefs.GetInt(words[1]));
					break;
				case "quit":
					return false;
				default:
					throw new ArgumentException("unknown command " + words[0] + " (click, drag, wait, show, key, prefs, quit)");
			}
		}
		catch (Exception e) when (e is ArgumentException || e is FormatException || e is OverflowException)
		{
			Print("error: " + e.Message);
		}
		Engine.EndFrame();
		CheckLoadLevel();
		return true;
	}

	/// <summary>Words split at spaces; "double quotes" keep a name with spaces together.</summary>
	private static string[] Split(string line)
	{
		List<string> words = new List<string>();
		string[] parts = line.Trim().Split('"');
		for (int i = 0; i < parts.Length; i++)
		{
			if (i % 2 == 1)
			{
				words.Add(parts[i]);
			}
			else
			{
				words.AddRange(parts[i].Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries));
			}
		}
		return words.ToArray();
	}

	private static void Need(string[] words, int min, int max)
	{
		if (words.Length < min || words.Length > max)
		{
			throw new ArgumentException(words[0] + " takes " + (min - 1) + (max > min ? " to " + (max - 1) : "") + " arguments");
		}
	}

	/// <summary>A name or the end of a path ("Orders/Order 1"); "#2" picks the second match.
	/// Active objects come first.</summary>
	public GameObject Find(string spec)
	{
		int index = 1;
		int hash = spec.LastIndexOf('#');
		if (hash > 0 && int.TryParse(spec.Substring(hash + 1), out index))
		{
			spec = spec.Substring(0, hash);
		}
		List<GameObject> matches = Engine.AllObjects()
			.Where(go => go.name == spec || PathOf(go) == spec || PathOf(go).EndsWith("/" + spec))
			.OrderBy(go => go.activeInHierarchy ? 0 : 1).ToList();
		if (index < 1 || index > matches.Count)
		{
			throw new ArgumentException("no object " + spec + (index > 1 ? " #" + index : ""));
		}
		return matches[index - 1];
	}

	public static string PathOf(GameObject go)
	{
		string path = go.name;
		for (Transform t = go.transform.parent; t != null; t = t.parent)
		{
			path = t.name + "/" + path;
		}
		return path;
	}

	/// <summary>A button press, or the pointer pressed and clicked on the object: only what the
	/// scene binds, as in the engine.</summary>
	private void Click(GameObject target)
	{
		if (!target.activeInHierarchy)
		{
			throw new ArgumentException(target.name + " is not on screen");
		}
		target = Pressed(target);
		Button button = target.GetComponent<Button>();
		if (button != null)
		{
			if (!button.enabled)
			{
				throw new ArgumentException(target.name + " is locked");
			}
			Engine.Guard(button, () => button.onClick.Invoke());
			return;
		}
		PointerEventData data = new PointerEventData();
		List<MonoBehaviour> down = Handlers<IPointerDownHandler>(target);
		List<MonoBehaviour> click = Handlers<IPointerClickHandler>(target);
		if (down.Count + click.Count == 0)
		{
			throw new ArgumentException(target.name + " takes no click");
		}
		down.ForEach(h => Engine.Guard(h, () => ((IPointerDownHandler)h).OnPointerDown(data)));
		click.ForEach(h => Engine.Guard(h, () => ((IPointerClickHandler)h).OnPointerClick(data)));
	}

	/// <summary>What a press at the object's position reaches, as the engine's event system gives it
	/// to the topmost element under the pointer: the last object in drawing order (the hierarchy's
	/// order: later siblings over earlier ones, children over their parent) after the object and
	/// not inside it, that is shown, has an enabled Image and a sizeDelta rect, centred on its
	/// position, holding that point; else the object itself. An object with no size covers
	/// nothing.</summary>
	private static GameObject Pressed(GameObject target)
	{
		bool Inside(Transform t) { return t != null && (t == target.transform || Inside(t.parent)); }
		Vector3 at = target.transform.position;
		return Engine.AllObjects().SkipWhile(go => go != target).LastOrDefault(go => !Inside(go.transform) && go.activeInHierarchy
			&& go.GetComponent<Image>() is Image image && image.enabled && Math.Abs(go.transform.position.x - at.x) * 2f < go.GetComponent<RectTransform>().sizeDelta.x
			&& Math.Abs(go.transform.position.y - at.y) * 2f < go.GetComponent<RectTransform>().sizeDelta.y) ?? target;
	}

	private static List<MonoBehaviour> Handlers<T>(GameObject target)
	{
		return target.GetComponents<MonoBehaviour>().Where(h => h is T && h.isActiveAndEnabled).ToList();
	}

	/// <summary>Pointer down, begin drag, move over the target, the trigger enter between the
	/// dragged thing and the target (the physics part), end drag, and the trigger exit as the
	/// dropped thing leaves.</summary>
	private void Drag(GameObject source, GameObject onto)
	{
		if (!source.activeInHierarchy || !onto.activeInHierarchy)
		{
			throw new ArgumentException((source.activeInHierarchy ? onto : source).name + " is not on screen");
		}
		source = Pressed(source);
		if (Handlers<IBeginDragHandler>(source).Count == 0)
		{
			throw new ArgumentException(source.name + " cannot be dragged");
		}
		PointerEventData data = new PointerEventData();
		Handlers<IPointerDownHandler>(source).ForEach(h => Engine.Guard(h, () => ((IPointerDownHandler)h).OnPointerDown(data)));
		Handlers<IBeginDragHandler>(source).ForEach(h => Engine.Guard(h, () => ((IBeginDragHandler)h).OnBeginDrag(data)));
		Vector3 to = onto.transform.position;
		Input.mousePosition = new Vector3(to.x, to.y - 20f, 0f);
		Handlers<IDragHandler>(source).ForEach(h => Engine.Guard(h, () => ((IDragHandler)h).OnDrag(data)));
		GameObject dragged = Dragged(source);
		Collider2D draggedCollider = dragged.GetComponent<Collider2D>();
		Collider2D ontoCollider = onto.GetComponent<Collider2D>();
		if (draggedCollider == null || ontoCollider == null)
		{
			throw new ArgumentException((draggedCollider == null ? dragged : onto).name + " has no collider");
		}
		Trigger(onto, "OnTriggerEnter2D", draggedCollider);
		Trigger(dragged, "OnTriggerEnter2D", ontoCollider);
		Handlers<IEndDragHandler>(source).ForEach(h => Engine.Guard(h, () => ((IEndDragHandler)h).OnEndDrag(data)));
		Trigger(onto, "OnTriggerExit2D", draggedCollider);
		Trigger(dragged, "OnTriggerExit2D", ontoCollider);
	}

	/// <summary>What moves with the pointer: the copy a drag handler made (its cloneObject), or
	/// the object itself.</summary>
	private static GameObject Dragged(GameObject source)
	{
		foreach (MonoBehaviour h in Handlers<IDragHandler>(source))
		{
			FieldInfo field = h.GetType().GetField("cloneObject");
			if (field != null && field.GetValue(h) is GameObject clone && clone != null)
			{
				return clone;
			}
		}
		return source;
	}

	private static void Trigger(GameObject target, string message, Collider2D other)
	{
		// A disabled collider takes part in no trigger, as in the engine's physics.
		if (target == null || !target.activeInHierarchy || !other.enabled || !target.GetComponent<Collider2D>().enabled)
		{
			return;
		}
		foreach (MonoBehaviour script in target.GetComponents<MonoBehaviour>().Where(s => s.isActiveAndEnabled))
		{
			MethodInfo info = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new[] { typeof(Collider2D) }, null);
			if (info != null)
			{
				Engine.Guard(script, () => info.Invoke(script, new object[] { other }));
			}
		}
	}

	/// <summary>Runs the frames; a scene load asked for on the way ends the wait.</summary>
	private void Wait(float seconds)
	{
		if (seconds < 0f)
		{
			throw new ArgumentException("wait takes seconds from 0 up");
		}
		int frames = (int)Math.Round(seconds / Engine.FrameTime);
		for (int i = 0; i < frames && Application.requestedLevel == null; i++)
		{
			Engine.Step();
		}
	}

	/// <summary>A LoadLevel request reloads the scene; the home screen (scene 0) is not in the code.</summary>
	private void CheckLoadLevel()
	{
		while (Application.requestedLevel != null)
		{
			int asked = Application.requestedLevel.Value;
			Application.requestedLevel = null;
			Print("scene " + asked + " asked" + (asked == 0 ? " (the home screen is not in the code)" : "") + ": reloading the " + (scene == "steak" ? "steakhouse" : "kitchen"));
			Load();
		}
	}

	/// <summary>Prints an object's state and its children's.</summary>
	private void Show(GameObject go, int depth)
	{
		List<string> parts = new List<string>();
		parts.Add(go.activeSelf ? "shown" : "hidden");
		if (go.tag != "Untagged")
		{
			parts.Add("tag " + go.tag);
		}
		foreach (Component c in go.GetComponents<Component>().Where(c => !(c is Transform)))
		{
			string state = c is Behaviour b && !b.enabled ? " (off)" : "";
			if (c is Image image)
			{
				state += " sprite " + (image.sprite != null ? image.sprite.name : "none") + (image.fillAmount < 1f ? " fill " + image.fillAmount.ToString("0.##") : "");
			}
			else if (c is Text text)
			{
				state += " \"" + text.text + "\"";
			}
			parts.Add(c.GetType().Name + state);
		}
		Print(new string(' ', depth * 2) + (depth == 0 ? PathOf(go) : go.name) + ": " + string.Join(", ", parts));
		if (depth < 3)
		{
			foreach (Transform child in go.transform)
			{
				Show(child.gameObject, depth + 1);
			}
		}
	}
}
