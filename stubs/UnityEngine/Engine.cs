// Stand-in for the game engine (UnityEngine): the frame loop that a host drives. It calls the
// scripts' life-cycle methods, resumes coroutines, fires Invoke and clip events on a scaled
// clock, and destroys objects at the end of each frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// What the host and the tests call to drive the stand-in: build a scene (BeginLoad/EndLoad),
	/// advance the frame clock (Step), end a frame after a command (EndFrame), and clear the
	/// scene (Clear). What a player would see or hear is passed to Sink.
	/// </summary>
	public static class Engine
	{
		/// <summary>Unscaled seconds of one frame.</summary>
		public const float FrameTime = 0.05f;

		/// <summary>Receives each change a player would notice: the object (or null) and what.</summary>
		public static Action<GameObject, string> Sink;

		/// <summary>Errors thrown by scripts; the engine logs them and goes on, as the real one does.</summary>
		public static readonly List<string> Errors = new List<string>();

		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal static readonly List<Object> pendingDestroy = new List<Object>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		private static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		private static readonly List<Timer> timers = new List<Timer>();
		private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		private static long timerOrder;
		internal static bool loading;
		internal static long frameCount;
		internal static double now;

		private sealed class Timer
		{
			public double at;
			public long order;
			public Object owner;
			public object group;
			public Action action;
		}

		/// <summary>Objects made from here to EndLoad are a scene being loaded: no Awake yet.</summary>
		public static void BeginLoad()
		{
			loading = true;
		}

		public static void EndLoad()
		{
			loading = false;
			foreach (GameObject go in roots.ToList())
			{
				WakeUp(go);
			}
		}

		/// <summary>Every object of the scene, depth first.</summary>
		public static IEnumerable<GameObject> AllObjects()
		{
			Stack<Transform> stack = new Stack<Transform>();
			for (int i = roots.Count - 1; i >= 0; i--)
			{
				stack.Push(roots[i].transform);
			}
			while (stack.Count > 0)
			{
				Transform t = stack.Pop();
				if (t.destroyed)
				{
					continue;
				}
				yield return t.gameObject;
				for (int i = t.children.Count - 1; i >= 0; i--)
				{
					stack.Push(t.children[i]);
				}
			}
		}

		/// <summary>One frame: Start, Update, due Invokes and clip events, coroutines, then the
		/// destroys of the frame.</summary>
		public static void Step()
		{
			frameCount++;
			Time.deltaTime = FrameTime * Time.timeScale;
			now += Time.deltaTime;
			List<MonoBehaviour> list = behaviours.ToList();
			foreach (MonoBehaviour mb in list)
			{
				if (!mb.destroyed && !mb.started && mb.isActiveAndEnabled)
				{
					mb.started = true;
					Call(mb, "Start");
				}
			}
			foreach (MonoBehaviour mb in list)
			{
				if (!mb.destroyed && mb.started && mb.isActiveAndEnabled)
				{
					Call(mb, "Update");
				}
			}
			RunTimers();
			foreach (Coroutine c in coroutines.ToList())
			{
				if (c.owner.destroyed)
				{
					c.done = true;
				}
				else if (c.Ready)
				{
					c.Advance();
				}
			}
			coroutines.RemoveAll(c => c.done);
			EndFrame();
		}

		/// <summary>The end of the current frame: pending destroys take effect.</summary>
		public static void EndFrame()
		{
			while (pendingDestroy.Count > 0)
			{
				List<Object> list = pendingDestroy.ToList();
				pendingDestroy.Clear();
				foreach (Object obj in list)
				{
					if (obj.destroyed)
					{
						continue;
					}
					if (obj is GameObject go)
					{
						Transform t = go.transform;
						if (t.parentTransform != null)
						{
							t.parentTransform.children.Remove(t);
						}
						roots.Remove(go);
						MarkDestroyed(go);
					}
					else if (obj is Component c && !(c is Transform))
					{
						c.gameObject.components.Remove(c);
						c.destroyed = true;
						if (c is MonoBehaviour mb)
						{
							behaviours.Remove(mb);
						}
					}
				}
			}
		}

		/// <summary>Destroys the whole scene at once and resets the clock's scale.</summary>
		public static void Clear()
		{
			foreach (GameObject go in roots.ToList())
			{
				MarkDestroyed(go);
			}
			roots.Clear();
			pendingDestroy.Clear();
			coroutines.Clear();
			timers.Clear();
			behaviours.Clear();
			Time.timeScale = 1f;
			Input.mousePosition = Vector3.zero;
			Input.keysHeld.Clear();
			Application.requestedLevel = null;
		}

		private static void MarkDestroyed(GameObject go)
		{
			go.destroyed = true;
			foreach (Component c in go.components)
			{
				c.destroyed = true;
				if (c is MonoBehaviour mb)
				{
					behaviours.Remove(mb);
				}
			}
			foreach (Transform child in go.transform.children)
			{
				MarkDestroyed(child.gameObject);
			}
		}

		internal static void Register(Component c)
		{
			if (c is MonoBehaviour mb)
			{
				behaviours.Add(mb);
			}
		}

		/// <summary>Awake once, then OnEnable, for a component that is now active and enabled.</summary>
		internal static void Awaken(Component c)
		{
			if (loading || !(c is MonoBehaviour mb) || !mb.isActiveAndEnabled)
			{
				return;
			}
			if (!mb.awoken)
			{
				mb.awoken = true;
				Call(mb, "Awake");
			}
			Call(mb, "OnEnable");
		}

		internal static void WakeUp(GameObject go)
		{
			if (loading || !go.activeInHierarchy)
			{
				return;
			}
			foreach (Component c in go.components.ToList())
			{
				Awaken(c);
			}
			foreach (Transform child in go.transform.children.ToList())
			{
				WakeUp(child.gameObject);
			}
		}

		/// <summary>Deactivating an object stops the coroutines of its scripts.</summary>
		internal static void StopCoroutinesOfInactive()
		{
			foreach (Coroutine c in coroutines)
			{
				if (!c.owner.gameObject.activeInHierarchy)
				{
					c.done = true;
				}
			}
		}

		/// <summary>A method by name, public or not, taking no arguments; null when absent.</summary>
		internal static MethodInfo Method(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo found))
			{
				return found;
			}
			for (Type t = type; t != null && found == null; t = t.BaseType)
			{
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == 0);
			}
			methods[(type, name)] = found;
			return found;
		}

		/// <summary>Calls a script's method by name, as the engine's messages do.</summary>
		public static bool Call(Component target, string methodName)
		{
			MethodInfo method = Method(target.GetType(), methodName);
			if (method == null)
			{
				return false;
			}
			Guard(target, () => method.Invoke(target, null));
			return true;
		}

		/// <summary>Runs a script call; what it throws is logged, as the engine logs it.</summary>
		public static void Guard(Object owner, Action action)
		{
			try
			{
				action();
			}
			catch (Exception e)
			{
				Fail(owner, e);
			}
		}

		internal static void Fail(Object owner, Exception e)
		{
			while (e is TargetInvocationException && e.InnerException != null)
			{
				e = e.InnerException;
			}
			string frame = e.StackTrace == null ? "" : e.StackTrace.Split('\n')[0].Trim();
			string text = "error in " + (owner is null ? "?" : owner.name) + ": " + e.GetType().Name + ": " + e.Message + " " + frame;
			Errors.Add(text);
			Report(null, text);
		}

		internal static void Report(GameObject go, string what)
		{
			if (Sink != null && !loading)
			{
				Sink(go, what);
			}
		}

		internal static void Schedule(Object owner, float delay, Action action, object group = null)
		{
			timers.Add(new Timer { at = now + delay, order = timerOrder++, owner = owner, group = group, action = action });
		}

		internal static void Cancel(object group)
		{
			timers.RemoveAll(t => Equals(t.group, group));
		}

		private static void RunTimers()
		{
			long last = timerOrder;
			while (true)
			{
				Timer next = null;
				foreach (Timer t in timers)
				{
					if (t.order < last && t.at <= now + 1e-6 && (next == null || t.at < next.at || (t.at == next.at && t.order < next.order)))
					{
						next = t;
					}
				}
				if (next == null)
				{
					return;
				}
				timers.Remove(next);
				if (next.owner)
				{
					Guard(next.owner, next.action);
				}
			}
		}

		/// <summary>The copy made by Instantiate: components with their fields, the children, and
		/// references into the copied hierarchy pointed at the copies.</summary>
		internal static GameObject Clone(GameObject source)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			List<(Component, Component)> pairs = new List<(Component, Component)>();
			bool wasLoading = loading;
			loading = true;
			GameObject copy = CloneTree(source, map, pairs);
			copy.name = source.name + "(Clone)";
			foreach ((Component from, Component to) in pairs)
			{
				CopyFields(from, to, map);
			}
			loading = wasLoading;
			return copy;
		}

		private static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
		{
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			if (!source.activeSelf)
			{
				copy.SetActive(false);
			}
			map[source] = copy;
			foreach (Component c in source.components)
			{
				Component made = c is Transform ? copy.transform : copy.AddComponent(c.GetType());
				map[c] = made;
				pairs.Add((c, made));
			}
			foreach (Transform child in source.transform.children)
			{
				CloneTree(child.gameObject, map, pairs).transform.SetParent(copy.transform, false);
			}
			return copy;
		}

		/// <summary>The engine copies what it serializes: every field of its own components, and
		/// the public fields of scripts whose types it can store.</summary>
		private static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
			{
				bool engineType = t.Assembly == typeof(Object).Assembly;
				foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (field.IsDefined(typeof(NonSerializedAttribute)) || field.IsInitOnly || !(engineType || field.IsPublic))
					{
						continue;
					}
					if (TryCopy(field.GetValue(from), field.FieldType, map, out object value))
					{
						field.SetValue(to, value);
					}
				}
			}
		}

		private static bool TryCopy(object value, Type type, Dictionary<Object, Object> map, out object copy)
		{
			copy = value;
			if (value is Object o)
			{
				copy = map.TryGetValue(o, out Object mapped) ? mapped : o;
				return true;
			}
			if (value == null || type.IsValueType || value is string)
			{
				return true;
			}
			if (value is Array array)
			{
				Array made = Array.CreateInstance(type.GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++)
				{
					if (!TryCopy(array.GetValue(i), type.GetElementType(), map, out object item))
					{
						return false;
					}
					made.SetValue(item, i);
				}
				copy = made;
				return true;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				System.Collections.IList made = (System.Collections.IList)Activator.CreateInstance(type);
				foreach (object element in (System.Collections.IList)value)
				{
					if (!TryCopy(element, type.GetGenericArguments()[0], map, out object item))
					{
						return false;
					}
					made.Add(item);
				}
				copy = made;
				return true;
			}
			return false;
		}
	}
}
