// Stand-in for the Unity engine's Input: no device. A key pressed with Engine.PressKey is down
// during the next frame; there is no mouse movement or touch.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		None = 0,
		Escape = 27
	}

	public sealed class Input
	{
		static readonly HashSet<KeyCode> s_Queued = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> s_Down = new HashSet<KeyCode>();

		internal static void Press(KeyCode key) { s_Queued.Add(key); }

		internal static void BeginFrame()
		{
			s_Down.Clear();
			foreach (KeyCode k in s_Queued) s_Down.Add(k);
			s_Queued.Clear();
		}

		internal static void EndFrame() { }

		internal static void Reset()
		{
			s_Queued.Clear();
			s_Down.Clear();
		}

		public static bool GetKeyDown(KeyCode key) { return s_Down.Contains(key); }

		public static Vector3 mousePosition { get { return Vector3.zero; } }
	}
}
