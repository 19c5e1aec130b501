using UnityEngine;

/// <summary>
/// Plays one sound (Resources path ClipPath) on an AudioSource of its object, once or looping;
/// with StartPlay set it starts by itself. "-1" or empty means no sound.
/// </summary>
public class PlayMusic : MonoBehaviour
{
	public string ClipPath = string.Empty;
	public bool IsLoop;
	public bool StartPlay;

	private AudioSource _Source;

	void Start()
	{
		if (StartPlay)
		{
			Play();
		}
	}

	public void Play()
	{
		if (string.IsNullOrEmpty(ClipPath) || ClipPath == "-1")
		{
			return;
		}
		AudioClip clip = GameAssetCache.LoadAudioClip(ClipPath, false, true, true, true);
		if (clip == null)
		{
			return;
		}
		if (_Source == null)
		{
			_Source = GetComponent<AudioSource>();
		}
		if (_Source == null)
		{
			_Source = gameObject.AddComponent<AudioSource>();
		}
		_Source.clip = clip;
		_Source.loop = IsLoop;
		_Source.Play();
	}

	public void Stop()
	{
		if (_Source != null)
		{
			_Source.Stop();
		}
	}
}
