using UnityEngine;
using net_pb;

/// <summary>
/// The resource versions the server publishes (S2CCDNVersion) against the ones this client runs,
/// the hot update started when the server's change while playing (HotUpdateGD), and the language
/// folder of localized assets.
/// </summary>
public class CheckVersionMgr
{
    /// <summary>
    /// LoginMain's slider creeps on by itself from this value on, so a long step does not look
    /// stuck.
    /// </summary>
    public float waitSliderValue = 0.8f;

    /// <summary>
    /// Set by a hot update while playing: the next login enters at once instead of checking again.
    /// </summary>
    public bool IsHotUpdate = false;

    public int MustUpdateVersion = 0;
    public int NeedUpdateVersion = 0;

    /// <summary>
    /// How many times the player is reminded of an optional update.
    /// </summary>
    public int HintCount = 0;

    /// <summary>
    /// Folder of the localized copy of a texture or clip: the chosen language in lower case, or
    /// empty when the build holds one language only.
    /// </summary>
    public string LanguageDir
    {
        get
        {
            if (GameDataLoaderConfig.IfContainLanguage == 0)
            {
                return string.Empty;
            }
            return Global.checkLanguage(PlayerPrefs.GetString("SystemLanguage")).ToLower();
        }
    }

    /// <summary>
    /// Takes the server's versions as the ones to run.
    /// </summary>
    public void CheckCurrentVerson(S2CCDNVersion msg)
    {
        if (msg == null)
        {
            return;
        }
        MustUpdateVersion = msg.mustVersion;
        NeedUpdateVersion = msg.canVersion;
        HintCount = msg.hintCount;
    }

    /// <summary>
    /// The server's resources changed while playing: the update step runs now, and the login
    /// after it skips the check (IsHotUpdate).
    /// </summary>
    public void HotUpdateGD()
    {
        IsHotUpdate = true;
        if (Loadddd.Instance != null)
        {
            Loadddd.Instance.CheckIfMoveStreamingAsset();
            return;
        }
        GameObject loading = GameAssetCache.LoadPrefab(GameAssetCache.Update_GD, false, true, true) as GameObject;
        GameObject go = (GameObject)Object.Instantiate(loading);
        Singleton<GameDataLoader_bw>.Instance.flag = 2;
        go.GetComponent<Loadddd>().CheckIfMoveStreamingAsset();
    }
}
