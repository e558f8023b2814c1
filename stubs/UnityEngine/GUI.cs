// Stand-in for the Unity engine's immediate GUI and art, which can't be had here: GUI records what each
// pass draws so that the host can print the screen; textures and materials are named placeholders.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		public static Color contentColor;

		/// <summary>What the last OnGUI pass drew: the call, the texture's name or the text, and where.</summary>
		public static readonly List<(string call, string what, Rect rect)> drawn = new List<(string call, string what, Rect rect)>();

		public static void DrawTexture(Rect position, Texture image) { Record("DrawTexture", image, position); }

		/// <summary>True in the frame of the release, with the pointer inside.</summary>
		public static bool Button(Rect position, Texture image) { return Button(position, image, null); }
		public static bool Button(Rect position, Texture image, GUIStyle style)
		{
			Record("Button", image, position);
			return Input.GetMouseButtonUp(0) && position.Contains(Pointer());
		}

		/// <summary>True while the button is held with the pointer inside.</summary>
		public static bool RepeatButton(Rect position, Texture image) { return RepeatButton(position, image, null); }
		public static bool RepeatButton(Rect position, Texture image, GUIStyle style)
		{
			Record("RepeatButton", image, position);
			return Input.buttonHeld && position.Contains(Pointer());
		}

		public static void Label(Rect position, string text, GUIStyle style) { drawn.Add(("Label", text, position)); }

		private static void Record(string call, Texture image, Rect position)
		{
			drawn.Add((call, image == null ? "null" : image.name, position));
		}

		/// <summary>GUI y runs down from the top, mouse y up from the bottom.</summary>
		private static Vector3 Pointer()
		{
			return new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y, 0);
		}
	}

	public class GUIStyle
	{
		public int fontSize;
		public TextAnchor alignment;
	}

	public enum TextAnchor { MiddleLeft }

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color black { get { return new Color(0, 0, 0, 1); } }
	}

	public class Texture : Object
	{
		public Texture(string name) { this.name = name; }
	}

	public class Material : Object
	{
		public Material(string name) { this.name = name; }
	}

	public class MeshRenderer : Component
	{
		public Material material;
	}
}
