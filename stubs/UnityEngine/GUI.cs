// Stand-in for the Unity engine's immediate-mode GUI. OnGUI is not called by the stand-in's frame
// loop (nothing is drawn); GUI.Button returns "not clicked".
namespace UnityEngine
{
	public class GUI
	{
		public static bool Button(Rect position, string text) { return false; }
	}

	/// <summary>
	/// The system clipboard, held in memory.
	/// </summary>
	public class GUIUtility
	{
		public static string systemCopyBuffer { get; set; }
	}
}
