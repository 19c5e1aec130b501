// Stand-in for the Unity engine's Time: advanced by Engine.RunFrame by Engine.FrameTime per frame
// (time and deltaTime scaled by timeScale; unscaled values and realtimeSinceStartup not).
namespace UnityEngine
{
	public sealed class Time
	{
		static float s_Time;
		static float s_DeltaTime;
		static float s_UnscaledTime;
		static float s_UnscaledDeltaTime;
		static float s_Realtime;
		static float s_LevelLoadTime;
		static int s_FrameCount;
		static float s_TimeScale = 1f;
		static float s_FixedDeltaTime = 0.02f;

		public static float time { get { return s_Time; } }

		public static float deltaTime { get { return s_DeltaTime; } }

		public static float smoothDeltaTime { get { return s_DeltaTime; } }

		public static float unscaledTime { get { return s_UnscaledTime; } }

		public static float unscaledDeltaTime { get { return s_UnscaledDeltaTime; } }

		public static float realtimeSinceStartup { get { return s_Realtime; } }

		public static float timeSinceLevelLoad { get { return s_Time - s_LevelLoadTime; } }

		public static float fixedTime { get { return s_Time; } }

		public static int frameCount { get { return s_FrameCount; } }

		public static float timeScale
		{
			get { return s_TimeScale; }
			set { s_TimeScale = value < 0f ? 0f : value; }
		}

		public static float fixedDeltaTime
		{
			get { return s_FixedDeltaTime; }
			set { s_FixedDeltaTime = value; }
		}

		public static float maximumDeltaTime { get; set; }

		internal static void Advance(float frameTime)
		{
			s_FrameCount++;
			s_UnscaledDeltaTime = frameTime;
			s_UnscaledTime += frameTime;
			s_Realtime += frameTime;
			s_DeltaTime = frameTime * s_TimeScale;
			s_Time += s_DeltaTime;
		}

		internal static void OnLevelLoaded()
		{
			s_LevelLoadTime = s_Time;
		}

		internal static void Reset()
		{
			s_Time = s_DeltaTime = s_UnscaledTime = s_UnscaledDeltaTime = s_Realtime = s_LevelLoadTime = 0f;
			s_FrameCount = 0;
			s_TimeScale = 1f;
			s_FixedDeltaTime = 0.02f;
		}
	}
}
