/*
 * Shows one selectable language row. Init stores the row and fills the label with its translated
 * name and the icon texture. While the object is enabled, the label is translated again on each
 * language change. A click switches the client's language, saves the choice and reports it to the
 * server.
 */
using UnityEngine;

public class SetItemValue_Language : MonoBehaviour {

    public UILabel desc;
    public UITexture image;
 
    private ExlRow row;
 
    /// <summary>
    /// Subscribes on every enable and unsubscribes on disable, refreshing the text in case the
    /// language changed while disabled.
    /// </summary>
    private void OnEnable()
    {
        Game.Instance.ChangeLanguageEvt += RefreshLanguage;
        RefreshLanguage();
    }

    private void OnDisable()
    {
        Game.Instance.ChangeLanguageEvt -= RefreshLanguage;
    }
 
    private void OnDestroy()
    {
        Game.Instance.ChangeLanguageEvt -= RefreshLanguage;
    }
 
    private void RefreshLanguage()
    {
        // Skips until Init has supplied a row, since OnEnable can run first.
        if (row != null)
        {
            desc.text = ExlDataMgr.GetTranslation(row.GetRowField((int)ExlField_Language.LanguageName).ToString());
        }
    }

    public void Init(ExlRow row)
    {
        this.row = row;
        desc.text = ExlDataMgr.GetTranslation(row.GetRowField((int)ExlField_Language.LanguageName).ToString());
        image.mainTexture = GameAssetCache.LoadTexture(row.GetRowField((int)ExlField_Language.IconRes).ToString());
    }

    void OnClick()
    {
        // Language switching is turned off when IfContainLanguage is 0.
        if (GameDataLoaderConfig.IfContainLanguage == 0)
        {
            return;
        }

        string dirName = row.GetRowField((int)ExlField_Language.SystemName).ToString();
        // Both Chinese system names share the Chinese resource directory.
        if (dirName == "Chinese"|| dirName == "ChineseSimplified")
            dirName = "Chinese";
    
        GameObject effectRes = GameAssetCache.LoadPrefab("Prefabs/Update_GD/Update_GD") as GameObject;
        GameObject effectResInst = Instantiate(effectRes) as GameObject;

        GameDataLoader_bw.Instance.flag = 2;

        Loadddd ldd = effectResInst.GetComponent<Loadddd>();
        // The loader on the instantiated update prefab receives the lowercased directory name,
        // after the loader flag is set to 2.
        ldd.load(dirName.ToLower());

        PlayerPrefs.SetString("SystemLanguage", dirName);
        // Read back from storage so Game.Instance.languageStr matches the value that was
        // persisted.
        Game.Instance.languageStr = PlayerPrefs.GetString("SystemLanguage");

        GameSendMsg.C2S_UPDATE_LANGUAGE(Game.Instance.languageStr);
    }

    void SelectAudio(ExlRow row)
    {
        if (row != null)
        {
            // Field 4 of the row holds the clip path; a clip that fails to load plays nothing.
            AudioClip sound = GameAssetCache.LoadAudioClip(row.FieldList[4].ToString());
            if (null != sound)
            {
                BackSoundMgr.Instance.SoundRes.PlayOneShot(sound);
            }
        }
    }
}
