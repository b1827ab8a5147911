// Plain stand-in for the Unity player loop, the host's side of the engine: not Unity API.
// The host registers a builder per scene, loads scene 0 and calls Frame() at a fixed step. A frame runs, as Unity:
// Start for new scripts, FixedUpdate, Update, LateUpdate, OnGUI, then timed and deferred destroys, then a pending LoadLevel.
// Scripts run in Script Execution Order (ExecutionOrder, lower first), then in creation order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public static float FrameTime = 0.02f;
		public static Dictionary<int, Action> Scenes = new Dictionary<int, Action>();
		public static Dictionary<Type, int> ExecutionOrder = new Dictionary<Type, int>();
		public static event Action BeforeFrame;
		public static bool QuitRequested;
		public static List<string> Errors = new List<string>();

		internal static List<GameObject> objects = new List<GameObject>();
		internal static Dictionary<string, List<GameObject>> tagged = new Dictionary<string, List<GameObject>>();
		static List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		static List<Object> toDestroy = new List<Object>();
		static List<KeyValuePair<Object, float>> timed = new List<KeyValuePair<Object, float>>();
		static bool building;
		static int pendingLevel = -1;
		static int created;
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		// ---------- scenes ----------
		public static void LoadLevel(int n) {
			Clear();
			Application.loadedLevel = n;
			building = true;
			try { Scenes[n](); } finally { building = false; }
			foreach(MonoBehaviour s in Ordered()) if(s.owner.activeInHierarchy) Awake(s);
			DestroyPending();
		}
		// As Unity, a scene not in the build is not loaded: it is logged and the current one stays.
		internal static void RequestLevel(int n) {
			if(Scenes.ContainsKey(n)) pendingLevel = n;
			else Debug.Log("Level " + n + " couldn't be loaded because it has not been added to the build settings.");
		}

		// Ends the game: OnApplicationQuit, then every object goes, as when Unity closes.
		public static void Clear() {
			foreach(GameObject g in objects.ToArray()) if(g.transform.parentT == null) DestroyNow(g);
			objects.Clear(); tagged.Clear(); scripts.Clear(); toDestroy.Clear(); timed.Clear();
		}

		// Host side: a template that Instantiate copies; it is not part of the scene.
		public static GameObject Prefab(GameObject g) { MakePrefab(g); return g; }
		internal static void MakePrefab(GameObject g) {
			g.isPrefab = true;
			objects.Remove(g);
			if(g.tag != "Untagged" && tagged.ContainsKey(g.tag)) tagged[g.tag].Remove(g);
			foreach(Component c in g.components) if(c is MonoBehaviour) scripts.Remove((MonoBehaviour)c);
			foreach(Transform t in g.transform.children) MakePrefab(t.owner);
		}

		// ---------- the frame ----------
		public static void Frame() {
			if(BeforeFrame != null) BeforeFrame();
			Time.unscaledDeltaTime = FrameTime;
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			// Advances by the fixed step, not by wall-clock time as in Unity.
			Time.realtimeSinceStartup += FrameTime;
			List<MonoBehaviour> run = Ordered();
			foreach(MonoBehaviour s in run) if(Live(s) && !s.started) { s.started = true; Call(s, "Start"); }
			// FixedUpdate and OnGUI run exactly once per frame here; Unity runs FixedUpdate zero
			// or more times per frame at its fixed timestep, and OnGUI once per GUI event.
			foreach(string m in new string[] { "FixedUpdate", "Update", "LateUpdate", "OnGUI" })
				foreach(MonoBehaviour s in run) if(Live(s) && s.started) Call(s, m);
			GUI.EndFrame();
			for(int i = timed.Count - 1; i >= 0; i--) {
				float left = timed[i].Value - Time.deltaTime;
				if(left <= 0) { toDestroy.Add(timed[i].Key); timed.RemoveAt(i); }
				else timed[i] = new KeyValuePair<Object, float>(timed[i].Key, left);
			}
			DestroyPending();
			Input.EndFrame();
			PlayerPrefs.Flush();
			if(QuitRequested) {
				Broadcast("OnApplicationQuit");
				Clear();
			} else if(pendingLevel >= 0) {
				int n = pendingLevel;
				pendingLevel = -1;
				LoadLevel(n);
			}
		}

		// The frame's destroys; as in Unity, those asked for while a scene loads are done before its first Update.
		static void DestroyPending() {
			while(toDestroy.Count > 0) {
				Object[] list = toDestroy.ToArray();
				toDestroy.Clear();
				foreach(Object o in list) DestroyNow(o);
			}
		}

		static bool Live(MonoBehaviour s) { return !s.destroyed && s.enabled && s.awoken && s.owner.activeInHierarchy; }

		static List<MonoBehaviour> Ordered() {
			List<MonoBehaviour> list = new List<MonoBehaviour>(scripts);
			list.Sort((a, b) => a.order != b.order ? a.order.CompareTo(b.order) : a.seq.CompareTo(b.seq));
			return list;
		}

		// Calls a message method by name (public or private) with these arguments, if the script has one.
		public static void Call(MonoBehaviour s, string method, params object[] args) {
			string key = s.GetType().FullName + "." + method + "/" + args.Length;
			MethodInfo m;
			if(!methods.TryGetValue(key, out m)) {
				for(Type t = s.GetType(); t != null && m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					foreach(MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if(mi.Name == method && mi.GetParameters().Length == args.Length) { m = mi; break; }
				methods[key] = m;
			}
			if(m == null) return;
			try { m.Invoke(s, args); }
			catch(TargetInvocationException e) {
				Debug.LogException(e.InnerException, s.GetType().Name + "." + method);
			}
		}

		// Sends a message to every live script, as SendMessage to all objects.
		public static void Broadcast(string method, params object[] args) {
			foreach(MonoBehaviour s in Ordered()) if(Live(s)) Call(s, method, args);
		}

		// ---------- registry ----------
		internal static void Register(GameObject g) { objects.Add(g); }
		internal static void Retag(GameObject g, string from, string to) {
			if(g.isPrefab) return;
			List<GameObject> list;
			if(tagged.TryGetValue(from, out list)) list.Remove(g);
			if(!tagged.TryGetValue(to, out list)) tagged[to] = list = new List<GameObject>();
			list.Add(g);
		}
		internal static void Added(Component c) {
			MonoBehaviour s = c as MonoBehaviour;
			if(s == null || c.owner.isPrefab) return;
			int o;
			s.order = ExecutionOrder.TryGetValue(s.GetType(), out o) ? o : 0;
			s.seq = created++;
			scripts.Add(s);
			if(!building && c.owner.activeInHierarchy) Awake(s);
		}
		/// <summary>
		/// Only Awake is sent: this loop never calls OnEnable, unlike Unity, which calls it after
		/// Awake on an enabled script in an active object and again on each reactivation.
		/// </summary>
		static void Awake(MonoBehaviour s) {
			if(s.awoken || s.destroyed) return;
			s.awoken = true;
			Call(s, "Awake");
		}
		internal static void ActiveChanged(GameObject g, bool wasActive) {
			if(g.isPrefab || building || wasActive == g.activeInHierarchy) return;
			List<MonoBehaviour> inTree = new List<MonoBehaviour>();
			Collect(g.transform, inTree);
			foreach(MonoBehaviour s in inTree) {
				if(g.activeInHierarchy) Awake(s);
				else if(s.awoken && s.enabled) Call(s, "OnDisable");
			}
		}
		static void Collect(Transform t, List<MonoBehaviour> into) {
			foreach(Component c in t.owner.components) if(c is MonoBehaviour) into.Add((MonoBehaviour)c);
			foreach(Transform ch in t.children.ToArray()) if(ch.owner.activeSelf) Collect(ch, into);
		}

		// ---------- destroy ----------
		internal static void Destroy(Object o, float t) {
			if((object)o == null || o.destroyed) return;
			if(t > 0) timed.Add(new KeyValuePair<Object, float>(o, t));
			else if(!toDestroy.Contains(o)) toDestroy.Add(o);
		}
		internal static void DestroyNow(Object o) {
			if((object)o == null || o.destroyed) return;
			GameObject g = o as GameObject;
			if(g == null) {
				Component c = o as Component;
				if(c == null) { o.destroyed = true; return; }
				// Destroying a Transform here destroys its whole GameObject; Unity refuses and
				// logs an error instead.
				if(c is Transform) { DestroyNow(c.owner); return; }
				MonoBehaviour s = c as MonoBehaviour;
				if(s != null && s.awoken) {
					if(s.enabled && c.owner.activeInHierarchy) Call(s, "OnDisable");
					Call(s, "OnDestroy");
				}
				c.destroyed = true;
				c.owner.components.Remove(c);
				scripts.Remove(s);
				return;
			}
			bool active = g.activeInHierarchy;
			foreach(Transform ch in g.transform.children.ToArray()) DestroyNow(ch.owner);
			foreach(Component c in g.components.ToArray()) {
				MonoBehaviour s = c as MonoBehaviour;
				if(s != null && s.awoken) {
					if(s.enabled && active) Call(s, "OnDisable");
					Call(s, "OnDestroy");
				}
				if(s != null) scripts.Remove(s);
				c.destroyed = true;
			}
			g.destroyed = true;
			if(g.transform.parentT != null) g.transform.parentT.children.Remove(g.transform);
			objects.Remove(g);
			List<GameObject> list;
			if(tagged.TryGetValue(g.tag, out list)) list.Remove(g);
		}

		// ---------- instantiate ----------
		internal static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject src = original as GameObject ?? ((Component)original).owner;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(new RefEq());
			GameObject root = Clone(src, null, map);
			foreach(KeyValuePair<Object, Object> pair in map)
				if(pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
			root.name = src.name + "(Clone)";
			root.transform.position = position;
			root.transform.rotation = rotation;
			if(!building && root.activeInHierarchy) {
				List<MonoBehaviour> inTree = new List<MonoBehaviour>();
				Collect(root.transform, inTree);
				inTree.Sort((a, b) => a.order.CompareTo(b.order));
				foreach(MonoBehaviour s in inTree) Awake(s);
			}
			return map[original];
		}

		static GameObject Clone(GameObject src, Transform parent, Dictionary<Object, Object> map) {
			bool old = building;
			building = true;
			GameObject g = new GameObject(src.name);
			building = old;
			map[src] = g;
			map[src.transform] = g.transform;
			g.transform.localPosition = src.transform.localPosition;
			g.transform.localRotation = src.transform.localRotation;
			g.transform.localScale = src.transform.localScale;
			if(parent != null) g.transform.SetParent(parent, false);
			if(src.tag != "Untagged") g.tag = src.tag;
			if(!src.activeSelf && !(src.isPrefab && parent == null)) g.SetActive(false);
			building = true;
			foreach(Component c in src.components)
				if(!(c is Transform)) map[c] = g.AddComponent(c.GetType());
			building = old;
			foreach(Transform ch in src.transform.children) Clone(ch.owner, g.transform, map);
			return g;
		}

		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map) {
			bool engineType = from.GetType().Assembly == typeof(Engine).Assembly;
			for(Type t = from.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
				foreach(FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if(f.IsNotSerialized || f.IsInitOnly || (!engineType && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null)) continue;
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
		}

		static object Remap(object v, Dictionary<Object, Object> map) {
			Object o = v as Object;
			if((object)o != null) { Object m; return map.TryGetValue(o, out m) ? m : o; }
			Array a = v as Array;
			if(a != null) {
				Array copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for(int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
				return copy;
			}
			IList l = v as IList;
			if(l != null && v.GetType().IsGenericType) {
				IList copy = (IList)Activator.CreateInstance(v.GetType());
				foreach(object e in l) copy.Add(Remap(e, map));
				return copy;
			}
			// Any value other than a Unity object, an array or a generic list is handed over as
			// the same reference. A clone therefore shares a plain serialisable class instance
			// with its source, where Unity gives it its own copy. A public field that Unity does
			// not serialise, such as a Dictionary, is also copied here, while Unity leaves it at
			// its initial value.
			return v;
		}

		class RefEq : IEqualityComparer<Object> {
			public bool Equals(Object a, Object b) { return ReferenceEquals(a, b); }
			public int GetHashCode(Object o) { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(o); }
		}
	}
}
