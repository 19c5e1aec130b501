// Stand-in for the Unity engine's Time: advanced by Engine.RunFrame by Engine.FrameTime per frame
// (time and deltaTime, the unscaled values and realtimeSinceStartup alike).
namespace UnityEngine
{
	public sealed class Time
	{
		static float s_Time;
		static float s_DeltaTime;
		static float s_UnscaledTime;
		static float s_UnscaledDeltaTime;
		static float s_Realtime;
		static int s_FrameCount;

		public static float time { get { return s_Time; } }

		public static float deltaTime { get { return s_DeltaTime; } }

		public static float unscaledTime { get { return s_UnscaledTime; } }

		public static float unscaledDeltaTime { get { return s_UnscaledDeltaTime; } }

		public static float realtimeSinceStartup { get { return s_Realtime; } }

		public static int frameCount { get { return s_FrameCount; } }

		internal static void Advance(float frameTime)
		{
			s_FrameCount++;
			s_UnscaledDeltaTime = frameTime;
			s_UnscaledTime += frameTime;
			s_Realtime += frameTime;
			s_DeltaTime = frameTime;
			s_Time += s_DeltaTime;
		}

		internal static void Reset()
		{
			s_Time = s_DeltaTime = s_UnscaledTime = s_UnscaledDeltaTime = s_Realtime = 0f;
			s_FrameCount = 0;
		}
	}
}
