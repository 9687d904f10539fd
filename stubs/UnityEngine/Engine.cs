// Stand-in for the Unity engine's player loop: scenes, frames, messages, coroutines, destruction and taps.
// Engine is the stand-in's own control surface, used by the player and the tests; the scripts never call it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> roots = new List<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		static List<KeyValuePair<Object, float>> toDestroy = new List<KeyValuePair<Object, float>>();
		internal static bool building;
		static int pendingScene = -1;
		static GameObject pressed, hovered;

		// Builds scene i from the game's scene code (src/Scenes); set by whoever starts the engine.
		public static Action<int> SceneBuilder;
		// Where everything a person would see or hear is printed.
		public static Action<string> Output = Console.WriteLine;
		public static bool Quitting { get; internal set; }

		public static void Print(string line) { Output(line); }

		public static void Boot(int scene = 0)
		{
			Reset();
			Build(scene);
		}

		static void Reset()
		{
			roots.Clear();
			coroutines.Clear();
			toDestroy.Clear();
			pendingScene = -1;
			pressed = hovered = null;
			Quitting = false;
			Time.Reset();
			Input.Reset();
			Camera.mainCamera = null;
			Social.SignOut();
		}

		// Objects made while this runs form a prefab: outside the scene, never found nor updated.
		public static GameObject Prefab(Func<GameObject> make)
		{
			bool was = building;
			building = true;
			GameObject go = make();
			building = was;
			go.transform.parent = null;
			roots.Remove(go);
			go.asset = true;
			return go;
		}

		internal static void LoadScene(int index) { pendingScene = index; }

		static void Build(int index)
		{
			building = true;
			List<GameObject> before = roots.ToList();
			try { SceneBuilder?.Invoke(index); }
			finally { building = false; }
			foreach (GameObject go in roots.Except(before).ToList())
				if (go.activeInHierarchy) Awaken(go);
		}

		internal static void Awaken(GameObject go)
		{
			foreach (Component c in go.components.ToArray()) Awaken(c);
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.active) Awaken(child.gameObject);
		}

		internal static void Awaken(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null || mb.awoken || mb.destroyed || c.gameObject.isAsset) return;
			mb.awoken = true;
			Send(mb, "Awake");
		}

		internal static void Send(GameObject go, string method)
		{
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour && !c.destroyed) Send((MonoBehaviour)c, method);
		}

		static readonly Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo>();
		internal static void Send(MonoBehaviour mb, string method)
		{
			Tuple<Type, string> key = Tuple.Create(mb.GetType(), method);
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
			{
				for (Type t = mb.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				methods[key] = m;
			}
			if (m == null) return;
			try
			{
				object r = m.Invoke(mb, null);
				if (r is IEnumerator) StartCoroutine(mb, (IEnumerator)r);
			}
			catch (TargetInvocationException e) { Report(e.InnerException); }
		}

		internal static void Report(Exception e)
		{
			if (e is System.Threading.ThreadAbortException) return;
			Print("[exception] " + e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}

		// Instantiate: a deep copy of the object with its children; references inside the copied tree point at the copies.
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject src = original is Component ? ((Component)original).gameObject : (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(new RefEq());
			GameObject copy = CopyTree(src, map, null);
			foreach (KeyValuePair<Object, Object> pair in map.ToList())
				if (pair.Key is Component) CopyFields((Component)pair.Key, (Component)pair.Value, map);
			copy.name = src.name + "(Clone)";
			copy.active = src.active;
			copy.transform.parentT = null;
			roots.Add(copy);
			if (position.HasValue) copy.transform.localPosition = position.Value;
			if (rotation.HasValue) copy.transform.localRotation = rotation.Value;
			if (!building && copy.activeInHierarchy) Awaken(copy);
			return map[original];
		}

		static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map, Transform parent)
		{
			GameObject go = new GameObject(src.name, true);
			go.active = src.active;
			map[src] = go;
			foreach (Component c in src.components)
			{
				if (c.destroyed) continue;
				Component n = c is MonoBehaviour ? (Component)Activator.CreateInstance(c.GetType()) : (Component)c.ShallowCopy();
				n.gameObject = go;
				go.components.Add(n);
				map[c] = n;
			}
			Transform t = go.GetComponent<Transform>();
			t.children = new List<Transform>();
			t.parentT = parent;
			typeof(GameObject).GetProperty("transform").SetValue(go, t);
			if (parent != null) parent.children.Add(t);
			foreach (Transform child in src.transform.children)
				if (!child.destroyed) CopyTree(child.gameObject, map, t);
			return go;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			if (!(from is MonoBehaviour))
			{
				to.OnCloned(map);
				return;
			}
			((Behaviour)to).enabled = ((Behaviour)from).enabled;
			for (Type t = from.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (f.IsPublic || f.IsDefined(typeof(SerializeField), false))
						f.SetValue(to, CopyValue(f.GetValue(from), map));
		}

		internal static object CopyValue(object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			if ((object)o != null) { Object mapped; return map.TryGetValue(o, out mapped) ? mapped : o; }
			Array a = value as Array;
			if (a != null)
			{
				Array n = (Array)a.Clone();
				for (int i = 0; i < n.Length; i++) n.SetValue(CopyValue(n.GetValue(i), map), i);
				return n;
			}
			IList l = value as IList;
			if (l != null && value.GetType().IsGenericType)
			{
				IList n = (IList)Activator.CreateInstance(value.GetType());
				foreach (object e in l) n.Add(CopyValue(e, map));
				return n;
			}
			// Any other value is kept as it is, so an object of a plain class ends up shared by
			// the original and the copy, where Unity gives the copy its own instance of a
			// serializable class.
			return value;
		}

		class RefEq : IEqualityComparer<Object>
		{
			public bool Equals(Object a, Object b) { return ReferenceEquals(a, b); }
			public int GetHashCode(Object o) { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(o); }
		}

		internal static void Destroy(Object obj, float t)
		{
			if ((object)obj == null) return;
			toDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			GameObject go = obj as GameObject;
			if (go == null)
			{
				Component c = (Component)obj;
				c.destroyed = true;
				// Only OnDestroy is sent, and only to a behaviour that has woken; Unity sends
				// OnDisable first to an enabled one.
				if (c is MonoBehaviour && ((MonoBehaviour)c).awoken) Send((MonoBehaviour)c, "OnDestroy");
				coroutines.RemoveAll(r => r.owner == c);
				return;
			}
			foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
			foreach (Component c in go.components.ToArray()) DestroyNow(c);
			go.destroyed = true;
			if (go.transform.parentT != null) go.transform.parentT.children.Remove(go.transform);
			roots.Remove(go);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { routine = routine, owner = owner };
			coroutines.Add(c);
			Advance(c);
			return c;
		}

		static void Advance(Coroutine c)
		{
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e) { Report(e); more = false; }
			if (!more)
			{
				c.done = true;
				coroutines.Remove(c);
				return;
			}
			object y = c.routine.Current;
			c.waitingOn = null;
			c.wakeAt = 0;
			if (y is WaitForSeconds) c.wakeAt = Time.time + ((WaitForSeconds)y).seconds;
			else if (y is Coroutine) c.waitingOn = (Coroutine)y;
			else if (y is IEnumerator) c.waitingOn = StartCoroutine(c.owner, (IEnumerator)y);
		}

		static void RunCoroutines()
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done || !coroutines.Contains(c)) continue;
				if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { coroutines.Remove(c); continue; }
				if (c.waitingOn != null && !c.waitingOn.done) continue;
				WWW www = c.routine.Current as WWW;
				if (www != null && !www.isDone) continue;
				if (Time.time < c.wakeAt) continue;
				Advance(c);
			}
		}

		static IEnumerable<MonoBehaviour> Live() { return AllComponents().OfType<MonoBehaviour>(); }
		static IEnumerable<Component> AllComponents()
		{
			List<Component> list = new List<Component>();
			foreach (GameObject root in roots.ToArray()) CollectAll(root, list);
			return list;
		}
		static void CollectAll(GameObject go, List<Component> list)
		{
			if (!go.active || go.destroyed) return;
			list.AddRange(go.components.Where(c => !c.destroyed));
			foreach (Transform child in go.transform.children.ToArray()) CollectAll(child.gameObject, list);
		}

		// One frame of the player loop.
		public static void Step()
		{
			// No FixedUpdate is sent and no physics runs here; Unity may call FixedUpdate, zero or
			// more times, ahead of Update in a frame.
			Time.Advance();
			List<MonoBehaviour> live = Live().ToList();
			foreach (MonoBehaviour mb in live)
				if (!mb.started && mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy)
				{
					mb.started = true;
					Send(mb, "Start");
				}
			Mouse();
			foreach (MonoBehaviour mb in live)
				if (mb.started && mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) Send(mb, "Update");
			RunCoroutines();
			foreach (MonoBehaviour mb in live)
				if (mb.started && mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) Send(mb, "LateUpdate");
			foreach (Component c in AllComponents()) c.Tick(Time.deltaTime);
			EndOfFrame();
			Input.EndFrame();
		}

		static void EndOfFrame()
		{
			foreach (KeyValuePair<Object, float> d in toDestroy.ToArray())
				if (d.Value <= Time.time)
				{
					toDestroy.Remove(d);
					DestroyNow(d.Key);
				}
			if (pendingScene >= 0 && !Quitting)
			{
				int scene = pendingScene;
				pendingScene = -1;
				foreach (GameObject go in roots.ToArray())
					if (!go.keep) DestroyNow(go);
				Build(scene);
			}
		}

		// Destroys every object, with its OnDestroy, and writes PlayerPrefs, as Unity does on quit.
		public static void Shutdown()
		{
			// Only OnDestroy reaches the scripts; Unity first sends OnApplicationQuit to them and
			// OnDisable to enabled ones.
			foreach (GameObject go in roots.ToArray()) DestroyNow(go);
			coroutines.Clear();
			PlayerPrefs.Save();
		}

		// The object under a screen point that has an enabled collider, the nearest to the camera first.
		public static GameObject HitTest(Vector3 screen)
		{
			Camera cam = Camera.main;
			if (cam == null) return null;
			Vector3 p = cam.ScreenToWorldPoint(screen);
			GameObject best = null;
			foreach (Component c in AllComponents())
			{
				BoxCollider2D box = c as BoxCollider2D;
				if (box == null || !box.enabled || !box.Contains(p)) continue;
				if (best == null || box.transform.position.z < best.transform.position.z) best = box.gameObject;
			}
			return best;
		}

		static void Mouse()
		{
			GameObject over = HitTest(Input.mousePosition);
			// Unlike Unity, no OnMouseOver is sent on each frame the pointer stays over a
			// collider, and no OnMouseUpAsButton is ever sent.
			if (over != hovered)
			{
				if (hovered != null) Send(hovered, "OnMouseExit");
				if (over != null) Send(over, "OnMouseEnter");
				hovered = over;
			}
			if (Input.GetMouseButtonDown(0))
			{
				pressed = over;
				if (over != null) Send(over, "OnMouseDown");
			}
			else if (Input.GetMouseButton(0) && pressed != null) Send(pressed, "OnMouseDrag");
			if (Input.GetMouseButtonUp(0) && pressed != null)
			{
				Send(pressed, "OnMouseUp");
				pressed = null;
			}
		}
	}
}
