using UnityEngine;

/// <summary>
/// Plays the background music of the scenes on the AudioSource BackgroudSoundRes of its object;
/// the object survives scene loads, so the music is switched, not restarted, by the next scene.
/// </summary>
public class BackSoundMgr : MonoBehaviour
{
    private static BackSoundMgr _Instance;
    public static BackSoundMgr Instance
    {
        get { return _Instance; }
    }

    /// <summary>
    /// Source of the background music.
    /// </summary>
    public AudioSource BackgroudSoundRes;

    void Awake()
    {
        _Instance = this;
        DontDestroyOnLoad(gameObject);
        if (BackgroudSoundRes == null)
        {
            BackgroudSoundRes = gameObject.AddComponent<AudioSource>();
        }
    }

    void OnDestroy()
    {
        if (_Instance == this)
        {
            _Instance = null;
        }
    }

    /// <summary>
    /// Starts clip as the background music; the clip already playing goes on untouched. A null
    /// clip (one the build does not hold) stops the music.
    /// </summary>
    public void PlaySound_bw(AudioClip clip, bool loop)
    {
        if (BackgroudSoundRes == null)
        {
            BackgroudSoundRes = gameObject.AddComponent<AudioSource>();
        }
        if (clip == null)
        {
            BackgroudSoundRes.Stop();
            BackgroudSoundRes.clip = null;
            return;
        }
        if (BackgroudSoundRes.clip == clip && BackgroudSoundRes.isPlaying)
        {
            return;
        }
        BackgroudSoundRes.clip = clip;
        BackgroudSoundRes.loop = loop;
        BackgroudSoundRes.Play();
    }
}
