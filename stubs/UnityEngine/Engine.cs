// Stand-in for Unity's player loop: runs frames (Start, FixedUpdate every 0.02 s of scaled time, Update, Invoke, coroutines), sends the messages scripts rely on, destroys at the end of the frame and loads scenes. The example host and the tests drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		class Invocation
		{
			public MonoBehaviour target;
			public string method;
			public float due;
			public float repeat;
		}

		class Routine
		{
			public MonoBehaviour owner;
			public string name;
			public Coroutine handle = new Coroutine();
			public Stack<IEnumerator> stack = new Stack<IEnumerator>();
			public float waitUntil;
			public Coroutine waitFor;
			public int steppedFrame = -1;
		}

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Invocation> invocations = new List<Invocation>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<Object> destroyQueue = new List<Object>();
		static readonly List<KeyValuePair<Object, float>> delayedDestroys = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static float fixedAccumulator;
		static bool inFrame;
		static string pendingScene;

		// The build's scene list, as the host gives it.
		public static readonly List<string> Scenes = new List<string>();
		public static string ActiveScene = "";
		public static bool QuitRequested;
		// Raised with the scene's name when a load has happened.
		public static event Action<string> SceneLoaded;

		public static IEnumerable<GameObject> AllObjects()
		{
			return objects.Where(o => !o.destroyed).ToList();
		}

		public static IEnumerable<GameObject> Roots()
		{
			return objects.Where(o => !o.destroyed && o.transform.parent == null).ToList();
		}

		internal static void Register(GameObject go)
		{
			objects.Add(go);
		}

		public static MethodInfo FindMethod(Type type, string name)
		{
			string key = type.FullName + ":" + name;
			if (methods.TryGetValue(key, out MethodInfo found)) return found;
			for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
			{
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(m => m.Name == name && !m.IsGenericMethod);
				if (found != null) break;
			}
			methods[key] = found;
			return found;
		}

		// Calls the named method on the component, as Unity sends a message; an exception is logged and the frame goes on.
		public static bool Send(Component c, string message, params object[] args)
		{
			MethodInfo m = FindMethod(c.GetType(), message);
			if (m == null) return false;
			int count = m.GetParameters().Length;
			object[] callArgs = count == 0 ? null : args.Take(count).Concat(Enumerable.Repeat<object>(null, Math.Max(0, count - args.Length))).ToArray();
			try
			{
				object result = m.Invoke(c, callArgs);
				// Any message whose method returns an IEnumerator is started as a coroutine here,
				// Update included, while Unity lets only some messages, such as Start, be
				// coroutines and reports an error for Update.
				if (result is IEnumerator routine && c is MonoBehaviour mb) StartCoroutine(mb, routine, null);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException ?? e);
			}
			return true;
		}

		// Sends a message to every live component of the object, as the engine does for physics and other events.
		public static void SendToObject(GameObject go, string message, params object[] args)
		{
			foreach (Component c in go.components.ToList())
				if (c.Live) Send(c, message, args);
		}

		public static void Broadcast(string message, params object[] args)
		{
			foreach (Component c in LiveComponents())
				if (c.Live && c.started) Send(c, message, args);
		}

		static List<Component> LiveComponents()
		{
			List<Component> all = new List<Component>();
			foreach (GameObject go in objects.ToList())
				if (!go.destroyed && go.activeInHierarchy) all.AddRange(go.components.Where(c => !(c is Transform)));
			return all;
		}

		internal static void Activate(Component c)
		{
			if (!c.awoken)
			{
				c.awoken = true;
				Send(c, "Awake");
			}
			if (c.Live) Send(c, "OnEnable");
		}

		internal static void HierarchyActivationChanged(GameObject go, bool before)
		{
			bool after = go.activeInHierarchy;
			if (before == after) return;
			foreach (GameObject o in Subtree(go))
				foreach (Component c in o.components.ToList())
				{
					if (c is Transform || c.destroyed) continue;
					if (after) Activate(c);
					else
					{
						if (!(c is Behaviour b) || b.enabled) Send(c, "OnDisable");
						if (c is MonoBehaviour mb) StopCoroutines(mb, null, null);
					}
				}
		}

		// The object and the descendants whose own active flags let them follow it.
		static List<GameObject> Subtree(GameObject go)
		{
			List<GameObject> list = new List<GameObject> { go };
			foreach (Transform child in go.transform.children.ToList())
				if (child.gameObject.activeSelfFlag) list.AddRange(Subtree(child.gameObject));
			return list;
		}

		static void RunStarts()
		{
			for (int pass = 0; pass < 100; pass++)
			{
				List<Component> waiting = LiveComponents().Where(c => !c.started && c.Live).ToList();
				if (waiting.Count == 0) return;
				foreach (Component c in waiting)
				{
					if (c.started || !c.Live) continue;
					c.started = true;
					Send(c, "Start");
				}
			}
		}

		// Runs one frame of the given length in seconds.
		public static void Frame(float seconds)
		{
			inFrame = true;
			try
			{
				Input.BeginFrame();
				Time.Advance(seconds);
				RunStarts();
				fixedAccumulator += Time.deltaTime;
				while (fixedAccumulator >= Time.fixedDeltaTime)
				{
					fixedAccumulator -= Time.fixedDeltaTime;
					Time.inFixedStep = true;
					Broadcast("FixedUpdate");
					Time.inFixedStep = false;
				}
				Broadcast("Update");
				RunInvokes();
				RunCoroutines();
				Broadcast("LateUpdate");
			}
			finally
			{
				inFrame = false;
				Time.inFixedStep = false;
			}
			Flush();
		}

		// Does what waits for the end of the frame: destroys, then a requested scene load.
		public static void Flush()
		{
			if (inFrame) return;
			foreach (KeyValuePair<Object, float> d in delayedDestroys.ToList())
				if (d.Value <= Time.time)
				{
					delayedDestroys.Remove(d);
					destroyQueue.Add(d.Key);
				}
			while (destroyQueue.Count > 0)
			{
				Object o = destroyQueue[0];
				destroyQueue.RemoveAt(0);
				DestroyNow(o);
			}
			if (pendingScene != null)
			{
				string scene = pendingScene;
				pendingScene = null;
				LoadNow(scene);
			}
		}

		internal static void QueueDestroy(Object obj)
		{
			if (!destroyQueue.Contains(obj)) destroyQueue.Add(obj);
		}

		internal static void DestroyLater(Object obj, float seconds)
		{
			delayedDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + seconds));
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				if (go.activeInHierarchy) go.SetActive(false);
				foreach (Transform child in go.transform.children.ToList()) DestroyNow(child.gameObject);
				foreach (Component c in go.components.ToList()) DestroyComponent(c, false);
				go.destroyed = true;
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				objects.Remove(go);
			}
			else if (obj is Component c)
			{
				if (c.Live && c.gameObject.activeInHierarchy) Send(c, "OnDisable");
				DestroyComponent(c, true);
			}
			else obj.destroyed = true;
		}

		static void DestroyComponent(Component c, bool detach)
		{
			if (c.destroyed) return;
			if (c.awoken) Send(c, "OnDestroy");
			c.destroyed = true;
			if (c is MonoBehaviour mb)
			{
				StopCoroutines(mb, null, null);
				invocations.RemoveAll(i => i.target == (object)mb);
			}
			if (detach && !(c is Transform)) c.gameObject.components.Remove(c);
		}

		internal static void AddInvoke(MonoBehaviour target, string method, float time, float repeat)
		{
			invocations.Add(new Invocation { target = target, method = method, due = Time.time + time, repeat = repeat });
		}

		internal static void CancelInvokes(MonoBehaviour target, string method)
		{
			invocations.RemoveAll(i => i.target == (object)target && (method == null || i.method == method));
		}

		internal static bool IsInvoking(MonoBehaviour target, string method)
		{
			return invocations.Any(i => i.target == (object)target && i.method == method);
		}

		static void RunInvokes()
		{
			foreach (Invocation i in invocations.OrderBy(i => i.due).ToList())
			{
				if (!invocations.Contains(i) || i.due > Time.time) continue;
				if (i.target.destroyed)
				{
					invocations.Remove(i);
					continue;
				}
				if (i.repeat > 0f) i.due += i.repeat;
				else invocations.Remove(i);
				Send(i.target, i.method);
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			Routine r = new Routine { owner = owner, name = name };
			r.stack.Push(routine);
			routines.Add(r);
			Step(r);
			return r.handle;
		}

		internal static void StopCoroutines(MonoBehaviour owner, string name, Coroutine handle)
		{
			foreach (Routine r in routines.ToList())
				if (r.owner == (object)owner && (name == null || r.name == name) && (handle == null || r.handle == handle))
					Finish(r);
		}

		static void Finish(Routine r)
		{
			r.handle.done = true;
			routines.Remove(r);
		}

		static void Step(Routine r)
		{
			r.steppedFrame = Time.frameCount;
			r.waitFor = null;
			r.waitUntil = 0f;
			while (r.stack.Count > 0)
			{
				IEnumerator top = r.stack.Peek();
				bool moved;
				try
				{
					moved = top.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					Finish(r);
					return;
				}
				if (r.handle.done) return;
				if (!moved)
				{
					r.stack.Pop();
					continue;
				}
				object current = top.Current;
				if (current is IEnumerator nested)
				{
					r.stack.Push(nested);
					continue;
				}
				if (current is WaitForSeconds wait) r.waitUntil = Time.time + wait.seconds;
				else if (current is Coroutine other) r.waitFor = other;
				return;
			}
			Finish(r);
		}

		static void RunCoroutines()
		{
			foreach (Routine r in routines.ToList())
			{
				if (r.handle.done || r.steppedFrame == Time.frameCount) continue;
				if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy)
				{
					Finish(r);
					continue;
				}
				if (r.waitFor != null && !r.waitFor.done) continue;
				if (Time.time < r.waitUntil) continue;
				Step(r);
			}
		}

		/// <summary>
		/// Outside a frame, the load happens at once through Flush, while Unity's LoadScene
		/// completes in the next frame. Inside a frame, it waits for the Flush at the frame's end,
		/// and a later request in the same frame replaces the earlier one.
		/// </summary>
		internal static void RequestLoad(string scene)
		{
			pendingScene = scene;
			Flush();
		}

		/// <summary>
		/// Unlike Unity, which builds the new scene's objects, a load here only destroys the roots
		/// not kept on load, sets ActiveScene and raises SceneLoaded, and it creates no objects.
		/// </summary>
		static void LoadNow(string scene)
		{
			foreach (GameObject go in Roots())
				if (!go.keptOnLoad) DestroyNow(go);
			ActiveScene = scene;
			SceneLoaded?.Invoke(scene);
		}

		// Makes the scene active as a load does, for the host's "scene" command.
		public static void LoadScene(string scene)
		{
			RequestLoad(scene);
		}

		public static void ApplicationPause(bool paused)
		{
			foreach (Component c in LiveComponents())
				if (c.Live) Send(c, "OnApplicationPause", paused);
		}

		internal static void Quit()
		{
			foreach (Component c in LiveComponents())
				if (c.Live) Send(c, "OnApplicationQuit");
			PlayerPrefs.Save();
			QuitRequested = true;
		}

		// Forgets every object, timer and saved preference: a fresh start for a test.
		public static void Reset()
		{
			// The last run's objects are gone for good, as after a quit: their OnDisable and OnDestroy run, and `if (obj)` is false for them.
			foreach (GameObject go in Roots()) DestroyNow(go);
			objects.Clear();
			invocations.Clear();
			routines.Clear();
			destroyQueue.Clear();
			delayedDestroys.Clear();
			fixedAccumulator = 0f;
			pendingScene = null;
			inFrame = false;
			Scenes.Clear();
			ActiveScene = "";
			QuitRequested = false;
			SceneLoaded = null;
			Time.Reset();
			Input.Reset();
			PlayerPrefs.Reload();
			Application.ResetLog();
		}
	}
}
