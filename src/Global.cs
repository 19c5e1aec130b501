/*
 * Unity component that boots the client and watches its connection. Start configures the app and
 * calls BeginInitGame, which loads base data and texts and sets _Inited; Update waits for that
 * flag. Update then advances local server time, runs Game.Update and drives a ping state machine.
 * GamePing, subscribed to Game's GamePing event, resets that machine. Two missed replies or a
 * connect error raise a disconnect dialog that reloads the Login scene. While the app is paused, a
 * SocketPingThread takes over pinging. Battle rewards are queued and shown after a delay.
 */
using UnityEngine;
using System.Collections;
using System.Text;
using System.Security.Cryptography;
using System;
using System.Net.Sockets;
using net_pb;
using System.Collections.Generic;
using MonitorSDK;
using Firebase.Messaging;

public class Global : MonoBehaviour
{
    [HideInInspector]
    public BundleDownLoadControl bundleDownLoadControl;
    private BundleConfig bundleConfig;
    private LocalBundleControl_bw localBundleControl_bw;

    public bool _Inited = false;
    public bool SendPing = true;

    /// <summary>
    /// Both are seconds compared with currTime in Update. SEND_TICKT_TIME is the wait before a
    /// server-time request; ACCEPT_TICKT_TIME is how long to wait for a reply before counting a
    /// miss. COUNT_MAX misses raise the disconnect dialog.
    /// </summary>
    private const float ACCEPT_TICKT_TIME = 20f;
    private const float SEND_TICKT_TIME = 5f;
    private const int COUNT_MAX = 2;
    private bool PingState = false;
    /// <summary>
    /// State 1 waits to send a request and state 2 waits for a reply; GamePing resets it to 1.
    /// </summary>
    private int state = 0;
    private int Count = 0;

    public static bool isPausd = false;
    bool isPausding = false;
    private SocketPingThread _PingThread;
    private float currTime = 25f;
    private float time = Game.GetServerTimeSeconds();
    /// <summary>
    /// Holds UtcNow ticks when a request is sent. GamePing overwrites it with the elapsed round
    /// trip in milliseconds.
    /// </summary>
    private long _PingStartTime = 0;

    private long _PingStartTimeLong = 0;
    /// <summary>
    /// A one-minute gap, in milliseconds, between slow-ping log posts. PingNetWorkMaxTime defines
    /// the slow range as 100 ms up to 100,000 ms.
    /// </summary>
    private const float SEND_TICKT_TIME_LONG = 1000 * 60;
    private const int PingNetWorkMaxTime = 100;

    public bool ISReLogin = false;

    private static Global _instance;
    public static Global Instance
    {
        get { return Global._instance; }
    }

    public Queue<PBRewardList> RewardForBattleStack = new Queue<PBRewardList>(); 
    /// <summary>
    /// Storing the static instance in Awake makes Instance available before any Start runs.
    /// </summary>
    void Awake()
    {
        Global._instance = this;
    }

    void OnEnable()
    {
        // The handler is also called once here to start the ping cycle. OnDisable removes the same
        // handlers; delegate removal matches by target and method, so the newly created delegates
        // still unsubscribe.
        Singleton<Game>.Instance.GamePing += new Game.OnGamePing(GamePing);
        GamePing();
        Game.ClientNetWork._SocketNetWork.OnSocketDidConnectError += new SocketNetWork_bw.OnDidConnectError(OnDidConnectError);
        Singleton<Game>.Instance.ReLoginAfterUpdateEvent += new Game.OnReLoginAfterUpdate(ReLoginAfterUpdateDate);
        Singleton<Game>.Instance.ReAccountLoginAfterUpdateEvent += new Game.OnAccountReLoginAfterUpdate(ReAccountLoginAfterUpdate);
    }

    void OnDisable()
    {
        Singleton<Game>.Instance.GamePing -= new Game.OnGamePing(GamePing);
        Game.ClientNetWork._SocketNetWork.OnSocketDidConnectError -= new SocketNetWork_bw.OnDidConnectError(OnDidConnectError);
        Singleton<Game>.Instance.ReLoginAfterUpdateEvent -= new Game.OnReLoginAfterUpdate(ReLoginAfterUpdateDate);
        Singleton<Game>.Instance.ReAccountLoginAfterUpdateEvent -= new Game.OnAccountReLoginAfterUpdate(ReAccountLoginAfterUpdate);
    }

