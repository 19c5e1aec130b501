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

    /// <summary>
    /// Source of the one-shot sounds (clicks, collects, pop-ups).
    /// </summary>
    public AudioSource SoundRes;

    /// <summary>
    /// The player's switches for the background music and the sounds: 1 on, 0 off, kept in
    /// PlayerPrefs "BgSound" and "MusicSound" (on when never set).
    /// </summary>
    [HideInInspector]
    public int BgState = 1;
    [HideInInspector]
    public int MusicState = 1;

    void Awake()
    {
        _Instance = this;
        DontDestroyOnLoad(gameObject);
        if (BackgroudSoundRes == null)
        {
            BackgroudSoundRes = gameObject.AddComponent<AudioSource>();
        }
        if (SoundRes == null)
        {
            SoundRes = gameObject.AddComponent<AudioSource>();
        }
        BgState = PlayerPrefs.GetInt("BgSound", 1);
        MusicState = PlayerPrefs.GetInt("MusicSound", 1);
        BackgroudSoundRes.volume = BgState == 1 ? 1f : 0f;
        SoundStateChanged(MusicState);
    }

    /// <summary>
    /// Turns the sounds on (1) or off (0).
    /// </summary>
    public void SoundStateChanged(int state)
    {
        SoundRes.volume = state == 1 ? 1f : 0f;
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
