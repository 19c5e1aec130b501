/*
 * Runs the login scene as a state machine driven by Update. Step 1 connects to the local server
 * and sends a version check. Step 2 either logs in at once or hands off to the update loader. Step
 * 3 connects to the login server when AuthType is 1. Events on the Game singleton report progress:
 * they are subscribed in OnEnable, removed in OnDisable, and each one moves _StepState forward or
 * triggers Login and scene loading. Beyond rotating tips, Update does nothing until bol is set,
 * first by the background tween finishing. Failed connects retry on a timer and end in a dialog
 * whose button restarts the count.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LoginMain : MonoBehaviour
{
    public LoginUI LoginUI;
    public GameObject LoginLoadingUI;
    public GameObject BgSpr;
    public UISlider slider;
    public UILabel ProgressText;
    public EffectUI EffectPanel;
    public UILabel TipTextLabel;

    public UIInput InputSendLogin;

    public AccountUIPanel AccountUI;
    public AccountSwitchPanel AccountSwitch;
    /// <summary>
    /// Retry timing shared by steps 1 and 3. _WaitTime counts down to the next connect attempt, and
    /// _TryNum counts attempts until it reaches _MaxWaitTime.
    /// </summary>
    private float _WaitTime = 0.5f;
    private int _MaxWaitTime = 3;
    private int _TryNum = 1;
    [HideInInspector]
    public bool isClickAgain = false;

    /// <summary>
    /// Gates the Update state machine. It is set when the background tween ends, on token relogin
    /// and on retry. It is cleared when a retry loop gives up, when the login UI takes over, or
    /// when a session succeeds.
    /// </summary>
    private bool bol = false;
    /// <summary>
    /// Set once the loading bar is shown, so that Update starts swapping the tip text every
    /// DelayRandomTime seconds.
    /// </summary>
    private bool ChangTips = false;
    private int _platform;
    private float index;
    /// <summary>
    /// 1 connects to the local server for the version check, 2 initializes data or runs the update
    /// check, 3 connects to the login server for AuthType 1.
    /// </summary>
    private int _StepState = 1;
    private GameObject _CityGameGroup;

    private float DelayRandomTime = 5f;
    private float NextRandomTime = 0f;

    /// <summary>
    /// Keeps step 2 from calling InitGameInfo more than once. ReLoginInvalidToken clears it.
    /// </summary>
    private bool StartCheckVersion = false;

    private const long _GetDownResTimeOunt = 3000;

    /// <summary>
    /// Stops OnEnable from running InitGameLoginMain again when the object is re-enabled.
    /// </summary>
    private bool _InitGameLoginMain = false;

    /// <summary>
    /// Set by ConnectCallBack and consumed by the next Update, which writes the version-check log
    /// entry there.
    /// </summary>
    private bool _SendConnectbackLogs = false;

    static LoginMain _instance = null;
    public static LoginMain Instance
    {
        get
        {
            return _instance;
        }
    }

    void Awake()
    {
        // The last LoginMain to run Awake becomes Instance.
        _instance = this;
        if (null == _CityGameGroup)
        {
            _CityGameGroup = GameObject.Find("CityGameGroup");
        }
        isClickAgain = false;
        // The bar stays hidden until OnFinished or Loading shows it.
        slider.gameObject.SetActive(false);
    }

    void OnEnable()
    {
        if(null != LoginUI)
        {
            LoginUI.gameObject.SetActive(false);
        }

        // Every handler added here is removed in OnDisable, so these events only reach this object
        // while it is enabled.
        Singleton<Game>.Instance.CheckGetLaterEvent += CheckGetListSuccess;
        Singleton<Game>.Instance.GetServerVersionEvent += GetServerVersion;
        Singleton<Game>.Instance.CheckVersionOverEvent += CheckVersionOver;
        Singleton<Game>.Instance.SetProgressEvent += SetProgress;
        Singleton<Game>.Instance.OnS2CEnterGameEvt += EnterGame;
        Singleton<Game>.Instance.ExlDataInitEndEvt += EndInitExlData;
        Singleton<Game>.Instance.ReLoginInvalidToken += ReLoginInvalidToken;
        Singleton<Game>.Instance.CreatSessionSuccess += SessionSuccess;

        AudioClip clip = Resources.Load("Musics/backmusic/Loading") as AudioClip;
        if (BackSoundMgr.Instance != null)
        {
            BackSoundMgr.Instance.PlaySound_bw(clip, true);
        }

        // Initialization waits until Global reports that its own setup is done.
        if (Global.Instance._Inited && !_InitGameLoginMain)
        {
            InitGameLoginMain();
        }
    }

    void OnDisable()
    {
        Singleton<Game>.Instance.CheckGetLaterEvent -= CheckGetListSuccess;
        Singleton<Game>.Instance.GetServerVersionEvent -= GetServerVersion;
        Singleton<Game>.Instance.CheckVersionOverEvent -= CheckVersionOver;
        Singleton<Game>.Instance.SetProgressEvent -= SetProgress;
        Singleton<Game>.Instance.OnS2CEnterGameEvt -= EnterGame;
        Singleton<Game>.Instance.ExlDataInitEndEvt -= EndInitExlData;
        Singleton<Game>.Instance.ReLoginInvalidToken -= ReLoginInvalidToken;
        Singleton<Game>.Instance.CreatSessionSuccess -= SessionSuccess;
    }

    public void InitGameLoginMain()
    {
        GameDebug.Log("=============InitGameLoginMain=============", "MyDebug=");
        slider.value = index;
        AddValue = false;
        Singleton<Game>.Instance.EnterGameState = false;

        Singleton<Game>.Instance.CheckSocketServerIp = false;
         
        TweenColor tweenColor = BgSpr.GetComponent<TweenColor>();
        // When the background color tween finishes, OnFinished shows the bar and sets bol, which
        // is what actually starts the step machine.
        EventDelegate.Add(tweenColor.onFinished, OnFinished);

        EffectPanel.InitEffectUI();

        // Switching server forces AuthType 0, so the check below takes the step-1 version-check
        // path.
        if (Singleton<Game>.Instance.IsOnClickSwtichServer)
        {
            Singleton<Game>.Instance.AuthType = 0;
        }

        // ReLoginInvalidToken sets AuthType to 0, sets bol without waiting for the tween, and
        // zeroes _TryNum. The branch below then always takes step 1.
        if(Singleton<Game>.Instance.IsOnClickFBAccount)
        {
            ReLoginInvalidToken();
        }

        GameDebug.Log("=============InitGameLoginMain==Game.Instance.AuthType=====" + Singleton<Game>.Instance.AuthType, "MyDebug=");
        // AuthType 0 starts with the version check, first attempt after 0.5 s. Any other value
        // skips straight to step 2.
        if (Singleton<Game>.Instance.AuthType == 0)
        {
            _WaitTime = 0.5f;
            _StepState = 1;
        }
        else
        {
            _StepState = 2;
        }

        _InitGameLoginMain = true;
    }

    void EnterGame()
    {
        // The next scene must be set before Loading shows the loading UI.
        Singleton<LoadingMgr>.Instance.NextScene = GamePlayerConfig.CitySceneName;
        if (GameFps.GetInstance() != null)
        {
            GameFps.GetInstance().logPost("LoginMain.EnterGame");
        }
        Loading();
    }

    void EndInitExlData()
    {
        // Shows the tip only while its panel is hidden. The first tip appears at once and the next
        // is due 5 s later.
        if (!TipTextLabel.transform.parent.gameObject.activeSelf)
        {
            NextRandomTime = DelayRandomTime + Time.time;
            TipTextLabel.text = ExlDataMgr.GetTranslation (Singleton<LoginTipsText>.Instance.RandomText());
            TipTextLabel.transform.parent.gameObject.SetActive(true);
        }
    }

    public void OnFinished()
    {
        slider.gameObject.SetActive(true);
        LoginLoadingUI.gameObject.SetActive(true);
        bol = true;
        ChangTips = true;
    }

    /// <summary>
    /// Restarts from step 1. A _WaitTime of 0 makes the first connect happen on the next Update. A
    /// _TryNum of 0 gives one more attempt than the normal start of 1 before the dialog appears.
    /// </summary>
    public void ReLoginInvalidToken()
    {
        Singleton<Game>.Instance.AuthType = 0;
        bol = true;
        _WaitTime = 0f;
        _TryNum = 0;
        StartCheckVersion = false;
        Singleton<Game>.Instance.CheckSocketServerIp = false;

        _StepState = 1;
        if(null != AccountUI)
        {
            AccountUI.gameObject.SetActive(false);
        }
        if (null != AccountSwitch)
        {
            AccountSwitch.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Null panels are skipped either way. Showing the panel calls Init(1) on every call.
    /// </summary>
    public void SetAccountUIPanel(bool active)
    {
        if(active)
        {
            if (null != AccountUI)
            {
                AccountUI.gameObject.SetActive(true);
                AccountUI.Init(1);
            }
        }
        else
        {
            if (null != AccountUI)
            {
                AccountUI.gameObject.SetActive(false);
            }
        }
    }

    public void SetAccountSwitchUIPanel(bool active)
    {
        if (active)
        {
            if (null != AccountSwitch)
            {
                AccountSwitch.gameObject.SetActive(true);
                AccountSwitch.Init(1);
            }
        }
        else
        {
            if (null != AccountSwitch)
            {
                AccountSwitch.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Ignored while AuthType is 0. Otherwise quests are rebuilt, the step machine stops, and
    /// LoginUI finishes the session.
    /// </summary>
    void SessionSuccess()
    {
        if (Singleton<Game>.Instance.AuthType == 0)
        {
            return;
        }
        InitQuest();
        bol = false;
        LoginUI.SessionSuccess();
    }

    /// <summary>
    /// Continues with Login, the same as InitGameInfo does when both loader flags are 1.
    /// </summary>
    void CheckVersionOver()
    {
        Login();
    }

    private void Update()
    {

        // ConnectCallBack only raises the flag; the log entry is written here on the following
        // frame.
        if (_SendConnectbackLogs)
        {
            if (GameFps.GetInstance() != null)
            {
                GameFps.GetInstance().logPost("GameSendMsg. C2SCheckVersion : " + GamePlayerConfig.ClientVersion);
            }
            _SendConnectbackLogs = false;
        }

        if (ChangTips)
        {
            // Tips change only after the translation tables are ready.
            if(Time.time> NextRandomTime && GameTexts.InitedTranslation)
            {
                NextRandomTime = DelayRandomTime + Time.time;
                TipTextLabel.text = ExlDataMgr.GetTranslation(Singleton<LoginTipsText>.Instance.RandomText());
            }
        }

        if (!bol)
        {
            return;
        }

        if (_StepState == 1)
        {
            // InitGame_bw is called on every frame of steps 1 and 3 while bol is set, not just
            // once.
            Singleton<Game>.Instance.InitGame_bw();
                            
            OnProgress(GameTexts.ConnectServer);
            // Once ConnectCallBack sets CheckSocketServerIp, this retry loop stops. The step then
            // waits for GetServerVersion or CheckGetListSuccess to move on to step 2.
            if (!Singleton<Game>.Instance.CheckSocketServerIp)
            {
                _WaitTime -= Time.deltaTime;
                if (_WaitTime <= 0)
                {
                    try
                    {
                        if (GameFps.GetInstance() != null)
                        {
                            GameFps.GetInstance().logPost("LoginMain.Connect Passport Server begin");
                        }

                        // Any open socket is closed first so that each attempt starts from a fresh
                        // connection.
                        if (Game.ClientNetWork.IsConnected())
                        {
                            Game.ClientNetWork.SocketClose();
                        }

                        Game.ClientNetWork.SocketConnect(GameIpConfig.LocalServerIp, GameIpConfig.LocalPort, new ConnectedHandler_bw(ConnectCallBack));

                        if (GameFps.GetInstance() != null)
                        {
                            GameFps.GetInstance().logPost("LoginMain.Connect Passport Server end");
                        }
                    }
                    catch (System.Exception e)
                    {
                        GameDebug.Log("---client socket close error ==== " + e, "MyDebug=");
                        if (GameFps.GetInstance() != null)
                        {
                            GameFps.GetInstance().logPost("LoginMain.Connect Passport Server exception : " + e.ToString());
                        }
                    }
                    // The next attempt is 4 s away, whether this one threw or not.
                    _WaitTime = 4f;
                    _TryNum++;
                }

                // _TryNum starts at 1. The first attempt comes after 0.5 s and raises it to 2. The
                // second, 4 s later, raises it to 3, and the dialog is shown in that same frame.
                if (_TryNum >= _MaxWaitTime)
                {
                    bol = false;
                    CreatMessageCase();

                    if (GameFps.GetInstance() != null)
                    {
                        GameFps.GetInstance().logPost("LoginMain. reConnect Passport Server create message Case");
                    }
                }
            }
        }

        if (_StepState == 2)
        {
            // StartCheckVersion makes this run once. Every later frame of step 2 just returns.
            if (!StartCheckVersion)
            {
                StartCheckVersion = true;

                OnProgress(GameTexts.InitGame);
                InitGameInfo();
            }
            return;
        }
        if (_StepState == 3)
        {
            Singleton<Game>.Instance.InitGame_bw();
            // Same timed retry as step 1, aimed at the login server. Its callback only sets the
            // flag, and the SessionSuccess event takes over from there.
            if (!Singleton<Game>.Instance.CheckSocketServerIp)
            {
            _WaitTime -= Time.deltaTime;
            if (_WaitTime <= 0)
            {
                try
                {
                    if (Game.ClientNetWork.IsConnected())
                    {
                        Game.ClientNetWork.SocketClose();
                    }
                    Game.ClientNetWork.SocketConnect(GameIpConfig.LoginServerIp, GameIpConfig.LoginServerPort, new ConnectedHandler_bw(ConnectGameServerCallBack));
                }
                catch (System.Exception e)
                {
                    GameDebug.Log("---client socket close error ==== " + e, "MyDebug=");
                }
                _WaitTime = 4f;
                _TryNum++;
            }

            if (_TryNum >= _MaxWaitTime)
            {
                bol = false;
                LittleLoading.Close();
                CreatMessageCase();
            }
            }
        }
    }

    /// <summary>
    /// If no camera renders the MyUI layer, no dialog appears. With bol already false, nothing
    /// retries after that.
    /// </summary>
    private void CreatMessageCase()
    {
        LittleLoading.Close();
        MessageCase messageCase = new MessageCase();
        Camera hostCamera = NGUITools.FindCameraForLayer(LayerMask.NameToLayer("MyUI"));
        GameObject hostGameObject = hostCamera != null ? hostCamera.gameObject : null;
        if (null != hostGameObject)
        {
            // The dialog's only button calls TryConnectAgain.
            messageCase.ShowSingleBtn(ExlDataMgr.GetText(1), hostGameObject, delegate(object obj) { TryConnectAgain(); }, null, null, true, false);
        }
    }

    private void ConnectGameServerCallBack()
    {
        Singleton<Game>.Instance.CheckSocketServerIp = true;
    }

    private int TotalResCount = 0;

    bool initedRes = false;

    //加载相应资源
    private void InitResCompute()
    {
        TotalResCount+= 2;       
        beforePeopleList = CityMainManager.GetPeopleDataByType(EWalkPeopleType.EMOVE);
        if(beforePeopleList!= null)
        { 
            TotalResCount+= beforePeopleList.Count;
        }
        TotalResCount++;
        initedResState = 2;
    }

    GameObject _oldprefab;

    int initedResState = 1;

    List<int> beforePeopleList;

    /// <summary>
    /// When both loader flags are 1, data is loaded locally and Login runs at once. Otherwise the
    /// Loadddd loader either enters the game after a hot update, clearing that flag first, or
    /// checks the streaming assets. Login runs later only if CheckVersionOverEvent is raised.
    /// </summary>
    void InitGameInfo()
    {
        if (GameDataLoaderConfig.DataLoaderFlag == 1)
        {
            Singleton<Game>.Instance.InitData_bw();
        }

        if (GameDataLoaderConfig.DataLoaderFlag == 1 && GameDataLoaderConfig.ResLoaderFlag == 1)
        {
            Login();
        }
        else
        {
            GameDebug.Log("检查更新", "MyDebug=");
            
            if(Loadddd.Instance!=null)
            {
                if (Game.CheckVersionMgr.IsHotUpdate)
                {
                    Game.CheckVersionMgr.IsHotUpdate = false;
                    Loadddd.Instance.InitEnterGame();
                }
                else
                {
                    Loadddd.Instance.CheckIfMoveStreamingAsset();
                }
            }
            else
            {
                // With no loader in the scene, one is built from the Update_GD prefab, and
                // GameDataLoader_bw's flag is set to 2 before it starts.
                GameObject loading = GameAssetCache.LoadPrefab("Prefabs/Update_GD/Update_GD", false, true, true) as GameObject;
                GameObject go = (GameObject)GameObject.Instantiate(loading);


                Singleton<GameDataLoader_bw>.Instance.flag = 2;

                Loadddd ldd = go.GetComponent<Loadddd>();

                if (Game.CheckVersionMgr != null && Game.CheckVersionMgr.IsHotUpdate)
                {
                    Game.CheckVersionMgr.IsHotUpdate = false;
                    ldd.InitEnterGame();
                }
                else
                {
                    ldd.CheckIfMoveStreamingAsset();
                }
            }
            
            
        }

    }

    /// <summary>
    /// At or above CheckVersionMgr.waitSliderValue, the bar keeps creeping forward by itself. A
    /// lower value clears AddValue, which ends the creeping loop.
    /// </summary>
    void SetProgress(float value,string text)
    {
        if(slider!=null)
        {          
            slider.value = value;

            if (slider.value >= Game.CheckVersionMgr.waitSliderValue)
            {
                AddValue = true;
                StartCoroutine(StartAddSliderValue());
            }
            else
            {
                AddValue = false;
            }
        }
        // An empty text leaves the label as it is.
        if (text!= string.Empty&&ProgressText != null)
        {
            ProgressText.text = ExlDataMgr.GetTranslation(text);
        }
    }

    bool AddValue = false;

    /// <summary>
    /// Adds 0.005 every 4 frames. From 0.8 the bar needs 40 steps, about 160 frames, to reach 1;
    /// AddSliderValue then returns false and the loop ends.
    /// </summary>
    IEnumerator StartAddSliderValue()
    {
        int index = 0;
        while (AddValue)
        {
            index++;

            if (index >= 4)
            {
                index = 0;

                if (!AddSliderValue())
                {
                    AddValue = false;
                }
            }
            yield return 0;
        }
        yield break;
    }

    bool AddSliderValue()
    {
        slider.value = slider.value + 0.005f;
        if (slider.value >= 1)
        {
            return false;
        }
        return true;
    }

    void OnProgress(string text)
    {
        if(ProgressText != null)
        {
            ProgressText.text = ExlDataMgr.GetTranslation(text);
        }
    }

    /// <summary>
    /// Resets and shows the bar and loading UI. It then registers the role id and server id with
    /// local push notifications, so ays_EnterGame and its roleInfo must already be set.
    /// </summary>
    public void Loading()
    {
        slider.value = 0;
        AddValue = false;
        slider.gameObject.SetActive(true);
        if (null != LoginUI)
        {
            LoginUI.gameObject.SetActive(false);
        }
        LoginLoadingUI.gameObject.SetActive(true);
        LoginLoadingUI.GetComponent<LoadingUI>().Init();
        LocalPushManager.instance.SetAccountNameAndServiceName(Singleton<Game>.Instance.ays_EnterGame.roleInfo.role_id.ToString(), Singleton<Game>.Instance.ays_EnterGame.roleInfo.serverId.ToString());
        LocalPushManager.instance.SetOfflineTips();
    }

    /// <summary>
    /// _StepState is left as it is, so the retry resumes whichever connect step gave up. _TryNum
    /// goes back to 1, giving two more attempts.
    /// </summary>
    void TryConnectAgain()
    {
        LittleLoading.Open(-1f);
        Singleton<Game>.Instance.CheckSocketServerIp = false;
        bol = true;
        _WaitTime = 0.5f;
        _TryNum = 1;
    }

    void TryConnectAgainGameServer()
    {
        LittleLoading.Open(-1f);
        Singleton<Game>.Instance.CheckSocketServerIp = false;
        bol = true;
        _WaitTime = 1f;
        _TryNum = 1;
    }

    /// <summary>
    /// Setting CheckSocketServerIp first stops step 1 from reconnecting. The version check is then
    /// sent, the server time is stored in CurrTime, and BeginGetResList is set.
    /// </summary>
    void ConnectCallBack()
    {
        Singleton<Game>.Instance.CheckSocketServerIp = true;

        GameDebug.Log("发送版本验证信息" + GamePlayerConfig.ClientVersion, "MyDebug=");
        GameSendMsg.C2SCheckVersion(GamePlayerConfig.ClientVersion);

        Singleton<Game>.Instance.CurrTime = Game.GetServerTimeSeconds();
        Singleton<Game>.Instance.BeginGetResList = true;

        _SendConnectbackLogs = true;
    }

    /// <summary>
    /// Advances to step 2 only when both loader flags are 1. Otherwise GetServerVersion must do it.
    /// </summary>
    void CheckGetListSuccess()
    {
        GameDebug.Log("收到服务器列表", "MyDebug=");
        if (GameDataLoaderConfig.DataLoaderFlag == 1 && GameDataLoaderConfig.ResLoaderFlag == 1)
        {
            _StepState = 2;
        }
    }

    void GetServerVersion()
    {
        GameDebug.Log("收到服务器版本", "MyDebug=");
        _StepState = 2;
    }

    /// <summary>
    /// AuthType 1 moves to step 3 with fresh retry state. Otherwise the login panel is shown,
    /// unless isClickAgain is set; in that case a device-code login is sent with the typed input.
    /// TestLogin 1 hides the loading bar, and TestLogin 0 starts AutoLogin.
    /// </summary>
    void Login()
    {
        if (GameFps.GetInstance() != null)
        {

            GameFps.GetInstance().logPost("LoginMain. Login, clinet auth type :" + Singleton<Game>.Instance.AuthType + "  isClickAgain : " + isClickAgain);
        }
        InitQuest();
        if (Singleton<Game>.Instance.AuthType == 1)
        {
            _StepState = 3;
            _WaitTime = 0.5f;
            _TryNum = 1;
            Singleton<Game>.Instance.CheckSocketServerIp = false;
        }
        else
        {
            if (!isClickAgain)
            {
                if(Singleton<GamePlayerConfig>.Instance.GetInteger("TestLogin")==1)
                {
                    slider.value = 1;
                    AddValue = false;
                    slider.gameObject.SetActive(false);
                    LoginLoadingUI.gameObject.SetActive(false);
                }
                LoginUI.gameObject.SetActive(true);
                if(Singleton<GamePlayerConfig>.Instance.GetInteger("TestLogin")==0)
                {
                    LoginUI.AutoLogin();
                }
                bol = false;
            }
            else
            {
                GameSendMsg.DeviceCodeGameLogin(1, InputSendLogin.value);
            }
        }

    }

    /// <summary>
    /// Clears the quest list before rebuilding it.
    /// </summary>
    void InitQuest()
    {
        Game.QuestMgr.Clear();
        Game.QuestMgr.InitEmpireQuestList();
    }
}
