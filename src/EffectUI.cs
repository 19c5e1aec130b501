using UnityEngine;

/// <summary>
/// The effect layer of the login screen. InitEffectUI shows it and starts its effects over: each
/// tween below it from the beginning, and each particle system.
/// </summary>
public class EffectUI : MonoBehaviour
{
	public void InitEffectUI()
	{
		if (!gameObject.activeSelf)
		{
			gameObject.SetActive(true);
		}
		UITweener[] tweens = GetComponentsInChildren<UITweener>(true);
		for (int i = 0; i < tweens.Length; i++)
		{
			tweens[i].ResetToBeginning();
			tweens[i].PlayForward();
		}
		ParticleSystem[] particles = GetComponentsInChildren<ParticleSystem>(true);
		for (int i = 0; i < particles.Length; i++)
		{
			particles[i].Play(true);
		}
	}
}
