// Stand-in for the Unity engine (UnityEngine), not the engine itself: the objects, components and
// frame that the game's scripts use, with only the members they call. Player runs the frames and
// loads the scenes as Unity's player does; example/ builds the scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Object does not overload == or !=, so a destroyed object still compares unequal to null
	/// here, unlike Unity, where a destroyed object equals null.
	/// </summary>
	public class Object
	{
		public string name;

		/// <summary>
		/// Copies a GameObject with its children and components into the loaded scene; references
		/// inside the copied tree point at the copies, as in Unity.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>();
			// The copy keeps the original's name, while Unity appends (Clone); anything but a
			// GameObject fails this cast, though Unity also copies a component.
			GameObject copy = Player.Copy((GameObject)original, map);
			foreach (Object o in map.Values)
				for (Type t = o.GetType(); t != typeof(Component) && t != typeof(Object); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue(o) is Object v && map.TryGetValue(v, out Object mapped))
							f.SetValue(o, mapped);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.transform.parent = null;
			return copy;
		}

		/// <summary>Destroys a GameObject or a component at the end of the frame.</summary>
		public static void Destroy(Object obj)
		{
			if (obj != null) Player.destroyed.Add(obj);
		}

		internal Object Clone()
		{
			return (Object)MemberwiseClone();
		}
	}

	public class Component : Object
	{
		internal bool awoken, started;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() where T : class
		{
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInParent<T>() where T : class
		{
			return gameObject.GetComponentInParent<T>();
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field here: setting it sends no OnEnable or OnDisable, as Unity's property does.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>Runs the named IEnumerator method at once up to its first yield.</summary>
		public void StartCoroutine(string methodName)
		{
			// Nothing is returned here, where Unity returns a Coroutine.
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			var routine = new Player.Routine { owner = this, name = methodName, body = (IEnumerator)method.Invoke(this, null) };
			Player.routines.Add(routine);
			Player.Step(routine);
		}

		public void StopCoroutine(string methodName)
		{
			Player.routines.RemoveAll(r => r.owner == this && r.name == methodName);
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		/// <summary>
		/// A new object's tag is empty here, while Unity tags it Untagged.
		/// </summary>
		public string tag = "";

		/// <summary>A new object stands at the root of the loaded scene.</summary>
		public GameObject(string name) : this(name, true)
		{
		}

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			transform = new Transform { gameObject = this, name = name };
			components.Add(transform);
			if (inScene) Player.roots.Add(this);
		}

		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && (transform.parent != null ? transform.parent.gameObject.activeInHierarchy : Player.roots.Contains(this)); }
		}

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			Player.Changed(this, was);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		Component AddComponent(Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent<Component>(required.type) == null) AddComponent(required.type);
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			if (activeInHierarchy) Player.Enable(component);
			return component;
		}

		public T GetComponent<T>() where T : class
		{
			return GetComponent<T>(typeof(T));
		}

		T GetComponent<T>(Type type) where T : class
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c)) return c as T;
			return null;
		}

		public T GetComponentInParent<T>() where T : class
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				T found = t.gameObject.GetComponent<T>();
				if (found != null) return found;
			}
			return null;
		}
	}

	public sealed class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform mParent;
		/// <summary>
		/// A plain field: moving a parent does not move its children here, unlike Unity's world
		/// position.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localEulerAngles;

		public Transform parent
		{
			get { return mParent; }
			set
			{
				bool was = gameObject.activeInHierarchy;
				if (mParent != null) mParent.children.Remove(this);
				else Player.roots.Remove(gameObject);
				mParent = value;
				if (value != null) value.children.Add(this);
				else Player.roots.Add(gameObject);
				Player.Changed(gameObject, was);
			}
		}

		internal void Attach(Transform parent)
		{
			mParent = parent;
			parent.children.Add(this);
		}

		/// <summary>
		/// Matches direct children by exact name only; Unity's Find also follows a slash-separated
		/// path.
		/// </summary>
		public Transform FindChild(string name)
		{
			foreach (Transform child in children)
				if (child.name == name) return child;
			return null;
		}
	}

	/// <summary>
	/// What Unity's player does: holds the loaded scene, runs its frames (Awake and OnEnable on
	/// activation, Start before the first Update, Update, coroutines, LateUpdate, then destruction
	/// and level loads) and builds scenes registered by number.
	/// </summary>
	public static class Player
	{
		public const float FrameTime = 0.02f;
		internal class Routine
		{
			public MonoBehaviour owner;
			public string name;
			public IEnumerator body;
			public float wait;
			public int frame;
		}

		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static readonly List<Object> destroyed = new List<Object>();
		static readonly Dictionary<int, string> sceneNames = new Dictionary<int, string>();
		static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
		static readonly Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();
		static bool building, escape;
		static int frame;
		internal static bool escapeDown;
		internal static int levelToLoad = -1;
		public static int loadedLevel { get; private set; }
		public static string loadedLevelName { get { return sceneNames[loadedLevel]; } }
		public static bool quit;

		public static void AddScene(int index, string name, Action build)
		{
			sceneNames[index] = name;
			builders[index] = build;
		}

		/// <summary>Takes a built object out of the scene, as a prefab that Instantiate copies.</summary>
		public static void Prefab(GameObject go)
		{
			roots.Remove(go);
		}

		/// <summary>Escape is down on the next frame.</summary>
		public static void PressEscape()
		{
			escape = true;
		}

		/// <summary>The active objects of the loaded scene, parents before children.</summary>
		public static List<GameObject> Objects()
		{
			var list = new List<GameObject>();
			foreach (GameObject root in roots.ToArray()) Collect(root, list);
			return list;
		}

		static void Collect(GameObject go, List<GameObject> list)
		{
			if (!go.active) return;
			list.Add(go);
			foreach (Transform child in go.transform.children) Collect(child.gameObject, list);
		}

		/// <summary>Destroys the loaded scene and builds scene index.</summary>
		public static void Load(int index)
		{
			foreach (GameObject go in roots) go.active = false;
			roots.Clear();
			routines.Clear();
			destroyed.Clear();
			levelToLoad = -1;
			loadedLevel = index;
			Debug.Log("LoadLevel " + index + " (" + sceneNames[index] + ")");
			building = true;
			builders[index]();
			building = false;
			foreach (GameObject go in roots.ToArray()) Activate(go);
		}

		public static void Frame()
		{
			frame++;
			escapeDown = escape;
			escape = false;
			// Each frame advances game time by a fixed FrameTime times timeScale, where Unity uses
			// the real time between frames.
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (Component c in Components())
				if (!c.started && IsLive(c))
				{
					c.started = true;
					Send(c, "Start");
				}
			foreach (Component c in Components())
				if (c.started && IsLive(c)) Send(c, "Update");
			foreach (Routine r in routines.ToArray())
			{
				if (!routines.Contains(r) || r.frame == frame) continue;
				if (r.wait > 0)
				{
					r.wait -= Time.deltaTime;
					if (r.wait > 0.0001f) continue;
				}
				Step(r);
			}
			foreach (Component c in Components())
				if (c.started && IsLive(c)) Send(c, "LateUpdate");
			escapeDown = false;
			foreach (Object o in destroyed.ToArray()) Remove(o);
			destroyed.Clear();
			if (levelToLoad >= 0)
			{
				int index = levelToLoad;
				levelToLoad = -1;
				Load(index);
			}
		}

		/// <summary>The components of the active objects, parents before children.</summary>
		public static List<Component> Components()
		{
			var list = new List<Component>();
			foreach (GameObject go in Objects()) list.AddRange(go.components);
			return list;
		}

		static bool IsLive(Component c)
		{
			var b = c as Behaviour;
			return (b == null || b.enabled) && c.gameObject.components.Contains(c) && c.gameObject.activeInHierarchy;
		}

		/// <summary>
		/// No OnDisable or OnDestroy message is sent on destruction here, unlike Unity.
		/// </summary>
		static void Remove(Object o)
		{
			var go = o as GameObject;
			if (go != null)
			{
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				go.active = false;
				roots.Remove(go);
			}
			else
			{
				var c = (Component)o;
				c.gameObject.components.Remove(c);
				routines.RemoveAll(r => r.owner == c);
			}
			routines.RemoveAll(r => !r.owner.gameObject.activeInHierarchy);
		}

		internal static void Step(Routine r)
		{
			bool more;
			try { more = r.body.MoveNext(); }
			catch (Exception e) { Debug.Log(e); more = false; }
			if (!more)
			{
				routines.Remove(r);
				return;
			}
			// Only WaitForSeconds delays a routine; any other yielded value, a nested IEnumerator
			// included, resumes it next frame, while Unity waits for a nested routine to finish.
			var wait = r.body.Current as WaitForSeconds;
			r.wait = wait != null ? wait.seconds : 0;
			r.frame = frame;
		}

		internal static void Changed(GameObject go, bool wasActive)
		{
			if (building) return;
			if (!wasActive && go.activeInHierarchy) Activate(go);
			// Deactivating an object stops the coroutines of its components and its children's.
			if (wasActive && !go.activeInHierarchy) routines.RemoveAll(r => !r.owner.gameObject.activeInHierarchy);
		}

		static void Activate(GameObject go)
		{
			if (!go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray()) Enable(c);
			foreach (Transform child in go.transform.children.ToArray()) Activate(child.gameObject);
		}

		internal static void Enable(Component c)
		{
			if (building) return;
			if (!c.awoken)
			{
				c.awoken = true;
				Send(c, "Awake");
			}
			var b = c as Behaviour;
			if (b == null || b.enabled) Send(c, "OnEnable");
		}

		static void Send(Component c, string message)
		{
			string key = c.GetType().FullName + "." + message;
			if (!messages.TryGetValue(key, out MethodInfo method))
				messages[key] = method = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (method == null) return;
			// As in Unity, an exception in a message is logged and the frame goes on.
			try { method.Invoke(c, null); }
			catch (TargetInvocationException e) { Debug.Log(e.InnerException); }
		}

		internal static GameObject Copy(GameObject original, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(original.name, false) { active = original.active, tag = original.tag };
			map[original] = copy;
			map[original.transform] = copy.transform;
			copy.transform.position = original.transform.position;
			copy.transform.rotation = original.transform.rotation;
			copy.transform.localEulerAngles = original.transform.localEulerAngles;
			foreach (Component c in original.components)
			{
				if (c is Transform) continue;
				var clone = (Component)c.Clone();
				clone.gameObject = copy;
				clone.awoken = clone.started = false;
				copy.components.Add(clone);
				map[c] = clone;
			}
			foreach (Transform child in original.transform.children)
			{
				Copy(child.gameObject, map).transform.Attach(copy.transform);
			}
			return copy;
		}
	}
}
