// Stand-in for NGUI's RealTime: the unscaled time, read from the engine's frame clock.
using UnityEngine;

public static class RealTime
{
	public static float time { get { return Time.unscaledTime; } }

	public static float deltaTime { get { return Time.unscaledDeltaTime; } }
}
