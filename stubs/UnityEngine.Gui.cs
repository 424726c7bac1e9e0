// Stand-in for the Unity engine (UnityEngine): immediate-mode GUI (GUI, GUILayout) for GoogleTest.
// Nothing is drawn; the host reads the labels of the last pass (GUILayout.drawn) and presses a button by its label.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIStyle
	{
		public int fontSize;
		public GUIStyle(string name) { }
	}

	public class GUISkin
	{
		public GUIStyle label = new GUIStyle("label");
	}

	public static class GUI
	{
		public static GUISkin skin = new GUISkin();
	}

	public sealed class GUILayoutOption { }

	public static class GUILayout
	{
		// the text of every Button, Label and TextField of the last OnGUI pass, in order
		public static List<string> drawn = new List<string>();
		static List<string> pass = new List<string>();
		static string pressed;

		// On the next OnGUI pass, the button with exactly this label returns true once.
		public static void press(string label) => pressed = label;

		internal static void reset() { drawn = new List<string>(); pressed = null; }
		internal static void begin() => pass = new List<string>();
		internal static void end(bool ran)
		{
			if (!ran) return;
			drawn = pass;
			pressed = null;
		}

		public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options)
		{
			pass.Add(text);
			if (text != pressed) return false;
			pressed = null;
			return true;
		}

		public static void Label(string text, params GUILayoutOption[] options) => pass.Add(text);
		public static string TextField(string text, params GUILayoutOption[] options) { pass.Add(text); return text; }
		public static void Space(float pixels) { }
		public static void BeginHorizontal(params GUILayoutOption[] options) { }
		public static void EndHorizontal() { }
		public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) => scrollPosition;
		public static void EndScrollView() { }
		public static GUILayoutOption MinWidth(float w) => new GUILayoutOption();
		public static GUILayoutOption MaxWidth(float w) => new GUILayoutOption();
	}
}
