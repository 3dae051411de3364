// Stand-in for Unity's engine (not Unity's code): the one scene of the process, with the lifecycle of its
// behaviours, coroutines, Invoke, physics contacts, end-of-frame destroys, and the placeholders that stand
// for scene objects and assets the repository does not hold.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	internal static class World
	{
		// how many blank placeholders fill an array field of a new behaviour
		const int ArrayPlaceholders = 64;
		const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		static readonly HashSet<GameObject> scene = new HashSet<GameObject>();
		static readonly Dictionary<string, List<GameObject>> byName = new Dictionary<string, List<GameObject>>();
		static readonly Dictionary<Type, List<Component>> byType = new Dictionary<Type, List<Component>>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Collider> colliders = new List<Collider>();
		static readonly List<Rigidbody> bodies = new List<Rigidbody>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<float, Action>> invokes = new List<KeyValuePair<float, Action>>();
		static readonly List<KeyValuePair<float, Object>> destroys = new List<KeyValuePair<float, Object>>();
		static Dictionary<long, bool> contacts = new Dictionary<long, bool>();
		static readonly Dictionary<long, KeyValuePair<Collider, Collider>> contactPairs = new Dictionary<long, KeyValuePair<Collider, Collider>>();
		static readonly List<Joint> joints = new List<Joint>();
		static float fixedTimeLeft;
		static int nextColliderId;
		// the scene's root object and behaviour (see AddBlank), opened again at the end of the frame on LoadLevel
		static string rootName;
		static Type rootType;
		internal static bool reloadScene;

		// ---- scene membership ----

		internal static void AddHierarchy(GameObject root)
		{
			List<GameObject> all = new List<GameObject>();
			Collect(root, all);
			foreach (GameObject go in all)
			{
				scene.Add(go);
				Index(go.name, go);
				foreach (Component c in go.components)
					Register(c);
			}
			foreach (GameObject go in all)
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour)
						Wake((MonoBehaviour)c);
		}

		static void Collect(GameObject go, List<GameObject> all)
		{
			all.Add(go);
			foreach (Transform child in go.transform.children)
				Collect(child.gameObjectValue, all);
		}

		static void Index(string name, GameObject go)
		{
			List<GameObject> list;
			if (!byName.TryGetValue(name, out list))
				byName[name] = list = new List<GameObject>();
			list.Add(go);
		}

		internal static void Rename(GameObject go, string oldName, string newName)
		{
			if (!scene.Contains(go))
				return;
			List<GameObject> list;
			if (byName.TryGetValue(oldName, out list))
				list.Remove(go);
			Index(newName ?? "", go);
		}

		static void Register(Component c)
		{
			List<Component> list;
			Type t = c.GetType();
			if (!byType.TryGetValue(t, out list))
				byType[t] = list = new List<Component>();
			list.Add(c);
			if (c is Collider)
			{
				((Collider)c).id = ++nextColliderId;
				colliders.Add((Collider)c);
			}
			else if (c is Rigidbody)
				bodies.Add((Rigidbody)c);
			else if (c is Joint)
				joints.Add((Joint)c);
			else if (c is MonoBehaviour)
			{
				behaviours.Add((MonoBehaviour)c);
				FillFields((MonoBehaviour)c);
			}
		}

		static void Unregister(Component c)
		{
			List<Component> list;
			if (byType.TryGetValue(c.GetType(), out list))
				list.Remove(c);
			if (c is Collider)
				colliders.Remove((Collider)c);
			else if (c is Rigidbody)
				bodies.Remove((Rigidbody)c);
			else if (c is Joint)
				joints.Remove((Joint)c);
			else if (c is MonoBehaviour)
				behaviours.Remove((MonoBehaviour)c);
		}

		internal static Component Add(GameObject go, Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObjectValue = go;
			go.components.Add(c);
			if (scene.Contains(go))
			{
				Register(c);
				if (c is MonoBehaviour)
					Wake((MonoBehaviour)c);
			}
			return c;
		}

		// A component asked of a placeholder, added blank as the scene or prefab would have held it: a collider
		// on an object whose behaviours take trigger messages, and no collision messages, is a trigger. A
		// behaviour the scene held from the start (or a prefab copy made before this frame) has run its Start
		// too. The first behaviour asked of a root is the scene's root behaviour, which opens the scene again
		// on Application.LoadLevel.
		internal static Component AddBlank(GameObject go, Type type)
		{
			if (rootType == null && typeof(MonoBehaviour).IsAssignableFrom(type) && go.transform.parentValue == null)
			{
				rootName = go.name;
				rootType = type;
			}
			Component c = Add(go, Concrete(type));
			MonoBehaviour held = c as MonoBehaviour;
			if (held != null && !held.started && Running(held) && HeldBefore(go))
			{
				held.started = true;
				Send(held, "Start");
			}
			Collider collider = c as Collider;
			if (collider != null)
			{
				bool triggers = false, collisions = false;
				foreach (Component b in go.components)
				{
					if (!(b is MonoBehaviour))
						continue;
					foreach (MethodInfo m in b.GetType().GetMethods(AnyInstance))
					{
						triggers |= m.Name.StartsWith("OnTrigger", StringComparison.Ordinal);
						collisions |= m.Name.StartsWith("OnCollision", StringComparison.Ordinal);
					}
				}
				collider.isTrigger = triggers && !collisions;
			}
			return c;
		}

		static bool HeldBefore(GameObject go)
		{
			for (Transform t = go.transform; t != null; t = t.parentValue)
				if (t.gameObjectValue.prefabInstance)
					return t.gameObjectValue.madeInFrame < Time.frameCount;
			return true;
		}

		// a concrete type for a component asked of a placeholder by its base type
		internal static Type Concrete(Type type)
		{
			if (type == typeof(Collider))
				return typeof(BoxCollider);
			if (!type.IsAbstract)
				return type;
			Type mesh = type.Assembly.GetType(type.Namespace + ".Mesh" + type.Name);
			if (mesh != null && type.IsAssignableFrom(mesh) && !mesh.IsAbstract)
				return mesh;
			List<Type> found = new List<Type>();
			foreach (Type t in type.Assembly.GetTypes())
				if (type.IsAssignableFrom(t) && !t.IsAbstract && t.IsPublic)
					found.Add(t);
			found.Sort((a, b) => string.CompareOrdinal(a.FullName, b.FullName));
			return found[0];
		}

		internal static Object NewAsset(Type type, string name)
		{
			Object asset;
			try
			{
				asset = (Object)Activator.CreateInstance(type, true);
			}
			catch (MissingMethodException)
			{
				asset = (Object)RuntimeHelpers.GetUninitializedObject(type);
			}
			asset.name = name;
			return asset;
		}

		// ---- finding and placeholders ----

		// "/A/B" from the top, "A/B" anywhere, "A" any object of that name; made as a placeholder when absent,
		// unless the host asks for none. Only an active object is found, as in Unity, unless the host asks for
		// inactive ones too. The host may end a path in "#N": the N-th object at that path, none made.
		internal static GameObject Find(string path, bool includeInactive = false, bool make = true)
		{
			int n;
			int hash = path.LastIndexOf('#');
			if (hash > 0 && int.TryParse(path.Substring(hash + 1), out n))
			{
				List<GameObject> all = FindAll(path.Substring(0, hash));
				GameObject nth = n >= 1 && n <= all.Count ? all[n - 1] : null;
				return nth != null && (includeInactive || nth.activeInHierarchy) ? nth : null;
			}
			GameObject best = null;
			foreach (GameObject go in FindAll(path))
			{
				if (go.activeInHierarchy)
					return go;
				if (best == null)
					best = go;
			}
			if (best != null)
				return includeInactive ? best : null;
			if (!make)
				return null;
			string[] parts = path.Trim('/').Split('/');
			Transform t = null;
			foreach (string part in parts)
				t = t == null ? FindRoot(part) : t.Find(part);
			return includeInactive || t.gameObjectValue.activeInHierarchy ? t.gameObjectValue : null;
		}

		// every object at that path, shown or not, in the scene's order
		internal static List<GameObject> FindAll(string path)
		{
			bool fromTop = path.StartsWith("/");
			string[] parts = path.Trim('/').Split('/');
			List<GameObject> list, found = new List<GameObject>();
			if (byName.TryGetValue(parts[parts.Length - 1], out list))
				foreach (GameObject go in list)
					if (!go.destroyed && Matches(go.transform, parts, fromTop))
						found.Add(go);
			return found;
		}

		static bool Matches(Transform t, string[] parts, bool fromTop)
		{
			for (int i = parts.Length - 1; i >= 0; i--)
			{
				if (t == null || t.gameObjectValue.name != parts[i])
					return false;
				t = t.parentValue;
			}
			return !fromTop || t == null;
		}

		static Transform FindRoot(string name)
		{
			List<GameObject> list;
			if (byName.TryGetValue(name, out list))
				foreach (GameObject go in list)
					if (!go.destroyed && go.transform.parentValue == null)
						return go.transform;
			return Placeholder(name, null);
		}

		internal static Transform Placeholder(string name, Transform parent)
		{
			GameObject go = new GameObject(name, false);
			go.placeholder = true;
			if (parent != null)
			{
				go.layer = parent.gameObjectValue.layer;
				go.transform.SetParentRaw(parent);
				go.transform.localPosition = Vector3.zero;
			}
			if (parent == null || scene.Contains(parent.gameObjectValue))
			{
				Places.Put(go.transform);
				AddHierarchy(go);
			}
			else
				go.asset = parent.gameObjectValue.asset;
			return go.transform;
		}

		internal static GameObject[] FindWithTag(string tag)
		{
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject go in scene)
				if (go.tag == tag && !go.destroyed && go.activeInHierarchy)
					found.Add(go);
			return found.ToArray();
		}

		// Serialized fields (public or [SerializeField]) still null after construction, as a scene would have
		// filled them: engine objects, arrays, lists and strings. Plain data arrays get default values.
		static readonly Dictionary<Type, List<FieldInfo>> serializedFields = new Dictionary<Type, List<FieldInfo>>();

		static List<FieldInfo> SerializedFields(Type type)
		{
			List<FieldInfo> fields;
			if (serializedFields.TryGetValue(type, out fields))
				return fields;
			fields = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(AnyInstance))
				{
					if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false))
						continue;
					if (f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsInitOnly)
						continue;
					Type ft = f.FieldType;
					if (typeof(Object).IsAssignableFrom(ft) || ft == typeof(string) || ft.IsArray && ft.GetArrayRank() == 1
						|| ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>))
						fields.Add(f);
				}
			}
			serializedFields[type] = fields;
			return fields;
		}

		static void FillFields(MonoBehaviour b)
		{
			foreach (FieldInfo f in SerializedFields(b.GetType()))
			{
				if (f.GetValue(b) != null)
					continue;
				if (f.FieldType == typeof(string))
					f.SetValue(b, "");
				else if (f.FieldType.IsGenericType)
					f.SetValue(b, Activator.CreateInstance(f.FieldType));
				else if (f.FieldType.IsArray)
				{
					Type et = f.FieldType.GetElementType();
					Array array = Array.CreateInstance(et, ArrayPlaceholders);
					for (int i = 0; i < array.Length; i++)
					{
						if (typeof(Object).IsAssignableFrom(et))
							array.SetValue(Blank(et, f.Name + i), i);
						else if (et == typeof(string))
							array.SetValue("", i);
					}
					f.SetValue(b, array);
				}
				else if (f.FieldType == typeof(GameObject) || typeof(Component).IsAssignableFrom(f.FieldType))
				{
					// A prefab holds no scene objects, and the game finds the parts of its prefabs itself.
					if (!b.gameObject.prefabInstance)
						f.SetValue(b, typeof(Component).IsAssignableFrom(f.FieldType) ? InScene(f.FieldType, f.Name) : Blank(f.FieldType, f.Name));
				}
				else
					f.SetValue(b, Blank(f.FieldType, f.Name));
			}
		}

		static Object Blank(Type type, string name)
		{
			if (type == typeof(GameObject) || type == typeof(Object))
				return Placeholder(name, null).gameObjectValue;
			if (typeof(Component).IsAssignableFrom(type))
				return Placeholder(name, null).gameObjectValue.GetComponent(type);
			return NewAsset(type, name);
		}

		static readonly Dictionary<Type, Component> lastFound = new Dictionary<Type, Component>();
		// the placeholders made for serialized fields: each field has its own
		static readonly HashSet<Component> fieldBlanks = new HashSet<Component>();

		/// <summary>
		/// A component field gets the first live component of a fitting type found in the type
		/// index, and that answer is kept per field type, so every behaviour's field of that type
		/// points at the same object; in Unity each field holds whatever the scene saved for it.
		/// </summary>
		static Component InScene(Type type, string name)
		{
			Component c;
			if (lastFound.TryGetValue(type, out c) && c)
				return c;
			foreach (KeyValuePair<Type, List<Component>> pair in byType)
			{
				if (!type.IsAssignableFrom(pair.Key))
					continue;
				foreach (Component candidate in pair.Value)
				{
					if (candidate && !fieldBlanks.Contains(candidate))
					{
						lastFound[type] = candidate;
						return candidate;
					}
				}
			}
			Component blank = (Component)Blank(type, name);
			fieldBlanks.Add(blank);
			return blank;
		}

		// ---- lifecycle ----

		static readonly Dictionary<Type, Dictionary<string, MethodInfo>> methods = new Dictionary<Type, Dictionary<string, MethodInfo>>();

		// The most derived method of that name, private or public; with one parameter when arity is 1.
		static MethodInfo Method(Type type, string name, int arity)
		{
			Dictionary<string, MethodInfo> cache;
			if (!methods.TryGetValue(type, out cache))
				methods[type] = cache = new Dictionary<string, MethodInfo>();
			string key = name + "/" + arity;
			MethodInfo found;
			if (cache.TryGetValue(key, out found))
				return found;
			for (Type t = type; t != null && found == null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(AnyInstance))
					if (m.Name == name && (arity < 0 || m.GetParameters().Length == arity))
					{
						found = m;
						break;
					}
			cache[key] = found;
			return found;
		}

		static void Send(MonoBehaviour b, string name)
		{
			MethodInfo m = Method(b.GetType(), name, 0);
			if (m != null)
				Run(b, m, null);
		}

		static void Run(MonoBehaviour b, MethodInfo m, object[] args)
		{
			try
			{
				object result = m.Invoke(b, args);
				if (result is IEnumerator)
					StartCoroutine(b, (IEnumerator)result);
			}
			catch (TargetInvocationException e)
			{
				LogException(e.InnerException ?? e);
			}
		}

		internal static void LogException(Exception e)
		{
			string frame = "";
			if (e.StackTrace != null)
				frame = e.StackTrace.Split('\n')[0].Trim();
			// Only the exception's type, message and first stack line are logged, and as an error;
			// Unity logs an uncaught exception with its whole stack trace and as an exception
			// entry, not an error.
			Debug.LogError(e.GetType().Name + ": " + e.Message + " " + frame);
		}

		// Calls a method by name with one argument (or none), for StartCoroutine(string, object).
		internal static object Call(MonoBehaviour b, string name, object value)
		{
			MethodInfo m = Method(b.GetType(), name, 1) ?? Method(b.GetType(), name, 0);
			if (m == null)
				throw new MissingMethodException(b.GetType().Name, name);
			try
			{
				return m.Invoke(b, m.GetParameters().Length == 1 ? new object[] { value } : null);
			}
			catch (TargetInvocationException e)
			{
				throw e.InnerException ?? e;
			}
		}

		static bool Running(MonoBehaviour b)
		{
			return !b.destroyed && b.enabled && b.gameObjectValue.activeInHierarchy;
		}

		// Awake once the object is active, then OnEnable if enabled
		static void Wake(MonoBehaviour b)
		{
			if (b.destroyed || !b.gameObjectValue.activeInHierarchy)
				return;
			if (!b.awoken)
			{
				b.awoken = true;
				Send(b, "Awake");
			}
			if (b.enabled && !b.onEnableCalled && !b.destroyed)
			{
				b.onEnableCalled = true;
				Send(b, "OnEnable");
			}
		}

		static void Sleep(MonoBehaviour b)
		{
			if (b.onEnableCalled)
			{
				b.onEnableCalled = false;
				Send(b, "OnDisable");
			}
		}

		internal static void EnabledChanged(Behaviour b)
		{
			MonoBehaviour mb = b as MonoBehaviour;
			if (mb == null || !scene.Contains(mb.gameObjectValue))
				return;
			if (mb.enabled)
				Wake(mb);
			else
				Sleep(mb);
		}

		internal static void ActiveChanged(GameObject go, bool nowActive)
		{
			if (!scene.Contains(go))
				return;
			List<GameObject> all = new List<GameObject>();
			Collect(go, all);
			foreach (GameObject o in all)
			{
				foreach (Component c in o.components.ToArray())
				{
					MonoBehaviour b = c as MonoBehaviour;
					if (b == null)
						continue;
					if (nowActive)
						Wake(b);
					else
					{
						Sleep(b);
						StopCoroutines(b, null);
					}
				}
			}
		}

		// ---- coroutines and Invoke ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine(owner, routine);
			coroutines.Add(c);
			Step(c);
			return c;
		}

		internal static void StopCoroutines(MonoBehaviour owner, IEnumerator routine)
		{
			foreach (Coroutine c in coroutines)
				if (c.owner == owner && (routine == null || c.routine == routine))
					c.done = true;
		}

		// runs the routine to its next yield and notes what it waits on
		static void Step(Coroutine c)
		{
			c.lastStepFrame = Time.frameCount;
			c.atEndOfFrame = false;
			c.waitingOn = null;
			c.resumeTime = 0f;
			try
			{
				if (!c.routine.MoveNext())
				{
					c.done = true;
					return;
				}
			}
			catch (Exception e)
			{
				c.done = true;
				LogException(e);
				return;
			}
			object y = c.routine.Current;
			if (y is WaitForSeconds)
				c.resumeTime = Time.time + ((WaitForSeconds)y).seconds;
			else if (y is WaitForEndOfFrame)
				c.atEndOfFrame = true;
			else if (y is IEnumerator)
				c.waitingOn = StartCoroutine(c.owner, (IEnumerator)y);
			else if (y != null)
				c.waitingOn = y;
		}

		static bool Ready(Coroutine c, bool endOfFrame)
		{
			if (c.done || c.atEndOfFrame != endOfFrame || !endOfFrame && c.lastStepFrame == Time.frameCount)
				return false;
			if (Time.time < c.resumeTime)
				return false;
			object w = c.waitingOn;
			if (w == null)
				return true;
			if (w is Coroutine)
				return ((Coroutine)w).done;
			if (w is IYieldWait)
				return !((IYieldWait)w).keepWaiting;
			PropertyInfo isDone = w.GetType().GetProperty("isDone", BindingFlags.Instance | BindingFlags.Public);
			if (isDone != null && isDone.PropertyType == typeof(bool))
				return (bool)isDone.GetValue(w, null);
			return true;
		}

		/// <summary>
		/// Only the two passes in Frame run coroutines, and both run outside the physics steps, so
		/// no routine resumes right after a physics step as Unity's WaitForFixedUpdate does.
		/// </summary>
		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine c in coroutines.ToArray())
				if (Ready(c, endOfFrame) && !c.owner.destroyed)
					Step(c);
			coroutines.RemoveAll(c => c.done || c.owner.destroyed);
		}

		internal static void Invoke(MonoBehaviour b, string name, float time)
		{
			MethodInfo m = Method(b.GetType(), name, 0);
			if (m == null)
			{
				Debug.LogError("Trying to Invoke method: " + b.GetType().Name + "." + name + " couldn't be called.");
				return;
			}
			invokes.Add(new KeyValuePair<float, Action>(Time.time + time, () =>
			{
				if (!b.destroyed)
					Run(b, m, null);
			}));
		}

		static void RunInvokes()
		{
			List<KeyValuePair<float, Action>> due = invokes.FindAll(i => i.Key <= Time.time);
			invokes.RemoveAll(i => i.Key <= Time.time);
			foreach (KeyValuePair<float, Action> i in due)
				i.Value();
		}

		// ---- destroy ----

		internal static void DestroyLater(Object obj, float delay)
		{
			destroys.Add(new KeyValuePair<float, Object>(Time.time + delay, obj));
		}

		static void RunDestroys()
		{
			List<KeyValuePair<float, Object>> due = destroys.FindAll(d => d.Key <= Time.time);
			destroys.RemoveAll(d => d.Key <= Time.time);
			foreach (KeyValuePair<float, Object> d in due)
				DestroyNow(d.Value);
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed)
				return;
			GameObject go = obj as GameObject;
			// A Transform passed here is neither destroyed nor reported, whereas Unity refuses to
			// destroy a Transform and logs an error.
			Component comp = obj as Component;
			if (go != null)
			{
				List<GameObject> all = new List<GameObject>();
				Collect(go, all);
				foreach (GameObject o in all)
					foreach (Component c in o.components.ToArray())
						if (c is MonoBehaviour)
							End((MonoBehaviour)c);
				go.transform.SetParentRaw(null);
				foreach (GameObject o in all)
				{
					foreach (Component c in o.components)
					{
						Unregister(c);
						c.destroyed = true;
					}
					List<GameObject> list;
					if (byName.TryGetValue(o.name, out list))
						list.Remove(o);
					scene.Remove(o);
					o.destroyed = true;
				}
			}
			else if (comp != null && !(comp is Transform))
			{
				if (comp is MonoBehaviour)
					End((MonoBehaviour)comp);
				comp.gameObjectValue.components.Remove(comp);
				Unregister(comp);
				comp.destroyed = true;
			}
			else if (comp == null)
				obj.destroyed = true;
		}

		static void End(MonoBehaviour b)
		{
			Sleep(b);
			StopCoroutines(b, null);
			if (b.awoken)
				Send(b, "OnDestroy");
		}

		// ---- the frame ----

		internal static void Frame()
		{
			Time.frameCount++;
			Time.timeValue += Time.deltaTime;
			Time.realTimeValue += Time.FrameSeconds;
			StartNew();
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (b.started && Running(b))
					Send(b, "Update");
			RunInvokes();
			RunCoroutines(false);
			// OnAnimatorIK goes each frame to every running behaviour on an object with an enabled
			// Animator, while Unity calls it only for layers whose IK pass is switched on.
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (b.started && Running(b) && Animated(b.gameObjectValue))
					AnimatorIK(b);
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (b.started && Running(b))
					Send(b, "LateUpdate");
			StartNew(); // as in Unity, a behaviour made this frame starts before its first physics step
			// The physics steps run after Update and LateUpdate here, while Unity runs FixedUpdate
			// and its physics before Update; the carried time is not capped the way Unity's
			// maximumDeltaTime caps it, so a long frame runs as many steps as fit.
			fixedTimeLeft += Time.deltaTime;
			while (fixedTimeLeft >= Time.fixedDeltaTime && Time.fixedDeltaTime > 0f)
			{
				fixedTimeLeft -= Time.fixedDeltaTime;
				Time.inFixedStep = true;
				foreach (MonoBehaviour b in behaviours.ToArray())
					if (b.started && Running(b))
						Send(b, "FixedUpdate");
				Time.inFixedStep = false;
				foreach (Rigidbody r in bodies.ToArray())
					r.Step(Time.fixedDeltaTime);
			}
			foreach (Joint j in joints.ToArray())
				j.Follow();
			// Contacts are checked once a frame, after all steps, on world axis-aligned bounds, so
			// Stay comes once per frame instead of once per physics step as in Unity, and a
			// rotated box, sphere or capsule touches sooner than its true shape would.
			Contacts();
			RunCoroutines(true);
			RunDestroys();
			if (reloadScene)
				ReloadScene();
		}

		static void StartNew()
		{
			foreach (MonoBehaviour b in behaviours.ToArray())
			{
				if (!b.started && Running(b))
				{
					b.started = true;
					Send(b, "Start");
				}
			}
		}

		static bool Animated(GameObject go)
		{
			foreach (Component c in go.components)
				if (c is Animator && ((Animator)c).enabled && !c.destroyed)
					return true;
			return false;
		}

		// the animation pass's IK callback, with the layer index where the behaviour declares it
		static void AnimatorIK(MonoBehaviour b)
		{
			MethodInfo m = Method(b.GetType(), "OnAnimatorIK", 1);
			if (m != null)
				Run(b, m, new object[] { 0 });
			else
				Send(b, "OnAnimatorIK");
		}

		// Application.LoadLevel: the scene's objects are gone and the main scene opens again as the host opened
		// it; statics keep their values.
		static void ReloadScene()
		{
			reloadScene = false;
			// Every root object is destroyed, with no exception for objects that Unity's
			// DontDestroyOnLoad would keep.
			foreach (GameObject go in new List<GameObject>(scene))
				if (go.transform.parentValue == null)
					DestroyNow(go);
			contacts.Clear();
			contactPairs.Clear();
			Find("/" + rootName).GetComponent(rootType);
		}

		// ---- contacts between colliders ----

		// a collider moves with a rigidbody on it or above it, or is a character controller
		static Rigidbody Body(Collider c)
		{
			for (Transform t = c.transform; t != null; t = t.parentValue)
				foreach (Component comp in t.gameObjectValue.components)
					if (comp is Rigidbody && !comp.destroyed)
						return (Rigidbody)comp;
			return null;
		}

		class Entry
		{
			public Collider collider;
			public Vector3 min;
			public Vector3 max;
			public bool moves;
			public bool body;
			public Rigidbody rigidbody;
			public bool listens;
		}

		static bool Listens(GameObject go)
		{
			foreach (Component c in go.components)
				if (c is MonoBehaviour)
					return true;
			return false;
		}

		static void Contacts()
		{
			List<Entry> live = new List<Entry>();
			foreach (Collider c in colliders)
			{
				if (!c.Live)
					continue;
				Vector3 center, half;
				c.GetBounds(out center, out half);
				Entry e = new Entry();
				e.collider = c;
				e.min = center - half;
				e.max = center + half;
				e.rigidbody = Body(c);
				e.body = e.rigidbody != null;
				e.moves = e.body || c is CharacterController;
				e.listens = Listens(c.gameObjectValue);
				live.Add(e);
			}
			live.Sort((a, b) => a.min.x.CompareTo(b.min.x));
			Dictionary<long, bool> now = new Dictionary<long, bool>();
			for (int i = 0; i < live.Count; i++)
			{
				Entry a = live[i];
				for (int j = i + 1; j < live.Count && live[j].min.x <= a.max.x; j++)
				{
					Entry b = live[j];
					if (!a.moves && !b.moves || !a.listens && !b.listens)
						continue;
					if (a.min.y > b.max.y || b.min.y > a.max.y || a.min.z > b.max.z || b.min.z > a.max.z)
						continue;
					if (a.collider.gameObjectValue == b.collider.gameObjectValue || a.body && a.rigidbody == b.rigidbody)
						continue;
					bool trigger = a.collider.isTrigger || b.collider.isTrigger;
					// Collision messages here need a rigidbody on either side, kinematic or not;
					// Unity sends them only when at least one side has a non-kinematic rigidbody.
					if (!trigger && !a.body && !b.body)
						continue;
					Collider first = a.collider.id < b.collider.id ? a.collider : b.collider;
					Collider second = first == a.collider ? b.collider : a.collider;
					long key = ((long)first.id << 32) | (uint)second.id;
					now[key] = trigger;
					contactPairs[key] = new KeyValuePair<Collider, Collider>(first, second);
				}
			}
			foreach (KeyValuePair<long, bool> pair in now)
			{
				KeyValuePair<Collider, Collider> p = contactPairs[pair.Key];
				string what = pair.Value ? "OnTrigger" : "OnCollision";
				Notify(p.Key, p.Value, what + (contacts.ContainsKey(pair.Key) ? "Stay" : "Enter"));
			}
			foreach (KeyValuePair<long, bool> pair in contacts)
			{
				if (now.ContainsKey(pair.Key))
					continue;
				KeyValuePair<Collider, Collider> p = contactPairs[pair.Key];
				contactPairs.Remove(pair.Key);
				if (!p.Key.destroyed && !p.Value.destroyed)
					Notify(p.Key, p.Value, (pair.Value ? "OnTrigger" : "OnCollision") + "Exit");
			}
			contacts = now;
		}

		static void Notify(Collider a, Collider b, string message)
		{
			Deliver(a.gameObjectValue, b, message);
			Deliver(b.gameObjectValue, a, message);
		}

		// to every started behaviour of the object, with the argument its method declares (Collider or Collision)
		static void Deliver(GameObject go, Collider other, string message)
		{
			if (go.destroyed || !go.activeInHierarchy)
				return;
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b == null || b.destroyed || !b.started)
					continue;
				MethodInfo m = Method(b.GetType(), message, -1);
				if (m == null)
					continue;
				ParameterInfo[] ps = m.GetParameters();
				object[] args = null;
				if (ps.Length == 1)
					args = new object[] { ps[0].ParameterType == typeof(Collision) ? (object)new Collision(other) : other };
				Run(b, m, args);
			}
		}

		// ---- reset ----

		internal static void Reset()
		{
			foreach (GameObject go in new List<GameObject>(scene))
				foreach (Component c in go.components)
					c.destroyed = true;
			foreach (GameObject go in scene)
				go.destroyed = true;
			scene.Clear();
			byName.Clear();
			byType.Clear();
			behaviours.Clear();
			colliders.Clear();
			bodies.Clear();
			coroutines.Clear();
			invokes.Clear();
			destroys.Clear();
			contacts.Clear();
			contactPairs.Clear();
			lastFound.Clear();
			fieldBlanks.Clear();
			joints.Clear();
			rootType = null;
			reloadScene = false;
			fixedTimeLeft = 0f;
			Time.Reset();
			Random.Reset();
			Input.Reset();
			Resources.Reset();
		}
	}
}
