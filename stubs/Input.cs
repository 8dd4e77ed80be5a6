// Stand-in for the Unity engine: input, GUI, screen, time, randomness and the application, as the
// game's scripts call them. The player sets the input for one frame.
using System;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended }

	public enum KeyCode { Escape = 27, Home = 278, Menu = 319 }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
		public Vector2 deltaPosition;
	}

	public static class Input
	{
		internal static Touch[] touches = new Touch[0];
		internal static GameObject target;
		internal static bool mouseDown;
		internal static KeyCode? keyUp;
		internal static Vector2? click;

		internal static void Clear()
		{
			touches = new Touch[0];
			target = null;
			mouseDown = false;
			keyUp = null;
			click = null;
		}

		// The collider of the object that the pointer is on.
		internal static Collider Hit() { return target ? (Collider)target.GetComponent(typeof(Collider)) : null; }

		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static Vector3 mousePosition { get; internal set; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetKeyUp(KeyCode key) { return keyUp == key; }
		// The player has no joystick or arrow keys.
		public static float GetAxis(string axisName) { return 0; }
	}

	// Draws nothing; a button is pressed when this frame's click, y from the top, lies in its rect.
	public static class GUI
	{
		public static GUISkin skin;
		public static void DrawTexture(Rect position, Texture image) { }
		public static bool Button(Rect position, Texture image) { return Input.click.HasValue && position.Contains(Input.click.Value); }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 800 by 480 here; Unity gives the real screen size.
		/// </summary>
		public static int width { get { return 800; } }
		public static int height { get { return 480; } }
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	// A fixed step of 1/30 s a frame.
	public static class Time
	{
		public static float deltaTime { get { return 1 / 30f; } }
		public static float time { get { return Engine.frame / 30f; } }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		/// <summary>
		/// Never reaches 1 here, nor Range(float) its max, unlike Unity, where both bounds can
		/// come.
		/// </summary>
		public static float value { get { return (float)random.NextDouble(); } }
		public static float Range(float min, float max) { return min + value * (max - min); }
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Application
	{
		public static void OpenURL(string url) { Console.WriteLine("open " + url); }
		public static void Quit()
		{
			Console.WriteLine("quit");
			Engine.quit = true;
		}
	}
}
