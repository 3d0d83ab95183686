// The engine stand-in's frame loop: the host (start/ or a test) registers scenes and prefabs, loads a
// scene, sets the input of a frame and steps frames. It calls the scripts' life-cycle methods as Unity
// does (Awake, OnEnable, Start, FixedUpdate, Update, LateUpdate, OnDisable, OnDestroy), runs
// coroutines and Invoke, clones prefabs and destroys objects at the end of the frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using Object = UnityEngine.Object;

namespace UnityStandIn
{
	public static class Host
	{
		/// <summary>Seconds of scaled time a frame lasts at time scale 1; one physics step a frame.</summary>
		public const float FrameTime = 0.02f;

		internal static bool buildingPrefab;
		static int suspended;
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly Dictionary<string, Func<GameObject>> prefabBuilders = new Dictionary<string, Func<GameObject>>();
		static readonly Dictionary<string, Object> prefabs = new Dictionary<string, Object>();
		static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
		static readonly List<Func<float, bool>> tickers = new List<Func<float, bool>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static string pendingScene;
		static AsyncOperation pendingLoad;
		static int frame;
		static float fixedAccumulator;

		/// <summary>Exceptions thrown by the scripts; Unity logs them and goes on, and so does the host.</summary>
		public static readonly List<Exception> Errors = new List<Exception>();
		public static bool QuitRequested;
		internal static int loadedLevel = -1;
		internal static string loadedLevelName = "";

		// The input of the coming frame, set by the host; keys and touches last one frame.
		public static readonly HashSet<KeyCode> KeysDown = new HashSet<KeyCode>();
		public static float HorizontalAxis;
		public static Vector3 Acceleration;
		public static Touch[] Touches = new Touch[0];

		class InvokeEntry
		{
			public MonoBehaviour target;
			public string method;
			public float due, repeat;
		}

		/// <summary>Destroys every object and forgets scenes and prefabs: a fresh engine.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray())
				MarkDestroyed(go);
			objects.Clear();
			prefabBuilders.Clear();
			prefabs.Clear();
			scenes.Clear();
			destroyQueue.Clear();
			coroutines.Clear();
			invokes.Clear();
			tickers.Clear();
			Errors.Clear();
			KeysDown.Clear();
			Touches = new Touch[0];
			HorizontalAxis = 0;
			Acceleration = Vector3.zero;
			pendingScene = null;
			pendingLoad = null;
			QuitRequested = false;
			loadedLevel = -1;
			loadedLevelName = "";
			frame = 0;
			fixedAccumulator = 0;
			Time.Reset();
			Physics.Reset();
			// A fixed seed makes every run after Reset draw the same random numbers, while Unity
			// seeds its generator anew on each start.
			UnityEngine.Random.generator = new System.Random(1);
		}

		public static void RegisterScene(int buildIndex, string name, Action build)
		{
			while (scenes.Count <= buildIndex)
				scenes.Add(new KeyValuePair<string, Action>(null, null));
			scenes[buildIndex] = new KeyValuePair<string, Action>(name, build);
		}

		/// <summary>A prefab under a Resources path, built the first time it is loaded.</summary>
		public static void RegisterPrefab(string path, Func<GameObject> build) { prefabBuilders[path] = build; }

		/// <summary>Builds a GameObject that is not in the scene: no search finds it and no script runs.</summary>
		public static GameObject BuildPrefab(Func<GameObject> build)
		{
			bool was = buildingPrefab;
			buildingPrefab = true;
			try { return build(); }
			finally { buildingPrefab = was; }
		}

		internal static Object LoadResource(string path, Type type)
		{
			Object found;
			if (prefabs.TryGetValue(path, out found))
				return found;
			Func<GameObject> builder;
			string last = path.Substring(path.LastIndexOf('/') + 1);
			if (prefabBuilders.TryGetValue(path, out builder))
				found = BuildPrefab(builder);
			else if (type == typeof(Object) || type == typeof(GameObject))
				found = BuildPrefab(() => new GameObject(last) { tag = last });
			else
			{
				// Asset types other than Object and GameObject also get a blank instance named
				// after the path, whereas Unity's Resources.Load gives null for a path with no
				// asset.
				found = (Object)Activator.CreateInstance(type, true);
				found.name = last;
			}
			prefabs[path] = found;
			return found;
		}

