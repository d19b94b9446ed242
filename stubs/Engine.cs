// Stand-in for the Unity engine's player loop: scenes, the lifecycle calls, invokes, coroutines and contacts.
// Its public members are for the host alone (example/ and the tests), which does what Unity's player does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		internal class Invocation { public MonoBehaviour c; public string method; public float at, every; }
		internal class Routine { public MonoBehaviour c; public IEnumerator e; public float at; public int frame; }

		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static readonly List<(GameObject g, float at)> destroys = new List<(GameObject, float)>();
		static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static bool building, quit;
		internal static int current, frame;
		internal static string next;
		internal static AsyncOperation loading;

		public static bool Quit => quit;
		public static string SceneName(int i) => scenes[i].name;
		public static IEnumerable<GameObject> Live() => scene.Where(g => g.activeInHierarchy).ToList();

		// registers a scene by name, in build order, with the code that builds its objects
		public static void AddScene(string name, Action build) {
			scenes.RemoveAll(s => s.name == name);
			scenes.Add((name, build));
		}

		// starts a fresh run: every object, invoke and key is dropped, then the scene loads
		public static void Boot(string name) {
			foreach (GameObject g in scene.ToList()) Kill(g);
			invokes.Clear(); routines.Clear(); destroys.Clear();
			Input.held.Clear(); Input.down.Clear(); Input.up.Clear();
			Time.time = 0; Time.timeScale = 1; quit = false; next = null; loading = null;
			Load(name);
		}

		// a host-made prefab: an asset outside the scene, with no lifecycle calls
		public static GameObject Prefab(GameObject g) {
			scene.Remove(g);
			g.asset = true;
			foreach (Transform t in g.transform.children) Prefab(t.gameObject);
			return g;
		}

		public static void Press(KeyCode k) { Input.held.Add(k); Input.down.Add(k); }
		public static void Release(KeyCode k) { Input.held.Remove(k); Input.up.Add(k); }
		public static void Tilt(float x, float y) => Input.acceleration = new Vector3(x, y, 0);

		// a and b touch: triggers if either collider is one, else a collision
		public static void Touch(GameObject a, GameObject b) {
			Collider ca = a.GetComponent<Collider>(), cb = b.GetComponent<Collider>();
			bool trigger = ca.isTrigger || cb.isTrigger;
			foreach ((GameObject g, Collider other) in new[] { (a, cb), (b, ca) })
				foreach (Component c in g.comps.ToList())
					Call(c, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? other : new Collision());
		}

		public static void Run(float seconds) {
			for (int n = (int)Math.Round(seconds * 60); n > 0 && !quit; n--) Frame();
		}

		/// <summary>
		/// Each frame here is a fixed 1/60 of a second of game time, scaled by Time.timeScale.
		/// FixedUpdate runs once per frame, whereas Unity runs it on its own fixed step, which can
		/// mean zero, one or several calls in a frame.
		/// </summary>
		static void Frame() {
			frame++;
			Time.deltaTime = Time.timeScale / 60f;
			Time.time += Time.deltaTime;
			List<Component> started;
			while ((started = Comps().Where(c => c.awoken && !c.started).ToList()).Count > 0)
				foreach (Component c in started) { c.started = true; Call(c, "Start"); }
			if (Time.timeScale > 0) {
				Each("FixedUpdate");
				foreach (Rigidbody rb in Comps().OfType<Rigidbody>()) rb.transform.position += rb.velocity * Time.deltaTime;
			}
			Each("Update");
			foreach (Invocation i in invokes.ToList()) {
				if (!invokes.Contains(i) || Time.time < i.at) continue;
				if (i.every > 0) i.at += i.every; else invokes.Remove(i);
				if (i.c) Call(i.c, i.method);
			}
			foreach (Routine r in routines.ToList())
				if (r.frame < frame && Time.time >= r.at && routines.Remove(r)) Resume(r);
			Each("LateUpdate");
			Input.down.Clear(); Input.up.Clear();
			foreach (var d in destroys.Where(d => Time.time >= d.at).ToList()) { destroys.Remove(d); Kill(d.g); }
			// A load started by LoadSceneAsync finishes after four frames, because progress rises
			// by 0.25 each frame.
			if (loading != null && (loading.progress += 0.25f) >= 1) {
				loading.isDone = true;
				next = loading.scene;
				loading = null;
			}
			if (next != null) { string n = next; next = null; Load(n); }
		}

		static List<Component> Comps() => Live().SelectMany(g => g.comps).ToList();

		static void Each(string method) {
			foreach (Component c in Comps())
				if (c && c.started && c.gameObject.activeInHierarchy) Call(c, method);
		}

		static void Load(string name) {
			foreach (GameObject g in scene.Where(g => g.transform.parent == null && !g.kept).ToList()) Kill(g);
			invokes.RemoveAll(i => i.c.gone);
			routines.RemoveAll(r => r.c.gone);
			current = scenes.FindIndex(s => s.name == name);
			int first = scene.Count;
			building = true;
			scenes[current].build();
			building = false;
			foreach (GameObject g in scene.Skip(first).ToList())
				if (g.activeInHierarchy && g.comps.Exists(c => !c.awoken)) Wake(g, false);
		}

		/// <summary>
		/// Killing an object sends no OnDisable or OnDestroy, both of which Unity calls.
		/// </summary>
		static void Kill(GameObject g) {
			foreach (Transform t in g.transform.children.ToList()) Kill(t.gameObject);
			g.gone = true;
			g.comps.ForEach(c => c.gone = true);
			scene.Remove(g);
		}

		// Awake (once) and OnEnable for each component of an object that has become active
		internal static void Wake(GameObject g, bool children) {
			foreach (Component c in g.comps.ToList()) {
				if (!c.awoken) { c.awoken = true; Call(c, "Awake"); }
				Call(c, "OnEnable");
			}
			if (children)
				foreach (Transform t in g.transform.children.ToList())
					if (t.gameObject.activeInHierarchy) Wake(t.gameObject, true);
		}

		internal static GameObject Clone(GameObject original, Vector3 position) {
			var map = new Dictionary<object, object>();
			GameObject copy = Copy(original, null, map);
			foreach (var pair in map)
				if (pair.Key is Component c && !(c is Transform))
					for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
						foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
							f.SetValue(pair.Value, Map(f.GetValue(c), map));
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			if (!building && copy.activeInHierarchy) Wake(copy, true);
			return copy;
		}

		static GameObject Copy(GameObject o, Transform parent, Dictionary<object, object> map) {
			var g = new GameObject(o.name) { tag = o.tag, active = o.active };
			g.transform.parent = parent;
			g.transform.local = o.transform.local;
			g.transform.localEulerAngles = o.transform.localEulerAngles;
			map[o] = g;
			map[o.transform] = g.transform;
			foreach (Component c in o.comps) {
				var n = (Component)Activator.CreateInstance(c.GetType());
				n.gameObject = g;
				g.comps.Add(n);
				map[c] = n;
			}
			foreach (Transform t in o.transform.children) Copy(t.gameObject, g.transform, map);
			return g;
		}

		// a field that points into the original's hierarchy points to the counterpart in the clone
		static object Map(object v, Dictionary<object, object> map) {
			if (v is Object o) return map.TryGetValue(o, out object m) ? m : o;
			if (v is Array a) {
				a = (Array)a.Clone();
				for (int i = 0; i < a.Length; i++) a.SetValue(Map(a.GetValue(i), map), i);
				return a;
			}
			if (v is IList l && v.GetType().IsGenericType) {
				var n = (IList)Activator.CreateInstance(v.GetType());
				foreach (object e in l) n.Add(Map(e, map));
				return n;
			}
			return v;
		}

		internal static void Resume(Routine r) {
			if (!r.c || !r.c.gameObject.activeInHierarchy || !r.e.MoveNext()) return;
			r.frame = frame;
			r.at = Time.time + (r.e.Current is WaitForSeconds w ? w.seconds : 0);
			routines.Add(r);
		}

		// calls a message method by name, private ones and a base class's too; an exception is printed, as Unity logs it
		internal static bool Call(Component c, string name, object arg = null) {
			Type type = c.GetType();
			if (!methods.TryGetValue((type, name), out MethodInfo m)) {
				for (Type t = type; m == null && t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
					m = t.GetMethod(name, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				methods[(type, name)] = m;
			}
			if (m == null) return false;
			try { m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg }); }
			catch (TargetInvocationException e) { Debug.Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message); }
			return true;
		}
	}
}
