using UnityEngine;

/// <summary>
/// The surf particles around a world tile's island; the tile pauses them while it is off screen.
/// </summary>
public class WorldWaterEffect : MonoBehaviour
{
	public void Play()
	{
		ParticleSystem[] systems = GetComponentsInChildren<ParticleSystem>(true);
		for (int i = 0; i < systems.Length; i++)
		{
			systems[i].Play();
		}
	}

	public void Stop()
	{
		ParticleSystem[] systems = GetComponentsInChildren<ParticleSystem>(true);
		for (int i = 0; i < systems.Length; i++)
		{
			systems[i].Stop();
		}
	}
}
