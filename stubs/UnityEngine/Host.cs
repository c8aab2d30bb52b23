// Stand-in for the engine's player loop and scene loading, driven by the host (example/, tests/) one frame at a time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Host
	{
		internal const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		/// <summary>The scenes that Application.LoadLevel can load, each built in code by the host.</summary>
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<(MonoBehaviour owner, IEnumerator routine, double at)> routines = new List<(MonoBehaviour, IEnumerator, double)>();
		static readonly List<(MonoBehaviour owner, string method, double at, float rate)> invokes = new List<(MonoBehaviour, string, double, float)>();
		static readonly List<(GameObject target, double at)> doomed = new List<(GameObject, double)>();
		static double time;
		internal static string nextScene;

		/// <summary>The active objects of the loaded scene.</summary>
		public static IEnumerable<GameObject> Active => objects.Where(o => o.activeInHierarchy).ToList();

		/// <summary>An object that stays out of the scene and is only instantiated.</summary>
		public static GameObject Prefab(string name) => new GameObject(name) { asset = true };

		/// <summary>Ends the loaded scene's objects and builds the named one.</summary>
		public static void Load(string name)
		{
			foreach (var o in objects)
				o.destroyed = true;
			objects.Clear();
			routines.Clear();
			invokes.Clear();
			doomed.Clear();
			Application.loadedLevelName = name;
			Console.WriteLine("Scene " + name + " loaded");
			Scenes[name]();
		}

		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / Time.deltaTime); i++)
				Frame();
		}

		public static void Frame()
		{
			time += Time.deltaTime;
			var live = Active.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
			foreach (var c in live.Where(c => !c.started))
			{
				c.started = true;
				Call(c, "Start", new object[0], out _);
			}
			foreach (var c in live.Where(c => c.gameObject.activeInHierarchy))
			{
				Call(c, "FixedUpdate", new object[0], out _);
				Call(c, "Update", new object[0], out _);
			}
			for (int i = 0; i < invokes.Count; i++)
				if (time >= invokes[i].at - 1e-6 && invokes[i].owner.gameObject.activeInHierarchy)
				{
					var due = invokes[i];
					invokes[i] = (due.owner, due.method, due.at + due.rate, due.rate);
					Call(due.owner, due.method, new object[0], out _);
				}
			foreach (var r in routines.ToList())
				if (time >= r.at - 1e-6)
				{
					routines.Remove(r);
					if (!r.owner.Gone)
						Step(r.owner, r.routine);
				}
			foreach (var d in doomed.ToList())
				if (time >= d.at - 1e-6)
				{
					doomed.Remove(d);
					Kill(d.target);
				}
			if (nextScene != null)
			{
				var name = nextScene;
				nextScene = null;
				Load(name);
			}
		}

		internal static IEnumerable<GameObject> Children(GameObject o) => objects.Where(c => ReferenceEquals(c.transform.parent, o.transform)).ToList();

		/// <summary>Runs Awake on the components of an active object and its children that have not had it.</summary>
		internal static void Wake(GameObject o)
		{
			if (!o.activeInHierarchy)
				return;
			foreach (var c in o.components.Where(c => !c.awake).ToList())
			{
				c.awake = true;
				Call(c, "Awake", new object[0], out _);
			}
			foreach (var child in Children(o))
				Wake(child);
		}

		/// <summary>Calls a method by name, public or private, with the value if it takes one.</summary>
		internal static bool Call(Component c, string name, object[] args, out object result)
		{
			result = null;
			var method = c.GetType().GetMethods(Members).FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= args.Length);
			if (method == null)
				return false;
			try
			{
				result = method.Invoke(c, args.Take(method.GetParameters().Length).ToArray());
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
			return true;
		}

		internal static void StartCoroutine(MonoBehaviour owner, string name, object[] args)
		{
			if (Call(owner, name, args, out var routine))
				Step(owner, (IEnumerator)routine);
		}

		static void Step(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext())
				routines.Add((owner, routine, time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0)));
		}

		internal static void InvokeRepeating(MonoBehaviour owner, string name, float delay, float rate) => invokes.Add((owner, name, time + delay, rate));

		internal static void Destroy(GameObject o, float delay) => doomed.Add((o, time + delay));

		static void Kill(GameObject o)
		{
			foreach (var child in Children(o))
				Kill(child);
			o.destroyed = true;
			objects.Remove(o);
			invokes.RemoveAll(i => i.owner.gameObject == o);
		}
	}
}
