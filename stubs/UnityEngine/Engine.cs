// A plain stand-in for the Unity engine, not Unity itself: the frame loop, time, input, screen,
// application, GUI and log.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// The host's side: the scenes by name, and one frame in the engine's order.
	/// </summary>
	public static class Engine
	{
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static string scene;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<GameObject> destroyed = new List<GameObject>();
		private static List<(IEnumerator routine, double time)> waiting = new List<(IEnumerator, double)>();

		public static void Load(string name)
		{
			objects.Clear();
			destroyed.Clear();
			waiting.Clear();
			Physics2D.Reset();
			Application.level = null;
			Time.levelStart = Time.now;
			scene = name;
			Console.WriteLine("Scene loaded: " + name);
			scenes[name]();
		}

		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.now += deltaTime;
			GUI.drawn.Clear();

			foreach (var behaviour in Behaviours().Where(b => !b.awoken)) {
				behaviour.awoken = true;
				Call(behaviour, "Awake");
			}
			foreach (var behaviour in Behaviours().Where(b => !b.started && b.enabled)) {
				behaviour.started = true;
				Call(behaviour, "Start");
			}
			Physics2D.Contacts();
			Send("Update");
			foreach (var wait in waiting.ToList()) {
				if (wait.time <= Time.now) {
					waiting.Remove(wait);
					Resume(wait.routine);
				}
			}
			Send("LateUpdate");
			Send("OnGUI");

			foreach (var gameObject in destroyed) {
				gameObject.transform.Attach(null);
				Remove(gameObject);
			}
			destroyed.Clear();
			Input.keys.Clear();
			Input.touches.Clear();
			GUI.click = null;

			if (Application.level != null) {
				Load(Application.level);
			}
		}

		private static void Remove(GameObject gameObject)
		{
			objects.Remove(gameObject);
			foreach (var child in gameObject.transform.children) {
				Remove(child.gameObject);
			}
		}

		internal static void Resume(IEnumerator routine)
		{
			if (routine.MoveNext()) {
				var wait = routine.Current as WaitForSeconds;
				waiting.Add((routine, Time.now + (wait == null ? 0 : wait.seconds)));
			}
		}

		private static List<MonoBehaviour> Behaviours()
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
		}

		/// <summary>
		/// Sends a message to the enabled behaviours of active objects, checked as each one's turn
		/// comes.
		/// </summary>
		private static void Send(string message)
		{
			foreach (var behaviour in Behaviours()) {
				if (behaviour.enabled && behaviour.gameObject.activeInHierarchy) {
					Call(behaviour, message);
				}
			}
		}

		/// <summary>
		/// Sends a message to every behaviour of one object, enabled or not.
		/// </summary>
		internal static void Send(GameObject target, string message, object argument)
		{
			foreach (var behaviour in target.components.OfType<MonoBehaviour>().ToList()) {
				Call(behaviour, message, argument);
			}
		}

		private static void Call(MonoBehaviour behaviour, string message, params object[] arguments)
		{
			var method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null) {
				method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, arguments, null);
			}
		}
	}

	public static class Time
	{
		internal static double now, levelStart;

		public static float deltaTime { get; internal set; }

		public static float time
		{
			get { return (float)now; }
		}

		public static float timeSinceLevelLoad
		{
			get { return (float)(now - levelStart); }
		}
	}

	public enum KeyCode { UpArrow, DownArrow, RightArrow, LeftArrow }

	public enum TouchPhase { Began }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>
	/// Keys pressed and touches begun, set by the host for one frame.
	/// </summary>
	public static class Input
	{
		public static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static List<Touch> touches = new List<Touch>();

		public static bool GetKeyDown(KeyCode key)
		{
			return keys.Contains(key);
		}

		public static int touchCount
		{
			get { return touches.Count; }
		}

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}
	}

	public static class Screen
	{
		public static int width, height;
	}

	public enum RuntimePlatform { LinuxPlayer, OSXWebPlayer, OSXDashboardPlayer, WindowsWebPlayer, Android, IPhonePlayer }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static bool hasQuit;
		internal static string level;

		public static bool isMobilePlatform
		{
			get { return platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer; }
		}

		/// <summary>
		/// The named scene replaces the current one at the end of the frame.
		/// </summary>
		public static void LoadLevel(string name)
		{
			level = name;
		}

		public static void Quit()
		{
			hasQuit = true;
			Console.WriteLine("Quit");
		}
	}

	public class GUISkin
	{
	}

	/// <summary>
	/// Keeps what was drawn in the frame for the host; a button is pressed when the host's click of
	/// that frame (origin top left) lies inside it.
	/// </summary>
	public static class GUI
	{
		public static GUISkin skin;
		public static Vector2? click;
		public static List<string> drawn = new List<string>();

		public static void Label(Rect position, string text)
		{
			drawn.Add("label: " + text);
		}

		public static bool Button(Rect position, string text)
		{
			drawn.Add("button: " + text);
			return click.HasValue && position.Contains(click.Value);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogWarning(object message)
		{
			Console.WriteLine("Warning: " + message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("Error: " + message);
		}
	}
}
