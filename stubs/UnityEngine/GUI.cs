// Stand-in for the Unity engine: immediate-mode GUI calls are recorded as the frame's screen, one line a call.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public class Texture : Object { }
	public class Texture2D : Texture { }

	public class GUIStyleState
	{
		public Color textColor = Color.black;
		public Texture2D background;
	}
	public class GUIStyle
	{
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState();
		public static GUIStyle none = new GUIStyle();
	}
	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle(), button = new GUIStyle(), box = new GUIStyle();
	}
	public class GUIContent
	{
		public string text, tooltip;
		public GUIContent(string text, string tooltip) { this.text = text; this.tooltip = tooltip; }
	}

	public enum EventType { Repaint }
	public class Event
	{
		public EventType type = EventType.Repaint;
		public static Event current = new Event();
	}

	public static class GUI
	{
		/// <summary>The screen of the last frame: one line a GUI call.</summary>
		public static List<string> screen = new List<string>();
		static List<string> next = new List<string>();
		static Stack<Vector2> groups = new Stack<Vector2>();
		static Vector2 offset, focus = new Vector2(-1, -1);
		internal static string typed;
		static GUISkin current, standard = new GUISkin();
		public static Color color = Color.white;
		public static string tooltip = "";
		internal static float layoutY, layoutX;

		public static GUISkin skin { get { return current ?? standard; } set { current = value; } }

		internal static void Reset() { screen = new List<string>(); next = new List<string>(); focus = new Vector2(-1, -1); typed = null; standard = new GUISkin(); }
		internal static void BeginFrame()
		{
			next = new List<string>();
			if (Input.GetMouseButtonDown(0)) focus = Mouse;
		}
		internal static void EndFrame() { screen = next; }
		internal static void BeginBehaviour() { groups.Clear(); offset = new Vector2(0, 0); current = null; color = Color.white; tooltip = ""; layoutX = layoutY = 0; }

		internal static Vector2 Mouse { get { return new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y); } }
		static Rect Abs(Rect r) { return new Rect(r.x + offset.x, r.y + offset.y, r.width, r.height); }
		static string N(float f) { return Math.Round(f, 2).ToString(CultureInfo.InvariantCulture); }
		internal static Rect Record(string kind, Rect r, string what)
		{
			Rect a = Abs(r);
			next.Add(kind + " " + N(a.x) + "," + N(a.y) + " " + N(a.width) + "x" + N(a.height) + (what == null ? "" : " " + what));
			return a;
		}
		static string Q(string text) { return "\"" + (text ?? "").Replace("\n", "\\n") + "\""; }
		static string T(Texture t) { return t == null ? "(none)" : t.name; }
		static bool Hover(Rect a, string tip) { bool over = a.Contains(Mouse); if (over && tip != null) tooltip = tip; return over; }
		internal static bool Clicked(Rect a, string tip) { return Hover(a, tip) && Input.GetMouseButtonDown(0); }

		public static void DrawTexture(Rect position, Texture image) { Record("Texture " + T(image), position, null); }
		public static void Label(Rect position, string text) { Record("Label", position, Q(text)); }
		public static void Box(Rect position, string text) { Record("Box", position, Q(text)); }
		/// <summary>
		/// A button here returns true on the frame the left mouse button goes down over it; Unity's
		/// returns true when the button is released over it.
		/// </summary>
		public static bool Button(Rect position, string text) { return Clicked(Record("Button", position, Q(text)), null); }
		public static bool Button(Rect position, GUIContent content) { return Clicked(Record("Button", position, Q(content.text)), content.tooltip); }
		public static bool Button(Rect position, Texture image) { return Clicked(Record("Button", position, T(image)), null); }
		/// <summary>
		/// The style is ignored in this stub.
		/// </summary>
		public static bool Button(Rect position, Texture image, GUIStyle style) { return Button(position, image); }
		public static string TextField(Rect position, string text, int maxLength) { return Field("TextField", position, text, maxLength, null); }
		public static string PasswordField(Rect position, string password, char maskChar, int maxLength) { return Field("PasswordField", position, password, maxLength, maskChar); }
		static string Field(string kind, Rect position, string text, int maxLength, char? mask)
		{
			Rect a = Abs(position);
			// Typed text replaces the whole field in this stub and goes to the field holding the
			// last clicked point; Unity edits the text at a keyboard-focused caret.
			if (typed != null && a.Contains(focus)) { text = typed.Length > maxLength ? typed.Substring(0, maxLength) : typed; typed = null; }
			Record(kind, position, Q(mask.HasValue ? new string(mask.Value, text.Length) : text));
			return text;
		}
		public static void BeginGroup(Rect position) { groups.Push(offset); offset = new Vector2(offset.x + position.x, offset.y + position.y); }
		public static void EndGroup() { offset = groups.Pop(); }
	}

	public static class GUILayout
	{
		static Rect Next(string text)
		{
			// Sizes come from a fixed 10 plus 7 per character, and FlexibleSpace adds nothing;
			// Unity measures with the style and spreads flexible space.
			var r = new Rect(GUI.layoutX, GUI.layoutY, 10 + 7 * text.Length, 20);
			GUI.layoutX += r.width + 4;
			return r;
		}
		public static void BeginHorizontal() { GUI.layoutX = 0; }
		public static void EndHorizontal() { GUI.layoutY += 24; }
		public static void Label(string text) { GUI.Label(Next(text), text); }
		public static void Space(float pixels) { GUI.layoutX += pixels; }
		public static void FlexibleSpace() { }
		public static bool Button(string text) { return GUI.Button(Next(text), text); }
	}
}
