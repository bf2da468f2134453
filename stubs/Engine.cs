// Stand-in for the Unity engine, not Unity itself: the player loop that the example host steps
// frame by frame, with coroutines, invokes, triggers and level loads. No rendering, physics or audio.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>Builds the objects of the scene of this name; the host fills it.</summary>
		public static Action<string> BuildScene;
		/// <summary>Game time of one frame, in seconds.</summary>
		public static float frameTime = 0.02f;
		/// <summary>Set by Application.Quit; the host's loop reads it.</summary>
		public static bool quit;
		/// <summary>The objects of the current scene, in the order they were made.</summary>
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static string pendingLevel;
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static readonly List<Timer> timers = new List<Timer>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		class Timer
		{
			public MonoBehaviour owner;
			public float due, repeat;
			public string method;
			public IEnumerator routine;
		}

		/// <summary>Destroys the current scene's objects and builds the scene of this name.</summary>
		public static void Load(string name)
		{
			pendingLevel = null;
			objects.Clear();
			timers.Clear();
			touching.Clear();
			Application.loadedLevelName = name;
			Console.WriteLine("scene: " + name);
			BuildScene(name);
		}

		/// <summary>Holds the key down for the next frame.</summary>
		public static void Press(KeyCode key)
		{
			keysDown.Add(key);
		}

		/// <summary>One frame: Awake and Start where due, FixedUpdate, triggers, Update, coroutines and
		/// invokes, OnAnimatorMove, then a level load that was asked for.</summary>
		public static void Step()
		{
			Time.deltaTime = frameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			var live = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			foreach (var b in live.Where(b => !b.awoken))
				Awake(b);
			foreach (var b in live.Where(b => !b.started && Live(b)))
			{
				b.started = true;
				Call(b, "Start");
			}
			ForEach(live, "FixedUpdate");
			Triggers();
			ForEach(live, "Update");
			foreach (var t in timers.ToList())
				if (timers.Contains(t) && t.due <= Time.time)
					Run(t);
			ForEach(live.Where(b => b.GetComponent<Animator>() != null).ToList(), "OnAnimatorMove");
			keysDown.Clear();
			if (pendingLevel != null)
				Load(pendingLevel);
		}

		internal static void Awake(MonoBehaviour b)
		{
			b.awoken = true;
			Call(b, "Awake");
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var t = new Timer { owner = owner, routine = routine };
			timers.Add(t);
			Run(t);
		}

		internal static void StopCoroutine(IEnumerator routine)
		{
			timers.RemoveAll(t => t.routine == routine);
		}

		internal static void Invoke(MonoBehaviour owner, string method, float delay, float repeat)
		{
			timers.Add(new Timer { owner = owner, method = method, due = Time.time + delay, repeat = repeat });
		}

		static void Run(Timer t)
		{
			if (t.method != null)
			{
				if (t.repeat > 0) t.due += t.repeat;
				else timers.Remove(t);
				Call(t.owner, t.method);
			}
			else if (t.routine.MoveNext())
				t.due = Time.time + ((t.routine.Current as WaitForSeconds)?.seconds ?? 0);
			else
				timers.Remove(t);
		}

		static bool Live(MonoBehaviour b)
		{
			return b.enabled && b.gameObject.activeInHierarchy;
		}

		static void ForEach(List<MonoBehaviour> behaviours, string message)
		{
			foreach (var b in behaviours)
				if (b.started && Live(b))
					Call(b, message);
		}

		static void Triggers()
		{
			var colliders = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()).ToList();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
					if ((colliders[i].transform.position - colliders[j].transform.position).magnitude < colliders[i].radius + colliders[j].radius)
						now.Add((colliders[i], colliders[j]));
			var before = touching;
			touching = now;
			foreach (var (a, b) in now.Where(p => !before.Contains(p)))
				Touch(a, b, "OnTriggerEnter");
			foreach (var (a, b) in before.Where(p => !now.Contains(p) && p.Item1.gameObject.activeInHierarchy && p.Item2.gameObject.activeInHierarchy))
				Touch(a, b, "OnTriggerExit");
		}

		static void Touch(Collider a, Collider b, string message)
		{
			foreach (var behaviour in a.gameObject.components.OfType<MonoBehaviour>().Where(Live).ToList())
				Call(behaviour, message, b);
			foreach (var behaviour in b.gameObject.components.OfType<MonoBehaviour>().Where(Live).ToList())
				Call(behaviour, message, a);
		}

		/// <summary>Calls a script's message method, private ones too; an exception is logged, as Unity does.</summary>
		static void Call(MonoBehaviour target, string name, params object[] args)
		{
			var key = (target.GetType(), name);
			if (!methods.TryGetValue(key, out var method))
				methods[key] = method = key.Item1.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try
			{
				method?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : args, null);
			}
			catch (Exception e)
			{
				Console.WriteLine("exception in " + key.Item1.Name + "." + name + ": " + e.Message);
			}
		}
	}
}
