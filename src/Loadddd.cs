using UnityEngine;

/// <summary>
/// The update step of the login (object of the prefab Prefabs/Update_GD/Update_GD), run when the
/// game data or resources come from bundles: Global's BundleDownLoadControl compares the cached
/// version with the server's version file (BundleConfig.ServerVersionUrl), fetches what is newer
/// and loads the data; then the tables are read and LoginMain goes on to log in. Progress goes to
/// LoginMain's slider through Game.
/// </summary>
public class Loadddd : MonoBehaviour
{
    private static Loadddd _Instance;
    public static Loadddd Instance
    {
        get { return _Instance; }
    }

    private BundleDownLoadControl _BundleControl;
    private bool _Checking = false;
    private string _LanguageDir = null;

    void Awake()
    {
        _Instance = this;
    }

    void OnDestroy()
    {
        if (_BundleControl != null)
        {
            _BundleControl.OnUpdateProgressText -= OnUpdateProgress;
        }
        if (_Instance == this)
        {
            _Instance = null;
        }
    }

    public void CheckIfMoveStreamingAsset()
    {
        _BundleControl = Global.Instance.bundleDownLoadControl;
        _BundleControl.OnUpdateProgressText -= OnUpdateProgress;
        _BundleControl.OnUpdateProgressText += OnUpdateProgress;
        // InitNew reads the cache's MD5 list (and marks loading done); the check below runs again
        // and sets isLoadingFinish when the data is loaded.
        _BundleControl.InitNew();
        _BundleControl.isLoadingFinish = false;
        _BundleControl.CompareVersions();
        _Checking = true;
    }

    void Update()
    {
        if (_Checking && _BundleControl != null && _BundleControl.isLoadingFinish)
        {
            _Checking = false;
            InitEnterGame();
        }
        if (_LanguageDir != null)
        {
            ReloadLanguage();
        }
    }

    /// <summary>
    /// Switches the game to a language (its folder name in lower case): on the next frame, once
    /// the choice is saved, the texts of that language are read (its own table where it has one)
    /// and the screens are told; then this object goes.
    /// </summary>
    public void load(string languageDir)
    {
        _LanguageDir = languageDir;
    }

    private void ReloadLanguage()
    {
        GameDebug.Log("Loadddd load language : " + _LanguageDir, "MyDebug=");
        string languageDir = _LanguageDir;
        _LanguageDir = null;
        Singleton<ExlDataMgr>.Instance.InitText(languageDir);
        Singleton<ExlDataMgr>.Instance.InitTranslation();
        Game.ChangeLanguage();
        Destroy(gameObject);
    }

    /// <summary>
    /// Data and resources are current: the tables are read and the version check is over.
    /// </summary>
    public void InitEnterGame()
    {
        Singleton<Game>.Instance.InitData_bw();
        Singleton<Game>.Instance.CheckVersionOver();
        Destroy(gameObject);
    }

    private void OnUpdateProgress(float value, string text, int isUpdateSlider)
    {
        Singleton<Game>.Instance.SetProgress(value, text);
    }
}
