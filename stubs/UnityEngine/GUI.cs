// Stand-in for the Unity engine's immediate-mode GUI. OnGUI is not called by the stand-in's frame
// loop (nothing is drawn); the calls return "not clicked" / the value passed in.
namespace UnityEngine
{
	public class GUIStyle
	{
		public int fontSize { get; set; }
		public FontStyle fontStyle { get; set; }
		public TextAnchor alignment { get; set; }
		public bool wordWrap { get; set; }
	}

	public class GUIContent
	{
		public GUIContent() { }

		public GUIContent(string text) { this.text = text; }

		public string text { get; set; }
	}

	public class GUI
	{
		public static Color color { get; set; }

		public static Color backgroundColor { get; set; }

		public static int depth { get; set; }

		public static bool enabled { get; set; }

		public static bool Button(Rect position, string text) { return false; }

		public static bool Button(Rect position, string text, GUIStyle style) { return false; }

		public static void Label(Rect position, string text) { }

		public static void Label(Rect position, string text, GUIStyle style) { }

		public static void Box(Rect position, string text) { }

		public static string TextField(Rect position, string text) { return text; }

		public static string TextArea(Rect position, string text) { return text; }

		public static bool Toggle(Rect position, bool value, string text) { return value; }

		public static void DrawTexture(Rect position, Texture image) { }
	}

	public class GUILayout
	{
		public static bool Button(string text, params GUILayoutOption[] options) { return false; }

		public static void Label(string text, params GUILayoutOption[] options) { }

		public static void BeginVertical(params GUILayoutOption[] options) { }

		public static void EndVertical() { }

		public static void BeginHorizontal(params GUILayoutOption[] options) { }

		public static void EndHorizontal() { }

		public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }

		public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }
	}

	public sealed class GUILayoutOption
	{
	}

	/// <summary>
	/// The system clipboard, held in memory.
	/// </summary>
	public class GUIUtility
	{
		public static string systemCopyBuffer { get; set; }
	}
}