		public static void LoadScene(string name)
		{
			RequestLoad(name, -1);
			Step();
		}

		internal static AsyncOperation RequestLoad(string name, int index)
		{
			for (int i = 0; i < scenes.Count; i++)
				if (scenes[i].Key != null && (scenes[i].Key == name || i == index))
				{
					pendingScene = scenes[i].Key;
					pendingLoad = new AsyncOperation();
					return pendingLoad;
				}
			// Unity logs an unknown scene as an error and carries on, but this host throws to the
			// caller.
			throw new ArgumentException("Scene '" + (name ?? index.ToString()) + "' is not in the build settings");
		}

		// ----- registry -----

		internal static void Register(GameObject go) { objects.Add(go); }

		internal static IEnumerable<GameObject> AllSceneObjects()
		{
			for (int i = 0; i < objects.Count; i++)
				if (!objects[i].destroyed)
					yield return objects[i];
		}

		static bool Live(GameObject go) { return suspended == 0 && !go.isPrefab && !go.destroyed; }

		// ----- life cycle -----

		internal static void ComponentAdded(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && Live(c.gameObject) && c.gameObject.activeInHierarchy)
				Wake(mb);
		}

		static void Wake(MonoBehaviour mb)
		{
			if (!mb.awoken)
			{
				mb.awoken = true;
				Call(mb, "Awake");
			}
			if (mb.enabled && !mb.destroyed)
				Call(mb, "OnEnable");
		}

		internal static void ActiveChanged(GameObject go, bool nowActive)
		{
			if (!Live(go))
				return;
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null)
					continue;
				if (nowActive)
					Wake(mb);
				else if (mb.awoken && mb.enabled)
				{
					StopCoroutines(mb);
					Call(mb, "OnDisable");
				}
			}
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.activeSelf)
					ActiveChanged(child.gameObject, nowActive);
		}

		internal static void EnabledChanged(Behaviour b)
		{
			MonoBehaviour mb = b as MonoBehaviour;
			if (mb != null && mb.awoken && Live(b.gameObject) && b.gameObject.activeInHierarchy)
				Call(mb, mb.enabled ? "OnEnable" : "OnDisable");
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> all = new List<MonoBehaviour>();
			foreach (GameObject go in objects)
				if (!go.destroyed && go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is MonoBehaviour)
							all.Add((MonoBehaviour)c);
			return all;
		}

		static void RunStarts()
		{
			for (int pass = 0; pass < 10; pass++)
			{
				bool any = false;
				foreach (MonoBehaviour mb in Behaviours())
					if (mb.awoken && !mb.started && mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy)
					{
						any = true;
						mb.started = true;
						IEnumerator routine = Call(mb, "Start") as IEnumerator;
						if (routine != null)
							StartCoroutine(mb, routine);
					}
				if (!any)
					return;
			}
		}

		static void Broadcast(string method)
		{
			foreach (MonoBehaviour mb in Behaviours())
				if (mb.started && mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy)
					Call(mb, method);
		}

		// ----- the frame -----

		/// <summary>Runs one frame: starts, fixed steps with physics, Update, Invoke, coroutines,
		/// LateUpdate, then the end of the frame (destroys and scene loads). One-frame input is cleared.</summary>
		public static void Step()
		{
			frame++;
			// Every frame advances exactly FrameTime of unscaled time, whatever the wall clock
			// does, so frame counts stand for elapsed time, unlike Unity's varying frame times.
			Time.BeginFrame(FrameTime);
			RunStarts();
			fixedAccumulator += Time.deltaTime;
			while (fixedAccumulator >= Time.fixedDeltaTime - 1e-6f)
			{
				fixedAccumulator -= Time.fixedDeltaTime;
				Time.inFixedStep = true;
				Broadcast("FixedUpdate");
				Physics.Step();
				Time.inFixedStep = false;
			}
			Broadcast("Update");
			RunInvokes();
			RunCoroutines();
			Broadcast("LateUpdate");
			foreach (Func<float, bool> tick in tickers.ToArray())
				if (!tick(Time.unscaledDeltaTime))
					tickers.Remove(tick);
			EndOfFrame();
			KeysDown.Clear();
			Touches = new Touch[0];
		}

		/// <summary>Steps frames for the given seconds of unscaled time, or until the program quits.</summary>
		public static void Run(float seconds)
		{
			int frames = (int)Math.Round(seconds / FrameTime);
			for (int i = 0; i < frames && !QuitRequested; i++)
				Step();
		}

		/// <summary>Called each frame with the unscaled frame time until it returns false.</summary>
		internal static void AddTicker(Func<float, bool> tick) { tickers.Add(tick); }

		static void EndOfFrame()
		{
			DestroyDue();
			if (pendingScene != null)
			{
				string name = pendingScene;
				AsyncOperation op = pendingLoad;
				pendingScene = null;
				foreach (GameObject go in objects.ToArray())
					if (!go.destroyed && go.transform.parent == null && !go.keptOnLoad && go.hideFlags != HideFlags.HideAndDontSave)
						DestroyNow(go);
				objects.RemoveAll(g => g.destroyed);
				for (int i = 0; i < scenes.Count; i++)
					if (scenes[i].Key == name)
					{
						loadedLevel = i;
						loadedLevelName = name;
						BuildLive(scenes[i].Value);
					}
				// An asynchronous load is done at the end of the frame that asked for it, whereas
				// Unity spreads such a load over later frames.
				op.isDone = true;
				DestroyDue();
			}
		}

		static void DestroyDue()
		{
			foreach (KeyValuePair<Object, float> entry in destroyQueue.ToArray())
				if (entry.Value <= Time.time + 1e-5f)
				{
					destroyQueue.Remove(entry);
					DestroyNow(entry.Key);
				}
		}

		/// <summary>Runs a builder with the life cycle held back, then wakes what it made, in order.</summary>
		public static void BuildLive(Action build)
		{
			int first = objects.Count;
			suspended++;
			try { build(); }
			finally { suspended--; }
			foreach (GameObject go in objects.GetRange(first, objects.Count - first))
				if (!go.destroyed && go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
						if (c is MonoBehaviour)
							Wake((MonoBehaviour)c);
		}

		// ----- destroy and clone -----

		internal static void ScheduleDestroy(Object obj, float at) { destroyQueue.Add(new KeyValuePair<Object, float>(obj, at)); }

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed)
				return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				if (go.transform.parent != null)
					go.transform.parent.children.Remove(go.transform);
				go.transform.parentTransform = null;
				foreach (GameObject member in Tree(go))
					foreach (Component c in member.components.ToArray())
						DisableAndDestroy(c, member);
				foreach (GameObject member in Tree(go))
					MarkDestroyed(member);
				return;
			}
			Component comp = (Component)obj;
			DisableAndDestroy(comp, comp.gameObject);
			comp.destroyed = true;
			comp.gameObject.components.Remove(comp);
		}

		static void DisableAndDestroy(Component c, GameObject owner)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null || !mb.awoken || mb.destroyed)
				return;
			if (mb.enabled && owner.activeInHierarchy)
				Call(mb, "OnDisable");
			Call(mb, "OnDestroy");
			StopCoroutines(mb);
			invokes.RemoveAll(e => e.target == mb);
		}

		static void MarkDestroyed(GameObject go)
		{
			go.destroyed = true;
			foreach (Component c in go.components)
				c.destroyed = true;
		}

		static List<GameObject> Tree(GameObject root)
		{
			List<GameObject> all = new List<GameObject> { root };
			for (int i = 0; i < all.Count; i++)
				foreach (Transform child in all[i].transform.children)
					all.Add(child.gameObject);
			return all;
		}

		internal static Object Instantiate(Object original)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject clone;
			suspended++;
			try
			{
				clone = CloneTree(source, null, map);
				clone.name = source.name + "(Clone)";
				foreach (KeyValuePair<object, object> pair in new List<KeyValuePair<object, object>>(map))
					if (pair.Key is Component && !(pair.Key is Transform))
						CopyFields(pair.Key, pair.Value, map);
			}
			finally { suspended--; }
			if (clone.activeInHierarchy && Live(clone))
				foreach (GameObject go in Tree(clone))
					if (go.activeInHierarchy)
						foreach (Component c in go.components.ToArray())
							if (c is MonoBehaviour)
								Wake((MonoBehaviour)c);
			return original is GameObject ? (Object)clone : (Object)map[original];
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<object, object> map)
		{
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.activeSelfValue = source.activeSelfValue;
			copy.hideFlags = source.hideFlags;
			Transform t = copy.transform;
			t.localPosition = source.transform.localPosition;
			t.localRotation = source.transform.localRotation;
			t.localScale = source.transform.localScale;
			if (parent != null)
			{
				t.parentTransform = parent;
				parent.children.Add(t);
			}
			map[source] = copy;
			map[source.transform] = t;
			foreach (Component c in source.components)
				if (!(c is Transform) && !c.destroyed)
				{
					Component made = (Component)Activator.CreateInstance(c.GetType(), true);
					made.owner = copy;
					copy.components.Add(made);
					map[c] = made;
				}
			foreach (Transform child in source.transform.children)
				CloneTree(child.gameObject, t, map);
			return copy;
		}

		/// <summary>Copies what Unity serialises: for the game's scripts their public and
		/// [SerializeField] fields, for the engine's own components all their state. References to
		/// objects inside the cloned hierarchy point at the copies.</summary>
		static void CopyFields(object source, object target, Dictionary<object, object> map)
		{
			Assembly engine = typeof(Object).Assembly;
			for (Type t = source.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsDefined(typeof(NonSerializedAttribute)) || f.IsInitOnly)
						continue;
					if (t.Assembly != engine && !f.IsPublic && !f.IsDefined(typeof(SerializeField)))
						continue;
					f.SetValue(target, Remap(f.GetValue(source), map));
				}
			Behaviour b = source as Behaviour;
			if (b != null && !b.enabled)
				((Behaviour)target).enabled = false;
		}

		static object Remap(object value, Dictionary<object, object> map)
		{
			object mapped;
			if (value == null)
				return null;
			if (value is Object)
				return map.TryGetValue(value, out mapped) ? mapped : value;
			Array array = value as Array;
			if (array != null)
			{
				Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++)
					copy.SetValue(Remap(array.GetValue(i), map), i);
				return copy;
			}
			UnityEventBase evt = value as UnityEventBase;
			if (evt != null)
				return evt.CloneWith(v => Remap(v, map));
			// Unity does not serialise delegates, so its clone would hold null; here a public
			// delegate field keeps its value and is rebound to the copy when its target is a
			// cloned object.
			Delegate d = value as Delegate;
			if (d != null && d.Target != null && map.TryGetValue(d.Target, out mapped))
				return Delegate.CreateDelegate(d.GetType(), mapped, d.Method);
			// Any other value, such as a public List or class instance, is shared with the source
			// by reference, whereas Unity gives the clone its own copy or, for a type it cannot
			// serialise, the default.
			return value;
		}

		// ----- calls by name -----

		static MethodInfo Find(Type type, string name, int parameters)
		{
			string key = type.FullName + ":" + name + ":" + parameters;
			MethodInfo found;
			if (methods.TryGetValue(key, out found))
				return found;
			for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length == parameters)
					{
						found = m;
						break;
					}
				if (found != null)
					break;
			}
			methods[key] = found;
			return found;
		}

		/// <summary>Calls a method of the script by name, as the engine does; exceptions are logged.</summary>
		internal static object Call(MonoBehaviour mb, string name, params object[] args)
		{
			MethodInfo m = Find(mb.GetType(), name, args.Length);
			if (m == null && args.Length == 1)
			{
				m = Find(mb.GetType(), name, 0);
				args = new object[0];
			}
			return m == null ? null : Guard(() => m.Invoke(mb, args));
		}

		internal static object Guard(Func<object> action)
		{
			try { return action(); }
			catch (TargetInvocationException e) { Report(e.InnerException); }
			catch (Exception e) { Report(e); }
			return null;
		}

		static void Report(Exception e)
		{
			Errors.Add(e);
			Console.WriteLine(e.GetType().Name + ": " + e.Message + Environment.NewLine + e.StackTrace);
		}

		/// <summary>Delivers a message to every script on the object, enabled or not, as Unity does
		/// for SendMessage and the physics messages.</summary>
		internal static void Send(GameObject go, string method, object arg)
		{
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour && !c.destroyed)
					if (arg == null)
						Call((MonoBehaviour)c, method);
					else
						Call((MonoBehaviour)c, method, arg);
		}

		// ----- Invoke -----

		internal static void Invoke(MonoBehaviour mb, string method, float delay, float repeat)
		{
			invokes.Add(new InvokeEntry { target = mb, method = method, due = Time.time + delay, repeat = repeat });
		}

		internal static void CancelInvoke(MonoBehaviour mb, string method)
		{
			invokes.RemoveAll(e => e.target == mb && (method == null || e.method == method));
		}

		static void RunInvokes()
		{
			List<InvokeEntry> due = invokes.FindAll(e => e.due <= Time.time + 1e-5f);
			due.Sort((a, b) => a.due.CompareTo(b.due));
			foreach (InvokeEntry e in due)
			{
				if (!invokes.Contains(e))
					continue;
				if (e.target.destroyed)
				{
					invokes.Remove(e);
					continue;
				}
				if (e.repeat > 0)
					e.due += e.repeat;
				else
					invokes.Remove(e);
				Call(e.target, e.method);
			}
		}

		// ----- coroutines -----

		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
		{
			// The object's state is not checked, so the coroutine runs here even on an inactive
			// object, where Unity logs an error and starts nothing.
			Coroutine c = new Coroutine(mb, routine);
			coroutines.Add(c);
			Advance(c);
			return c;
		}

		internal static void StopCoroutines(MonoBehaviour mb)
		{
			foreach (Coroutine c in coroutines.ToArray())
				if (c.owner == mb)
				{
					c.finished = true;
					coroutines.Remove(c);
				}
		}

		static void Advance(Coroutine c)
		{
			c.lastFrame = frame;
			object moved = Guard(() => c.routine.MoveNext());
			if (!(moved is bool) || !(bool)moved)
			{
				c.finished = true;
				coroutines.Remove(c);
				return;
			}
			object current = c.routine.Current;
			if (current is IEnumerator)
				current = StartCoroutine(c.owner, (IEnumerator)current);
			WaitForSeconds wait = current as WaitForSeconds;
			if (wait != null)
				c.resumeAt = Time.time + wait.seconds;
			c.waitingOn = current;
		}

		static void RunCoroutines()
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.finished || c.lastFrame == frame)
					continue;
				if (c.owner.destroyed)
				{
					coroutines.Remove(c);
					continue;
				}
				object w = c.waitingOn;
				bool ready = w is WaitForSeconds ? Time.time + 1e-5f >= c.resumeAt
					: w is AsyncOperation ? ((AsyncOperation)w).isDone
					: w is Coroutine ? ((Coroutine)w).finished
					: true;
				if (ready)
					Advance(c);
			}
		}
	}
}
