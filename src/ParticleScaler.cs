using UnityEngine;

/// <summary>
/// Scales the particle effect under its object: the transform takes the scale, so the particle
/// systems below it are drawn that much larger or smaller.
/// </summary>
public class ParticleScaler : MonoBehaviour
{
	public float _ParticleScale = 1f;

	public float ParticleScale
	{
		get { return _ParticleScale; }
		set
		{
			_ParticleScale = value;
			Apply();
		}
	}

	void Start()
	{
		Apply();
	}

	void Update()
	{
		if (transform.localScale.x != _ParticleScale)
		{
			Apply();
		}
	}

	private void Apply()
	{
		transform.localScale = new Vector3(_ParticleScale, _ParticleScale, _ParticleScale);
	}
}
