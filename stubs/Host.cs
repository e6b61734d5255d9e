// Stand-in for the Unity engine (UnityEngine), part 2: the engine's loop that runs the scripts.
// Messages by name (Awake, OnEnable, Start, Update), coroutines in scaled time, scenes that are
// registered with the code that builds them, and frames. The start and the tests play host
// through its public calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Object> destroyQueue = new List<Object> ();
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode> ();
		static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		static readonly List<(string name, Action build)> scenes = new List<(string, Action)> ();
		internal static bool building;
		static int frame;
		static float time;
		static AsyncOperation pending;

		/// <summary>The length of a frame that Frame() and Run() take, in seconds of real time.</summary>
		public static float FrameTime = 1 / 60f;
		public static string SceneName { get; private set; }
		public static GameObject[] Objects => objects.ToArray ();

		/// <summary>Registers a scene by name, in build order, with the code that builds it.</summary>
		public static void AddScene (string name, Action build) => scenes.Add ((name, build));

		public static void HoldKey (KeyCode key, bool down)
		{
			if (down)
				keys.Add (key);
			else
				keys.Remove (key);
		}

		/// <summary>Ends everything, as a new run of the program would start.</summary>
		public static void Reset ()
		{
			foreach (var g in Objects)
				Kill (g);
			destroyQueue.Clear ();
			coroutines.Clear ();
			scenes.Clear ();
			keys.Clear ();
			pending = null;
			time = 0;
			Time.timeScale = 1;
			FrameTime = 1 / 60f;
			PlayerPrefs.values = null;
		}

		/// <summary>
		/// Destroys every object not kept by DontDestroyOnLoad, builds the scene, then wakes its
		/// objects, as when a scene file is loaded.
		/// </summary>
		public static void Load (string name)
		{
			var build = scenes.First (s => s.name == name).build;
			pending = null;
			foreach (var g in objects.Where (g => !Kept (g)).ToArray ())
				Kill (g);
			Console.WriteLine ("Scene loaded: " + name);
			SceneName = name;
			int first = objects.Count;
			building = true;
			build ();
			building = false;
			foreach (var g in objects.Skip (first).ToArray ())
				if (g.activeInHierarchy)
					foreach (var b in g.GetComponents<Behaviour> ().Where (b => !b.awoken))
						Enable (b);
		}

		internal static AsyncOperation Queue (string name) => pending = new AsyncOperation { scene = name };
		internal static AsyncOperation Queue (int index) => Queue (scenes[index].name);

		public static void Run (float seconds)
		{
			for (float t = 0; t < seconds - FrameTime / 2; t += FrameTime)
				Frame ();
		}

		/// <summary>
		/// One frame: Start for new behaviours, Update, the coroutines that are due, the objects
		/// destroyed in it, then a scene load in progress.
		/// </summary>
		public static void Frame ()
		{
			frame++;
			Time.unscaledDeltaTime = FrameTime;
			Time.deltaTime = FrameTime * Time.timeScale;
			time += Time.deltaTime;
			foreach (var b in Running ().Where (b => !b.started))
				if (Runs (b)) {
					b.started = true;
					Call (b, "Start");
				}
			foreach (var b in Running ().Where (b => b.started))
				if (Runs (b))
					Call (b, "Update");
			foreach (var c in coroutines.ToArray ())
				if (!c.done && c.ranFrame != frame && time >= c.resumeAt)
					Step (c);
			coroutines.RemoveAll (c => c.done);
			foreach (var o in destroyQueue.ToArray ())
				if (o is GameObject g)
					Kill (g);
				else if (o is Component c) {
					c.destroyed = true;
					c.gameObject.components.Remove (c);
				}
			destroyQueue.Clear ();
			if (pending != null && pending.progress < 0.9f)
				pending.progress += 0.45f;
			else if (pending != null) {
				var done = pending;
				pending = null;
				Load (done.scene);
				done.isDone = true;
			}
		}

		static List<Behaviour> Running () =>
			objects.Where (g => g.activeInHierarchy).SelectMany (g => g.GetComponents<Behaviour> ()).ToList ();

		static bool Runs (Behaviour b) => b.enabled && !b.destroyed && b.gameObject.activeInHierarchy;

		static bool Kept (GameObject g) => g.kept || g.transform.parent != null && Kept (g.transform.parent.gameObject);

		static void Kill (GameObject g)
		{
			g.destroyed = true;
			objects.Remove (g);
			foreach (var c in g.components)
				c.destroyed = true;
			foreach (var child in g.transform.children.ToArray ())
				Kill (child.gameObject);
		}

		/// <summary>Awake once, then OnEnable if the behaviour is enabled.</summary>
		internal static void Enable (Behaviour b)
		{
			if (!b.awoken) {
				b.awoken = true;
				Call (b, "Awake");
			}
			if (b.enabled)
				Call (b, "OnEnable");
		}

		/// <summary>An object that became active: its behaviours and its active children wake.</summary>
		internal static void Wake (GameObject g)
		{
			if (building || !g.activeInHierarchy)
				return;
			foreach (var b in g.GetComponents<Behaviour> ())
				Enable (b);
			foreach (var child in g.transform.children.ToArray ())
				if (child.gameObject.activeSelf)
					Wake (child.gameObject);
		}

		/// <summary>Coroutines end with their object's deactivation.</summary>
		internal static void StopCoroutines ()
		{
			foreach (var c in coroutines.Where (c => !c.owner.gameObject.activeInHierarchy))
				c.done = true;
		}

		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator routine)
		{
			var c = new Coroutine { owner = owner, routine = routine };
			coroutines.Add (c);
			Step (c);
			return c;
		}

		/// <summary>Runs to the next yield: null waits a frame, WaitForSeconds waits scaled time.</summary>
		static void Step (Coroutine c)
		{
			c.ranFrame = frame;
			c.done = c.owner.destroyed || !c.owner.gameObject.activeInHierarchy;
			try {
				c.done = c.done || !c.routine.MoveNext ();
			} catch (Exception e) {
				Console.WriteLine (e);
				c.done = true;
			}
			if (!c.done)
				c.resumeAt = time + (c.routine.Current is WaitForSeconds w ? w.seconds : 0);
		}

		internal static MethodInfo Method (Type type, string name) =>
			type.GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

		/// <summary>A message: the method of that name, if the behaviour has one.</summary>
		internal static void Call (Behaviour b, string name, params object[] args)
		{
			var m = Method (b.GetType (), name);
			if (m != null)
				Invoke (b, m, m.GetParameters ().Length == 0 ? null : args);
		}

		/// <summary>As in the engine, an exception in a script is logged and the game goes on.</summary>
		public static void Invoke (object target, MethodInfo method, object[] args)
		{
			try {
				method.Invoke (target, args);
			} catch (TargetInvocationException e) {
				Console.WriteLine (e.InnerException);
			}
		}
	}
}
