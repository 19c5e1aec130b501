/*
 * Shows two on/off switches, one for background sound and one for other sounds, and toggles them.
 * Each switch's knob position and background sprite come from BackSoundMgr's BgState or
 * MusicState. The first draw after creation snaps the knob into place, and later draws tween it
 * over 0.1 seconds. A click flips the manager state, saves it to PlayerPrefs, applies it to the
 * audio and redraws the switch.
 */
using UnityEngine;

public class MusicVolumeControlPanel : ComponentBase {

    public GameObject BgStateFlag;
    public UISprite BgStateBgSpr;
    public GameObject MusicStateFlag;
    public UISprite MusicStateBgSpr;
    int bgState = -1;
    int musicState = -1;
    /// <summary>
    /// These stay false once set, so re-enabling the panel animates the knob rather than placing
    /// it.
    /// </summary>
    bool isBgFirst = true;
    bool isMusicFirst = true;

    /// <summary>
    /// Saved values default to 1 when a key is missing. The switches themselves are drawn from
    /// BackSoundMgr's states, not from these fields.
    /// </summary>
    void OnEnable() {
        if (PlayerPrefs.HasKey("BgSound"))
            bgState = PlayerPrefs.GetInt("BgSound");
        else
            bgState = 1;
        if (PlayerPrefs.HasKey("MusicSound"))
            musicState = PlayerPrefs.GetInt("MusicSound");
        else
            musicState = 1;
        BgInit();
        MusicInit();
    }

   void Start()
   {
       
   } 

    void BgInit() {

        LittleLoading.Close();

        // State 0 puts the knob at x = -30 with the first sprite, and state 1 puts it at x = 35
        // with the second. Any other state changes nothing.
        if (BackSoundMgr.Instance.BgState == 0)
        {
            if (isBgFirst)
            {
                BgStateFlag.transform.localPosition = new Vector3(-30f, 0f, 0f);
                isBgFirst = false;
            }
            else {
                // Begin is given Vector3.zero, but from and to are then overwritten, so the knob
                // slides from 35 to -30.
                TweenPosition tp=TweenPosition.Begin(BgStateFlag,0.1f,Vector3.zero);
                tp.from = new Vector3(35f, 0f, 0f);
                tp.to = new Vector3(-30f, 0f, 0f);
                tp.style = UITweener.Style.Once;
            }
            BgStateBgSpr.spriteName = "LM-zhaomukaiguan_huidi";
            
        }
        else if (BackSoundMgr.Instance.BgState == 1)
        {  
            if (isBgFirst)
            {
                BgStateFlag.transform.localPosition = new Vector3(35f, 0f, 0f);
                isBgFirst = false;
            }
            else
            {
                TweenPosition tp = TweenPosition.Begin(BgStateFlag, 0.1f, Vector3.zero);
                tp.from = new Vector3(-30f, 0f, 0f);
                tp.to = new Vector3(35f, 0f, 0f);
                tp.style = UITweener.Style.Once;
            }
            BgStateBgSpr.spriteName = "LM-zhaomukaiguan_lvdi";
        }
    }
    void MusicInit()
    {
        if (BackSoundMgr.Instance.MusicState == 0)
        {
            if (isMusicFirst)
            {
                MusicStateFlag.transform.localPosition = new Vector3(-30f, 0f, 0f);
                isMusicFirst = false;
            }
            else
            {
                TweenPosition tp = TweenPosition.Begin(MusicStateFlag, 0.1f, Vector3.zero);
                tp.from = new Vector3(35f, 0f, 0f);
                tp.to = new Vector3(-30f, 0f, 0f);
                tp.style = UITweener.Style.Once;
            }
            MusicStateBgSpr.spriteName = "LM-zhaomukaiguan_huidi";
        }
        else if (BackSoundMgr.Instance.MusicState == 1)
        {
            if (isMusicFirst)
            {
                MusicStateFlag.transform.localPosition = new Vector3(35f, 0f, 0f);
                isMusicFirst = false;
            }
            else
            {
                TweenPosition tp = TweenPosition.Begin(MusicStateFlag, 0.1f, Vector3.zero);
                tp.from = new Vector3(-30f, 0f, 0f);
                tp.to = new Vector3(35f, 0f, 0f);
                tp.style = UITweener.Style.Once;
            }
            MusicStateBgSpr.spriteName = "LM-zhaomukaiguan_lvdi";
        }
    }

    public void OnClickChangeBg() {
        // The background toggle sets the audio source's volume straight to 1 or 0, then redraws
        // with a tween because isBgFirst is already false.
        if (BackSoundMgr.Instance.BgState == 0)
        {
            BackSoundMgr.Instance.BgState = 1;
            PlayerPrefs.SetInt("BgSound", 1);
            BackSoundMgr.Instance.BackgroudSoundRes.volume = 1f ;
        }
        else {
            BackSoundMgr.Instance.BgState = 0;
            PlayerPrefs.SetInt("BgSound", 0);
            BackSoundMgr.Instance.BackgroudSoundRes.volume = 0f;
        }
        BgInit();
    }

    public void OnClickChangeMusic() {
        if (BackSoundMgr.Instance.MusicState == 0)
        {
            BackSoundMgr.Instance.MusicState = 1;
            PlayerPrefs.SetInt("MusicSound", 1);
            BackSoundMgr.Instance.SoundStateChanged(1);
        }
        else {
            BackSoundMgr.Instance.MusicState = 0;
            PlayerPrefs.SetInt("MusicSound", 0);
            BackSoundMgr.Instance.SoundStateChanged(0);
        }
        // After flipping the state, the game is told the new MusicState as well as the manager,
        // then the switch is redrawn.
        Game.ChangSoundState(BackSoundMgr.Instance.MusicState);
        MusicInit();
    }
    
}
