// Stand-in for the Unity engine's input, screen, time, random, log and web calls, which can't be had here.
// The host sets the pointer, the button and the screen's size.
using System;

namespace UnityEngine
{
	public static class Input
	{
		/// <summary>Screen pixels, y up from the bottom.</summary>
		public static Vector3 mousePosition;
		public static bool buttonHeld;
		private static bool wasHeld, pressed, released;

		internal static void Clear()
		{
			mousePosition = new Vector3(0, 0, 0);
			buttonHeld = wasHeld = pressed = released = false;
		}

		internal static void BeginFrame()
		{
			pressed = buttonHeld && !wasHeld;
			released = !buttonHeld && wasHeld;
			wasHeld = buttonHeld;
		}

		public static bool GetMouseButtonDown(int button) { return button == 0 && pressed; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && released; }
	}

	public static class Screen
	{
		public static int width = 720;
		public static int height = 1280;
	}

	public static class Time
	{
		public static float deltaTime { get { return 0.02f; } }
	}

	public static class Random
	{
		private static readonly System.Random source = new System.Random();

		/// <summary>The upper bound is left out.</summary>
		public static int Range(int min, int max) { return max <= min ? min : source.Next(min, max); }

		/// <summary>Both bounds can come out.</summary>
		public static float Range(float min, float max) { return min + (max - min) * source.Next(0, 16777217) / 16777216f; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Application
	{
		public static void OpenURL(string url) { Console.WriteLine("open URL: " + url); }
	}

	/// <summary>There is no network here, so every request ends with an error.</summary>
	public class WWW
	{
		private readonly string url;
		public WWW(string url) { this.url = url; }
		public string error { get { return "no network for " + url; } }
	}
}
