// Stand-in for the Unity player: the object world, life cycle, frame loop, coroutines, Invoke, scenes and prefabs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public static Action<string> Log = Console.WriteLine;
		public static bool QuitRequested;
		public static List<Texture> Drawn = new List<Texture>();
		public static List<Rect> DrawnAt = new List<Rect>();   // where each of Drawn was drawn
		public static event Action Resetting;

		const double Eps = 1e-6;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly Dictionary<string, KeyValuePair<int, Action>> scenes = new Dictionary<string, KeyValuePair<int, Action>>();
		static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Timer> timers = new List<Timer>();
		static readonly List<Doom> doomed = new List<Doom>();
		static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
		static readonly Dictionary<Type, Dictionary<string, MethodInfo>> methods = new Dictionary<Type, Dictionary<string, MethodInfo>>();
		static readonly Dictionary<Type, FieldInfo[]> fields = new Dictionary<Type, FieldInfo[]>();
		static readonly MethodInfo memberwise = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
		static int building, prefabbing, fixedSteps;
		static double fixedAcc;

		class Timer { public MonoBehaviour owner; public string method; public double due; public float rate; public bool off; }
		class Doom { public Object obj; public double due; public bool now; }

		public static void Reset()
		{
			// Every object is marked destroyed without OnDisable or OnDestroy messages; Unity
			// sends both when it unloads objects.
			foreach (GameObject go in objects)
			{
				go.destroyed = true;
				foreach (Component c in go.components) c.destroyed = true;
			}
			objects.Clear(); scenes.Clear(); prefabs.Clear(); coroutines.Clear(); timers.Clear(); doomed.Clear(); loads.Clear();
			building = prefabbing = fixedSteps = 0; fixedAcc = 0;
			Time.Reset(); Input.Reset(); Random.Reset();
			Application.loadedLevel = -1; Application.loadedLevelName = null;
			QuitRequested = false;
			Drawn.Clear(); DrawnAt.Clear();
			if (Resetting != null) Resetting();
		}

		// ---- the device
		public static void SetKey(KeyCode key, bool held) { Input.HostSetKey(key, held); }
		public static void SetAxis(string name, float value) { Input.HostSetAxis(name, value); }
		public static void SetTouches(params Vector2[] positions) { Input.HostSetTouches(positions); }
		public static void SetMouse(Vector2 position, bool held) { Input.HostSetMouse(position, held); }

		// ---- the world
		internal static void Register(GameObject go)
		{
			go.asset = prefabbing > 0;
			go.asleep = building > 0;
			objects.Add(go);
		}
		internal static IEnumerable<GameObject> Live
		{
			get
			{
				List<GameObject> live = new List<GameObject>();
				foreach (GameObject go in objects) if (!go.asset && !go.destroyed) live.Add(go);
				return live;
			}
		}
		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> found = new List<MonoBehaviour>();
			foreach (GameObject go in objects)
				if (!go.asset && !go.asleep && !go.destroyed)
					foreach (Component c in go.components) if (c is MonoBehaviour) found.Add((MonoBehaviour)c);
			return found;
		}

		// ---- life cycle
		internal static void Sync(GameObject go)
		{
			if (go.asset || go.asleep || go.destroyed) return;
			foreach (Component c in go.components.ToArray()) if (c is MonoBehaviour) Sync((MonoBehaviour)c);
			foreach (Transform t in go.tr.children.ToArray()) Sync(t.gameObject);
		}
		internal static void Sync(MonoBehaviour b)
		{
			GameObject go = b.gameObject;
			if (b.destroyed || go.asset || go.asleep) return;
			if (go.activeInHierarchy && !b.awoken)
			{
				b.awoken = true;
				Message(b, "Awake");
				if (b.destroyed) return;
			}
			bool run = b.awoken && b.enabled && go.activeInHierarchy;
			if (run && !b.running) { b.running = true; Message(b, "OnEnable"); }
			else if (!run && b.running) { b.running = false; Message(b, "OnDisable"); }
			if (!go.activeInHierarchy) StopCoroutines(b);
		}
		static void Wake(List<GameObject> list)
		{
			foreach (GameObject go in list) go.asleep = false;
			foreach (GameObject go in list)
				foreach (Component c in go.components.ToArray()) if (c is MonoBehaviour) Sync((MonoBehaviour)c);
		}

		// ---- messages, found by name on the runtime type, most derived declaration first, private included
		static MethodInfo Method(Type type, string name)
		{
			Dictionary<string, MethodInfo> byName;
			if (!methods.TryGetValue(type, out byName)) methods[type] = byName = new Dictionary<string, MethodInfo>();
			MethodInfo m;
			if (byName.TryGetValue(name, out m)) return m;
			for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo x in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (x.Name == name && x.GetParameters().Length <= 1) { m = x; break; }
			return byName[name] = m;
		}
		static object Invoke(MonoBehaviour b, MethodInfo m, object arg)
		{
			try { return m.Invoke(b, m.GetParameters().Length == 0 ? null : new object[] { arg }); }
			catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
			catch (ArgumentException e) { Debug.LogError(e); }
			return null;
		}
		internal static object Call(MonoBehaviour b, string name)
		{
			MethodInfo m = Method(b.GetType(), name);
			if (m == null) { Debug.LogError("Method " + b.GetType().Name + "." + name + " couldn't be called."); return null; }
			return Invoke(b, m, null);
		}
		static void Message(MonoBehaviour b, string name) { Send(b, name, null); }
		internal static void Send(MonoBehaviour b, string name, object arg)
		{
			MethodInfo m = Method(b.GetType(), name);
			if (m == null) return;
			IEnumerator routine = Invoke(b, m, arg) as IEnumerator;
			if (routine != null) StartCoroutine(b, routine);
		}
		static void Each(string name)
		{
			foreach (MonoBehaviour b in Behaviours())
				if (b.running && b.started && !b.destroyed) Message(b, name);
		}

		// ---- the frame
		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds * 60); i > 0; i--) Frame();
		}
		public static void Frame()
		{
			Input.BeginFrame();
			Drawn.Clear(); DrawnAt.Clear();
			// Every frame is 1/60 s of unscaled time times timeScale, whatever
			// Application.targetFrameRate holds; Unity measures real frame time.
			double dt = Time.timeScale / 60.0;
			Time.frameCount++;
			Time.unscaledDelta = 1f / 60f;
			Time.delta = (float)dt;
			Time.now += dt;
			Flush(true);
			foreach (MonoBehaviour b in Behaviours())
				if (b.running && !b.started && !b.destroyed) { b.started = true; Message(b, "Start"); }
			fixedAcc += dt;
			// Nothing here caps the fixed steps per frame, unlike Unity's Time.maximumDeltaTime.
			while (fixedAcc >= Time.fixedDeltaTime - Eps)
			{
				fixedAcc -= Time.fixedDeltaTime;
				Time.inFixed = true;
				Each("FixedUpdate");
				Physics.Step(Time.fixedDeltaTime);
				fixedSteps++;
				foreach (Coroutine c in coroutines.ToArray())
					if (!c.done && c.wait is WaitForFixedUpdate && c.until < fixedSteps && Alive(c)) Step(c);
				Time.inFixed = false;
			}
			Each("Update");
			foreach (AsyncOperation op in loads.ToArray())
				if (op.frame < Time.frameCount)
				{
					loads.Remove(op);
					LoadScene(op.scene);
					op.done = true;
				}
			foreach (Coroutine c in coroutines.ToArray())
				if (!c.done && Alive(c) && Ready(c)) Step(c);
			coroutines.RemoveAll(c => c.done);
			RunTimers();
			Animator.StepAll(Time.delta);
			UI.Graphic.StepAll(Time.delta, Time.unscaledDelta);
			Each("LateUpdate");
			Renderer.StepVisibility();
			// OnGUI runs once per frame here; Unity calls it several times a frame, once per GUI
			// event such as layout and repaint.
			Each("OnGUI");
			Flush(false);
		}

		// ---- coroutines
		internal static Coroutine StartCoroutine(MonoBehaviour b, IEnumerator routine)
		{
			if (routine == null) return null;
			if (!b.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + b.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine { owner = b, routine = routine };
			coroutines.Add(c);
			Step(c);
			return c;
		}
		internal static void StopCoroutines(MonoBehaviour b)
		{
			foreach (Coroutine c in coroutines)
				if (c.owner == b) c.done = true;
		}
		static bool Alive(Coroutine c)
		{
			if (!c.owner || !c.owner.gameObject.activeInHierarchy) c.done = true;
			return !c.done;
		}
		static bool Ready(Coroutine c)
		{
			if (c.frame >= Time.frameCount) return false;
			if (c.wait is WaitForSeconds) return Time.now >= c.until - Eps;
			if (c.wait is WaitForFixedUpdate) return false;
			if (c.wait is Coroutine) return ((Coroutine)c.wait).done;
			if (c.wait is AsyncOperation) return ((AsyncOperation)c.wait).done;
			return true;
		}
		static void Step(Coroutine c)
		{
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e) { Debug.LogError(e); more = false; }
			if (c.done) return;
			if (!more)
			{
				c.done = true;
				foreach (Coroutine p in coroutines.ToArray())
					if (!p.done && p.wait == c && Alive(p)) Step(p);
				return;
			}
			c.wait = c.routine.Current;
			c.frame = Time.frameCount;
			if (c.wait is WaitForSeconds) c.until = Time.now + ((WaitForSeconds)c.wait).seconds;
			else if (c.wait is WaitForFixedUpdate) c.until = fixedSteps;
		}

		// ---- Invoke and InvokeRepeating, in game time
		internal static void AddTimer(MonoBehaviour b, string method, float time, float rate)
		{
			timers.Add(new Timer { owner = b, method = method, due = Time.now + time, rate = rate });
		}
		static void RunTimers()
		{
			foreach (Timer t in timers.ToArray())
				while (!t.off && Time.now >= t.due - Eps)
				{
					if (!t.owner) { t.off = true; break; }
					if (t.rate > 0) t.due += t.rate; else t.off = true;
					Call(t.owner, t.method);
				}
			timers.RemoveAll(t => t.off);
		}

		// ---- Destroy
		internal static void ScheduleDestroy(Object obj, float t)
		{
			doomed.Add(new Doom { obj = obj, due = Time.now + t, now = t <= 0 });
		}
		static void Flush(bool onlyNow)
		{
			foreach (Doom d in doomed.ToArray())
				if (onlyNow ? d.now : Time.now >= d.due - Eps) { doomed.Remove(d); DestroyNow(d.obj); }
		}
		static void DestroyNow(Object obj)
		{
			// Destroying a Transform is dropped silently; Unity also refuses it but logs an error.
			if (!obj || obj is Transform) return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				if (go.tr.parentTr != null) go.tr.parentTr.children.Remove(go.tr);
				Kill(go);
				objects.RemoveAll(g => g.destroyed);
			}
			else if (obj is Component)
			{
				Kill((Component)obj);
				((Component)obj).gameObject.components.Remove((Component)obj);
			}
			else obj.destroyed = true;
		}
		static void Kill(GameObject go)
		{
			foreach (Component c in go.components.ToArray()) Kill(c);
			foreach (Transform t in go.tr.children.ToArray()) Kill(t.gameObject);
			go.destroyed = true;
		}
		static void Kill(Component c)
		{
			if (c.destroyed) return;
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null)
			{
				if (b.running) { b.running = false; Message(b, "OnDisable"); }
				if (b.awoken) Message(b, "OnDestroy");
			}
			c.destroyed = true;
		}

		// ---- scenes
		public static void AddScene(string name, int buildIndex, Action build)
		{
			scenes[name] = new KeyValuePair<int, Action>(buildIndex, build);
		}
		internal static void LoadScene(string name)
		{
			KeyValuePair<int, Action> scene;
			if (!scenes.TryGetValue(name, out scene))
			{
				Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			foreach (GameObject go in objects.ToArray())
				if (!go.asset && !go.destroyed && go.tr.parentTr == null && !go.kept && (go.hideFlags & HideFlags.DontSave) != HideFlags.DontSave)
					Kill(go);
			objects.RemoveAll(g => g.destroyed);
			int first = objects.Count;
			bool boot = Application.loadedLevel < 0;
			RenderSettings.Init(); // each scene brings its own render settings (sky, fog)
			building++;
			try { scene.Value(); }
			finally { building--; }
			Application.loadedLevel = scene.Key;
			Application.loadedLevelName = name;
			Wake(objects.GetRange(first, objects.Count - first).FindAll(g => g.asleep));
			Flush(true);
			if (boot) return;
			foreach (MonoBehaviour b in Behaviours())
				if (b.awoken && !b.destroyed && b.gameObject.activeInHierarchy) Send(b, "OnLevelWasLoaded", scene.Key);
		}
		internal static AsyncOperation LoadSceneAsync(string name)
		{
			if (!scenes.ContainsKey(name))
			{
				Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
				return null;
			}
			AsyncOperation op = new AsyncOperation { scene = name, frame = Time.frameCount };
			loads.Add(op);
			return op;
		}

		// ---- prefabs and Instantiate
		public static GameObject Prefab(string resourcesPath, Func<GameObject> build)
		{
			GameObject root;
			prefabbing++;
			try { root = build(); }
			finally { prefabbing--; }
			if (resourcesPath != null) prefabs[resourcesPath] = root;
			return root;
		}
		internal static Object Asset(string path)
		{
			GameObject go;
			return prefabs.TryGetValue(path, out go) ? go : null;
		}
		internal static Object Clone(Object original, Transform parent, bool place, Vector3 position, Quaternion rotation)
		{
			if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? (original is Component ? ((Component)original).gameObject : null);
			if (src == null)
			{
				Object copy = original.CloneRaw();
				copy.destroyed = false;
				return copy;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			List<GameObject> made = new List<GameObject>();
			CloneTree(src, map, made);
			foreach (KeyValuePair<Object, Object> p in map)
				if (p.Value is Component)
				{
					CopyFields(p.Value, map);
					MonoBehaviour b = p.Value as MonoBehaviour;
					if (b != null) b.awoken = b.started = b.running = false;
				}
			GameObject root = made[0];
			Vector3 pos = src.tr.position;
			Quaternion rot = src.tr.rotation;
			root.tr.parentTr = parent;
			if (parent != null) parent.children.Add(root.tr);
			else { root.tr.localPosition = pos; root.tr.localRotation = rot; }
			if (place) { root.tr.position = position; root.tr.rotation = rotation; }
			root.name = src.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> p in map)
				if (p.Value is Component) ((Component)p.Value).OnCloned(p.Key);
			if (!root.asleep && !root.asset)
				foreach (GameObject go in made)
					foreach (Component c in go.components.ToArray()) if (c is MonoBehaviour) Sync((MonoBehaviour)c);
			return map[original];
		}
		static void CloneTree(GameObject src, Dictionary<Object, Object> map, List<GameObject> made)
		{
			GameObject go = (GameObject)src.CloneRaw();
			go.destroyed = false;
			go.kept = false;
			go.components = new List<Component>();
			Register(go);
			map[src] = go;
			made.Add(go);
			foreach (Component c in src.components)
			{
				Component copy = (Component)c.CloneRaw();
				copy.destroyed = false;
				map[c] = copy;
				go.components.Add(copy);
			}
			go.tr = (Transform)map[src.tr];
			foreach (Transform t in src.tr.children) CloneTree(t.gameObject, map, made);
		}
		static FieldInfo[] Fields(Type type)
		{
			FieldInfo[] found;
			if (fields.TryGetValue(type, out found)) return found;
			List<FieldInfo> list = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (!f.FieldType.IsValueType && f.FieldType != typeof(string)) list.Add(f);
			return fields[type] = list.ToArray();
		}
		static void CopyFields(object copy, Dictionary<Object, Object> map)
		{
			foreach (FieldInfo f in Fields(copy.GetType()))
			{
				object v = f.GetValue(copy), n = CopyValue(v, map);
				if (!ReferenceEquals(v, n)) f.SetValue(copy, n);
			}
		}
		// Object references into the copied hierarchy are remapped; arrays, lists and [Serializable] classes are copied;
		// delegates aimed at copied objects are re-aimed at the copies; anything else is shared.
		static object CopyValue(object v, Dictionary<Object, Object> map)
		{
			if (v == null || v is string) return v;
			Object o = v as Object;
			if ((object)o != null) { Object m; return map.TryGetValue(o, out m) ? m : v; }
			Delegate d = v as Delegate;
			if (d != null)
			{
				Delegate[] list = d.GetInvocationList();
				bool changed = false;
				for (int i = 0; i < list.Length; i++)
				{
					Object target = list[i].Target as Object, m;
					if ((object)target != null && map.TryGetValue(target, out m)) { list[i] = Delegate.CreateDelegate(d.GetType(), m, list[i].Method); changed = true; }
				}
				return changed ? Delegate.Combine(list) : d;
			}
			Type t = v.GetType();
			Array a = v as Array;
			if (a != null)
			{
				Array c = (Array)a.Clone();
				if (a.Rank == 1 && !t.GetElementType().IsValueType)
					for (int i = 0; i < a.Length; i++) c.SetValue(CopyValue(a.GetValue(i), map), i);
				return c;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList src = (IList)v, c = (IList)Activator.CreateInstance(t, src.Count);
				foreach (object x in src) c.Add(CopyValue(x, map));
				return c;
			}
			if (!t.IsValueType && t.IsDefined(typeof(SerializableAttribute), false) && (t.Namespace == null || !t.Namespace.StartsWith("System")))
			{
				object c = memberwise.Invoke(v, null);
				CopyFields(c, map);
				return c;
			}
			return v;
		}
	}
}
