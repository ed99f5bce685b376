// Stand-in for Unity's engine API (objects, components, the frame loop), written from the game's calls.
// It is not Unity: it keeps Unity's lifecycle and frame order for the scripts in src/ and nothing more.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;
		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static implicit operator bool(Object o) { return (object)o != null && !o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = !a, bNull = !b;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return other is Object o ? this == o : other == null && !this; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		public static void Destroy(Object obj) { if (obj) StandIn.destroyQueue.Add(obj); }
		public static void DestroyImmediate(Object obj) { if (obj) StandIn.DestroyNow(obj); }

		/// <summary>A GameObject fresh from Resources is adopted: renamed "(Clone)" and activated.</summary>
		public static Object Instantiate(Object original)
		{
			// No copy is made: the original object comes back renamed and activated, so
			// instantiating it twice yields the same object named "(Clone)(Clone)", whereas Unity
			// returns a new copy and leaves the original as it was.
			if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
			if (original is GameObject go)
			{
				go.name += "(Clone)";
				go.SetActive(true);
			}
			return original;
		}
		public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go) go.transform.root.gameObject.keptOnLoad = true;
		}

		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in StandIn.objects.ToArray())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (type.IsInstanceOfType(c) && (!(c is Behaviour b) || b.enabled)) return c;
			return null;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, keptOnLoad;
		public Transform transform { get; }
		public string tag { get; set; } = "Untagged";
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { owner = this };
			components.Add(transform);
			StandIn.objects.Add(this);
		}

		public void SetActive(bool value)
		{
			if (active == value) return;
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy) StandIn.ActivationChanged(this, !was);
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c)); }
		public T[] GetComponents<T>() { return components.Where(c => !c.destroyed).OfType<T>().ToArray(); }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			var component = (Component)Activator.CreateInstance(type, true);
			component.owner = this;
			components.Add(component);
			if (component is MonoBehaviour mb)
			{
				StandIn.behaviours.Add(mb);
				if (activeInHierarchy) StandIn.Wake(mb);
			}
			return component;
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null); }
		public void SendMessage(string methodName, object value)
		{
			bool received = false;
			foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToArray())
			{
				MethodInfo method = StandIn.FindMethod(mb.GetType(), methodName, value == null ? 0 : 1)
					?? (value == null ? StandIn.FindMethod(mb.GetType(), methodName, 1) : null);
				if (method == null) continue;
				received = true;
				method.Invoke(mb, method.GetParameters().Length == 0 ? null : new[] { value });
			}
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name) { return StandIn.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy); }
		public static GameObject FindGameObjectWithTag(string tag) { return StandIn.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return StandIn.objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray(); }
	}

	public class Component : Object
	{
		internal GameObject owner;
		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public T GetComponent<T>() { return owner.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (this is MonoBehaviour mb && owner.activeInHierarchy && mb.awoken) StandIn.Call(mb, value ? "OnEnable" : "OnDisable");
			}
		}
		public bool isActiveAndEnabled { get { return isEnabled && owner.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public static void print(object message) { Debug.Log(message); }

		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine((IEnumerator)StandIn.FindMethod(GetType(), methodName, 0).Invoke(this, null));
		}
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var coroutine = new Coroutine { owner = this, routine = routine };
			StandIn.coroutines.Add(coroutine);
			coroutine.Step();
			return coroutine;
		}

		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, 0); }
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			StandIn.invokes.Add(new StandIn.Invocation { owner = this, method = methodName, at = Time.time + time, rate = repeatRate });
		}
	}

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float resumeAt;
		internal int steppedFrame;

		internal void Step()
		{
			steppedFrame = Time.frameCount;
			bool more = false;
			StandIn.Guard(() => more = routine.MoveNext());
			if (!more) { StandIn.coroutines.Remove(this); return; }
			// Only WaitForSeconds delays a coroutine; any other yield, even a Coroutine from
			// StartCoroutine, resumes it next frame, where Unity waits for that coroutine to
			// finish.
			resumeAt = routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : Time.time;
		}
	}

	/// <summary>
	/// The stand-in's own driver, not Unity's API: it runs the frames that Unity's player loop would run, presses keys and
	/// touch buttons for one frame, and clears the world between tests.
	/// </summary>
	public static class StandIn
	{
		public const float FrameTime = 0.02f;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly HashSet<string> pressed = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
		internal static bool inFrame;
		internal static string pendingScene;
		static readonly Dictionary<(Type, string, int), MethodInfo> methodCache = new Dictionary<(Type, string, int), MethodInfo>();

		internal class Invocation { public MonoBehaviour owner; public string method; public float at, rate; }

		/// <summary>Every object not destroyed, in the order of creation.</summary>
		public static IEnumerable<GameObject> Objects { get { return objects.ToArray(); } }

		public static void Frame()
		{
			inFrame = true;
			Time.frameCount++;
			StartPending();
			// FixedUpdate runs exactly once per frame, where Unity runs it once for each fixed
			// step of time that has passed, which may be none or several.
			ForEachLive("FixedUpdate");
			ForEachLive("Update");
			foreach (Coroutine c in coroutines.ToArray())
				if (coroutines.Contains(c) && c.steppedFrame < Time.frameCount && Time.time >= c.resumeAt - 0.0001f) c.Step();
			foreach (Invocation i in invokes.ToArray())
			{
				if (!i.owner || !invokes.Contains(i)) { invokes.Remove(i); continue; }
				if (!i.owner.gameObject.activeInHierarchy || Time.time < i.at - 0.0001f) continue;
				if (i.rate > 0) i.at += i.rate; else invokes.Remove(i);
				Guard(() => FindMethod(i.owner.GetType(), i.method, 0).Invoke(i.owner, null));
			}
			ForEachLive("LateUpdate");
			while (destroyQueue.Count > 0)
			{
				Object obj = destroyQueue[0];
				destroyQueue.RemoveAt(0);
				DestroyNow(obj);
			}
			pressed.Clear();
			inFrame = false;
			if (pendingScene != null)
			{
				string scene = pendingScene;
				pendingScene = null;
				LoadScene(scene);
			}
		}

		/// <summary>Start on each awake, enabled behaviour that has not started: Unity runs them all before a frame's input.</summary>
		public static void StartPending()
		{
			// Repeats until a pass starts nothing, so a behaviour added by another's Start also
			// starts before this frame's FixedUpdate.
			for (bool any = true; any;)
			{
				any = false;
				foreach (MonoBehaviour mb in behaviours.ToArray())
					if (!mb.started && mb.awoken && !mb.destroyed && mb.isActiveAndEnabled)
					{
						mb.started = any = true;
						Call(mb, "Start");
					}
			}
		}

		public static void Frames(int count) { for (int i = 0; i < count; i++) Frame(); }
		public static void Run(float seconds) { Frames((int)Math.Ceiling(seconds / FrameTime - 0.001)); }

		/// <summary>A key (a KeyCode name) or a touch button, down during the next frame, which is then run.</summary>
		public static void Press(string keyOrButton)
		{
			pressed.Add(keyOrButton);
			Frame();
		}

		/// <summary>Clears every object, coroutine, saved preference and the clock.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) DestroyNow(go);
			objects.Clear(); behaviours.Clear(); destroyQueue.Clear(); coroutines.Clear(); invokes.Clear(); pressed.Clear();
			pendingScene = null;
			inFrame = false;
			Time.frameCount = 0;
			PlayerPrefs.DeleteAll();
			Application.quitRequested = false;
		}

		internal static void LoadScene(string name)
		{
			// Inside a frame the load waits until that frame ends, much as Unity finishes
			// LoadScene only in a later frame; outside a frame it happens at once.
			if (inFrame) { pendingScene = name; return; }
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null && !go.keptOnLoad) DestroyNow(go);
			SceneManagement.SceneManager.sceneBuilder(name);
		}

		static void ForEachLive(string message)
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (mb.started && !mb.destroyed && mb.isActiveAndEnabled) Call(mb, message);
		}

		internal static MethodInfo FindMethod(Type type, string name, int parameterCount)
		{
			var key = (type, name, parameterCount);
			if (methodCache.TryGetValue(key, out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameterCount);
			return methodCache[key] = found;
		}

		internal static void Call(MonoBehaviour mb, string message)
		{
			MethodInfo method = FindMethod(mb.GetType(), message, 0);
			if (method == null) return;
			Guard(() => method.Invoke(mb, null));
		}

		/// <summary>As in Unity, an exception in a script is logged and the frame goes on.</summary>
		internal static void Guard(Action action)
		{
			try { action(); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
			catch (Exception e) when (inFrame) { Debug.LogException(e); }
		}

		internal static void Wake(MonoBehaviour mb)
		{
			if (!mb.awoken)
			{
				mb.awoken = true;
				Call(mb, "Awake");
			}
			if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) Call(mb, "OnEnable");
		}

		internal static void ActivationChanged(GameObject go, bool nowActive)
		{
			foreach (Component c in go.components.ToArray())
			{
				if (!(c is MonoBehaviour mb) || mb.destroyed) continue;
				if (nowActive) Wake(mb);
				else
				{
					coroutines.RemoveAll(r => r.owner == mb);
					if (mb.enabled && mb.awoken) Call(mb, "OnDisable");
				}
			}
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.active) ActivationChanged(child.gameObject, nowActive);
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
				bool wasActive = go.activeInHierarchy;
				foreach (Component c in go.components.ToArray()) DestroyComponent(c, wasActive);
				go.destroyed = true;
				go.transform.parent = null;
				objects.Remove(go);
			}
			else if (obj is Component c)
			{
				DestroyComponent(c, c.gameObject.activeInHierarchy);
				c.gameObject.components.Remove(c);
			}
			else obj.destroyed = true;
		}

		static void DestroyComponent(Component c, bool wasActive)
		{
			if (c is MonoBehaviour mb)
			{
				coroutines.RemoveAll(r => r.owner == mb);
				if (wasActive && mb.enabled && mb.awoken) Call(mb, "OnDisable");
				if (mb.awoken) Call(mb, "OnDestroy");
				behaviours.Remove(mb);
			}
			c.destroyed = true;
		}
	}
}
