// Stand-in for the Unity engine's player loop: the scene's objects, messages found by name,
// Invoke, Destroy, Instantiate, triggers and scene loading. Written from the
// scripts' calls; not Unity's code. The host drives it through Host (stubs/Host.cs).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	internal static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Component> components = new List<Component>();
		/// <summary>Objects made while a scene, a copy or a host build is being put together; null otherwise.</summary>
		internal static List<GameObject> built;
		internal static int prefabDepth;

		internal static double time;
		internal static float deltaTime, timeScale = 1f;
		/// <summary>Seconds of game time a frame lasts at time scale 1.</summary>
		internal const float Step = 1f / 30f;

		internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
		internal static int loadedLevel;
		internal static string loadedLevelName = "";
		internal static int? pendingLoad;
		internal static bool quit;

		internal static readonly Dictionary<string, int> prefs = new Dictionary<string, int>();
		internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>();

		static readonly List<(MonoBehaviour target, string method, double due, long seq)> invokes = new List<(MonoBehaviour, string, double, long)>();
		static readonly List<(Object target, double due)> destroys = new List<(Object, double)>();
		static HashSet<long> touching = new HashSet<long>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static long seq;
		const double Epsilon = 1e-6;

		internal static void Reset()
		{
			objects.Clear(); components.Clear(); scenes.Clear(); prefs.Clear(); pressed.Clear(); keysDown.Clear();
			invokes.Clear(); destroys.Clear(); touching.Clear();
			built = null; prefabDepth = 0; time = 0; deltaTime = 0; timeScale = 1f;
			loadedLevel = 0; loadedLevelName = ""; pendingLoad = null; quit = false;
			// Seeded with 1, so every run draws the same numbers; Unity's Random starts from a
			// different seed each run.
			Random.source = new System.Random(1);
		}

		/// <summary>Runs build with Awake held back, then wakes what it made, in order.</summary>
		internal static void Build(Action build)
		{
			if (built != null) { build(); return; }
			built = new List<GameObject>();
			List<GameObject> made;
			try { build(); }
			finally { made = built; built = null; }
			foreach (GameObject g in made)
				if (!g.destroyed) WakeObject(g);
		}

		internal static void Wake(Component c)
		{
			if (c is Behaviour b && !b.awoken && !b.destroyed)
			{
				b.awoken = true;
				Send(b, "Awake");
			}
		}

		static void WakeObject(GameObject g)
		{
			if (!g.activeInHierarchy) return;
			foreach (Component c in g.components.ToArray()) Wake(c);
		}

		internal static void WakeTree(GameObject g)
		{
			WakeObject(g);
			foreach (Transform child in g.transform.children.ToArray()) WakeTree(child.gameObject);
		}

		/// <summary>OnDisable for each enabled script of an object that is about to stop being active.</summary>
		internal static void Disable(GameObject g)
		{
			if (g.activeInHierarchy) DisableTree(g);
		}

		static void DisableTree(GameObject g)
		{
			if (!g.active) return;
			foreach (Component c in g.components.ToArray())
				if (c is Behaviour b && b.isEnabled && b.awoken) Send(b, "OnDisable");
			foreach (Transform child in g.transform.children.ToArray()) DisableTree(child.gameObject);
		}

		/// <summary>Calls a method found by name, private ones too; false when the script has none.</summary>
		internal static bool Send(Component c, string name, params object[] args)
		{
			MethodInfo m = Method(c.GetType(), name, args.Length);
			if (m == null) return false;
			try { m.Invoke(c, args.Length == 0 ? null : args); }
			catch (TargetInvocationException e)
			{
				Exception inner = e.InnerException ?? e;
				string at = inner.StackTrace?.Split('\n').FirstOrDefault()?.Trim();
				Console.WriteLine(inner.GetType().Name + ": " + inner.Message + " " + at);
			}
			return true;
		}

		static MethodInfo Method(Type type, string name, int count)
		{
			if (methods.TryGetValue((type, name, count), out MethodInfo found)) return found;
			for (Type t = type; found == null && t != null && t != typeof(Component); t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == count);
			return methods[(type, name, count)] = found;
		}

		internal static void Schedule(MonoBehaviour target, string method, float delay) =>
			invokes.Add((target, method, time + delay, ++seq));

		internal static void Destroy(Object target, float delay)
		{
			if (!ReferenceEquals(target, null)) destroys.Add((target, time + delay));
		}

		static void Kill(Object target)
		{
			if (target.destroyed) return;
			if (target is GameObject g)
			{
				Disable(g);
				g.transform.SetParentLocal(null);
				MarkDestroyed(g);
			}
			else if (target is Component c)
			{
				if (c is Behaviour b && b.isEnabled && b.awoken && c.gameObject.activeInHierarchy) Send(b, "OnDisable");
				c.destroyed = true;
				c.gameObject.components.RemoveAll(x => ReferenceEquals(x, c));
				components.RemoveAll(x => ReferenceEquals(x, c));
			}
			else target.destroyed = true;
		}

		static void MarkDestroyed(GameObject g)
		{
			g.destroyed = true;
			objects.RemoveAll(x => ReferenceEquals(x, g));
			foreach (Component c in g.components)
			{
				c.destroyed = true;
				components.RemoveAll(x => ReferenceEquals(x, c));
			}
			foreach (Transform child in g.transform.children) MarkDestroyed(child.gameObject);
		}

		/// <summary>A deep copy: new script instances with their public fields copied, references
		/// into the original pointed at the copy; Awake runs on the copy.</summary>
		internal static GameObject Copy(GameObject original, Vector3? position, Quaternion? rotation)
		{
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			var pairs = new List<(Component from, Component to)>();
			GameObject root = null;
			Build(() =>
			{
				root = Clone(original, null, map, pairs);
				foreach ((Component from, Component to) in pairs) CopyFields(from, to, map);
				root.transform.position = position ?? original.transform.position;
				root.transform.rotation = rotation ?? original.transform.rotation;
			});
			return root;
		}

		static GameObject Clone(GameObject from, Transform parent, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
		{
			var g = new GameObject(from.name) { tag = from.tag, active = from.active };
			map[from] = g;
			map[from.transform] = g.transform;
			g.transform.SetParentLocal(parent);
			g.transform.CopyLocal(from.transform);
			foreach (Component c in from.components)
			{
				if (c is Transform) continue;
				var copy = g.Attach((Component)Activator.CreateInstance(c.GetType(), true));
				if (c is Behaviour b) ((Behaviour)copy).isEnabled = b.isEnabled;
				map[c] = copy;
				pairs.Add((c, copy));
			}
			foreach (Transform child in from.transform.children) Clone(child.gameObject, g.transform, map, pairs);
			return g;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			// Only public fields are copied. Unity's Instantiate also copies private fields marked
			// SerializeField and skips public fields of types it cannot serialize.
			for (Type t = from.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
					if (!f.IsInitOnly) f.SetValue(to, Map(f.GetValue(from), map));
		}

		static object Map(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) return map.TryGetValue(o, out Object copy) ? copy : o;
			if (value is Array a)
			{
				Array copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) copy.SetValue(Map(a.GetValue(i), map), i);
				return copy;
			}
			return value;
		}

		/// <summary>One frame: Starts, Updates, due Invokes, triggers, due Destroys, a pending load.</summary>
		internal static void Frame()
		{
			// Each frame advances by a fixed Step times timeScale, unlike Unity, which measures
			// deltaTime from real frame time.
			deltaTime = Step * timeScale;
			time += deltaTime;
			keysDown.UnionWith(pressed);
			pressed.Clear();
			Component[] now = components.ToArray();
			foreach (Component c in now)
				if (c is Behaviour b && !b.destroyed && b.awoken && !b.started && b.isEnabled && b.gameObject.activeInHierarchy)
				{
					b.started = true;
					Send(b, "Start");
				}
			foreach (Component c in now)
				if (c is Behaviour b && !b.destroyed && b.started && b.isEnabled && b.gameObject.activeInHierarchy) Send(b, "Update");

			var dueInvokes = invokes.Where(i => i.due <= time + Epsilon).OrderBy(i => i.due).ThenBy(i => i.seq).ToList();
			invokes.RemoveAll(i => i.due <= time + Epsilon);
			foreach (var i in dueInvokes)
				if (!i.target.destroyed && !Send(i.target, i.method))
					Console.WriteLine("Trying to Invoke method: " + i.target.GetType().Name + "." + i.method + " couldn't be called.");

			Triggers();

			var dueDestroys = destroys.Where(d => d.due <= time + Epsilon).ToList();
			destroys.RemoveAll(d => d.due <= time + Epsilon);
			foreach (var d in dueDestroys) Kill(d.target);

			keysDown.Clear();
			if (pendingLoad.HasValue) Load(pendingLoad.Value);
		}

		/// <summary>OnTriggerEnter on both sides when two active colliders, one a trigger, begin to overlap.</summary>
		static void Triggers()
		{
			// Overlap is tested as spheres around each position using Reach, and no Rigidbody is
			// needed. Unity sends trigger messages only when one of the pair has a Rigidbody, and
			// it tests the real collider shapes.
			List<Collider> cols = components.OfType<Collider>().Where(c => c.gameObject.activeInHierarchy).ToList();
			var overlapping = new HashSet<long>();
			var enters = new List<(Collider, Collider)>();
			for (int i = 0; i < cols.Count; i++)
				for (int j = i + 1; j < cols.Count; j++)
				{
					Collider a = cols[i], b = cols[j];
					if (!a.isTrigger && !b.isTrigger || ReferenceEquals(a.gameObject, b.gameObject)) continue;
					if (Vector3.Distance(a.transform.position, b.transform.position) > a.Reach + b.Reach) continue;
					long key = (long)Math.Min(a.id, b.id) << 32 | (uint)Math.Max(a.id, b.id);
					overlapping.Add(key);
					// Only OnTriggerEnter is sent. Leaving an overlap just drops the pair
					// silently, unlike Unity's OnTriggerStay and OnTriggerExit.
					if (!touching.Contains(key)) enters.Add((a, b));
				}
			touching = overlapping;
			foreach ((Collider a, Collider b) in enters)
			{
				Notify(a, b);
				Notify(b, a);
			}
		}

		static void Notify(Collider self, Collider other)
		{
			if (self.destroyed) return;
			foreach (Component c in self.gameObject.components.ToArray())
				if (c is MonoBehaviour) Send(c, "OnTriggerEnter", other);
		}

		internal static void Load(int index)
		{
			pendingLoad = null;
			foreach (GameObject g in objects.ToArray())
				if (!g.destroyed && g.transform.parent == null && !g.keep) Kill(g);
			loadedLevel = index;
			loadedLevelName = scenes[index].name;
			Build(scenes[index].build);
		}
	}
}
