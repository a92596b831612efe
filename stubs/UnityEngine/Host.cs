// Stand-in for Unity's engine: the player loop. Runs scenes built from code, the lifecycle messages (by reflection,
// by name, the most derived method, private ones too), coroutines, Invoke, 2D triggers, Destroy and Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		static readonly List<string> sceneNames = new List<string>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		static readonly List<GameObject> objects = new List<GameObject>();
		static List<GameObject> pending = new List<GameObject>();
		static int building, prefabBuilding;
		static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<Invocation> invokes = new List<Invocation>();
		static HashSet<long> contacts = new HashSet<long>();
		static readonly Dictionary<long, Collider2D[]> contactPairs = new Dictionary<long, Collider2D[]>();
		internal static string pendingScene;
		internal static string levelName = "";
		internal static int levelIndex = -1;
		internal static HashSet<KeyCode> keysNext = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
		static string prefsFile;

		public static Action<string> LogHandler = Console.WriteLine;
		public static bool QuitRequested { get; internal set; }
		public static Vector3 MousePosition { internal get; set; }
		public static List<GameObject> SceneObjects { get { return objects; } }
		public static string PrefsFile
		{
			get { return prefsFile ?? System.IO.Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt"); }
			set { prefsFile = value; PlayerPrefs.Load(); }
		}

		public static void RegisterScene(string name, Action build)
		{
			if (!scenes.ContainsKey(name)) sceneNames.Add(name);
			scenes[name] = build;
		}
		internal static string SceneName(int index) { return index >= 0 && index < sceneNames.Count ? sceneNames[index] : null; }

		public static GameObject MakePrefab(string name, Action<GameObject> build)
		{
			prefabBuilding++;
			try
			{
				GameObject go = new GameObject(name);
				build(go);
				return go;
			}
			finally { prefabBuilding--; }
		}
		public static void RegisterPrefab(string path, GameObject prefab) { prefabs[path] = prefab; }

		public static void LoadScene(string name)
		{
			pendingScene = null;
			Action build;
			if (!scenes.TryGetValue(name, out build)) { Debug.LogError("Scene '" + name + "' is not registered"); return; }
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed) DestroyNow(go);
			levelName = name;
			levelIndex = sceneNames.IndexOf(name);
			// a key held or released belongs to the scene that was left
			keysDown.Clear(); keysUp.Clear();
			Build(build);
		}

		public static void Step(int frames = 1)
		{
			for (int f = 0; f < frames && !QuitRequested; f++) Frame();
		}
		public static void Wait(float seconds) { Step((int)Math.Ceiling(seconds * 60 - 1e-4)); }
		public static void PressKey(KeyCode key) { keysNext.Add(key); }

		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) if (!go.destroyed) DestroyNow(go);
			objects.Clear(); pending.Clear(); destroys.Clear(); routines.Clear(); invokes.Clear();
			contacts.Clear(); contactPairs.Clear();
			sceneNames.Clear(); scenes.Clear(); prefabs.Clear();
			building = prefabBuilding = 0;
			pendingScene = null; levelName = ""; levelIndex = -1;
			Time.now = Time.unscaledNow = 0; Time.scale = 1f; Time.deltaTime = 0; Time.frameCount = 0;
			keysNext.Clear(); keysDown.Clear(); keysUp.Clear();
			MousePosition = Vector3.zero;
			QuitRequested = false;
		}

		// One frame: time, keys, a scene load asked for by Application.LoadLevel, Start (behaviours not yet started),
		// Update, coroutines and Invoke due, Animator clips, trigger enter / exit, LateUpdate, end-of-frame
		// coroutines, then the destroys that are due.
		static void Frame()
		{
			Time.frameCount++;
			// Every frame here lasts exactly 1/60 s times Time.scale, so Wait(1) steps 60 frames,
			// whereas Unity's deltaTime follows the real frame time.
			Time.deltaTime = 1f / 60f * Time.scale;
			Time.now += Time.deltaTime;
			Time.unscaledNow += 1f / 60f;
			keysUp = keysDown; keysDown = keysNext; keysNext = new HashSet<KeyCode>();
			if (pendingScene != null) LoadScene(pendingScene);

			foreach (MonoBehaviour b in Behaviours())
				if (!b.started && b.enabledRaw && b.awoken && Live(b)) { b.started = true; Call(b, "Start"); }
			foreach (MonoBehaviour b in Behaviours())
				if (b.started && b.enabledRaw && Live(b)) Call(b, "Update");
			RunRoutines(false);
			RunInvokes();
			foreach (Animator a in Components<Animator>()) if (a.enabledRaw && Live(a)) a.Advance(Time.deltaTime);
			// Trigger messages come after Update and the due coroutines here, whereas Unity sends
			// them during the fixed physics step that runs before Update.
			Triggers();
			foreach (MonoBehaviour b in Behaviours())
				if (b.started && b.enabledRaw && Live(b)) Call(b, "LateUpdate");
			RunRoutines(true);
			for (int i = 0; i < destroys.Count; i++)
				if (destroys[i].Value <= Time.now + 1e-6)
				{
					Object o = destroys[i].Key;
					destroys.RemoveAt(i--);
					DestroyNow(o);
				}
		}

		static bool Live(Component c) { return !c.destroyed && !c.gameObject.destroyed && c.gameObject.activeInHierarchy; }
		static List<MonoBehaviour> Behaviours() { return Components<MonoBehaviour>(); }
		static List<T> Components<T>() where T : Component
		{
			List<T> list = new List<T>();
			foreach (GameObject go in objects)
				if (go.activeInHierarchy)
					foreach (Component c in go.components) if (c is T) list.Add((T)c);
			return list;
		}

		// ---- objects and lifecycle ----

		internal static void Created(GameObject go)
		{
			if (prefabBuilding > 0) { go.asset = true; return; }
			objects.Add(go);
		}

		static void Build(Action build)
		{
			building++;
			List<GameObject> outer = pending;
			if (building == 1) pending = new List<GameObject>();
			try { build(); }
			finally { building--; }
			if (building == 0)
			{
				List<GameObject> list = pending;
				pending = outer == list ? new List<GameObject>() : outer;
				foreach (GameObject go in list) Wake(go, false);
			}
		}

		internal static Component AddComponent(GameObject go, Type type)
		{
			Component c;
			if (type == typeof(RectTransform) || type == typeof(Transform))
			{
				if (type == typeof(Transform) || go.transform is RectTransform) return go.transform;
				Transform old = go.transform;
				RectTransform rt = new RectTransform();
				rt.gameObject = go;
				rt._parent = old._parent; rt.children = old.children;
				rt.localPosition = old.localPosition; rt.localRotation = old.localRotation; rt.localScale = old.localScale;
				if (!ReferenceEquals(old._parent, null)) old._parent.children[old._parent.children.IndexOf(old)] = rt;
				foreach (Transform ch in rt.children) ch._parent = rt;
				go.components[0] = rt;
				go.transform = rt;
				return rt;
			}
			c = (Component)Activator.CreateInstance(type);
			c.gameObject = go;
			go.components.Add(c);
			if (!go.asset)
			{
				if (building > 0) { if (!pending.Contains(go)) pending.Add(go); }
				else Wake(go, false);
			}
			return c;
		}

		// Awake (once) and OnEnable for the components of an active object and its children, as Unity does on activation.
		static void Wake(GameObject go, bool children)
		{
			if (go.destroyed || go.asset || !go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray())
			{
				if (c.destroyed) continue;
				if (!c.awoken) { c.awoken = true; Call(c, "Awake"); }
				Behaviour b = c as Behaviour;
				if (b != null && b.enabledRaw && !c.onEnabled && !c.destroyed && go.activeInHierarchy)
				{
					c.onEnabled = true;
					Call(c, "OnEnable");
					if (b is Animator) ((Animator)b).Restart();
				}
			}
			if (children) foreach (Transform t in go.transform.children.ToArray()) Wake(t.gameObject, true);
		}

		static void Sleep(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
				if (c.onEnabled) { c.onEnabled = false; Call(c, "OnDisable"); }
			routines.RemoveAll(r => ReferenceEquals(r.owner.gameObject, go));
			foreach (Transform t in go.transform.children.ToArray()) if (t.gameObject._active) Sleep(t.gameObject);
		}

		internal static void SetActive(GameObject go, bool value)
		{
			if (go._active == value) return;
			bool was = go.activeInHierarchy;
			go._active = value;
			if (go.asset) return;
			if (was && !go.activeInHierarchy) Sleep(go);
			else if (!was && go.activeInHierarchy)
			{
				if (building > 0) AddPending(go);
				else Wake(go, true);
			}
		}

		static void AddPending(GameObject go)
		{
			if (!pending.Contains(go)) pending.Add(go);
			foreach (Transform t in go.transform.children) AddPending(t.gameObject);
		}

		internal static void ParentChanged(GameObject go, bool wasActive)
		{
			if (go.asset) return;
			bool now = go.activeInHierarchy;
			if (wasActive && !now) Sleep(go);
			else if (!wasActive && now) { if (building > 0) AddPending(go); else Wake(go, true); }
		}

		internal static void EnabledChanged(Behaviour b)
		{
			if (b.gameObject.asset || !b.awoken || !b.gameObject.activeInHierarchy) return;
			if (b.enabledRaw && !b.onEnabled)
			{
				b.onEnabled = true;
				Call(b, "OnEnable");
				if (b is Animator) ((Animator)b).Restart();
			}
			else if (!b.enabledRaw && b.onEnabled) { b.onEnabled = false; Call(b, "OnDisable"); }
		}

		internal static void Destroy(Object obj, float t)
		{
			if (ReferenceEquals(obj, null)) return;
			destroys.Add(new KeyValuePair<Object, double>(obj, Time.now + t));
		}

		internal static void DestroyNow(Object obj)
		{
			if (ReferenceEquals(obj, null) || obj.destroyed) return;
			GameObject go = obj as GameObject;
			if (go == null)
			{
				Component c = (Component)obj;
				if (c.onEnabled) { c.onEnabled = false; Call(c, "OnDisable"); }
				if (c.awoken) Call(c, "OnDestroy");
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				routines.RemoveAll(r => ReferenceEquals(r.owner, c));
				invokes.RemoveAll(i => ReferenceEquals(i.owner, c));
				return;
			}
			if (go.activeInHierarchy) Sleep(go);
			Kill(go);
			if (!ReferenceEquals(go.transform._parent, null)) go.transform._parent.children.Remove(go.transform);
		}

		static void Kill(GameObject go)
		{
			foreach (Transform t in go.transform.children.ToArray()) Kill(t.gameObject);
			foreach (Component c in go.components.ToArray()) if (c.awoken && !(c is Transform)) Call(c, "OnDestroy");
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			objects.Remove(go);
			routines.RemoveAll(r => ReferenceEquals(r.owner.gameObject, go));
			invokes.RemoveAll(i => ReferenceEquals(i.owner.gameObject, go));
		}

		// ---- messages by name ----

		static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();
		const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		// The most derived declaration of `name` taking no arguments or one argument (when `withArg`).
		static MethodInfo Find(Type type, string name, bool withArg)
		{
			(Type, string, bool) key = (type, name, withArg);
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (Type t = type; m == null && t != null && t != typeof(Component); t = t.BaseType)
				foreach (MethodInfo mi in t.GetMethods(Flags))
					if (mi.Name == name && mi.GetParameters().Length == (withArg ? 1 : 0)) { m = mi; break; }
			methods[key] = m;
			return m;
		}

		// Calls a message by name; an IEnumerator it returns runs as a coroutine.
		internal static object Call(object target, string name, object arg = null, bool allowArg = false)
		{
			MethodInfo m = allowArg ? Find(target.GetType(), name, true) : null;
			object[] args = null;
			if (m != null) args = new object[] { arg };
			else m = Find(target.GetType(), name, false);
			if (m == null) return null;
			object r = Invoke(target, m, args);
			if (r is IEnumerator && target is MonoBehaviour) return StartCoroutine((MonoBehaviour)target, (IEnumerator)r);
			return r;
		}

		static object Invoke(object target, MethodInfo m, object[] args)
		{
			try
			{
				return m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message + "\n" + e.InnerException.StackTrace);
				return null;
			}
		}

		// Unity's SendMessageOptions.RequireReceiver: no receiver is an error.
		internal static void SendMessage(GameObject go, string name, object value)
		{
			bool found = false;
			if (!go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray())
			{
				if (!(c is MonoBehaviour) || c.destroyed) continue;
				MethodInfo m = value != null ? Find(c.GetType(), name, true) : null;
				object[] args = null;
				if (m != null)
				{
					try { args = new object[] { Arg(value, m.GetParameters()[0].ParameterType) }; }
					catch (Exception e) when (e is FormatException || e is ArgumentException || e is InvalidCastException)
					{
						Debug.LogError("SendMessage " + name + ": " + e.Message);
						continue;
					}
				}
				else m = Find(c.GetType(), name, false);
				if (m == null && value == null && (m = Find(c.GetType(), name, true)) != null)
					args = new object[] { m.GetParameters()[0].ParameterType.IsValueType ? Activator.CreateInstance(m.GetParameters()[0].ParameterType) : null };
				if (m == null) continue;
				found = true;
				object r = Invoke(c, m, args);
				if (r is IEnumerator) StartCoroutine((MonoBehaviour)c, (IEnumerator)r);
			}
			if (!found)
				Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		// a text argument (as the player types it) turned into the parameter's type
		static object Arg(object value, Type type)
		{
			if (!(value is string) || type == typeof(string) || type == typeof(object)) return value;
			if (type.IsEnum) return Enum.Parse(type, (string)value);
			return Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
		}

		// ---- coroutines and Invoke ----

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator routine;
			public double until;
			public bool endOfFrame;
			public int frame;
			public string name;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator e, string name = null)
		{
			if (e == null) return null;
			if (owner.destroyed || !owner.gameObject.activeInHierarchy)
			{
				Debug.LogWarning("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Routine r = new Routine();
			r.owner = owner;
			r.routine = e;
			r.name = name;
			routines.Add(r);
			Advance(r);
			return new Coroutine();
		}

		// StartCoroutine by method name with one argument; StopCoroutine by that name stops it.
		internal static Coroutine StartCoroutine(MonoBehaviour owner, string name, object arg)
		{
			MethodInfo m = Find(owner.GetType(), name, true);
			return m == null ? null : StartCoroutine(owner, (IEnumerator)Invoke(owner, m, new object[] { arg }), name);
		}

		internal static void StopCoroutine(MonoBehaviour owner, string name)
		{
			routines.RemoveAll(r => ReferenceEquals(r.owner, owner) && r.name == name);
		}

		// Runs the routine until it waits or is finished.
		static void Advance(Routine r)
		{
			r.frame = Time.frameCount;
			r.until = 0; r.endOfFrame = false;
			bool more;
			try { more = r.routine.MoveNext(); }
			catch (Exception e)
			{
				Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
				more = false;
			}
			if (!more) { routines.Remove(r); return; }
			object y = r.routine.Current;
			// Any other yielded value, including a Coroutine from a nested StartCoroutine, waits
			// one frame here, whereas Unity waits for the nested coroutine to finish.
			if (y is WaitForSeconds) r.until = Time.now + ((WaitForSeconds)y).seconds - 1e-6;
			else if (y is WaitForEndOfFrame) r.endOfFrame = true;
		}

		static void RunRoutines(bool endOfFrame)
		{
			foreach (Routine r in routines.ToArray())
			{
				if (!routines.Contains(r) || r.endOfFrame != endOfFrame) continue;
				if (!endOfFrame && r.frame == Time.frameCount) continue;
				if (r.until > Time.now) continue;
				Advance(r);
			}
		}

		class Invocation { public MonoBehaviour owner; public string method; public double due; }

		internal static void Invoke(MonoBehaviour owner, string method, float time)
		{
			Invocation i = new Invocation();
			i.owner = owner; i.method = method; i.due = Time.now + time - 1e-6;
			invokes.Add(i);
		}
		static void RunInvokes()
		{
			foreach (Invocation i in invokes.ToArray())
			{
				if (!invokes.Contains(i) || i.due > Time.now) continue;
				invokes.Remove(i);
				Call(i.owner, i.method);
			}
		}

		// ---- 2D triggers ----

		static void Triggers()
		{
			List<Collider2D> all = Components<Collider2D>();
			all.RemoveAll(c => !c.enabledRaw || !Live(c));
			HashSet<long> now = new HashSet<long>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider2D a = all[i], b = all[j];
					// Pairs are tested as circles here, with no Rigidbody2D and no layer collision
					// matrix consulted, whereas Unity only sends trigger messages when one of the
					// two objects has a Rigidbody2D and its layers may collide.
					if (ReferenceEquals(a.gameObject, b.gameObject) || (!a.isTrigger && !b.isTrigger) || !a.Overlaps(b)) continue;
					long key = Key(a, b);
					now.Add(key);
					if (contacts.Contains(key)) continue;
					contactPairs[key] = new Collider2D[] { a, b };
					TriggerMessage(a, b, "OnTriggerEnter2D");
				}
			foreach (long key in contacts)
				if (!now.Contains(key))
				{
					Collider2D[] p = contactPairs[key];
					contactPairs.Remove(key);
					TriggerMessage(p[0], p[1], "OnTriggerExit2D");
				}
			contacts = now;
		}

		static readonly System.Runtime.CompilerServices.ConditionalWeakTable<Collider2D, object> ids = new System.Runtime.CompilerServices.ConditionalWeakTable<Collider2D, object>();
		static long nextId;
		static long Id(Collider2D c) { return (long)ids.GetValue(c, k => ++nextId); }
		static long Key(Collider2D a, Collider2D b) { long x = Id(a), y = Id(b); return x < y ? (x << 32) | y : (y << 32) | x; }

		static void TriggerMessage(Collider2D a, Collider2D b, string name)
		{
			if (!a.gameObject.destroyed && a.gameObject.activeInHierarchy) Send(a.gameObject, name, b);
			if (!b.gameObject.destroyed && b.gameObject.activeInHierarchy) Send(b.gameObject, name, a);
		}
		static void Send(GameObject go, string name, Collider2D other)
		{
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour && c.awoken && !c.destroyed) Call(c, name, other, true);
		}

		// ---- Instantiate ----

		internal static Object Instantiate(Object original, bool placed, Vector3 position, Quaternion rotation)
		{
			if (ReferenceEquals(original, null)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original is Component ? ((Component)original).gameObject : (GameObject)original;
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceComparer.Instance);
			GameObject copy = null;
			Build(() =>
			{
				copy = CopyTree(source, map);
				foreach (KeyValuePair<object, object> p in new List<KeyValuePair<object, object>>(map))
					if (p.Key is Component && !(p.Key is Transform)) CopyFields(p.Key, p.Value, map, 0);
				copy.name = source.name + "(Clone)";
				if (placed) { copy.transform.position = position; copy.transform.localRotation = rotation; }
				else copy.transform.position = source.transform.position;
			});
			return (Object)map[original];
		}

		static GameObject CopyTree(GameObject src, Dictionary<object, object> map)
		{
			GameObject go = new GameObject(src.name);
			map[src] = go;
			go.tag = src.tag; go.layer = src.layer; go._active = src._active;
			if (src.transform is RectTransform)
			{
				AddComponent(go, typeof(RectTransform));
				CopyFields(src.transform, go.transform, map, 0);
			}
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			go.transform.localScale = src.transform.localScale;
			map[src.transform] = go.transform;
			foreach (Component c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType());
				n.gameObject = go;
				go.components.Add(n);
				if (c is Behaviour) ((Behaviour)n).enabledRaw = ((Behaviour)c).enabledRaw;
				map[c] = n;
			}
			if (!go.asset && !pending.Contains(go)) pending.Add(go);
			foreach (Transform t in src.transform.children)
			{
				if (t.destroyed) continue;
				GameObject child = CopyTree(t.gameObject, map);
				child.transform._parent = go.transform;
				go.transform.children.Add(child.transform);
			}
			return go;
		}

		static bool Serialized(FieldInfo f)
		{
			if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false)) return false;
			if (f.FieldType == typeof(Transform) && f.Name == "transform") return false;
			// A non-public field declared in this assembly is copied even without SerializeField,
			// whereas Unity copies only public or SerializeField fields, so Unity resets such
			// private state on a clone.
			return f.IsPublic || f.DeclaringType.Assembly == typeof(Host).Assembly;
		}

		static void CopyFields(object src, object dst, Dictionary<object, object> map, int depth)
		{
			for (Type t = src.GetType(); t != null && t != typeof(Component) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(Flags))
				{
					if (!Serialized(f)) continue;
					object v = f.GetValue(src);
					bool ok;
					object n = CopyValue(v, f.FieldType, map, depth, out ok);
					if (ok) f.SetValue(dst, n);
				}
		}

		static object CopyValue(object v, Type type, Dictionary<object, object> map, int depth, out bool ok)
		{
			ok = true;
			// A null value is copied as null here, whereas Unity's serializer turns a null string
			// into "" and a null Serializable class field into a new instance.
			if (v == null) return null;
			if (type.IsValueType || v is string) return v;
			if (v is Object)
			{
				object m;
				return map.TryGetValue(v, out m) ? m : v;
			}
			// Unity does not serialize plain C# delegate fields, so a clone there starts with
			// null, whereas here the listeners are carried over.
			if (v is Delegate)
			{
				// listeners set on a prefab's events: retarget those of copied components (Unity's persistent listeners)
				Delegate d = (Delegate)v;
				Delegate result = null;
				foreach (Delegate part in d.GetInvocationList())
				{
					object m;
					Delegate p = part.Target != null && map.TryGetValue(part.Target, out m)
						? Delegate.CreateDelegate(part.GetType(), m, part.Method) : part;
					result = Delegate.Combine(result, p);
				}
				return result;
			}
			// Nesting deeper than seven levels leaves the field at the new object's default here,
			// whereas Unity's serializer limit is ten levels.
			if (depth > 6) { ok = false; return null; }
			if (v is Array)
			{
				Array a = (Array)v;
				if (a.Rank != 1) { ok = false; return null; }
				Array n = Array.CreateInstance(type.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) n.SetValue(CopyValue(a.GetValue(i), type.GetElementType(), map, depth + 1, out ok), i);
				ok = true;
				return n;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList l = (IList)v, n = (IList)Activator.CreateInstance(type);
				Type et = type.GetGenericArguments()[0];
				foreach (object e in l) n.Add(CopyValue(e, et, map, depth + 1, out ok));
				ok = true;
				return n;
			}
			if (type.IsDefined(typeof(SerializableAttribute), false) && type.GetConstructor(Type.EmptyTypes) != null
				&& (type.Namespace == null || !type.Namespace.StartsWith("System")))
			{
				object n = Activator.CreateInstance(type);
				CopyFields(v, n, map, depth + 1);
				return n;
			}
			ok = false;
			return null;
		}

		class ReferenceComparer : IEqualityComparer<object>
		{
			public static readonly ReferenceComparer Instance = new ReferenceComparer();
			public new bool Equals(object a, object b) { return ReferenceEquals(a, b); }
			public int GetHashCode(object o) { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(o); }
		}
	}

	public class Coroutine { }
	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public class WaitForEndOfFrame { }
}