    void Start()
    {
        Application.targetFrameRate = 45;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        UnityEngine.Object.DontDestroyOnLoad(this.gameObject);
        bundleDownLoadControl = this.gameObject.GetComponent<BundleDownLoadControl>();
        Application.runInBackground = true;
        Singleton<Game>.Instance.InitGameClient();
        string strDevice = Singleton<PluginMgr>.Instance.GetDeviceInfo();
        LogManager.Instance.PushTest();
        LogManager.Instance.InitCommonInfo();
        LogManager.Instance.PushLoginLog(1);
        MonitorSDK.MonitorSDKManager.InitMonitorSDK(Singleton<PluginMgr>.Instance.GetDeviceInfoByName("IMEI"), Singleton<PluginMgr>.Instance.GetDeviceInfoByName("AndroidId"));             
        Singleton<PluginMgr>.Instance.CustomerInit();
        BeginInitGame();
    }

    private void BeginInitGame()
    {
      // Stores the language only when none is saved yet, mapping Chinese variants to "Chinese".
      string language= Global.checkLanguage(Application.systemLanguage.ToString());
      string strnumber= PlayerPrefs.GetString("SystemLanguage");
      if (strnumber == null || strnumber == string.Empty)
      {
          PlayerPrefs.SetString("SystemLanguage", language);
      }
      
      SpecialWarShips_SDK.Instance.InitSDKInfo();

      GameObject mLoginMainGo = GameObject.Find("LoginMain");
      if (mLoginMainGo != null)
      {
          LoginMainUI = mLoginMainGo.GetComponent<LoginMain>();
          if (LoginMainUI != null)
          {
              LoginMainUI.LoginUI.InitState();
          }
      }
      this.bundleDownLoadControl = this.gameObject.GetComponent<BundleDownLoadControl>();
      Singleton<Game>.Instance.InitBaseData();
      Singleton<Game>.Instance.InitBaseGame_bw();
      Singleton<GameTexts>.Instance.Init(string.Empty);
      Singleton<LoginTipsText>.Instance.InitTipsText();

      if (LoginMainUI != null && Singleton<GameTexts>.Instance.IsExistsLanguage)
      {
          LoginMainUI.TipTextLabel.transform.parent.gameObject.SetActive(true);
      }
      // Set before the LoginMain checks, so Update runs even when no LoginMain object exists.
      this._Inited = true;
      if (mLoginMainGo == null) return;
      if (LoginMainUI == null)
      {
          LoginMainUI = mLoginMainGo.GetComponent<LoginMain>();
      }
      if (LoginMainUI != null)
      {
          LoginMainUI.InitGameLoginMain();
      }
    }

    public void InitReLoginMainUI()
    {
        if (LoginMainUI != null)
        {
            LoginMainUI.ReLoginInvalidToken();
        }
    }

