// Stand-in for the Unity engine: the player loop, driven by the host (a test or the example)
// in place of the engine. This is the stand-in's only name that the engine doesn't have.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Host {
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Object> toDestroy = new List<Object>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
		internal static readonly List<string> levels = new List<string>();
		internal static string pendingLevel;
		internal static int frame;
		static float fixedTime;
		internal static System.Random random = new System.Random();

		/// <summary>Builds the objects of the named scene after a level load.</summary>
		public static Action<string> SceneBuilder;
		public static string LoadedScene { get; private set; }
		public static List<string> OpenedURLs { get; } = new List<string>();
		public static bool QuitRequested { get; internal set; }
		public static List<string> Labels { get; } = new List<string>();
		public static Touch[] Touches = new Touch[0];
		public static HashSet<string> KeysHeld { get; } = new HashSet<string>();

		/// <summary>Empties the scene, the stored preferences, time and input: a fresh start.</summary>
		public static void Reset(int seed = 0) {
			objects.Clear(); toDestroy.Clear(); coroutines.Clear(); levels.Clear();
			pendingLevel = null; LoadedScene = null; frame = 0; fixedTime = 0f;
			OpenedURLs.Clear(); QuitRequested = false; Labels.Clear();
			Touches = new Touch[0]; KeysHeld.Clear();
			random = new System.Random(seed);
			PlayerPrefs.DeleteAll();
			Time.timeScale = 1f; Time.time = 0f; Time.timeSinceLevelLoad = 0f; Time.deltaTime = 0f;
			AudioListener.volume = 1f;
			QualitySettings.level = 0;
			Application.targetFrameRate = -1;
		}

		/// <summary>Loads a scene now, as the game's first scene is loaded at start.</summary>
		public static void Load(string scene) {
			pendingLevel = scene;
			LoadPending();
		}

		/// <summary>Runs the given number of frames of the player loop, each deltaTime seconds long before scaling.</summary>
		public static void Step(int frames = 1, float deltaTime = 0.02f) {
			for (int i = 0; i < frames; i++) Frame(deltaTime);
		}

		static void Frame(float dt) {
			frame++;
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			Labels.Clear();
			foreach (GameObject go in objects.ToList()) if (go.activeInHierarchy) Activate(go);
			foreach (MonoBehaviour mb in Running())
				if (!mb.started && mb.awoken && Live(mb)) { mb.started = true; Send(mb, "Start"); }
			// Physics steps run at the fixed rate: none, one or several in a frame.
			fixedTime += Time.deltaTime;
			float frameDelta = Time.deltaTime;
			Time.deltaTime = Time.fixedDeltaTime;
			for (; fixedTime >= Time.fixedDeltaTime - 1e-5f; fixedTime -= Time.fixedDeltaTime) SendStarted("FixedUpdate");
			Time.deltaTime = frameDelta;
			SendStarted("Update");
			foreach (Coroutine co in coroutines.ToList()) {
				if (co.done) continue;
				if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) { co.done = true; continue; }
				if (frame >= co.resumeFrame && Time.time >= co.resumeAt) Resume(co);
			}
			coroutines.RemoveAll(c => c.done);
			SendStarted("LateUpdate");
			SendStarted("OnGUI");
			foreach (Object o in toDestroy.ToList()) DestroyNow(o);
			toDestroy.Clear();
			LoadPending();
		}

		static void LoadPending() {
			if (pendingLevel == null) return;
			string scene = pendingLevel;
			pendingLevel = null;
			foreach (GameObject go in objects) { go.destroyed = true; foreach (Component c in go.components) c.destroyed = true; }
			objects.Clear(); coroutines.Clear();
			if (!levels.Contains(scene)) levels.Add(scene);
			LoadedScene = scene;
			Time.timeSinceLevelLoad = 0f;
			SceneBuilder?.Invoke(scene);
		}

		/// <summary>Says that two objects' colliders start to overlap: OnTriggerEnter on both.</summary>
		public static void Enter(GameObject a, GameObject b) { Trigger(a, b, "OnTriggerEnter"); }
		public static void Stay(GameObject a, GameObject b) { Trigger(a, b, "OnTriggerStay"); }
		public static void Exit(GameObject a, GameObject b) { Trigger(a, b, "OnTriggerExit"); }

		/// <summary>Says that two objects hit each other: OnCollisionEnter on both.</summary>
		public static void Collide(GameObject a, GameObject b, Vector3 relativeVelocity, Vector3 point, Vector3 normal) {
			Send(a, "OnCollisionEnter", new Collision { gameObject = b, relativeVelocity = relativeVelocity, contacts = new[] { new ContactPoint { point = point, normal = normal } } });
			Send(b, "OnCollisionEnter", new Collision { gameObject = a, relativeVelocity = relativeVelocity, contacts = new[] { new ContactPoint { point = point, normal = -normal } } });
		}
		public static void Separate(GameObject a, GameObject b) {
			Send(a, "OnCollisionExit", new Collision { gameObject = b, contacts = new ContactPoint[0] });
			Send(b, "OnCollisionExit", new Collision { gameObject = a, contacts = new ContactPoint[0] });
		}

		static void Trigger(GameObject a, GameObject b, string message) {
			Send(a, message, ColliderOf(b));
			Send(b, message, ColliderOf(a));
		}

		static Collider ColliderOf(GameObject go) { return go.GetComponent<Collider>() ?? go.AddComponent<Collider>(); }

		internal static void Send(GameObject go, string message, object arg) {
			if (!go.activeInHierarchy) return;
			foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList()) Send(mb, message, arg);
		}

		internal static IEnumerable<GameObject> Objects() { return objects.Where(o => !o.destroyed); }

		internal static void Register(GameObject go) { objects.Add(go); }

		// Behaviours that get the loop's messages this frame: enabled, on active objects.
		static List<MonoBehaviour> Running() {
			return objects.Where(o => !o.destroyed && o.activeInHierarchy)
				.SelectMany(o => o.components.OfType<MonoBehaviour>())
				.Where(mb => !mb.destroyed && mb.enabled).ToList();
		}

		// One of the loop's messages to every running behaviour that has started.
		static void SendStarted(string message) {
			foreach (MonoBehaviour mb in Running()) if (mb.started && Live(mb)) Send(mb, message);
		}

		// Still enabled on an active object when its turn comes.
		static bool Live(MonoBehaviour mb) { return !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy; }

		// Awake and OnEnable for behaviours whose object has become active, children included.
		internal static void Activate(GameObject go) {
			if (!go.activeInHierarchy) return;
			foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList()) {
				if (mb.destroyed) continue;
				if (!mb.awoken) { mb.awoken = true; Send(mb, "Awake"); }
				if (mb.enabled && !mb.onEnabled && go.activeInHierarchy) { mb.onEnabled = true; Send(mb, "OnEnable"); }
			}
			foreach (Transform child in go.transform.children.ToList()) Activate(child.gameObject);
		}

		// OnDisable for behaviours whose object has become inactive, children included.
		internal static void Deactivate(GameObject go) {
			foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().Where(m => m.onEnabled).ToList()) {
				mb.onEnabled = false;
				Send(mb, "OnDisable");
			}
			foreach (Transform child in go.transform.children.ToList()) Deactivate(child.gameObject);
		}

		internal static MethodInfo Message(Type type, string name) {
			if (messages.TryGetValue((type, name), out MethodInfo m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name);
			return messages[(type, name)] = m;
		}

		// Calls a message by name; an exception is logged and the loop goes on, as in the engine.
		internal static void Send(MonoBehaviour mb, string message, params object[] args) {
			MethodInfo m = Message(mb.GetType(), message);
			if (m == null) return;
			try {
				object result = m.Invoke(mb, m.GetParameters().Length == 0 ? null : args);
				if (result is IEnumerator routine) StartCoroutine(mb, routine);
			} catch (TargetInvocationException e) {
				Console.WriteLine("Exception in " + mb.GetType().Name + "." + message + ": " + e.InnerException);
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine) {
			Coroutine co = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(co);
			Resume(co);
			return co;
		}

		internal static void StopCoroutine(IEnumerator routine) {
			foreach (Coroutine co in coroutines) if (co.routine == routine) co.done = true;
		}

		static void Resume(Coroutine co) {
			try {
				if (!co.routine.MoveNext()) { co.done = true; return; }
			} catch (Exception e) {
				co.done = true;
				Console.WriteLine("Exception in coroutine of " + co.owner.GetType().Name + ": " + e);
				return;
			}
			co.resumeFrame = frame + 1;
			co.resumeAt = co.routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0f;
		}

		internal static void Destroy(Object obj) { if (obj != null) toDestroy.Add(obj); }

		static void DestroyNow(Object obj) {
			if (obj is GameObject go) {
				foreach (Transform child in go.transform.children.ToList()) DestroyNow(child.gameObject);
				go.destroyed = true;
				foreach (Component c in go.components) c.destroyed = true;
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				objects.Remove(go);
			} else if (obj is Component c) {
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
		}

		// A copy of an object, its children and components; references inside the copied tree point to the copy.
		internal static GameObject Copy(GameObject source) {
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CopyTree(source, null, map);
			foreach (Component c in map.Values.OfType<Component>())
				for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue(c) is Object o && map.TryGetValue(o, out Object mapped)) f.SetValue(c, mapped);
			return copy;
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map) {
			GameObject copy = new GameObject(source.name + (parent == null ? "(Clone)" : "")) { tag = source.tag, active = source.active };
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			if (parent != null) copy.transform.parent = parent;
			foreach (Component c in source.components.Where(c => !(c is Transform))) {
				Component clone = (Component)CloneMethod.Invoke(c, null);
				clone.owner = copy;
				if (clone is MonoBehaviour mb) { mb.awoken = false; mb.started = false; mb.onEnabled = false; }
				copy.components.Add(clone);
				map[c] = clone;
			}
			foreach (Transform child in source.transform.children.ToList()) CopyTree(child.gameObject, copy.transform, map);
			return copy;
		}

		static readonly MethodInfo CloneMethod = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
	}
}
