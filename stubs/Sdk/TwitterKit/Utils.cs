// Stand-in for Twitter Kit's internal log helper: writes to the Unity console.
namespace TwitterKit.Internal
{
	public static class Utils
	{
		public static void Log(string message)
		{
			UnityEngine.Debug.Log(message);
		}
	}
}
