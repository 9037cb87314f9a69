// The engine stand-in's frame loop, not a Unity type: the live objects, the order of Awake, OnEnable, Start, FixedUpdate,
// Update, LateUpdate, OnDisable and OnDestroy, Invoke, coroutines, Destroy at the end of the frame, Instantiate's copy,
// the build list of scenes and the prefab table the host registers. Time advances by a fixed step per frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// Each frame adds this fixed step to the clock, where Unity's frame time follows the real
		/// frame rate.
		/// </summary>
		public const float Step = 0.02f;
		static List<GameObject> objects = new List<GameObject> ();
		static List<Coroutine> coroutines = new List<Coroutine> ();
		static List<Invocation> invocations = new List<Invocation> ();
		static List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>> ();
		static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>> ();
		static readonly Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>> ();
		static readonly Dictionary<string, GameObject> loadedPrefabs = new Dictionary<string, GameObject> ();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo> ();
		static int building, pendingScene = -1;

		/// <summary>Every line the game logged, and every exception a script threw (Unity logs them and goes on).</summary>
		public static readonly List<string> Log = new List<string> ();
		public static readonly List<string> Errors = new List<string> ();
		public static Action<string> Output = Console.WriteLine;
		public static int ActiveScene { get; private set; }
		public static string ActiveSceneName { get { return ActiveScene < 0 ? "" : scenes [ActiveScene].Key; } }
		internal static bool BuildingAsset { get; private set; }
		/// <summary>Where the other stand-ins (ad SDKs, input, language) forget the state of a run.</summary>
		internal static event Action Resetting;

		class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public float due, repeat;
		}

		/// <summary>Forgets every object, scene, prefab and timer: a new run of the program.</summary>
		public static void Reset ()
		{
			objects = new List<GameObject> ();
			coroutines = new List<Coroutine> ();
			invocations = new List<Invocation> ();
			doomed = new List<KeyValuePair<Object, float>> ();
			scenes.Clear ();
			prefabs.Clear ();
			loadedPrefabs.Clear ();
			Log.Clear ();
			Errors.Clear ();
			building = 0;
			pendingScene = ActiveScene = -1;
			Time.Reset ();
			// Every reset seeds Random with 1, so each run draws the same numbers; Unity seeds it
			// differently on each start.
			Random.InitState (1);
			Physics.Reset ();
			PlayerPrefs.Reload ();
			Resetting?.Invoke ();
		}

		public static void AddScene (string name, Action build) { scenes.Add (new KeyValuePair<string, Action> (name, build)); }
		public static void AddPrefab (string path, Func<GameObject> build) { prefabs [path] = build; }

		internal static GameObject LoadPrefab (string path)
		{
			GameObject prefab;
			if (!loadedPrefabs.TryGetValue (path, out prefab)) {
				BuildingAsset = true;
				try {
					Func<GameObject> build;
					prefab = prefabs.TryGetValue (path, out build) ? build () : new GameObject (path);
				} finally {
					BuildingAsset = false;
				}
				loadedPrefabs [path] = prefab;
			}
			return prefab;
		}

		internal static void Write (string line)
		{
			Log.Add (line);
			Output?.Invoke (line);
		}

		internal static void Register (GameObject g)
		{
			if (!g.isAsset)
				objects.Add (g);
		}

		internal static List<GameObject> SceneObjects ()
		{
			return objects.Where (g => !g.destroyed).ToList ();
		}

		internal static MethodInfo Method (Type type, string name)
		{
			string key = type.FullName + ":" + name;
			MethodInfo m;
			if (!methods.TryGetValue (key, out m)) {
				for (Type t = type; t != null && m == null; t = t.BaseType)
					m = t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where (x => x.Name == name && x.GetParameters ().Length <= 1).OrderBy (x => x.GetParameters ().Length).FirstOrDefault ();
				methods [key] = m;
			}
			return m;
		}

		/// <summary>Calls a message on a script, as Unity does: private or public, with or without its argument. A returned
		/// IEnumerator runs as a coroutine. An exception is logged and the frame goes on.</summary>
		internal static bool Call (Component c, string name, object arg = null)
		{
			MethodInfo m = Method (c.GetType (), name);
			if (m == null)
				return false;
			try {
				object[] args = m.GetParameters ().Length == 0 ? new object[0] : new[] { arg };
				object result = m.Invoke (c, args);
				if (result is IEnumerator && c is MonoBehaviour)
					StartCoroutine ((MonoBehaviour)c, (IEnumerator)result);
			} catch (TargetInvocationException e) {
				Fail (c, name, e.InnerException);
			} catch (ArgumentException e) {
				Fail (c, name, e);
			}
			return true;
		}

		static void Fail (Object c, string where, Exception e)
		{
			string line = "Exception in " + c.GetType ().Name + "." + where + ": " + e;
			Errors.Add (line);
			Write (line);
		}

		internal static void Added (Component c)
		{
			if (building == 0 && c.gameObject.activeInHierarchy)
				Awaken (c);
		}

		static void Awaken (Component c)
		{
			Behaviour b = c as Behaviour;
			if (b == null || b.awoken || c.destroyed)
				return;
			b.awoken = true;
			Call (b, "Awake");
			if (b.enabled && b.gameObject.activeInHierarchy && !b.destroyed)
				Call (b, "OnEnable");
		}

		static IEnumerable<GameObject> ActiveBranch (GameObject g)
		{
			yield return g;
			foreach (Transform child in g.transform.children.ToArray ())
				if (child.gameObject.activeSelfFlag)
					foreach (GameObject d in ActiveBranch (child.gameObject))
						yield return d;
		}

		internal static void ActiveChanged (GameObject g, bool nowActive)
		{
			if (building > 0 || g.isAsset)
				return;
			foreach (GameObject d in ActiveBranch (g).ToList ())
				foreach (Behaviour b in d.components.OfType<Behaviour> ().ToList ()) {
					if (nowActive && !b.awoken)
						Awaken (b);
					else if (b.awoken && b.enabled && !b.destroyed)
						Call (b, nowActive ? "OnEnable" : "OnDisable");
					if (!nowActive)
						StopCoroutines ((b as MonoBehaviour), c => true);
				}
		}

		static void AwakenAll (IEnumerable<GameObject> list)
		{
			foreach (GameObject g in list.ToList ())
				if (g.activeInHierarchy)
					foreach (Component c in g.components.ToList ())
						Awaken (c);
		}

		// ---- Instantiate ----

		internal static GameObject Clone (GameObject source, Transform parent)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object> ();
			building++;
			GameObject copy;
			try {
				copy = CopyTree (source, parent, map);
				copy.name = source.name + "(Clone)";
				foreach (KeyValuePair<Object, Object> pair in map.ToList ())
					if (pair.Key is Component)
						CopyFields ((Component)pair.Key, (Component)pair.Value, map);
			} finally {
				building--;
			}
			if (building == 0)
				AwakenAll (copy.SelfAndDescendants (true));
			return copy;
		}

		static GameObject CopyTree (GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject g = new GameObject (source.name);
			g.tag = source.tag;
			g.layer = source.layer;
			g.activeSelfFlag = source.activeSelfFlag;
			map [source] = g;
			map [source.transform] = g.transform;
			g.transform.SetParent (parent, false);
			g.transform.localPosition = source.transform.localPosition;
			g.transform.localRotation = source.transform.localRotation;
			g.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
				if (!(c is Transform))
					map [c] = g.AddComponent (c.GetType ());
			foreach (Transform child in source.transform.children)
				CopyTree (child.gameObject, g.transform, map);
			return g;
		}

		static void CopyFields (Component from, Component to, Dictionary<Object, Object> map)
		{
			if (from is Transform)
				return;
			bool engineType = from.GetType ().Assembly == typeof(Engine).Assembly;
			for (Type t = from.GetType (); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (f.IsInitOnly || f.IsNotSerialized || !(f.IsPublic || engineType || t == typeof(Behaviour)) || f.Name == "awoken" || f.Name == "started")
						continue;
					f.SetValue (to, Remap (f.GetValue (from), map));
				}
		}

		static object Remap (object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			if (!ReferenceEquals (o, null))
				return map.TryGetValue (o, out Object mapped) ? mapped : value;
			Array array = value as Array;
			if (array != null) {
				Array copy = (Array)array.Clone ();
				for (int i = 0; i < copy.Length; i++)
					copy.SetValue (Remap (copy.GetValue (i), map), i);
				return copy;
			}
			IList list = value as IList;
			if (list != null && value.GetType ().IsGenericType) {
				IList copy = (IList)Activator.CreateInstance (value.GetType ());
				foreach (object item in list)
					copy.Add (Remap (item, map));
				return copy;
			}
			// Any other reference, such as an instance of a Serializable class, is shared by the
			// original and the clone, where Unity's Instantiate gives the clone its own copy.
			return value;
		}

		// ---- Destroy ----

		internal static void DestroyLater (Object obj, float delay) { doomed.Add (new KeyValuePair<Object, float> (obj, Time.time + delay)); }

		internal static void DestroyNow (Object obj)
		{
			GameObject g = obj as GameObject;
			if (g != null) {
				foreach (GameObject d in g.SelfAndDescendants (true).Reverse ().ToList ()) {
					foreach (Component c in d.components.ToList ())
						DestroyComponent (c);
					d.destroyed = true;
				}
				if (g.transform.parent != null)
					g.transform.parent.children.Remove (g.transform);
				objects.RemoveAll (x => x.destroyed);
			} else if (obj is Component) {
				DestroyComponent ((Component)obj);
				((Component)obj).gameObject.components.Remove ((Component)obj);
			} else
				obj.destroyed = true;
		}

		static void DestroyComponent (Component c)
		{
			Behaviour b = c as Behaviour;
			if (b != null && b.awoken && !b.destroyed) {
				if (b.enabled && b.gameObject.activeInHierarchy)
					Call (b, "OnDisable");
				Call (b, "OnDestroy");
			}
			MonoBehaviour m = c as MonoBehaviour;
			if (m != null) {
				StopCoroutines (m, x => true);
				invocations.RemoveAll (i => i.owner == m);
			}
			c.destroyed = true;
		}

		// ---- Invoke and coroutines ----

		internal static void Invoke (MonoBehaviour owner, string method, float time, float repeat)
		{
			invocations.Add (new Invocation { owner = owner, method = method, due = Time.time + time, repeat = repeat });
		}

		internal static void CancelInvoke (MonoBehaviour owner, string method)
		{
			invocations.RemoveAll (i => i.owner == owner && (method == null || i.method == method));
		}

		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner };
			c.stack.Push (routine);
			coroutines.Add (c);
			Advance (c);
			return c;
		}

		internal static void StopCoroutines (MonoBehaviour owner, Func<Coroutine, bool> which)
		{
			foreach (Coroutine c in coroutines.Where (c => c.owner == owner && which (c)).ToList ()) {
				c.done = true;
				coroutines.Remove (c);
			}
		}

		static void Advance (Coroutine c)
		{
			c.lastFrame = Time.frameCount;
			while (!c.done) {
				IEnumerator top = c.stack.Peek ();
				bool moved;
				try {
					moved = top.MoveNext ();
				} catch (Exception e) {
					Fail (c.owner, "coroutine", e);
					moved = false;
					c.stack.Clear ();
					c.stack.Push (top);
				}
				if (!moved) {
					c.stack.Pop ();
					if (c.stack.Count == 0) {
						c.done = true;
						coroutines.Remove (c);
					}
					continue;
				}
				object current = top.Current;
				if (current is IEnumerator) {
					c.stack.Push ((IEnumerator)current);
					continue;
				}
				c.waitFor = current;
				c.wakeTime = current is WaitForSeconds ? Time.time + ((WaitForSeconds)current).seconds : 0;
				return;
			}
		}

		// Time adds up a float step each frame: a timer is due once within a rounding of its time.
		static bool Due (float time) { return Time.time + 1e-4f >= time; }

		static bool Ready (Coroutine c)
		{
			object w = c.waitFor;
			if (w is WaitForSeconds)
				return Due (c.wakeTime);
			if (w is Coroutine)
				return ((Coroutine)w).done;
			if (w is AsyncOperation)
				return ((AsyncOperation)w).isDone;
			if (w is WWW)
				return ((WWW)w).isDone;
			// A yield of null, or of any value not tested above, resumes one frame later, after
			// Update. So a value that Unity resumes at another point of the frame, such as the end
			// of the same frame, waits a frame here.
			return c.lastFrame < Time.frameCount;
		}

		// ---- Frames and scenes ----

		static IEnumerable<Behaviour> Live ()
		{
			foreach (GameObject g in SceneObjects ())
				foreach (Behaviour b in g.components.OfType<Behaviour> ().ToList ())
					yield return b;
		}

		static void Each (string message)
		{
			foreach (Behaviour b in Live ().ToList ())
				if (!b.destroyed && b.started && b.isActiveAndEnabled)
					Call (b, message);
		}

		static void DestroyDue ()
		{
			foreach (KeyValuePair<Object, float> d in doomed.Where (d => Due (d.Value)).ToList ()) {
				doomed.Remove (d);
				if (d.Key)
					DestroyNow (d.Key);
			}
		}

		/// <summary>Runs one frame.</summary>
		public static void Frame ()
		{
			// what a click between frames destroyed or loaded goes before the next frame, as at the end of the click's frame
			DestroyDue ();
			if (pendingScene >= 0)
				DoLoad ();
			Time.Advance ();
			foreach (Behaviour b in Live ().ToList ())
				if (!b.destroyed && b.awoken && !b.started && b.isActiveAndEnabled) {
					b.started = true;
					Call (b, "Start");
				}
			// FixedUpdate and the physics step run exactly once per frame, before Update, and not
			// at all while timeScale is 0; Unity runs them zero or more times a frame by its own
			// fixed-step clock.
			if (Time.timeScale > 0) {
				Each ("FixedUpdate");
				Physics.Simulate ();
			}
			Each ("Update");
			foreach (Invocation i in invocations.Where (i => Due (i.due)).ToList ()) {
				if (i.owner.destroyed || !invocations.Contains (i))
					continue;
				if (i.repeat > 0)
					i.due += i.repeat;
				else
					invocations.Remove (i);
				Call (i.owner, i.method);
			}
			foreach (Coroutine c in coroutines.ToList ())
				if (!c.done && (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy))
					coroutines.Remove (c);
				else if (!c.done && Ready (c))
					Advance (c);
			Each ("LateUpdate");
			DestroyDue ();
			if (pendingScene >= 0)
				DoLoad ();
		}

		/// <summary>Runs frames for the given seconds of game time (unscaled).</summary>
		public static void Run (float seconds)
		{
			for (int i = 0; i < Math.Round (seconds / Step); i++)
				Frame ();
		}

		public static int SceneIndex (string name)
		{
			int index = scenes.FindIndex (s => s.Key == name);
			if (index < 0)
				Debug.LogError ("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
			return index;
		}

		internal static void LoadScene (int index)
		{
			if (index < 0 || index >= scenes.Count)
				return;
			pendingScene = index;
			if (ActiveScene < 0)
				DoLoad (); // the first scene stands before the first frame; any other loads at the end of the current frame
		}

		static void DoLoad ()
		{
			int index = pendingScene;
			pendingScene = -1;
			foreach (GameObject g in SceneObjects ())
				if (g.transform.parent == null && !g.keptOnLoad && !g.destroyed)
					DestroyNow (g);
			ActiveScene = index;
			Write ("[scene] " + scenes [index].Key);
			int before = objects.Count;
			building++;
			try {
				scenes [index].Value ();
			} finally {
				building--;
			}
			AwakenAll (objects.Skip (before));
		}

		/// <summary>Builds objects whose public fields a scene would fill: Awake waits until the whole group stands.</summary>
		public static void Build (Action build)
		{
			int before = objects.Count;
			building++;
			try {
				build ();
			} finally {
				building--;
			}
			if (building == 0)
				AwakenAll (objects.Skip (before));
		}
	}
}
