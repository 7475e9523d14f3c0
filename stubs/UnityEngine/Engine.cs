// Stand-in for the Unity engine: scene objects, their components, and the calls that the engine
// makes on the scripts. Scene files are not read: the host registers a builder for each scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public static void Destroy (Object obj)
		{
			Engine.Remove ((GameObject)obj);
		}

		public static void DontDestroyOnLoad (Object target)
		{
			(target as GameObject ?? ((Component)target).gameObject).kept = true;
		}

		// Like Unity, it finds active objects only.
		public static Object FindObjectOfType (Type type)
		{
			return Engine.Active ().FirstOrDefault (type.IsInstanceOfType);
		}
	}

	public class GameObject : Object
	{
		public string name;
		public GameObject parent;
		internal bool kept, active = true;
		internal readonly List<Component> components = new List<Component> ();

		public GameObject (string name, GameObject parent = null)
		{
			this.name = name;
			this.parent = parent;
			Engine.objects.Add (this);
		}

		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy { get { return active && (parent == null || parent.activeInHierarchy); } }

		public void SetActive (bool value)
		{
			if (value != active) {
				active = value;
				foreach (Component c in components.ToList ())
					Engine.Call (c, value ? "OnEnable" : "OnDisable");
			}
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T[] GetComponents<T> ()
		{
			return components.OfType<T> ().ToArray ();
		}

		public static GameObject Find (string name)
		{
			return Engine.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
		}

		public void SendMessage (string methodName)
		{
			foreach (Component c in components.ToList ())
				Engine.Call (c, methodName);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		// Coroutines run through at once; a nested IEnumerator runs inside its parent.
		public void StartCoroutine (IEnumerator routine)
		{
			Engine.Guard (() => Run (routine));
		}

		public void StartCoroutine (string methodName)
		{
			StartCoroutine ((IEnumerator)Engine.Call (this, methodName));
		}

		public void StopCoroutine (string methodName)
		{
		}

		static void Run (IEnumerator routine)
		{
			while (routine.MoveNext ())
				if (routine.Current is IEnumerator inner)
					Run (inner);
		}
	}

	/// <summary>
	/// The host's side of the engine: scene builders, the frame step, and the objects on screen.
	/// </summary>
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action> ();
		static List<Action> nextFrame = new List<Action> ();

		public static void Register (string scene, Action build)
		{
			builders [scene] = build;
		}

		/// <summary>The active objects of the loaded scene, without those kept across scenes.</summary>
		public static IEnumerable<GameObject> Shown ()
		{
			return objects.Where (o => o.activeInHierarchy && !o.kept).ToList ();
		}

		/// <summary>What a device or a network reports later is delivered on the next frame.</summary>
		public static void NextFrame (Action callback)
		{
			nextFrame.Add (callback);
		}

		public static void Frame ()
		{
			List<Action> due = nextFrame;
			nextFrame = new List<Action> ();
			foreach (Action callback in due)
				Guard (callback);
			foreach (Component c in Active ().ToList ())
				Call (c, "Update");
		}

		internal static IEnumerable<Component> Active ()
		{
			return objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components);
		}

		internal static void Load (string scene)
		{
			foreach (GameObject o in objects.Where (o => !o.kept).ToList ())
				Remove (o);
			int first = objects.Count;
			builders [scene] ();
			List<Component> built = objects.Skip (first).SelectMany (o => o.components).ToList ();
			foreach (Component c in built) {
				Call (c, "Awake");
				Call (c, "OnEnable");
			}
			foreach (Component c in built)
				Call (c, "Start");
		}

		internal static void Remove (GameObject o)
		{
			if (o.active)
				foreach (Component c in o.components)
					Call (c, "OnDisable");
			objects.Remove (o);
		}

		/// <summary>Calls a script's method by name, private ones too, as the engine does.</summary>
		internal static object Call (Component c, string method)
		{
			MethodInfo m = c.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			object result = null;
			if (m != null && objects.Contains (c.gameObject))
				Guard (() => result = m.Invoke (c, null));
			return result;
		}

		// Like Unity, an exception in a script is logged and the game goes on.
		internal static void Guard (Action action)
		{
			try {
				action ();
			} catch (Exception e) {
				Debug.LogError (e is TargetInvocationException ? e.InnerException : e);
			}
		}
	}
}
