// Stand-in for UnityEngine: EngineHost, the engine core the host drives (scenes, prefabs, frame loop, messages, coroutines).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		enum Mode { Live, Building, Asset }
		static Mode mode = Mode.Live;

		// ---------------- host-facing API ----------------

		// After Update each frame: tweens and plug-in stand-ins advance here.
		public static event Action frameTick;
		// Raised by Reset (after every object is gone) so stand-ins can drop their own state.
		internal static event Action resetting;
		// Debug.Log/LogWarning/LogError/print and logged exceptions.
		public static Action<string> log = Console.WriteLine;
		// WWW: host name -> local folder (env GAME_URL_HOSTS="host=/dir;host2=/dir").
		public static Dictionary<string, string> urlHosts = ParseHosts(Environment.GetEnvironmentVariable("GAME_URL_HOSTS"));
		/// <summary>
		/// Unity reads this from the device's real network state. This stub keeps a plain settable
		/// value that starts at ReachableViaLocalAreaNetwork and changes only when the host assigns
		/// it.
		/// </summary>
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

		static string dataPath;
		/// <summary>
		/// Unity's persistentDataPath is read-only and chosen per platform. Here the host may set
		/// it. If it is unset, the getter falls back to GAME_DATA_DIR or to a "save" folder
		/// relative to the working directory. Every assignment makes the path absolute and creates
		/// the folder.
		/// </summary>
		public static string persistentDataPath
		{
			get
			{
				if (dataPath == null)
				{
					string env = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
					persistentDataPath = string.IsNullOrEmpty(env) ? "save" : env;
				}
				return dataPath;
			}
			set
			{
				dataPath = Path.GetFullPath(value);
				Directory.CreateDirectory(dataPath);
			}
		}

		static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		static int activeIndex = -1, loadCount, pendingLoad = -1;
		static string activeName = "";

		public static string activeSceneName { get { return activeName; } }
		internal static int activeSceneIndex { get { return activeIndex; } }

		// Scenes in build order (index = registration order).
		public static void RegisterScene(string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }

		// Loads build index 0 at once (no OnLevelWasLoaded for the first scene).
		public static void LoadFirstScene()
		{
			if (scenes.Count == 0) { Debug.LogError("EngineHost: no scene registered"); return; }
			LoadNow(0);
		}

		static readonly Dictionary<string, Func<GameObject>> prefabBuilders = new Dictionary<string, Func<GameObject>>(StringComparer.OrdinalIgnoreCase);
		static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>(StringComparer.OrdinalIgnoreCase);

		// A Resources asset (prefab) built once on its first Resources.Load.
		public static void RegisterPrefab(string resourcesPath, Func<GameObject> build)
		{
			prefabBuilders[resourcesPath] = build;
			prefabs.Remove(resourcesPath);
		}

		// Objects created inside build are assets: in no scene, invisible to Find, no messages.
		public static GameObject MakePrefab(Func<GameObject> build)
		{
			Mode old = mode;
			mode = Mode.Asset;
			try { return build(); }
			finally { mode = old; }
		}

		internal static GameObject GetPrefab(string path)
		{
			GameObject go;
			if (prefabs.TryGetValue(path, out go) && go) return go;
			Func<GameObject> build;
			if (!prefabBuilders.TryGetValue(path, out build)) return null;
			go = MakePrefab(build);
			prefabs[path] = go;
			return go;
		}

		static double clock;
		static int frameCount;

		// One frame: Starts, Update, coroutines/Invoke, frameTick, LateUpdate, end of frame
		// (WaitForEndOfFrame, deferred Destroy, pending scene load).
		public static void Step(float dt)
		{
			frameCount++;
			clock += dt;
			// Unity measures real elapsed frame time. Here deltaTime and time come only from the
			// dt passed to Step, so game time stands still between calls. For example, three
			// Step(0.05f) calls leave Time.time at about 0.15.
			Time.deltaTime = dt;
			Time.time = (float)clock;
			RunStarts();
			RunMessage("Update");
			RunCoroutines(false);
			RunInvokes();
			RaiseFrameTick();
			RunMessage("LateUpdate");
			RunCoroutines(true);
			RunDestroys();
			Input.endFrame();
			if (pendingLoad >= 0)
			{
				int i = pendingLoad;
				pendingLoad = -1;
				LoadNow(i);
			}
		}

		public static void Run(float seconds, float dt = 0.05f)
		{
			int n = (int)Math.Ceiling(seconds / dt - 1e-6);
			for (int i = 0; i < n; i++) Step(dt);
		}

		// Tests: every object (also DontDestroyOnLoad ones) and asset goes; prefabs, scenes, coroutines,
		// timers, frameTick handlers and the clock are cleared. Settings (paths, urlHosts, log) stay.
		public static void Reset()
		{
			foreach (GameObject root in liveObjects.Where(g => g.transform.parentT == null).ToList()) DestroyNow(root);
			foreach (GameObject a in assets)
			{
				a.destroyed = true;
				foreach (Component c in a.components) c.destroyed = true;
			}
			liveObjects.Clear(); assets.Clear(); behaviours.Clear(); buildPending.Clear();
			coroutines.Clear(); invokes.Clear(); pendingDestroys.Clear(); later.Clear();
			prefabBuilders.Clear(); prefabs.Clear(); scenes.Clear();
			Resources.Forget();
			PlayerPrefs.Forget();
			pendingLoad = -1; activeIndex = -1; activeName = ""; loadCount = 0; mode = Mode.Live;
			clock = 0; frameCount = 0; Time.deltaTime = 0; Time.time = 0;
			frameTick = null;
			Action r = resetting;
			if (r != null) r();
		}

		// ---------------- objects ----------------

		static readonly List<GameObject> liveObjects = new List<GameObject>();
		static readonly List<GameObject> assets = new List<GameObject>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<MonoBehaviour> buildPending = new List<MonoBehaviour>();

		internal static void RegisterObject(GameObject go)
		{
			if (mode == Mode.Asset) { go.isAsset = true; assets.Add(go); }
			else liveObjects.Add(go);
		}

		// Creates the component without running any message.
		internal static Component CreateComponent(GameObject go, Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.owner = go;
			go.components.Add(c);
			if (c is MonoBehaviour mb && !go.isAsset)
			{
				behaviours.Add(mb);
				if (mode == Mode.Building) { mb.pendingBuild = true; buildPending.Add(mb); }
			}
			return c;
		}

		internal static Component AddComponent(GameObject go, Type type)
		{
			Component c = CreateComponent(go, type);
			if (c is MonoBehaviour mb) Wake(mb);
			return c;
		}

		// Host: the scene's root objects (active or not) in creation order.
		public static GameObject[] rootObjects()
		{
			return liveObjects.Where(g => g.transform.parentT == null && !g.destroyed).ToArray();
		}

		// Preorder over the active objects of the scene (roots in creation order).
		internal static IEnumerable<GameObject> ActiveObjects()
		{
			foreach (GameObject go in liveObjects.ToArray())
				if (go.transform.parentT == null && !go.destroyed)
					foreach (GameObject g in Walk(go)) yield return g;
		}

		static IEnumerable<GameObject> Walk(GameObject go)
		{
			if (!go.activeFlag) yield break;
			yield return go;
			foreach (Transform c in go.transform.children.ToArray())
				foreach (GameObject g in Walk(c.gameObject)) yield return g;
		}

		static void Tree(GameObject go, List<GameObject> list)
		{
			list.Add(go);
			foreach (Transform c in go.transform.children.ToArray()) Tree(c.gameObject, list);
		}

		static List<MonoBehaviour> TreeBehaviours(GameObject go)
		{
			List<GameObject> gos = new List<GameObject>();
			Tree(go, gos);
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject g in gos) foreach (Component c in g.components.ToArray()) if (c is MonoBehaviour mb) list.Add(mb);
			return list;
		}

		// Awake once on the first activation, then OnEnable if enabled.
		static void Wake(MonoBehaviour mb)
		{
			if (mb.destroyed || mb.pendingBuild || !mb.owner.activeInHierarchy) return;
			if (!mb.awakened) { mb.awakened = true; Send(mb, "Awake"); }
			if (mb.enabledFlag && !mb.enabledState && !mb.destroyed && mb.owner.activeInHierarchy)
			{
				mb.enabledState = true;
				Send(mb, "OnEnable");
			}
		}

		static void Sleep(MonoBehaviour mb)
		{
			if (!mb.enabledState) return;
			mb.enabledState = false;
			Send(mb, "OnDisable");
		}

		internal static void HierarchyActiveChanged(GameObject go, bool nowActive)
		{
			if (go.isAsset) return;
			List<MonoBehaviour> list = TreeBehaviours(go);
			if (nowActive) { foreach (MonoBehaviour mb in list) Wake(mb); return; }
			foreach (MonoBehaviour mb in list) Sleep(mb);
			HashSet<MonoBehaviour> set = new HashSet<MonoBehaviour>(list);
			foreach (Coroutine co in coroutines) if (set.Contains(co.owner)) co.done = true;
		}

		internal static void EnabledChanged(MonoBehaviour mb)
		{
			if (mb.owner == null || mb.destroyed || mb.pendingBuild) return;
			if (mb.enabledFlag) Wake(mb); else Sleep(mb);
		}

		// ---------------- messages ----------------

		static readonly Dictionary<(Type, string, Type), MethodInfo> methods = new Dictionary<(Type, string, Type), MethodInfo>();

		// A method of that name on the class or its game/stub bases, any visibility: no parameter
		// (argType null) or one parameter accepting argType.
		internal static MethodInfo FindMethod(Type type, string name, Type argType)
		{
			var key = (type, name, argType);
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					if (m.Name != name || m.IsGenericMethodDefinition) continue;
					ParameterInfo[] ps = m.GetParameters();
					if (argType == null ? ps.Length == 0 : ps.Length == 1 && ps[0].ParameterType.IsAssignableFrom(argType)) { found = m; break; }
				}
			methods[key] = found;
			return found;
		}

		static object Send(MonoBehaviour mb, string name)
		{
			MethodInfo m = FindMethod(mb.GetType(), name, null);
			return m == null ? null : Call(mb, m, null);
		}

		// Runs a game method; an exception is logged with its stack and the frame goes on.
		internal static object Call(object target, MethodInfo m, object[] args)
		{
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { LogException(e.InnerException ?? e); }
			catch (Exception e) { LogException(e); }
			return null;
		}

		internal static void LogException(Exception e)
		{
			// a handler called through reflection (a button's EventDelegate) arrives wrapped once more
			while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
			string stack = string.Join("\n", (e.StackTrace ?? "").Split('\n').Where(l => !l.TrimStart().StartsWith("at System.Reflection.")));
			Write("Exception: " + e.GetType().Name + ": " + e.Message + "\n" + stack.TrimEnd());
		}

		internal static void Write(string s)
		{
			Action<string> l = log;
			if (l != null) l(s);
		}

		/// <summary>
		/// Unity's default SendMessage option (RequireReceiver) logs an error when no component has
		/// the method. This stub logs nothing in that case and simply calls no method.
		/// </summary>
		internal static void SendMessage(GameObject go, string name, object value, bool hasValue)
		{
			if (!go || !go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray())
			{
				if (!(c is MonoBehaviour mb) || mb.destroyed) continue;
				MethodInfo m = null;
				if (hasValue)
				{
					m = FindMethod(mb.GetType(), name, value != null ? value.GetType() : typeof(object));
					if (m != null) { Call(mb, m, new object[] { value }); continue; }
				}
				m = FindMethod(mb.GetType(), name, null);
				if (m != null) Call(mb, m, null);
			}
		}

		static void RunStarts()
		{
			for (int pass = 0; pass < 100; pass++)
			{
				List<MonoBehaviour> list = behaviours.Where(CanStart).ToList();
				if (list.Count == 0) return;
				foreach (MonoBehaviour mb in list)
				{
					if (!CanStart(mb)) continue;
					mb.started = true;
					object r = Send(mb, "Start");
					if (r is IEnumerator ie) StartCoroutine(mb, ie);
				}
			}
		}

		static bool CanStart(MonoBehaviour mb)
		{
			return !mb.started && mb.awakened && mb.enabledFlag && !mb.destroyed && mb.owner.activeInHierarchy;
		}

		static void RunMessage(string name)
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
			{
				if (!mb.started || !mb.enabledFlag || mb.destroyed || !mb.owner.activeInHierarchy) continue;
				MethodInfo m = FindMethod(mb.GetType(), name, null);
				if (m != null) Call(mb, m, null);
			}
		}

		static readonly List<Action> later = new List<Action>();

		// Stand-ins' callbacks: each runs once in the coming frameTick phase, after the frameTick handlers
		// (one queued by such a callback waits for the next frame).
		internal static void nextFrame(Action a) { later.Add(a); }

		static void RaiseFrameTick()
		{
			Action h = frameTick;
			RunEach(h == null ? new Delegate[0] : h.GetInvocationList());
			Action[] due = later.ToArray();
			later.Clear();
			RunEach(due);
		}

		static void RunEach(Delegate[] actions)
		{
			foreach (Action a in actions)
			{
				try { a(); }
				catch (Exception e) { LogException(e); }
			}
		}

		// ---------------- coroutines and Invoke ----------------

		static readonly List<Coroutine> coroutines = new List<Coroutine>();

		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
		{
			if (routine == null) throw new NullReferenceException("StartCoroutine: routine is null");
			if (!mb || !mb.owner.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + mb.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine { owner = mb };
			co.stack.Push(routine);
			coroutines.Add(co);
			Advance(co);
			return co;
		}

		// Runs the iterator (and nested ones) to its next yield.
		static void Advance(Coroutine co)
		{
			while (true)
			{
				if (co.stack.Count == 0) { co.done = true; return; }
				IEnumerator top = co.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { LogException(e); co.done = true; return; }
				if (co.done) return;
				if (!more) { co.stack.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator inner) { co.stack.Push(inner); continue; }
				co.waitOn = y;
				co.waitFrame = frameCount;
				if (y is WaitForSeconds w) co.resumeAt = clock + w.seconds;
				return;
			}
		}

		static bool Ready(Coroutine co)
		{
			object y = co.waitOn;
			if (y is Coroutine c) return c.done;
			if (frameCount <= co.waitFrame) return false;
			if (y is WaitForSeconds) return clock >= co.resumeAt - 1e-6;
			if (y is WWW www) return www.isDone;
			return true;
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.done) continue;
				if (!co.owner || !co.owner.owner.activeInHierarchy) { co.done = true; continue; }
				if ((co.waitOn is WaitForEndOfFrame) != endOfFrame) continue;
				if (endOfFrame || Ready(co)) Advance(co);
			}
			coroutines.RemoveAll(c => c.done);
		}

		class InvokeEntry { public MonoBehaviour mb; public string name; public double due; public int frame; }
		static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();

		internal static void AddInvoke(MonoBehaviour mb, string name, float delay)
		{
			invokes.Add(new InvokeEntry { mb = mb, name = name, due = clock + delay, frame = frameCount });
		}

		static void RunInvokes()
		{
			foreach (InvokeEntry e in invokes.ToArray())
			{
				if (!e.mb) { invokes.Remove(e); continue; }
				if (frameCount <= e.frame || clock < e.due - 1e-6) continue;
				invokes.Remove(e);
				MethodInfo m = FindMethod(e.mb.GetType(), e.name, null);
				if (m == null) Debug.LogError("Trying to Invoke method: " + e.mb.GetType().Name + "." + e.name + " couldn't be called.");
				else Call(e.mb, m, null);
			}
		}

		// ---------------- destroy ----------------

		class DestroyEntry { public Object obj; public double due; }
		static readonly List<DestroyEntry> pendingDestroys = new List<DestroyEntry>();

		internal static void ScheduleDestroy(Object obj, float t)
		{
			pendingDestroys.Add(new DestroyEntry { obj = obj, due = clock + Math.Max(0f, t) });
		}

		static void RunDestroys()
		{
			for (int pass = 0; pass < 100; pass++)
			{
				List<DestroyEntry> due = pendingDestroys.Where(d => clock >= d.due - 1e-6).ToList();
				if (due.Count == 0) return;
				foreach (DestroyEntry d in due) pendingDestroys.Remove(d);
				foreach (DestroyEntry d in due) DestroyNow(d.obj);
			}
		}

		// OnDisable, then OnDestroy (for behaviours that woke), then the object counts as null.
		static void DestroyNow(Object o)
		{
			if (!o) return;
			if (o is GameObject go)
			{
				if (go.isAsset) { Debug.LogError("Destroying assets is not permitted: " + go.name); return; }
				List<GameObject> gos = new List<GameObject>();
				Tree(go, gos);
				List<MonoBehaviour> mbs = TreeBehaviours(go);
				foreach (MonoBehaviour mb in mbs) if (!mb.destroyed) Sleep(mb);
				foreach (MonoBehaviour mb in mbs) if (!mb.destroyed && mb.awakened) Send(mb, "OnDestroy");
				foreach (GameObject g in gos)
				{
					g.destroyed = true;
					foreach (Component c in g.components) c.destroyed = true;
				}
				Transform t = go.transform;
				if (t.parentT != null) { t.parentT.children.Remove(t); t.parentT = null; }
				liveObjects.RemoveAll(g => g.destroyed);
			}
			else if (o is Component comp)
			{
				if (comp is Transform) { Debug.LogError("Can't destroy Transform component of " + comp.name); return; }
				if (comp is MonoBehaviour mb)
				{
					Sleep(mb);
					if (mb.awakened) Send(mb, "OnDestroy");
				}
				comp.destroyed = true;
				if (comp.owner != null) comp.owner.components.Remove(comp);
			}
			else o.destroyed = true;
			behaviours.RemoveAll(b => b.destroyed);
			foreach (Coroutine co in coroutines) if (co.owner.destroyed) co.done = true;
			invokes.RemoveAll(e => e.mb.destroyed);
		}

		// ---------------- scenes ----------------

		internal static void RequestLoad(string name)
		{
			int i = scenes.FindIndex(s => s.Key == name);
			if (i < 0) { Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings"); return; }
			pendingLoad = i;
		}

		internal static void RequestLoad(int index)
		{
			if (index < 0 || index >= scenes.Count) { Debug.LogError("Scene with build index " + index + " couldn't be loaded"); return; }
			pendingLoad = index;
		}

		// Old scene objects go (except DontDestroyOnLoad), the build runs in building mode, then
		// Awake/OnEnable, then OnLevelWasLoaded (not for the first load); Start comes with the next Step.
		static void LoadNow(int index)
		{
			bool first = loadCount == 0;
			loadCount++;
			foreach (GameObject root in liveObjects.Where(g => g.transform.parentT == null && !g.keepOnLoad).ToList()) DestroyNow(root);
			activeIndex = index;
			activeName = scenes[index].Key;
			Mode old = mode;
			mode = Mode.Building;
			try { if (scenes[index].Value != null) scenes[index].Value(); }
			catch (Exception e) { LogException(e); }
			finally { mode = old; }
			List<MonoBehaviour> pending = buildPending.ToList();
			buildPending.Clear();
			foreach (MonoBehaviour mb in pending) mb.pendingBuild = false;
			foreach (MonoBehaviour mb in pending) Wake(mb);
			if (first) return;
			foreach (MonoBehaviour mb in behaviours.ToArray())
			{
				if (mb.destroyed || !mb.awakened || !mb.owner.activeInHierarchy) continue;
				MethodInfo m = FindMethod(mb.GetType(), "OnLevelWasLoaded", typeof(int));
				if (m == null) continue;
				object r = Call(mb, m, new object[] { index });
				if (r is IEnumerator ie) StartCoroutine(mb, ie);
			}
		}

		static Dictionary<string, string> ParseHosts(string s)
		{
			Dictionary<string, string> d = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			if (string.IsNullOrEmpty(s)) return d;
			foreach (string part in s.Split(';'))
			{
				int eq = part.IndexOf('=');
				if (eq > 0) d[part.Substring(0, eq).Trim()] = part.Substring(eq + 1).Trim();
			}
			return d;
		}

		// Instantiate: wake the clone when it is live and active.
		internal static void Instantiated(GameObject root)
		{
			if (root.activeInHierarchy) HierarchyActiveChanged(root, true);
		}
	}
}
