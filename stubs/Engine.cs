// Stand-in for the Unity engine (UnityEngine.dll): objects, components, their lifecycle, coroutines,
// scenes and the frame loop that the host (the example or a test) drives. Not the engine itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public string name;

		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

		public static void Destroy(Object o) { Engine.Destroy(o); }

		public static void DontDestroyOnLoad(Object o)
		{
			var go = o as GameObject ?? ((Component)o).gameObject;
			go.transform.root.gameObject.kept = true;
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>
		/// This only sets the flag; Unity also calls OnEnable or OnDisable on the object's
		/// behaviours.
		/// </summary>
		public void SetActive(bool value) { activeSelf = value; }

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			if (c is MonoBehaviour b) Engine.Wake(b);
			return c;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			return components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
		}

		/// <summary>Finds an active object by name, as the engine does.</summary>
		public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy); }

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }

		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }

		/// <summary>Calls the method on every behaviour that has it, public or private, with or without the value.</summary>
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			var received = false;
			foreach (var b in components.OfType<MonoBehaviour>().ToArray())
				received |= Engine.Call(b, methodName, value, value != null);
			// Unity logs a missing receiver as an error, while this stub writes a plain log line.
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.Log("SendMessage " + methodName + " has no receiver on " + name);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public static void print(object message) { Debug.Log(message); }

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var c = new Coroutine(this, routine);
			c.Step();
			if (!c.done) Engine.coroutines.Add(c);
			return c;
		}
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		readonly MonoBehaviour owner;
		readonly IEnumerator routine;
		object waitingFor;
		int steppedFrame;
		internal bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; this.routine = routine; }

		internal bool Ready
		{
			get
			{
				// Unity also stops a behaviour's coroutines when its object is deactivated; this
				// stub stops them only when the owner is destroyed.
				if (!owner) { done = true; return false; }
				if (steppedFrame == Time.frameCount) return false;
				if (waitingFor is Coroutine c) return c.done;
				if (waitingFor is WWW w) return w.isDone;
				// Any other yielded value, WaitForSeconds included, resumes on the next frame,
				// whereas Unity would wait out the time.
				return true;
			}
		}

		internal void Step()
		{
			steppedFrame = Time.frameCount;
			if (routine.MoveNext()) waitingFor = routine.Current;
			else done = true;
		}
	}

	/// <summary>
	/// What the host calls: scene builders, the frame loop, messages to every behaviour, a reset
	/// between runs.
	/// </summary>
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static List<MonoBehaviour> sleeping;
		static List<Action> later = new List<Action>();
		internal static string pendingLevel;

		public static void AddScene(string name, Action build) { scenes[name] = build; }

		public static bool HasScene(string name) { return scenes.ContainsKey(name); }

		/// <summary>Runs the action at the start of the next frame; plug-in stand-ins answer this way.</summary>
		internal static void Later(Action action) { later.Add(action); }

		/// <summary>Destroys every object, clears PlayerPrefs, the clock, input and pending work.</summary>
		public static void Reset()
		{
			foreach (var o in objects.ToArray()) Destroy(o);
			coroutines.Clear();
			later.Clear();
			pendingLevel = null;
			Application.loadedLevelName = null;
			PlayerPrefs.DeleteAll();
			Time.time = Time.deltaTime = 0;
			Time.frameCount = 0;
			Input.Clear();
		}

		/// <summary>
		/// This loads at once, inside the caller's call; Unity's LoadLevel completes only after the
		/// current frame.
		/// </summary>
		internal static void LoadLevel(string name)
		{
			foreach (var o in objects.Where(o => !o.transform.root.gameObject.kept).ToArray()) Destroy(o);
			Application.loadedLevelName = name;
			Debug.Log("Loading scene " + name);
			if (!scenes.TryGetValue(name, out var build)) { Debug.Log("No scene named " + name + " to load"); return; }
			// Fields are set while the scene is built; every behaviour wakes only afterwards.
			sleeping = new List<MonoBehaviour>();
			try { build(); }
			finally
			{
				var waking = sleeping;
				sleeping = null;
				foreach (var b in waking) Call(b, "Awake", null, false);
			}
		}

		internal static void Wake(MonoBehaviour b)
		{
			if (sleeping != null) sleeping.Add(b);
			else Call(b, "Awake", null, false);
		}

		/// <summary>One frame: Start where due, Update, coroutines, then LateUpdate.</summary>
		public static void Frame(float deltaTime = 1f / 60)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			Time.frameCount++;
			var due = later;
			later = new List<Action>();
			foreach (var a in due) a();
			if (pendingLevel != null) { var level = pendingLevel; pendingLevel = null; LoadLevel(level); }
			foreach (var b in Running()) if (!b.started) { b.started = true; Call(b, "Start", null, false); }
			foreach (var b in Running()) Call(b, "Update", null, false);
			foreach (var c in coroutines.ToArray()) if (c.Ready) c.Step();
			coroutines.RemoveAll(c => c.done);
			foreach (var b in Running()) Call(b, "LateUpdate", null, false);
			Input.EndFrame();
		}

		/// <summary>Sends a message such as OnApplicationPause(bool) or OnApplicationQuit to every behaviour.</summary>
		public static void Broadcast(string methodName, params object[] value)
		{
			foreach (var b in Behaviours())
				Call(b, methodName, value.FirstOrDefault(), value.Length > 0);
		}

		/// <summary>Every behaviour of every object, as they stand when called.</summary>
		static MonoBehaviour[] Behaviours() { return objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray(); }

		static IEnumerable<MonoBehaviour> Running()
		{
			foreach (var b in Behaviours())
				if (b && b.enabled && b.gameObject.activeInHierarchy) yield return b;
		}

		/// <summary>Calls a method by name; one that returns IEnumerator runs as a coroutine.</summary>
		internal static bool Call(MonoBehaviour b, string name, object value, bool hasValue)
		{
			if (!b) return false;
			var m = Find(b.GetType(), name, hasValue ? 1 : 0) ?? Find(b.GetType(), name, hasValue ? 0 : 1);
			if (m == null) return false;
			var result = m.Invoke(b, m.GetParameters().Length == 1 ? new[] { value } : null);
			if (result is IEnumerator routine) b.StartCoroutine(routine);
			return true;
		}

		static MethodInfo Find(Type type, string name, int arity)
		{
			if (methods.TryGetValue((type, name, arity), out var found)) return found;
			for (var t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == arity);
			return methods[(type, name, arity)] = found;
		}

		/// <summary>
		/// This destroys at once; Unity's Destroy takes effect only after the current Update loop,
		/// so there the object stays usable until then.
		/// </summary>
		internal static void Destroy(Object o)
		{
			if (!o) return;
			if (o is GameObject go)
			{
				foreach (var child in go.transform.children.ToArray()) Destroy(child.gameObject);
				go.transform.parent = null;
				foreach (var c in go.components.ToArray()) Destroy(c);
				objects.Remove(go);
			}
			else if (o is Component c)
			{
				if (c is MonoBehaviour b) Call(b, "OnDestroy", null, false);
				c.gameObject.components.Remove(c);
			}
			o.destroyed = true;
		}
	}

	public static class Application
	{
		public static bool isEditor;
		public static bool isWebPlayer;
		/// <summary>
		/// This stays English unless the host sets it, whereas Unity reports the device's language.
		/// </summary>
		public static SystemLanguage systemLanguage = SystemLanguage.English;
		public static string loadedLevelName { get; internal set; }

		public static void LoadLevel(string name) { Engine.LoadLevel(name); }

		/// <summary>Loads on the next frame, so the current one finishes first.</summary>
		public static void LoadLevelAsync(string name) { Engine.pendingLevel = name; }
	}
}
