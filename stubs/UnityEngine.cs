// Stand-in for the Unity engine's object model (namespace UnityEngine). It is not a renderer: it
// keeps the scene's game objects and components, sends the lifecycle messages the scripts rely on
// (Awake, OnEnable, OnDisable, Start, Update, OnDestroy, Invoke) and clones hierarchies for
// Instantiate. EngineHost holds the few calls that only the host program makes.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		private string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>
		/// A destroyed object compares equal to null, as in the engine.
		/// </summary>
		public static bool operator ==(Object a, Object b)
		{
			bool aIsNull = (object)a == null || a.destroyed;
			bool bIsNull = (object)b == null || b.destroyed;
			if (aIsNull || bIsNull)
			{
				return aIsNull && bIsNull;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		/// <summary>
		/// The argument is cast to GameObject, so passing a component throws InvalidCastException
		/// here. Unity instead copies the component's whole object and returns the copied
		/// component.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			return EngineHost.Clone((GameObject)original);
		}

		/// <summary>
		/// Here a GameObject goes at once, and any other object, a component included, is ignored.
		/// Unity removes components too, and it waits until the end of the frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj is GameObject)
			{
				EngineHost.DestroyObject((GameObject)obj);
			}
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (Component c in EngineHost.LiveComponents())
			{
				if (type.IsInstanceOfType(c))
				{
					return c;
				}
			}
			return null;
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> found = new List<T>();
			foreach (Component c in EngineHost.LiveComponents())
			{
				if (c is T)
				{
					found.Add((T)(object)c);
				}
			}
			return found.ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool isAsset;
		internal bool activeSelfFlag = true;

		public GameObject(string name)
		{
			this.name = name;
			EngineHost.objects.Add(this);
			transform = new Transform();
			Attach(transform);
		}

		public Transform transform { get; private set; }

		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return activeSelfFlag; } }

		public bool activeInHierarchy
		{
			get { return activeSelfFlag && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

		public void SetActive(bool value)
		{
			activeSelfFlag = value;
			EngineHost.Refresh(this);
		}

		public void SetActiveRecursively(bool value)
		{
			foreach (Transform t in transform.Subtree())
			{
				t.gameObject.activeSelfFlag = value;
			}
			EngineHost.Refresh(this);
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
			{
				if (c is T)
				{
					return (T)c;
				}
			}
			return null;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			Attach(c);
			EngineHost.Refresh(this);
			return c;
		}

		internal void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
		}

		/// <summary>
		/// Calls the named method, with the value when it takes one, on every script of this object.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			// A message that no script takes is dropped silently here. Unity, by default, logs an
			// error for a message with no receiver.
			foreach (Component c in components.ToArray())
			{
				if (destroyed || !(c is MonoBehaviour))
				{
					continue;
				}
				MethodInfo m = EngineHost.FindMethod(c.GetType(), methodName);
				if (m != null)
				{
					EngineHost.Run(m, c, m.GetParameters().Length == 0 ? null : new object[] { value });
				}
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : Component
		{
			List<T> found = new List<T>();
			foreach (Transform t in transform.Subtree())
			{
				if (includeInactive || t.gameObject.activeInHierarchy)
				{
					foreach (Component c in t.gameObject.components)
					{
						if (c is T)
						{
							found.Add((T)c);
						}
					}
				}
			}
			return found.ToArray();
		}
	}

	public class Behaviour : Component
	{
		private bool enabledFlag = true;

		public bool enabled
		{
			get { return enabledFlag; }
			set
			{
				enabledFlag = value;
				if (this is MonoBehaviour)
				{
					EngineHost.Sync((MonoBehaviour)this);
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool onEnableSent;
		internal bool started;

		/// <summary>
		/// Calls the named method of this script after the given seconds of game time.
		/// </summary>
		public void Invoke(string methodName, float time)
		{
			EngineHost.invokes.Add(new KeyValuePair<float, Action>(Time.time + time, () =>
			{
				if (!destroyed)
				{
					EngineHost.Run(EngineHost.FindMethod(GetType(), methodName), this, null);
				}
			}));
		}
	}

	public class Transform : Component
	{
		private Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; } = Vector3.zero;

		public Vector3 localScale { get; set; } = Vector3.one;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				// The local position and scale stay as they were, so the world position moves with
				// the new parent. Unity's parent setter keeps the world position instead.
				SetParentQuietly(value);
				EngineHost.Refresh(gameObject);
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index)
		{
			return children[index];
		}

		internal void SetParentQuietly(Transform value)
		{
			if (parentTransform != null)
			{
				parentTransform.children.Remove(this);
			}
			parentTransform = value;
			if (value != null)
			{
				value.children.Add(this);
			}
		}

		/// <summary>
		/// This transform and every transform below it, depth first.
		/// </summary>
		internal List<Transform> Subtree()
		{
			List<Transform> all = new List<Transform> { this };
			for (int i = 0; i < all.Count; i++)
			{
				all.AddRange(all[i].children);
			}
			return all;
		}
	}

	/// <summary>
	/// The stand-in's own calls for the host program: build scenes and register prefabs, advance a
	/// frame, press a key or the mouse, and hear Application.LoadLevel.
	/// </summary>
	public static class EngineHost
	{
		public const int FRAME_RATE = 30;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<KeyValuePair<float, Action>> invokes = new List<KeyValuePair<float, Action>>();
		private static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		private static bool suspended;
		internal static int pendingLevel = -1;

		/// <summary>
		/// The host's part of Application.LoadLevel: builds the scene with the given number.
		/// </summary>
		public static Action<int> sceneLoader;

		/// <summary>
		/// Set once Application.Quit was called.
		/// </summary>
		public static bool hasQuit;

		/// <summary>
		/// Runs the build with lifecycle messages held back, as a scene is loaded whole, then wakes
		/// every new object that is active.
		/// </summary>
		public static void Build(Action build)
		{
			suspended = true;
			try
			{
				build();
			}
			finally
			{
				suspended = false;
			}
			foreach (GameObject go in SceneRoots())
			{
				Refresh(go);
			}
		}

		/// <summary>
		/// Makes the object an asset that Resources.Load finds by name and Instantiate copies.
		/// </summary>
		public static void RegisterPrefab(string name, GameObject prefab)
		{
			foreach (Transform t in prefab.transform.Subtree())
			{
				t.gameObject.isAsset = true;
				objects.Remove(t.gameObject);
			}
			Resources.assets[name] = prefab;
		}

		public static void PressKey(KeyCode key)
		{
			Input.keyDown = key;
		}

		public static void PressMouse()
		{
			Input.mouseDown = true;
		}

		/// <summary>
		/// Runs one frame: Start where due, Update, due Invokes, then a pending scene load.
		/// </summary>
		public static void Step()
		{
			Time.time += Time.deltaTime;
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach (Component c in LiveComponents())
			{
				if (c is MonoBehaviour && ((MonoBehaviour)c).enabled)
				{
					scripts.Add((MonoBehaviour)c);
				}
			}
			foreach (MonoBehaviour mb in scripts)
			{
				if (!mb.started && IsRunning(mb))
				{
					mb.started = true;
					Call(mb, "Start");
				}
			}
			foreach (MonoBehaviour mb in scripts)
			{
				if (IsRunning(mb))
				{
					Call(mb, "Update");
				}
			}
			List<KeyValuePair<float, Action>> due = invokes.FindAll(i => i.Key <= Time.time);
			invokes.RemoveAll(i => i.Key <= Time.time);
			foreach (KeyValuePair<float, Action> invoke in due)
			{
				invoke.Value();
			}
			Input.keyDown = null;
			Input.mouseDown = false;
			if (pendingLevel >= 0)
			{
				LoadPendingLevel();
			}
		}

		public static List<GameObject> SceneRoots()
		{
			return objects.FindAll(go => go.transform.parent == null);
		}

		private static void LoadPendingLevel()
		{
			int level = pendingLevel;
			pendingLevel = -1;
			foreach (GameObject go in SceneRoots())
			{
				DestroyObject(go);
			}
			invokes.Clear();
			Application.loadedLevel = level;
			Build(() => sceneLoader(level));
		}

		internal static IEnumerable<Component> LiveComponents()
		{
			foreach (GameObject go in objects.ToArray())
			{
				if (go.activeInHierarchy && !go.destroyed)
				{
					foreach (Component c in go.components.ToArray())
					{
						yield return c;
					}
				}
			}
		}

		private static bool IsRunning(MonoBehaviour mb)
		{
			return !mb.destroyed && mb.enabled && !mb.gameObject.isAsset && mb.gameObject.activeInHierarchy;
		}

		/// <summary>
		/// Sends Awake, OnEnable and OnDisable below the object as its activation now asks.
		/// </summary>
		internal static void Refresh(GameObject root)
		{
			if (suspended || root.isAsset)
			{
				return;
			}
			foreach (Transform t in root.transform.Subtree())
			{
				foreach (Component c in t.gameObject.components.ToArray())
				{
					if (c is MonoBehaviour)
					{
						Sync((MonoBehaviour)c);
					}
				}
			}
		}

		internal static void Sync(MonoBehaviour mb)
		{
			if (suspended || mb.destroyed || mb.gameObject.isAsset)
			{
				return;
			}
			if (!mb.awoken && mb.gameObject.activeInHierarchy)
			{
				mb.awoken = true;
				Call(mb, "Awake");
			}
			bool on = IsRunning(mb);
			if (on != mb.onEnableSent && mb.awoken)
			{
				mb.onEnableSent = on;
				Call(mb, on ? "OnEnable" : "OnDisable");
			}
		}

		internal static void DestroyObject(GameObject go)
		{
			if (go.destroyed)
			{
				return;
			}
			List<Transform> all = go.transform.Subtree();
			go.transform.SetParentQuietly(null);
			foreach (Transform t in all)
			{
				foreach (Component c in t.gameObject.components.ToArray())
				{
					DestroyComponent(c);
				}
				t.gameObject.destroyed = true;
				objects.Remove(t.gameObject);
			}
		}

		internal static void DestroyComponent(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && mb.onEnableSent)
			{
				mb.onEnableSent = false;
				Call(mb, "OnDisable");
			}
			if (mb != null && mb.awoken)
			{
				Call(mb, "OnDestroy");
			}
			c.destroyed = true;
			c.gameObject.components.Remove(c);
		}

		internal static MethodInfo FindMethod(Type type, string name)
		{
			string key = type.FullName + "." + name;
			MethodInfo found;
			if (!methods.TryGetValue(key, out found))
			{
				for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (m.Name == name && m.GetParameters().Length <= 1)
						{
							found = m;
						}
					}
				}
				methods[key] = found;
			}
			return found;
		}

		private static void Call(MonoBehaviour mb, string name)
		{
			MethodInfo m = FindMethod(mb.GetType(), name);
			if (m != null && m.GetParameters().Length == 0)
			{
				Run(m, mb, null);
			}
		}

		/// <summary>
		/// The engine logs a script's exception and goes on with the frame.
		/// </summary>
		internal static void Run(MethodInfo m, object target, object[] args)
		{
			try
			{
				m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(target.GetType().Name + "." + m.Name + ": " + e.InnerException);
			}
		}

		/// <summary>
		/// Copies a hierarchy: every component's public fields are copied, references to objects
		/// inside the hierarchy point at their copies, and delegates are left out.
		/// </summary>
		internal static GameObject Clone(GameObject original)
		{
			Dictionary<object, object> copies = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			bool wasSuspended = suspended;
			suspended = true;
			GameObject root = CloneTree(original, null, copies);
			foreach (KeyValuePair<object, object> pair in copies)
			{
				if (pair.Key is Behaviour)
				{
					((Behaviour)pair.Value).enabled = ((Behaviour)pair.Key).enabled;
				}
				if (pair.Key is Component && !(pair.Key is Transform))
				{
					// Only public fields are copied here, so private fields marked for
					// serialization start at their defaults, whereas Unity copies them. Values
					// other than hierarchy objects and one-dimensional arrays are shared, whereas
					// Unity copies serializable classes by value.
					foreach (FieldInfo f in pair.Key.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
					{
						f.SetValue(pair.Value, CopyValue(f.GetValue(pair.Key), copies));
					}
				}
			}
			suspended = wasSuspended;
			Refresh(root);
			return root;
		}

		private static GameObject CloneTree(GameObject source, Transform parent, Dictionary<object, object> copies)
		{
			// Every copy keeps its source's name. In Unity, the copied root gets (Clone) added to
			// its name.
			GameObject go = new GameObject(source.name);
			go.activeSelfFlag = source.activeSelfFlag;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localScale = source.transform.localScale;
			go.transform.SetParentQuietly(parent);
			copies[source] = go;
			copies[source.transform] = go.transform;
			foreach (Component c in source.components)
			{
				if (!(c is Transform))
				{
					Component copy = (Component)Activator.CreateInstance(c.GetType());
					go.Attach(copy);
					copies[c] = copy;
				}
			}
			foreach (Transform child in source.transform.children)
			{
				CloneTree(child.gameObject, go.transform, copies);
			}
			return go;
		}

		private static object CopyValue(object value, Dictionary<object, object> copies)
		{
			object copy;
			if (value == null || value is Delegate)
			{
				return null;
			}
			if (copies.TryGetValue(value, out copy))
			{
				return copy;
			}
			Array array = value as Array;
			if (array != null && array.Rank == 1)
			{
				Array arrayCopy = (Array)array.Clone();
				for (int i = 0; i < array.Length; i++)
				{
					arrayCopy.SetValue(CopyValue(array.GetValue(i), copies), i);
				}
				return arrayCopy;
			}
			return value;
		}
	}
}
