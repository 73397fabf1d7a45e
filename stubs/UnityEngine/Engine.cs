// Stand-in for the Unity engine's runtime (UnityEngine): the frame loop and the static services
// the scripts call (Time, Screen, Input, Application, Resources, PlayerPrefs, Debug). Engine keeps
// Unity's rules: Awake then OnEnable when an object first becomes active (deferred to the end of a
// scene load); Start once before the first Update; each frame Start, Update, coroutines,
// LateUpdate, physics, then pending Destroys; only active objects and enabled behaviours update.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Engine
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static Dictionary<string, Object> assets = new Dictionary<string, Object>();
		internal static Dictionary<string, Action> builders = new Dictionary<string, Action>();
		internal static int loading, frame;
		internal static bool prefabMode, inFrame;
		internal static double time;
		internal static string pendingLevel;
		static List<Object> destroyQueue = new List<Object>();
		static Dictionary<(GameObject, GameObject), Collider[]> triggers = new Dictionary<(GameObject, GameObject), Collider[]>();
		static HashSet<(GameObject, GameObject)> collisions = new HashSet<(GameObject, GameObject)>();
		static Dictionary<string, Type> types;
		static Dictionary<(Type, string), List<MethodInfo>> methods = new Dictionary<(Type, string), List<MethodInfo>>();

		internal static void Reset()
		{
			foreach (GameObject g in scene)
			{
				g.destroyed = true;
				foreach (Component c in g.components) c.destroyed = true;
			}
			scene.Clear(); coroutines.Clear(); assets.Clear(); builders.Clear(); destroyQueue.Clear();
			triggers.Clear(); collisions.Clear();
			loading = 0; frame = 0; time = 0; prefabMode = inFrame = false; pendingLevel = null;
		}

		internal static void Attach(GameObject g, Component c)
		{
			c.gameObject = g;
			g.components.Add(c);
		}

		internal static Type FindType(string name)
		{
			if (types == null)
			{
				types = new Dictionary<string, Type>();
				foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
				{
					Type[] ts;
					try { ts = a.GetTypes(); } catch (ReflectionTypeLoadException e) { ts = e.Types; }
					foreach (Type t in ts)
						if (t != null && typeof(Component).IsAssignableFrom(t)) types[t.Name] = t;
				}
			}
			Type found;
			if (!types.TryGetValue(name, out found)) { types = null; throw new ArgumentException("Can't add component '" + name + "': no such class"); }
			return found;
		}

		internal static List<GameObject> Hierarchy(GameObject root)
		{
			List<GameObject> all = new List<GameObject> { root };
			for (int i = 0; i < all.Count; i++)
				foreach (Transform t in all[i].transform.children) all.Add(t.gameObject);
			return all;
		}

		// ---- lifecycle ----

		/// <summary>Awake (once) then OnEnable for a behaviour on an active object.</summary>
		internal static void Wake(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null || mb.destroyed) return;
			if (!mb.awoken)
			{
				mb.awoken = true;
				Invoke(mb, "Awake", null, false);
			}
			if (mb.enabled && mb.gameObject.activeInHierarchy) SetLive(mb, true);
		}

		internal static void SetLive(MonoBehaviour mb, bool live)
		{
			if (mb.live == live) return;
			mb.live = live;
			Invoke(mb, live ? "OnEnable" : "OnDisable", null, false);
		}

		internal static void WakeAll(GameObject root)
		{
			foreach (GameObject g in Hierarchy(root))
				if (g.activeInHierarchy && !g.destroyed)
					foreach (Component c in g.components.ToArray()) Wake(c);
		}

		/// <summary>Applies an activation change and calls Awake/OnEnable or OnDisable on the objects
		/// it turns on or off; turning an object off stops its coroutines.</summary>
		internal static void ChangeActive(GameObject root, Action change)
		{
			List<GameObject> all = Hierarchy(root);
			bool[] before = all.ConvertAll(g => g.activeInHierarchy).ToArray();
			change();
			for (int i = 0; i < all.Count; i++)
			{
				GameObject g = all[i];
				bool now = g.activeInHierarchy;
				if (now == before[i] || g.isAsset || g.destroyed) continue;
				if (now && loading == 0) foreach (Component c in g.components.ToArray()) Wake(c);
				if (!now) Deactivated(g);
			}
		}

		static void Deactivated(GameObject g)
		{
			foreach (Component c in g.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null) SetLive(mb, false);
			}
			foreach (Coroutine co in coroutines) if (co.owner.gameObject == g) co.done = true;
		}

		// ---- messages ----

		static List<MethodInfo> Methods(Type type, string name)
		{
			List<MethodInfo> found;
			if (methods.TryGetValue((type, name), out found)) return found;
			found = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1) found.Add(m);
			methods[(type, name)] = found;
			return found;
		}

		/// <summary>Calls the method of that name with 0 or 1 parameters; one that returns
		/// IEnumerator starts as a coroutine. False when the behaviour has none.</summary>
		internal static bool Invoke(MonoBehaviour mb, string name, object arg, bool hasArg)
		{
			List<MethodInfo> ms = Methods(mb.GetType(), name);
			if (ms.Count == 0) return false;
			MethodInfo m = ms.Find(x => x.GetParameters().Length == (hasArg ? 1 : 0)) ?? ms[0];
			object[] args = null;
			if (m.GetParameters().Length == 1)
			{
				Type p = m.GetParameters()[0].ParameterType;
				args = new object[] { arg == null ? (p.IsValueType ? Activator.CreateInstance(p) : null) : (p.IsInstanceOfType(arg) ? arg : Convert.ChangeType(arg, p)) };
			}
			object result;
			try { result = m.Invoke(mb, args); }
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
			IEnumerator routine = result as IEnumerator;
			if (routine != null) mb.StartCoroutine(routine);
			return true;
		}

		internal static void SendMessage(GameObject g, string name, object arg, bool hasArg, SendMessageOptions options)
		{
			if (g.destroyed || !g.activeInHierarchy) return;
			bool found = false;
			foreach (Component c in g.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && !mb.destroyed) found |= Invoke(mb, name, arg, hasArg);
			}
			if (!found && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		// ---- coroutines ----

		internal static void Advance(Coroutine c)
		{
			if (!c.routine.MoveNext()) { c.done = true; return; }
			WaitForSeconds w = c.routine.Current as WaitForSeconds;
			c.wakeFrame = frame + 1;
			// Only WaitForSeconds delays by time. Anything else yielded, a nested coroutine
			// included, resumes the next frame; Unity instead waits for a nested coroutine to
			// finish.
			c.wakeTime = w == null ? 0 : time + w.seconds;
		}

		// ---- Instantiate and Destroy ----

		internal static Object Instantiate(Object original, Vector3? position, Quaternion rotation)
		{
			GameObject src = original as GameObject;
			// Only GameObjects can be copied here, while Unity also instantiates components and
			// other objects.
			if (original == null || src == null) throw new ArgumentException("The Object you want to instantiate is null.");
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = Clone(src, null, map);
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
			copy.name = src.name + "(Clone)";
			if (position.HasValue)
			{
				copy.transform.position = position.Value;
				copy.transform.rotation = rotation;
			}
			if (loading == 0) WakeAll(copy);
			return copy;
		}

		static GameObject Clone(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject g = new GameObject(src.name);
			g.tag = src.tag; g.layer = src.layer; g.activeSelf = src.activeSelf;
			map[src] = g;
			map[src.transform] = g.transform;
			if (parent != null) g.transform.parent = parent;
			g.transform.localPosition = src.transform.localPosition;
			g.transform.localRotation = src.transform.localRotation;
			g.transform.localScale = src.transform.localScale;
			foreach (Component c in src.components)
			{
				if (c is Transform || c.pendingDestroy || c.destroyed) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				Attach(g, n);
				map[c] = n;
			}
			foreach (Transform child in src.transform.children)
				if (!child.gameObject.pendingDestroy) Clone(child.gameObject, g.transform, map);
			return g;
		}

		/// <summary>Copies public and [SerializeField] fields, pointing references into the cloned
		/// hierarchy at the clone's own parts.</summary>
		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || !(f.IsPublic || f.IsDefined(typeof(SerializeField), false))) continue;
					object v = f.GetValue(from);
					if (Copyable(f.FieldType)) f.SetValue(to, Remap(v, map));
				}
		}

		static bool Copyable(Type t)
		{
			if (t.IsArray) return Copyable(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Copyable(t.GetGenericArguments()[0]);
			return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || (t.IsValueType && t.Namespace == "UnityEngine");
		}

		static object Remap(object v, Dictionary<Object, Object> map)
		{
			Object o = v as Object;
			Object mapped;
			if (o is Material) return new Material((Material)o);
			if (!(o is null)) return map.TryGetValue(o, out mapped) ? mapped : o;
			Array arr = v as Array;
			if (arr != null)
			{
				Array copy = (Array)arr.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			IList list = v as IList;
			if (list != null)
			{
				IList copy = (IList)Activator.CreateInstance(v.GetType());
				foreach (object item in list) copy.Add(Remap(item, map));
				return copy;
			}
			return v;
		}

		internal static void Destroy(Object obj)
		{
			if (obj == null || obj.pendingDestroy) return;
			GameObject g = obj as GameObject;
			if (g != null) foreach (GameObject d in Hierarchy(g)) d.pendingDestroy = true;
			obj.pendingDestroy = true;
			destroyQueue.Add(obj);
			// Outside a frame the object goes at once, whereas Unity defers Destroy to the end of
			// the frame.
			if (!inFrame) FlushDestroys();
		}

		static void FlushDestroys()
		{
			List<Object> queue = destroyQueue;
			destroyQueue = new List<Object>();
			foreach (Object obj in queue)
			{
				if (obj.destroyed) continue;
				GameObject g = obj as GameObject;
				Component c = obj as Component;
				if (g != null) DestroyNow(g);
				else if (c != null) Remove(c);
			}
		}

		/// <summary>Takes a component off its object now.</summary>
		internal static void Remove(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && !c.gameObject.destroyed) SetLive(mb, false);
			foreach (Coroutine co in coroutines) if (co.owner == c) co.done = true;
			c.destroyed = true;
			c.gameObject.components.Remove(c);
		}

		static void DestroyNow(GameObject g)
		{
			List<GameObject> all = Hierarchy(g);
			foreach (GameObject d in all) if (d.activeInHierarchy) Deactivated(d);
			if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
			foreach (GameObject d in all)
			{
				d.destroyed = true;
				foreach (Component c in d.components) c.destroyed = true;
				scene.Remove(d);
			}
		}

		// ---- scenes ----

		internal static void LoadNow(string name)
		{
			pendingLevel = null;
			foreach (GameObject g in scene.ToArray()) if (!g.destroyed && g.transform.parent == null) DestroyNow(g);
			scene.Clear(); coroutines.Clear(); destroyQueue.Clear(); triggers.Clear(); collisions.Clear();
			Application.loadedLevelName = name;
			Action build;
			// An unknown scene name leaves an empty scene here, because the old one is already
			// gone. Unity logs an error and keeps the current scene.
			if (!builders.TryGetValue(name, out build)) return;
			loading++;
			try { build(); }
			finally { loading--; }
			foreach (GameObject g in scene.ToArray()) if (g.transform.parent == null) WakeAll(g);
		}

		// ---- the frame ----

		static IEnumerable<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> all = new List<MonoBehaviour>();
			foreach (GameObject g in scene)
				foreach (Component c in g.components)
					if (c is MonoBehaviour) all.Add((MonoBehaviour)c);
			return all;
		}

		static bool Runs(MonoBehaviour mb) { return !mb.destroyed && mb.enabled && mb.awoken && mb.gameObject.activeInHierarchy; }

		internal static void Step()
		{
			inFrame = true;
			frame++;
			time += Time.deltaTime;
			foreach (MonoBehaviour mb in Behaviours())
				if (Runs(mb) && !mb.started) { mb.started = true; Invoke(mb, "Start", null, false); }
			foreach (MonoBehaviour mb in Behaviours())
				if (Runs(mb) && mb.started) Invoke(mb, "Update", null, false);
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done) continue;
				if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { c.done = true; continue; }
				if (frame >= c.wakeFrame && time + 1e-6 >= c.wakeTime) Advance(c);
			}
			coroutines.RemoveAll(c => c.done);
			foreach (MonoBehaviour mb in Behaviours())
				if (Runs(mb) && mb.started) Invoke(mb, "LateUpdate", null, false);
			// Physics runs once per frame, after LateUpdate, with the frame's delta time, and
			// FixedUpdate is never called. Unity runs physics in fixed steps with FixedUpdate
			// before Update.
			PhysicsStep();
			FlushDestroys();
			inFrame = false;
			if (pendingLevel != null) LoadNow(pendingLevel);
		}

		internal static List<Collider> Colliders()
		{
			List<Collider> all = new List<Collider>();
			foreach (GameObject g in scene)
				if (!g.destroyed && g.activeInHierarchy)
					foreach (Component c in g.components)
						if (c is Collider && ((Collider)c).enabled && !c.destroyed) all.Add((Collider)c);
			return all;
		}

		/// <summary>Moves non-kinematic bodies, then sends OnTriggerEnter/Exit for overlapping object
		/// pairs where a trigger is involved and one has a Rigidbody or a CharacterController, and
		/// OnCollisionEnter for solid pairs where one has a Rigidbody.</summary>
		static void PhysicsStep()
		{
			float dt = Time.deltaTime;
			foreach (GameObject g in scene.ToArray())
			{
				Rigidbody rb = g.destroyed || !g.activeInHierarchy ? null : g.rigidbody;
				if (rb == null || rb.isKinematic) continue;
				if (rb.useGravity) rb.velocity = rb.velocity + Physics.gravity * dt;
				// Bodies pass through colliders here with no contact response, whereas Unity's
				// physics would push them apart.
				g.transform.position = g.transform.position + rb.velocity * dt;
			}
			List<Collider> all = Colliders();
			Dictionary<(GameObject, GameObject), Collider[]> nowTriggers = new Dictionary<(GameObject, GameObject), Collider[]>();
			HashSet<(GameObject, GameObject)> nowCollisions = new HashSet<(GameObject, GameObject)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					if (a.gameObject == b.gameObject) continue;
					var key = (a.gameObject, b.gameObject);
					if (a.isTrigger || b.isTrigger)
					{
						if (!nowTriggers.ContainsKey(key) && (Moves(a) || Moves(b)) && Collider.Overlap(a.Min, a.Max, b.Min, b.Max, -1e-5f)) nowTriggers[key] = new[] { a, b };
					}
					else if ((a.rigidbody != null || b.rigidbody != null) && Collider.Overlap(a.Min, a.Max, b.Min, b.Max, 0.01f))
						nowCollisions.Add(key);
				}
			var before = triggers;
			triggers = nowTriggers;
			// No OnTriggerStay is sent, though Unity sends it every frame a pair overlaps.
			foreach (var pair in nowTriggers)
				if (!before.ContainsKey(pair.Key)) Exchange(pair.Value[0], pair.Value[1], "OnTriggerEnter");
			foreach (var pair in before)
				if (!nowTriggers.ContainsKey(pair.Key)) Exchange(pair.Value[0], pair.Value[1], "OnTriggerExit");
			var collided = collisions;
			collisions = nowCollisions;
			// Only OnCollisionEnter is sent; Unity also sends OnCollisionStay and OnCollisionExit.
			foreach (var key in nowCollisions)
				if (!collided.Contains(key))
				{
					key.Item1.SendMessage("OnCollisionEnter", new Collision { gameObject = key.Item2, collider = key.Item2.GetComponent<Collider>() }, SendMessageOptions.DontRequireReceiver);
					key.Item2.SendMessage("OnCollisionEnter", new Collision { gameObject = key.Item1, collider = key.Item1.GetComponent<Collider>() }, SendMessageOptions.DontRequireReceiver);
				}
		}

		static bool Moves(Collider c) { return c.rigidbody != null || c.GetComponent<CharacterController>() != null; }

		static void Exchange(Collider a, Collider b, string message)
		{
			if (a.gameObject.destroyed || b.gameObject.destroyed || !a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy) return;
			a.gameObject.SendMessage(message, b, SendMessageOptions.DontRequireReceiver);
			b.gameObject.SendMessage(message, a, SendMessageOptions.DontRequireReceiver);
		}
	}

	public static class Time
	{
		public static float time { get { return (float)Engine.time; } }
		/// <summary>
		/// Fixed at 1/60 s; in Unity it is the measured frame time.
		/// </summary>
		public static float deltaTime { get; internal set; } = 1f / 60;
	}

	public static class Screen
	{
		public static int width { get; private set; } = 960;
		public static int height { get; private set; } = 640;
		/// <summary>
		/// The fullscreen argument is ignored here.
		/// </summary>
		public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>Reads what the host set: axes stay until changed, touches and the mouse press last
	/// one frame.</summary>
	public static class Input
	{
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static List<Touch> touches = new List<Touch>();
		internal static bool mouseDown;
		internal static Vector3 mouse;

		/// <summary>
		/// An axis that was never set gives 0 here, and a set value takes effect at once. Unity
		/// throws an ArgumentException for an axis that is not set up, and it smooths keyboard axes
		/// toward their target.
		/// </summary>
		public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static Vector3 mousePosition { get { return mouse; } }
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }
	}

	public enum SystemLanguage { Chinese, English, Japanese, Korean }

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		public static SystemLanguage systemLanguage { get; internal set; } = SystemLanguage.English;

		/// <summary>Ends the current scene and builds the named one (at the end of the frame when
		/// called from a script).</summary>
		public static void LoadLevel(string name)
		{
			if (Engine.inFrame) Engine.pendingLevel = name;
			else Engine.LoadNow(name);
		}

		/// <summary>Prints the URL in place of handing it to the operating system.</summary>
		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
	}

	public static class Resources
	{
		/// <summary>The asset the host registered under that path, or null.</summary>
		public static Object Load(string path) { Object o; return Engine.assets.TryGetValue(path, out o) ? o : null; }
	}

	/// <summary>Kept in memory.</summary>
	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> values = new Dictionary<string, object>();
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteKey(string key) { values.Remove(key); }
		public static int GetInt(string key) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key) { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : ""; }
		public static void SetString(string key, string value) { values[key] = value; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}
}
