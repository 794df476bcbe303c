// Stand-in for the game engine (UnityEngine): objects, components, the hierarchy, copying and
// destroying. Not a renderer; it keeps the state the scripts read and write.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		[NonSerialized] internal bool destroyed;
		[NonSerialized] private string objectName = "";

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed;
			bool bNull = b is null || b.destroyed;
			if (aNull || bNull)
			{
				return aNull && bNull;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return !(o is null) && !o.destroyed; }

		public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }

		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>
		/// Gives the bare name in this stub, unlike Unity, which appends the type in parentheses.
		/// </summary>
		public override string ToString() { return name; }

		/// <summary>Copies the whole hierarchy of a GameObject (or a component's object); references
		/// that point inside the copied hierarchy point at the copies.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = Engine.Clone(source);
			// The rotation argument is ignored in this stub, unlike Unity, which gives the copy
			// that rotation.
			copy.transform.position = position;
			Engine.WakeUp(copy);
			return original is Component c ? copy.GetComponent(c.GetType()) : copy;
		}

		/// <summary>Takes effect at the end of the current frame, as the engine's does.</summary>
		public static void Destroy(Object obj)
		{
			if (obj)
			{
				Engine.pendingDestroy.Add(obj);
			}
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return (T)FindObjectOfType(typeof(T));
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in Engine.AllObjects())
			{
				if (!go.activeInHierarchy)
				{
					continue;
				}
				if (type == typeof(GameObject))
				{
					return go;
				}
				Component c = go.GetComponent(type);
				if (c != null)
				{
					return c;
				}
			}
			return null;
		}
	}

	public sealed class GameObject : Object
	{
		[NonSerialized] internal readonly List<Component> components = new List<Component>();
		[NonSerialized] private bool active = true;
		private string objectTag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			RectTransform rect = new RectTransform();
			rect.owner = this;
			components.Add(rect);
			Engine.roots.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }

		public GameObject gameObject { get { return this; } }

		public string tag { get { return objectTag; } set { objectTag = value; } }

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (active == value || destroyed)
			{
				return;
			}
			bool wasActive = activeInHierarchy;
			// Hiding calls no OnDisable on the object's scripts in this stub, unlike Unity, which
			// calls it for each active, enabled script.
			active = value;
			Engine.Report(this, value ? "shown" : "hidden");
			if (wasActive && !activeInHierarchy)
			{
				Engine.StopCoroutinesOfInactive();
			}
			else if (!wasActive && activeInHierarchy)
			{
				Engine.WakeUp(this);
			}
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
			{
				if (c is T t)
				{
					return t;
				}
			}
			return default(T);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
			{
				if (type.IsInstanceOfType(c))
				{
					return c;
				}
			}
			return null;
		}

		public T[] GetComponents<T>()
		{
			return components.OfType<T>().ToArray();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.owner = this;
			components.Add(c);
			Engine.Register(c);
			if (!Engine.loading && activeInHierarchy)
			{
				Engine.Awaken(c);
			}
			return c;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.AllObjects().FirstOrDefault(go => go.activeInHierarchy && go.tag == tag);
		}
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject owner;

		public GameObject gameObject { get { return owner; } }

		public Transform transform { get { return owner.transform; } }

		public override string name { get { return owner.name; } set { owner.name = value; } }

		public string tag { get { return owner.tag; } set { owner.tag = value; } }

		public T GetComponent<T>() { return owner.GetComponent<T>(); }

		public T[] GetComponents<T>() { return owner.GetComponents<T>(); }
	}

	public class Transform : Component, IEnumerable
	{
		[NonSerialized] internal Transform parentTransform;
		[NonSerialized] internal readonly List<Transform> children = new List<Transform>();
		private Vector3 local;
		private Vector3 scale = Vector3.one;

		public Transform parent { get { return parentTransform; } }

		public int childCount { get { return children.Count; } }

		public Vector3 localPosition { get { return local; } set { local = value; } }

		public Vector3 localScale { get { return scale; } set { scale = value; } }

		/// <summary>World position: the parent's plus the local one (no rotation).</summary>
		public Vector3 position
		{
			// The parent's scale is ignored too, unlike Unity, whose world position applies the
			// parent's rotation and scale to the local position.
			get { return parentTransform == null ? local : parentTransform.position + local; }
			set { local = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Transform GetChild(int index)
		{
			if (index < 0 || index >= children.Count)
			{
				throw new UnityException("Transform child out of bounds: " + name + " has " + children.Count + ", asked " + index);
			}
			return children[index];
		}

		public void SetParent(Transform p)
		{
			SetParent(p, true);
		}

		/// <summary>A parent that is this transform or one of its children is refused, as the
		/// engine refuses it.</summary>
		public void SetParent(Transform p, bool worldPositionStays)
		{
			for (Transform t = p; t != null; t = t.parentTransform)
			{
				if (t == this)
				{
					return;
				}
			}
			bool wasActive = gameObject.activeInHierarchy;
			Vector3 world = position;
			if (parentTransform != null)
			{
				parentTransform.children.Remove(this);
			}
			else
			{
				Engine.roots.Remove(gameObject);
			}
			parentTransform = p;
			if (p != null)
			{
				p.children.Add(this);
			}
			else
			{
				Engine.roots.Add(gameObject);
			}
			if (worldPositionStays)
			{
				position = world;
			}
			if (wasActive && !gameObject.activeInHierarchy)
			{
				Engine.StopCoroutinesOfInactive();
			}
			else if (!wasActive && gameObject.activeInHierarchy)
			{
				Engine.WakeUp(gameObject);
			}
		}

		public Vector3 TransformPoint(Vector3 point)
		{
			// Only the position is added in this stub, unlike Unity, which also applies this
			// transform's rotation and scale to the point.
			return position + point;
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToList().GetEnumerator();
		}
	}

	/// <summary>Every object carries one; anchoredPosition is the local position.</summary>
	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
		public Vector2 anchorMin = new Vector2(0.5f, 0.5f);
		public Vector2 anchorMax = new Vector2(0.5f, 0.5f);
		public Vector2 pivot = new Vector2(0.5f, 0.5f);

		public Vector2 anchoredPosition { get { return localPosition; } set { localPosition = value; } }
	}

	public class Behaviour : Component
	{
		private bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value)
				{
					return;
				}
				// Disabling calls no OnDisable in this stub, unlike Unity, which calls it when an
				// active, enabled script is disabled.
				isEnabled = value;
				if (!(this is MonoBehaviour) && gameObject != null)
				{
					Engine.Report(gameObject, (value ? "enabled " : "disabled ") + GetType().Name);
				}
				if (value && gameObject != null && gameObject.activeInHierarchy)
				{
					Engine.Awaken(this);
				}
			}
		}

		public bool isActiveAndEnabled { get { return isEnabled && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken;
		[NonSerialized] internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (!gameObject.activeInHierarchy)
			{
				Debug.Log("Coroutine couldn't be started because " + name + " is inactive");
				return null;
			}
			Coroutine c = new Coroutine(this, routine);
			Engine.coroutines.Add(c);
			c.Advance();
			return c;
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine((IEnumerator)Engine.Method(GetType(), methodName).Invoke(this, null));
		}

		public void StopCoroutine(Coroutine routine)
		{
			if (routine != null)
			{
				routine.done = true;
			}
		}

		/// <summary>Calls the named method of this script after the delay, on the scaled clock.</summary>
		public void Invoke(string methodName, float time)
		{
			MethodInfo method = Engine.Method(GetType(), methodName);
			Engine.Schedule(this, time, () => method.Invoke(this, null), (this, methodName));
		}

		/// <summary>Drops this script's pending Invokes of the named method.</summary>
		public void CancelInvoke(string methodName)
		{
			Engine.Cancel((this, methodName));
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public sealed class Coroutine
	{
		internal readonly MonoBehaviour owner;
		private readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		private double wakeAt;
		private long resumeFrame;
		private Coroutine waitFor;
		internal bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			stack.Push(routine);
		}

		internal bool Ready { get { return !done && Engine.frameCount >= resumeFrame && Engine.now >= wakeAt - 1e-6 && (waitFor == null || waitFor.done); } }

		internal void Advance()
		{
			while (!done && stack.Count > 0)
			{
				IEnumerator top = stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (Exception e)
				{
					done = true;
					Engine.Fail(owner, e);
					return;
				}
				if (!more)
				{
					stack.Pop();
					continue;
				}
				object yielded = top.Current;
				if (yielded is IEnumerator nested)
				{
					stack.Push(nested);
					continue;
				}
				// null or anything else waits for the next frame
				resumeFrame = Engine.frameCount + 1;
				waitFor = yielded as Coroutine;
				wakeAt = yielded is WaitForSeconds wait ? Engine.now + wait.seconds : 0;
				return;
			}
			done = true;
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class UnityException : Exception
	{
		public UnityException(string message) : base(message) { }
	}
}
