using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Helpers for building a scene in code the way the engine loads one: objects with their
/// components and children, inspector values, button bindings and clips with events.
/// </summary>
public static class SceneKit
{
	/// <summary>An object under parent (null: a root) at a local position, with these components.</summary>
	public static GameObject Make(string name, GameObject parent, Vector3 localPosition, params Type[] components)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
		{
			go.transform.SetParent(parent.transform, false);
		}
		go.transform.localPosition = localPosition;
		foreach (Type type in components)
		{
			go.AddComponent(type);
		}
		return go;
	}

	public static GameObject Make(string name, GameObject parent, params Type[] components)
	{
		return Make(name, parent, Vector3.zero, components);
	}

	/// <summary>The component of type T, added if the object lacks it.</summary>
	public static T Get<T>(this GameObject go) where T : Component, new()
	{
		T found = go.GetComponent<T>();
		return found != null ? found : go.AddComponent<T>();
	}

	/// <summary>An object that starts hidden.</summary>
	public static GameObject Hidden(this GameObject go)
	{
		go.SetActive(false);
		return go;
	}

	/// <summary>Binds the button press, as the inspector's On Click list does.</summary>
	public static void OnClick(this GameObject go, UnityAction action)
	{
		go.Get<Button>().onClick.AddListener(action);
	}

	/// <summary>A clip whose events call the named methods at the given times.</summary>
	public static AnimationClip Clip(params (string function, float time)[] events)
	{
		AnimationClip clip = new AnimationClip();
		foreach ((string function, float time) in events)
		{
			clip.AddEvent(new AnimationEvent { functionName = function, time = time });
		}
		return clip;
	}

	/// <summary>Adds named clips to the object's Animation; a name with no events is a plain clip.</summary>
	public static Animation Clips(this GameObject go, params string[] names)
	{
		Animation animation = go.Get<Animation>();
		foreach (string name in names)
		{
			animation.AddClip(Clip(), name);
		}
		return animation;
	}

	public static T Asset<T>(string name) where T : UnityEngine.Object, new()
	{
		return new T { name = name };
	}

	public static Text Label(this GameObject go, string text)
	{
		Text label = go.Get<Text>();
		label.text = text;
		return label;
	}

	public static Vector3 At(float x, float y)
	{
		return new Vector3(x, y, 0f);
	}

	/// <summary>The object's Image showing a placeholder sprite of that name.</summary>
	public static Image Picture(this GameObject go, string sprite, bool shown = true)
	{
		Image image = go.Get<Image>();
		image.sprite = Asset<Sprite>(sprite);
		image.enabled = shown;
		return image;
	}

	/// <summary>A button with its picture, bound to the action.</summary>
	public static GameObject MakeButton(string name, GameObject parent, Vector3 position, UnityAction action)
	{
		GameObject button = Make(name, parent, position);
		button.Picture("button " + name.ToLowerInvariant());
		button.OnClick(action);
		return button;
	}

	/// <summary>A clip of that name whose events call the named methods of the object's scripts.</summary>
	public static void Event(this GameObject go, string clip, params (string function, float time)[] events)
	{
		go.Get<Animation>().AddClip(Clip(events), clip);
	}

	/// <summary>A pop-up under its own hidden, darkened overlay: the scripts show the overlay, and
	/// the pop-up's clip events hide it again.</summary>
	public static GameObject PopUp(string overlayName, string name, GameObject canvas, params Type[] components)
	{
		GameObject overlay = Make(overlayName, canvas).Hidden();
		overlay.Picture("black");
		return Make(name, overlay, components);
	}

	/// <summary>The target screen both level managers fill by index: 1 level, 2 -> 1 the coins row's
	/// value ("Target ROW VALUE"), 3 -> 0 customers ("Target Customers VALUE"), and Play; its
	/// pop-down hides the overlay.</summary>
	public static GameObject TargetScreen(GameObject canvas, string row, string value, UnityAction play)
	{
		GameObject target = PopUp("Target Overlay", "Target Screen", canvas, typeof(MISC));
		target.Clips("Target screen");
		target.Event("Target screen pop down", ("doOffBlackImage", 0.5f));
		Make("Target Title", target).Label("TARGET");
		Make("Target Level", target).Label("");
		GameObject coins = Make("Target " + row, target);
		Make("Target " + row + " Icon", coins).Picture("coin");
		Make("Target " + row + " " + value, coins).Label("");
		GameObject customers = Make("Target Customers", target);
		Make("Target Customers " + value, customers).Label("");
		MakeButton("Play", target, At(0f, -150f), play);
		return target;
	}
}
