// Stand-in for the Unity engine's player loop: not a Unity API, but the part the host (example/) drives.
// It keeps the scene's objects, runs one frame at a time (Start, triggers, Update, OnGUI, each found by
// name on the scripts), and records what the screen and speakers would give: the textures drawn, the clips
// started, and a request to quit.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Component> components = new List<Component>();
		internal static readonly List<(Object obj, float when)> doomed = new List<(Object, float)>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static readonly Dictionary<Component, int> order = new Dictionary<Component, int>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		public static readonly List<(string texture, float alpha)> drawn = new List<(string, float)>();
		public static readonly List<string> played = new List<string>();
		public static bool quit;
		public static int frame;
		public static IEnumerable<GameObject> scene => objects.Where(o => o.activeInHierarchy);

		// Empties the scene and the engine's state, for a new game.
		public static void Reset()
		{
			objects.Clear();
			components.Clear();
			doomed.Clear();
			touching.Clear();
			order.Clear();
			drawn.Clear();
			played.Clear();
			PlayerPrefs.floats.Clear();
			quit = false;
			frame = 0;
			Time.time = 0;
			AudioListener.volume = 1;
			GUI.color = Color.white;
			Input.touches = new Touch[0];
			Input.keysDown.Clear();
			Input.acceleration = Vector3.zero;
			Random.seed = 0;
		}

		// Keeps an object out of the scene, as a prefab: not updated, collided or found until copied in.
		public static void Asset(GameObject prefab) => prefab.asset = true;

		internal static void Register(Component c)
		{
			order[c] = components.Count;
			components.Add(c);
		}

		// One frame: Starts, trigger contacts, Updates, then OnGUI.
		public static void Frame()
		{
			frame++;
			Time.time += Time.deltaTime;
			foreach (var d in doomed.Where(d => d.when <= Time.time).ToList())
			{
				doomed.Remove(d);
				if (d.obj is GameObject g) g.destroyed = true;
			}
			foreach (MonoBehaviour b in Scripts().Where(b => !b.started && Live(b)).ToList())
			{
				b.started = true;
				Call(b, "Start");
			}
			Triggers();
			// A script may switch another off during the frame, so each is checked when its turn comes.
			foreach (MonoBehaviour b in Scripts().Where(b => b.started).ToList())
				if (Live(b)) Call(b, "Update");
			drawn.Clear();
			foreach (MonoBehaviour b in Scripts().Where(b => b.started).ToList())
			{
				GUI.color = Color.white;
				if (Live(b)) Call(b, "OnGUI");
			}
		}

		static IEnumerable<MonoBehaviour> Scripts() => components.OfType<MonoBehaviour>();

		static bool Live(MonoBehaviour b) => b.enabled && b.gameObject.activeInHierarchy;

		static void Triggers()
		{
			var live = components.OfType<Collider>().Where(c => c.gameObject.activeInHierarchy).Select(c => (c, box: c.Bounds())).ToList();
			var now = new HashSet<(Collider, Collider)>();
			var entered = new List<(Collider, Collider)>();
			foreach (var t in live.Where(t => t.c.isTrigger))
				foreach (var o in live)
				{
					if (o.c.gameObject == t.c.gameObject || !Collider.Overlap(t.box, o.box)) continue;
					var pair = order[t.c] < order[o.c] ? (t.c, o.c) : (o.c, t.c);
					if (now.Add(pair) && !touching.Contains(pair)) entered.Add(pair);
				}
			touching = now;
			foreach (var (a, b) in entered)
			{
				Send(a.gameObject, "OnTriggerEnter", b);
				Send(b.gameObject, "OnTriggerEnter", a);
			}
		}

		internal static void Send(GameObject target, string method, object argument)
		{
			foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour>().ToList())
				Call(b, method, argument);
		}

		// As in Unity, an exception from one script is written out and the loop goes on.
		static void Call(MonoBehaviour b, string method, params object[] arguments)
		{
			var key = (b.GetType(), method);
			if (!methods.TryGetValue(key, out MethodInfo m))
				methods[key] = m = b.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
					.FirstOrDefault(x => x.Name == method && x.GetParameters().Length == arguments.Length);
			if (m == null) return;
			try { m.Invoke(b, arguments); }
			catch (TargetInvocationException e) { Console.Error.WriteLine(e.InnerException); }
		}
	}
}
