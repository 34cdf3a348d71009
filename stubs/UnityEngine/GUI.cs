// Stand-in for Unity's immediate-mode GUI (GUI, GUILayout, GUIStyle, GUISkin, GUIContent) and textures.
// Each call of the frame's repaint pass is recorded (kind, rect, text) so the host can print the screen;
// a pending click goes to the first Button or Toggle whose rect holds it, and typed text to the
// TextField whose rect holds its point, in an input pass that runs before the repaint, as Unity's do.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		Color[] pixels;
		public Texture2D(int width, int height) { this.width = width; this.height = height; pixels = new Color[width * height]; }
		public void SetPixels(Color[] colors) { pixels = (Color[])colors.Clone(); }
		public void Apply() { }
	}

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

	public class RectOffset { public int left, right, top, bottom; }

	public class GUIStyleState
	{
		public Color textColor = Color.black;
		public Texture2D background;
	}

	public class GUIStyle
	{
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), onHover = new GUIStyleState();
		public RectOffset padding = new RectOffset(), overflow = new RectOffset();
		public TextAnchor alignment;
		public FontStyle fontStyle;
	}

	public class GUISettings { public Color cursorColor = Color.white; }

	public class GUISkin : Object
	{
		public GUIStyle toggle = new GUIStyle();
		public GUISettings settings = new GUISettings();
	}

	public class GUIContent
	{
		public string text;
		public Texture image;
		public GUIContent(string text) { this.text = text; }
		public GUIContent(string text, Texture image) { this.text = text; this.image = image; }
	}

	public class GUILayoutOption { }

	public static class GUI
	{
		public struct Item
		{
			public string kind, text;
			public Rect rect;
			public override string ToString() { return kind + " " + rect + (string.IsNullOrEmpty(text) ? "" : " " + text); }
		}

		static GUISkin current, standard = new GUISkin();
		static bool repaint = true;
		static List<Item> drawing = new List<Item>();

		/// The last frame's repaint pass, for the host's screen command.
		public static List<Item> drawn = new List<Item>();
		/// A click and typed text in screen pixels, set by the host before a frame.
		public static Vector2? click;
		public static Vector2? typeAt;
		public static string typed;

		/// Null means the default skin.
		public static GUISkin skin { get { return current ?? standard; } set { current = value; } }

		internal static bool HasInput() { return click.HasValue || typeAt.HasValue; }
		internal static void BeginPass(bool isRepaint) { repaint = isRepaint; drawing = new List<Item>(); }
		internal static void EndFrame() { drawn = drawing; click = typeAt = null; typed = null; }

		internal static void Record(string kind, Rect rect, string text)
		{
			if (repaint) drawing.Add(new Item { kind = kind, rect = rect, text = text });
		}

		static bool Clicked(Rect rect)
		{
			if (repaint || !click.HasValue || !rect.Contains(click.Value)) return false;
			click = null;
			return true;
		}

		public static bool Button(Rect rect, string text, GUIStyle style) { Record("Button", rect, text); return Clicked(rect); }
		public static void Label(Rect rect, string text, GUIStyle style) { Record("Label", rect, text); }
		public static void Label(Rect rect, GUIContent content, GUIStyle style) { Record("Label", rect, content.text); }
		public static void Box(Rect rect, string text) { Record("Box", rect, text); }
		public static void Box(Rect rect, string text, GUIStyle style) { Record("Box", rect, text); }
		public static void DrawTexture(Rect rect, Texture image) { Record("Texture", rect, null); }

		public static bool Toggle(Rect rect, bool value, string text)
		{
			Record("Toggle", rect, (value ? "[x] " : "[ ] ") + text);
			return Clicked(rect) ? !value : value;
		}
		public static bool Toggle(Rect rect, bool value, GUIContent content) { return Toggle(rect, value, content.text); }

		public static string TextField(Rect rect, string text, GUIStyle style)
		{
			if (!repaint && typeAt.HasValue && rect.Contains(typeAt.Value)) { text = typed; typeAt = null; }
			Record("TextField", rect, text);
			return text;
		}
	}

	/// Layout groups are kept as one area: a label inside is recorded with the area's rect.
	public static class GUILayout
	{
		static Rect area;
		public static void BeginArea(Rect rect) { area = rect; }
		public static void EndArea() { }
		public static Vector2 BeginScrollView(Vector2 position, params GUILayoutOption[] options) { return position; }
		public static void EndScrollView() { }
		public static void Label(string text, GUIStyle style) { GUI.Record("Label", area, text); }
		public static void Space(float pixels) { }
		public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
		public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }
	}
}
