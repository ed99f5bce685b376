// Stand-in for Unity's engine API (time, input, saved preferences, resources, scenes, assets and the
// components the game reads), written from the game's calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace UnityEngine
{
	public static class Time
	{
		public static int frameCount { get; internal set; }
		/// <summary>
		/// Time moves a fixed 0.02 s per frame the driver runs, not with the clock as in Unity:
		/// after 50 frames it reads 1 second.
		/// </summary>
		public static float time { get { return (float)(frameCount * (double)StandIn.FrameTime); } }
		public static float deltaTime { get { return StandIn.FrameTime; } }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
		public static void LogException(Exception exception) { Console.WriteLine("Exception: " + exception); }
	}

	public static class Application
	{
		/// <summary>The stand-in's own: set by Quit, read by the host.</summary>
		public static bool quitRequested;
		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
		/// <summary>
		/// Only sets quitRequested and prints; Unity would close the player.
		/// </summary>
		public static void Quit() { quitRequested = true; Console.WriteLine("Application.Quit"); }
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return StandIn.pressed.Contains(key.ToString()); }
		/// <summary>
		/// Any name is a button here, matched regardless of case, where Unity throws for one not
		/// set up in its Input Manager.
		/// </summary>
		public static bool GetButtonDown(string buttonName) { return StandIn.pressed.Contains(buttonName); }
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
		/// <summary>
		/// Nothing is written: values live only in memory, unlike Unity, which stores them on disk.
		/// </summary>
		public static void Save() { }
	}

	public static class Resources
	{
		/// <summary>The stand-in's own: where the game's assets come from (one fresh asset per call, null when none).</summary>
		public static Func<string, Object> provider;
		public static Object Load(string path) { return provider?.Invoke(path); }
		public static T Load<T>(string path) where T : Object { return Load(path) as T; }
	}

	public class ScriptableObject : Object
	{
		/// <summary>
		/// The instance is named after its type; in Unity a new instance's name is empty.
		/// </summary>
		public static T CreateInstance<T>() where T : ScriptableObject, new() { return new T { name = typeof(T).Name }; }
	}

	public class Texture : Object { }
	public class Texture2D : Texture { public Texture2D(int width, int height) { } }
	public class Sprite : Object { }
	public class Font : Object { }
	public class AudioClip : Object { }
	public class RuntimeAnimatorController : Object { }
	public class Material : Object { public Texture mainTexture; }

	public class Collision { public GameObject gameObject; }

	public struct AnimatorStateInfo
	{
		internal string state;
		public bool IsName(string name) { return state == name; }
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		string state;
		public RuntimeAnimatorController runtimeAnimatorController;
		public void Play(string stateName) { state = stateName; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { state = state }; }
		public void SetFloat(string parameter, float value) { floats[parameter] = value; }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60, nearClipPlane = 0.3f;
		public static Camera main { get { return GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>(); } }
	}

	public struct NetworkPlayer
	{
		/// <summary>This machine's first IPv4 address that is not the loopback, by its name or its interfaces, else the loopback.</summary>
		public string ipAddress
		{
			get
			{
				IPAddress found = Dns.GetHostAddresses(Dns.GetHostName())
					.Concat(NetworkInterface.GetAllNetworkInterfaces().SelectMany(n => n.GetIPProperties().UnicastAddresses.Select(u => u.Address)))
					.FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(a));
				return (found ?? IPAddress.Loopback).ToString();
			}
		}
	}

	public static class Network { public static NetworkPlayer player { get { return new NetworkPlayer(); } } }

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }

	// Only what the debug panels (OnGUIss, which Unity never calls) need to compile.
	public static class Screen { public static int width { get { return 1280; } } public static int height { get { return 720; } } }
	public struct Rect { public Rect(float x, float y, float width, float height) { } }
	public enum TextAnchor { UpperLeft, MiddleCenter, LowerRight }
	public class GUIStyleState { public Color textColor; }
	public class GUIStyle { public TextAnchor alignment; public int fontSize; public GUIStyleState normal = new GUIStyleState(); }
	public class GUISkin { public GUIStyle button = new GUIStyle(); }
	public static class GUI
	{
		public static GUISkin skin = new GUISkin();
		/// <summary>
		/// Always false, where Unity returns true in the frame of a click.
		/// </summary>
		public static bool Button(Rect position, string text) { return false; }
		public static void Label(Rect position, string text) { }
		public static void Label(Rect position, string text, GUIStyle style) { }
	}

	public struct UIVertex
	{
		public Vector3 position;
		public Color32 color;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>The stand-in's own: builds the named scene from the game's assets.</summary>
		public static Action<string> sceneBuilder;
		/// <summary>Destroys every root object not kept by DontDestroyOnLoad and builds the scene (after the current frame).</summary>
		public static void LoadScene(string sceneName) { StandIn.LoadScene(sceneName); }
	}
}

// ComboManager names this namespace but uses nothing in it.
namespace UnityEngine.Advertisements { internal static class Unused { } }
