// Stand-in for Unity's Input, Screen, Application, Time and Debug: a desktop player with a mouse and
// keys, a fixed frame time and a log on standard output. Unity itself is not in the repository; see
// README.md.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum KeyCode
	{
		Escape = 27
	}

	public enum TouchPhase
	{
		Began
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public enum RuntimePlatform
	{
		LinuxPlayer,
		IPhonePlayer,
		Android
	}

	/// <summary>
	/// The host (the start or a test) presses, moves and releases the mouse and holds keys between
	/// frames; a press and a key last one frame.
	/// </summary>
	public static class Input
	{
		internal static bool pressedThisFrame;
		internal static bool releasedThisFrame;
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode> ();

		public static Vector3 mousePosition { get; private set; }

		public static int touchCount {
			get { return 0; }
		}

		public static Touch[] touches {
			get { return new Touch[0]; }
		}

		public static bool GetMouseButtonDown (int button)
		{
			return button == 0 && pressedThisFrame;
		}

		public static bool GetKey (KeyCode key)
		{
			return keys.Contains (key);
		}

		public static void Press (float x, float y)
		{
			mousePosition = new Vector3 (x, y, 0);
			pressedThisFrame = true;
		}

		public static void Move (float x, float y)
		{
			mousePosition = new Vector3 (x, y, 0);
		}

		public static void Release ()
		{
			releasedThisFrame = true;
		}

		public static void Hold (KeyCode key)
		{
			keys.Add (key);
		}

		internal static void EndFrame ()
		{
			pressedThisFrame = releasedThisFrame = false;
			keys.Clear ();
		}
	}

	public static class Screen
	{
		public static int width { get; set; } = 640;
		public static int height { get; set; } = 1136;
	}

	public static class Application
	{
		public static RuntimePlatform platform {
			get { return RuntimePlatform.LinuxPlayer; }
		}

		public static int targetFrameRate { get; set; } = -1;

		static string persistentFolder = Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.ApplicationData), "unity3d", "Game");

		/// <summary>
		/// A per-user folder outside the checkout, as Unity's player uses; a test points it at a
		/// temporary folder. Like Unity's, it exists when it is read.
		/// </summary>
		public static string persistentDataPath {
			get { Directory.CreateDirectory (persistentFolder); return persistentFolder; }
			set { persistentFolder = value; }
		}

		public static string dataPath {
			get { return AppContext.BaseDirectory.TrimEnd ('/'); }
		}

		public static string streamingAssetsPath {
			get { return dataPath + "/StreamingAssets"; }
		}
	}

	public static class Time
	{
		internal static double now;

		public static float time {
			get { return (float)now; }
		}

		/// <summary>
		/// Fixed: one frame at Application.targetFrameRate, 60 while it is unset.
		/// </summary>
		public static float deltaTime {
			get { return 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60); }
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}

		public static void LogError (object message)
		{
			Console.WriteLine ("ERROR: " + message);
		}
	}
}
