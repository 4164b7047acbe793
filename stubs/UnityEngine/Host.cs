// Stand-in for the Unity engine: the player loop and the scenes. Host-side calls are for the example and the tests.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>Game time of one frame, before Time.timeScale.</summary>
		public const float Step = 0.02f;
		private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<KeyValuePair<float, Action>> invokes = new List<KeyValuePair<float, Action>>();
		internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
		private static readonly HashSet<(CircleCollider2D, CircleCollider2D)> touching = new HashSet<(CircleCollider2D, CircleCollider2D)>();
		internal static bool building;
		private static string nextScene;

		public static string SceneName { get; private set; }
		public static IEnumerable<GameObject> Objects => objects.ToArray();

		public static void RegisterScene(string name, Action build)
		{
			scenes[name] = build;
		}

		/// <summary>Replaces the scene now: kept objects stay, the others are destroyed, then the builder makes the new one and its objects wake.</summary>
		public static void LoadScene(string name)
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.Root.keep)
					go.DestroyTree();
			coroutines.RemoveAll(c => c.owner == null);
			SceneName = name;
			List<GameObject> before = new List<GameObject>(objects);
			building = true;
			try
			{
				scenes[name]();
			}
			finally
			{
				building = false;
			}
			foreach (GameObject go in objects.ToArray())
				if (!before.Contains(go) && go.transform.parent == null && go.activeInHierarchy)
					Activate(go, true);
		}

		internal static void RequestLoad(string name)
		{
			nextScene = name;
		}

		/// <summary>One frame: pending Starts, FixedUpdate, 2D triggers, Update, coroutines, Invokes, then time moves on and a requested scene loads.</summary>
		public static void Frame()
		{
			foreach (MonoBehaviour mb in Behaviours())
				if (!mb.started && mb.awake && Live(mb))
				{
					mb.started = true;
					Call(mb, "Start");
				}
			Each("FixedUpdate");
			Triggers();
			Each("Update");
			foreach (Coroutine c in coroutines.ToArray())
				if (c.frame != Time.frameCount)
					c.Step();
			coroutines.RemoveAll(c => c.done);
			foreach (KeyValuePair<float, Action> due in invokes.FindAll(i => i.Key <= Time.time))
			{
				invokes.Remove(due);
				due.Value();
			}
			Time.time += Time.deltaTime;
			Time.realtimeSinceStartup += Step;
			Time.frameCount++;
			foreach (AsyncOperation op in loads.ToArray())
				if (op.Advance())
					RequestLoad(op.sceneName);
			if (nextScene != null)
			{
				string name = nextScene;
				nextScene = null;
				LoadScene(name);
				loads.ForEach(op => op.isDone = true);
				loads.Clear();
			}
		}

		private static bool Live(MonoBehaviour mb)
		{
			return mb != null && mb.enabled && mb.gameObject.activeInHierarchy;
		}

		private static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> all = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
				foreach (Component c in go.Components)
					if (c is MonoBehaviour mb)
						all.Add(mb);
			return all;
		}

		private static void Each(string message)
		{
			foreach (MonoBehaviour mb in Behaviours())
				if (mb.started && Live(mb))
					Call(mb, message);
		}

		/// <summary>Calls OnTriggerEnter2D on both objects when two enabled circles on active objects begin to overlap.</summary>
		private static void Triggers()
		{
			List<CircleCollider2D> circles = new List<CircleCollider2D>();
			foreach (GameObject go in objects)
				if (go.activeInHierarchy && go.GetComponent<CircleCollider2D>() is CircleCollider2D c && c.enabled)
					circles.Add(c);
			HashSet<(CircleCollider2D, CircleCollider2D)> now = new HashSet<(CircleCollider2D, CircleCollider2D)>();
			for (int i = 0; i < circles.Count; i++)
				for (int j = i + 1; j < circles.Count; j++)
				{
					CircleCollider2D a = circles[i], b = circles[j];
					Vector3 d = a.transform.position - b.transform.position;
					if (Math.Sqrt(d.x * d.x + d.y * d.y) >= a.radius + b.radius)
						continue;
					now.Add((a, b));
					if (touching.Contains((a, b)))
						continue;
					foreach (Component c in a.gameObject.Components)
						if (c is MonoBehaviour)
							Call(c, "OnTriggerEnter2D", b);
					foreach (Component c in b.gameObject.Components)
						if (c is MonoBehaviour)
							Call(c, "OnTriggerEnter2D", a);
				}
			touching.Clear();
			touching.UnionWith(now);
		}

		/// <summary>The object's tree became active or inactive: Awake the first time, then OnEnable or OnDisable.</summary>
		internal static void Activate(GameObject go, bool active)
		{
			foreach (Component c in go.Components)
				if (c is MonoBehaviour mb)
				{
					if (active && !mb.awake)
						Wake(mb);
					else if (mb.enabled && mb.awake)
						Call(mb, active ? "OnEnable" : "OnDisable");
				}
			foreach (Transform child in go.transform)
				if (child.gameObject.activeSelf)
					Activate(child.gameObject, active);
		}

		internal static void Wake(MonoBehaviour mb)
		{
			mb.awake = true;
			Call(mb, "Awake");
			if (mb.enabled && mb.gameObject.activeInHierarchy)
				Call(mb, "OnEnable");
		}

		/// <summary>Calls a method of the object by name, private ones too, if it has one with that many parameters.</summary>
		internal static object Call(object target, string methodName, params object[] args)
		{
			for (Type t = target.GetType(); t != null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == methodName && m.GetParameters().Length == args.Length)
						try
						{
							return m.Invoke(target, args);
						}
						catch (TargetInvocationException e)
						{
							Report(e.InnerException);
							return null;
						}
			return null;
		}

		/// <summary>As Unity's console: an exception in a script is printed and the game goes on.</summary>
		internal static void Report(Exception e)
		{
			Console.WriteLine(e.GetType().Name + ": " + e.Message + Environment.NewLine + e.StackTrace);
		}
	}
}