    int count = 0;
    void Update()
    {
        if (!this._Inited)
        {
            return;
        }
        Game.UpdateLocalServerTime(Time.deltaTime);

        // Handles the first frame after a pause: the background ping thread is stopped and
        // foreground pinging resumes.
        if (Global.isPausd)
        {
            if (_PingThread != null && _PingThread.ThreadRuning)
            {
                _PingThread.Stop();
            }

            Game.IsInGamePausding = false;

            // When ISReLogin is set, the scene is reloaded and the flag cleared instead of
            // resuming pings.
            if (ISReLogin)
            {
                time = 0;
                ReLogin();
                Singleton<Game>.Instance.GetServerTimes();
                currTime = 0f;
                state = 1;
                ISReLogin = false;
                return;
            }
            else
            {
                GamePing();
                Global.isPausd = false;
            }
        }

        Singleton<Game>.Instance.Update();
        // From here on, time holds the frame delta, replacing the server-time seconds it was
        // initialised with.
        time = Time.deltaTime;

        if (PingState && Singleton<Game>.Instance.EnterGameServerState)
        {
            currTime += time;

            // Trace: GamePing sets state 1; after 5 s a request is sent and state becomes 2. If no
            // GamePing resets the cycle within 20 s, Count becomes 1 and state returns to 1. The
            // second miss reaches COUNT_MAX and shows the dialog once, because PingState is then
            // false.
            switch (state)
            {
                case 1:
                    if (currTime > SEND_TICKT_TIME)
                    {
                        _PingStartTime = System.DateTime.UtcNow.Ticks;
                        Singleton<Game>.Instance.GetServerTimes();
                        currTime = 0f;
                        state = 2;
                    }
                    break;
                case 2:
                    if (currTime > ACCEPT_TICKT_TIME)
                    {
                        ++Count;
                        if (Count >= COUNT_MAX && SendPing)
                        {
                            CreatMessageCase();
                            PingState = false;
                        }
                        state = 1;
                        currTime = 0f;
                    }
                    break;
            }
        }

        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                Game.AndroidBackBtnMgr.OnAndroidBtnBackClicked();
            }
        }
    }

    public void ShowRewardForBattle(PBRewardList pbRewardList)
    {
        if (RewardForBattleStack == null)
        {
            this.RewardForBattleStack = new Queue<net_pb.PBRewardList>();
        }

        this.RewardForBattleStack.Enqueue(pbRewardList);
        // Each call schedules one ShowGetRewardUI after 1.5 seconds, and each of those dequeues
        // one entry, so rewards appear in arrival order.
        Invoke("ShowGetRewardUI", 1.5f);
    }

    private void ShowGetRewardUI()
    {
        Singleton<GetResAndGoosMgr>.Instance.ItemUpDateForBattle(this.RewardForBattleStack.Dequeue().reward);
    }

    void OnApplicationFocus()
    {
    }

    void OnApplicationPause()
    {
        // Flags the pause for Update to handle. The background thread starts only while foreground
        // pings are active.
        Global.isPausd = true;
        if (!PingState) return;
        if (_PingThread == null)
        {
            _PingThread = new SocketPingThread();
        }

        if (!_PingThread.ThreadRuning)
        {
            _PingThread.Start();
        }
    }

    public void GamePing()
    {
        currTime = 0;
        PingState = true;
        Count = 0;
        state = 1;
        // Ticks are 100 ns, so dividing by 10,000 gives milliseconds. A reply 250 ms after the
        // request gives 2,500,000 / 10,000 = 250, which lies in [100, 100000) and so counts as a
        // slow ping.
        _PingStartTime = (System.DateTime.UtcNow.Ticks - _PingStartTime) / 1000 / 10;
        if (_PingStartTime < PingNetWorkMaxTime * 1000 && _PingStartTime >= PingNetWorkMaxTime)
        {
            // Limits slow-ping posts to one per minute. The payload's "data" entry holds the JSON
            // of the fields added before it.
            if ((System.DateTime.UtcNow.Ticks - _PingStartTimeLong) / 1000 / 10 > SEND_TICKT_TIME_LONG)
            {
                _PingStartTimeLong = System.DateTime.UtcNow.Ticks;
                Dictionary<string, string> test = new Dictionary<string, string>();
                test.Add("country", Singleton<PluginMgr>.Instance.GetDeviceInfoByName("Country"));
                test.Add("deviceId", Singleton<PluginMgr>.Instance.GetDeviceNumber2());
                test.Add("time", _PingStartTime.ToString());
                test.Add("name", "PingTimeLong");
                test.Add("data", NGUIJson.jsonEncode(test));
                StartCoroutine(SdkforWin.Post(SdkforWin.logAllURL, test));
            }
        }
    }

    void OnDidConnectError(string error)
    {
        // Makes the next eligible Update count a miss at once. Count then exceeds COUNT_MAX, so
        // the dialog appears if SendPing is true.
        state = 2;
        currTime = ACCEPT_TICKT_TIME;
        Count = COUNT_MAX;
    }

    public void CreatMessageCase()
    {
        UnityEngine.Debug.Log("connect fail create message case...........");
        MessageCase messageCase = new MessageCase();
        Camera buffCam = NGUITools.FindCameraForLayer(LayerMask.NameToLayer("MyUI"));
        GameObject buffOBj = buffCam != null ? buffCam.gameObject : null;
        if (buffOBj != null)
        {
            // Both button callbacks reload the Login scene.
            messageCase.ShowSingleBtnDisConnect(ExlDataMgr.GetText(1),
               buffOBj,
               (msg) => { ReLogin(); },
               (msg) => { ReLogin(); });
        }
    }

    private void ReLogin()
    {
        // Clears the entered-game flag and local data before reloading the Login scene.
        Singleton<Game>.Instance._EnterGamed = false;
        Singleton<Game>.Instance.ClearLocalData_bw();
        System.GC.Collect();
        Application.LoadLevel("Login");
    }

    private void ReLoginAfterUpdateDate()
    {
        GameDebug.Log("更新版本后进入游戏", "MyDebug=");
        Singleton<Game>.Instance._EnterGamed = false;
        Singleton<Game>.Instance.ClearLocalData_bw();
        System.GC.Collect();
        Application.LoadLevel("Login");
    }

    private void ReAccountLoginAfterUpdate()
    {
        // Resets AuthType to 0, then runs the same reload path as a version update.
        Singleton<Game>.Instance.AuthType = 0;
        GameDebug.Log("切换账号后进入游戏", "MyDebug=");
        ReLoginAfterUpdateDate();
    }

    public static string checkLanguage(string name)
    {
        // Null or empty maps to "English"; other names pass through unchanged.
        if (string.IsNullOrEmpty(name)) return "English";
        if (name == "Chinese" || name == "ChineseSimplified")
        {
            return "Chinese";
        }
        return name;

    }

    public static bool Bi_data_Log = true;

    public void OnDestroy()
    {
        // The ping thread is stopped and aborted when the object is destroyed, so it does not
        // outlive the component.
        if (_PingThread != null)
        {
            _PingThread.Stop();
            _PingThread.Abort();
        }
    }

    LoginMain LoginMainUI;
}
