/*
 * Drives the world-screen login reward button: it shows or hides itself, chooses the icon, effects
 * and collider size for the reward row it should point at, runs an online countdown and toggles a
 * guide finger. Start subscribes Init to Game.Instance.LoginRewardResp and calls it once, and
 * OnDestroy removes it, so every response re-runs Init. Init reads Game.LoginRewardMgr, refreshes
 * the countdown and, when the reward should show, calls JudgeifShowAir, JudgeShowEffect,
 * JudgeIfWeakGuide and SetTipsWhenOffLine in that order. Update ticks the countdown in real time
 * and calls Game.S2CLoginReward once when it runs out.
 */
using UnityEngine;
/// <summary>
/// 控制登陆有礼按钮的弱引导和 在线倒计时
/// </summary>
public class LoginRewardBtn : MonoBehaviour
{
    public GameObject Effectobj;
    public UILabel Timecountdown;
    public UITexture AirIcon;
    public GameObject AirUp;
    public GameObject GoldEffect;
    public GameObject GoldEffectBg;
    public GameObject SevenDay;
    public TweenScale Ts;
    public GameObject WeakGuideFinger;
    /// <summary>
    /// Gates whether Update writes the countdown text; JudgeifShowAir clears it and the later
    /// layout steps set it again.
    /// </summary>
    bool ShowCountDownLabel;
    /// <summary>
    /// Static copies set in Awake; a second button waking up would overwrite them, and the instance
    /// methods below act on whichever button woke last.
    /// </summary>
    private static GameObject ThisLoginRewardBtn;
    private static GameObject ThisEffectobj;
    bool StartCountDown;
    [HideInInspector]
    public bool ShowWeakGuide;
    bool IfShowFinger;
    /// <summary>
    /// Seconds left, taken from GetCountDown; Update clamps it at -0.5 once it expires.
    /// </summary>
    float CountDown;
    float WeakGuideCountDown;
    private static LoginRewardBtn _instance;
    public static LoginRewardBtn Instance { get { return _instance; } }
    /// <summary>
    /// Set by JudgeifShowAir from the chosen reward row and then read by JudgeShowEffect, so those
    /// two calls must keep their order in Init.
    /// </summary>
    int itemID;
    int itemType;
    /// <summary>
    /// Collider sizes: BigBox is used when the shown row has item type 1 and SmallBox otherwise.
    /// </summary>
    Vector3 BigBox = new Vector3(160, 85, 0);
    Vector3 SmallBox = new Vector3(100, 85, 0);
    /// <summary>
    /// PlayerPrefs key holding the day stamp from GetDay on which the popup was last queued.
    /// </summary>
    string SevenDayLogin = "SevenDayLogin";
    float AllTime;
    float ShowTime;
    void Awake()
    {
        _instance = this;
        // float.Parse throws FormatException on a non-numeric config value, and Awake would then
        // stop before the static references below are set.
        AllTime = float.Parse(ExlField_GameConfig.GetArg2(100));
        ShowTime = float.Parse(ExlField_GameConfig.GetArg3(100));
        ThisLoginRewardBtn = this.gameObject;
        ThisEffectobj = Effectobj;
        Ts.enabled = false;
    }
    void OnDestroy()
    {
        // Unsubscribing keeps the event from calling Init on this destroyed component and its
        // destroyed UI references.
        Game.Instance.LoginRewardResp -= Init;
    }
    void Start()
    {
        // Init is also called directly so the button reflects the current state without waiting
        // for the next response.
        Game.Instance.LoginRewardResp += Init;
        Init();
    }
    private void InitPopWindow()
    {
        // The popup logic runs only when HaveMsgCount is exactly 1; zero or any later count skips
        // it.
        if (Game.LoginRewardMgr.HaveMsgCount != 1) return;
        // GetDay returns at least 1, so it never equals PlayerPrefs.GetInt's default of 0, and the
        // popup is considered the first time the key is missing.
        if (Game.LoginRewardMgr.GetIfShow() && PlayerPrefs.GetInt(SevenDayLogin) != GetDay())
        {
            // The day stamp is written before the guide check below, so a popup skipped because of
            // that check is not retried on the same day.
            PlayerPrefs.SetInt(SevenDayLogin, GetDay());
            if (UIGuideMgr.Instance != null && !UIGuideMgr.gettype())
            {
                Game.PopupControlMgr.SetPopInfo(0);
                Game.PopupControlMgr.InitPlay();
            }
        }
    }
    int GetDay()
    {
        // The server time is formatted as yyMMdd HH:mm:ss; the part before the space is parsed as
        // an integer and 1 is added.
        string TimeString = Game.FormatTime(Game.GetServerTimeSeconds(), "yyMMdd HH:mm:ss");
        string[] times = TimeString.Split(' ');
        return int.Parse(times[0]) + 1;
    }
    void Update()
    {
        if (StartCountDown)
        {
            // RealTime.deltaTime is unscaled frame time, so the countdown keeps running when
            // Time.timeScale changes.
            CountDown -= RealTime.deltaTime;
            if (ShowCountDownLabel && CountDown >= 0)
            {
                // The cast truncates, so 59.7 seconds left is shown as 59.
                Timecountdown.text = ((int)CountDown).ToSmartTimeFormatString();
            }
            // The clamp and the cleared flag make Game.S2CLoginReward fire once per countdown;
            // Init restarts it only when GetCountDown returns more than 0.
            if (CountDown < -0.5)
            {
                CountDown = -0.5f;
                StartCountDown = false;
                Game.S2CLoginReward();
            }
        }
    }

    /// <summary>
    /// 设置弱引导开关
    /// </summary>
    /// <param name="temp"></param>
    public void SetWeakGuide(bool temp)
    {
        // When true, the finger shows only if AjustQuest has no guide finger of its own, or if
        // there is no AjustQuest at all; when false it is always hidden.
        if (temp)
        {
            if (AjustQuest.Instance != null)
            {
                if (!AjustQuest.Instance.HaveGuideFinger())
                {
                    AjustQuest.Instance.HideThisFinger(0);
                    if (WeakGuideFinger != null)
                    {
                        WeakGuideFinger.SetActive(temp);
                    }
                }
                else
                {
                    if (WeakGuideFinger != null)
                    {
                        WeakGuideFinger.SetActive(false);
                    }
                }
            }
            else //没有任务列表
            {
                if (WeakGuideFinger != null)
                {
                    WeakGuideFinger.SetActive(temp);
                }
            }
        }
        else//false情况直接关闭只可能仅仅是还有再任务引导下影响了他
        {
            if (WeakGuideFinger != null)
            {
                WeakGuideFinger.SetActive(temp);
            }
        }
    }

    private void Init()
    {
        InitPopWindow();
        // With FristRewardTime equal to 0, CountDown and StartCountDown keep the values from the
        // previous Init.
        if (Game.LoginRewardMgr.FristRewardTime != 0)
        {
            CountDown = Game.LoginRewardMgr.GetCountDown();
            if (CountDown > 0)
            {
                StartCountDown = true;
            }
            else
            {
                StartCountDown = false;
            }
        }
        if (Game.LoginRewardMgr.GetIfShow())
        {
            if (ThisLoginRewardBtn != null)
            {
                ThisLoginRewardBtn.SetActive(true);
                // WorldTopCity.SetCityActivityPosition is given the same value as the button's
                // visibility.
                if (WorldTopCity.Instance != null)
                {
                    WorldTopCity.Instance.SetCityActivityPosition(true);
                }
            }
            // JudgeifShowAir sets itemID for JudgeShowEffect, and JudgeIfWeakGuide checks
            // activeSelf, which was set just above.
            JudgeifShowAir();
            JudgeShowEffect();
            JudgeIfWeakGuide();
            SetTipsWhenOffLine();
        }
        else
        {
            if (ThisLoginRewardBtn != null)
            {
                ThisLoginRewardBtn.SetActive(false);
            }
            if (WorldTopCity.Instance != null)
            {
                WorldTopCity.Instance.SetCityActivityPosition(false);
            }
        }
    }
    /// <summary>
    /// 设置离线推送 
    /// </summary>
    private void SetTipsWhenOffLine()
    {
        if (LocalPushManager.instance != null)
        {
            // Removing the pushes for days 2 to 7 before adding any keeps repeated Init calls from
            // leaving entries scheduled by earlier calls.
            LocalPushManager.instance.RemovePushMsg(LocalPushManager.PushMsgKey.LoginReward2);
            LocalPushManager.instance.RemovePushMsg(LocalPushManager.PushMsgKey.LoginReward3);
            LocalPushManager.instance.RemovePushMsg(LocalPushManager.PushMsgKey.LoginReward4);
            LocalPushManager.instance.RemovePushMsg(LocalPushManager.PushMsgKey.LoginReward5);
            LocalPushManager.instance.RemovePushMsg(LocalPushManager.PushMsgKey.LoginReward6);
            LocalPushManager.instance.RemovePushMsg(LocalPushManager.PushMsgKey.LoginReward7);
            if (Game.LoginRewardMgr.LastRewardDay > 0)
            {
                long time = 0;
                // Schedules only the days after the currently claimable ID. For example, if
                // ShoudGetRewardID is 3, days 4 to 7 are checked, and day 4 is added under key
                // index 2 if its Push field is 1.
                for (int i = Game.LoginRewardMgr.ShoudGetRewardID() + 1; i <= 7; i++)
                {
                    time = Game.LoginRewardMgr.GetCountDownTimeByID(i);
                    ExlRow exlRow = ExlDataMgr.LoginReward.GetRowById(i);
                    bool push = (int)exlRow.GetRowField(ExlField_LoginReward.Push) == 1;
                    if (push)
                    {
                        int pushId = (int)exlRow.GetRowField(ExlField_LoginReward.MessageId);
                        LocalPushManager.instance.AddPushMsg(i - 2, pushId, time);

                    }
                }
            }
        }
    }
    /// <summary>
    /// 判断是否需要显示特效
    /// </summary>
    void JudgeShowEffect()
    {
        // For example, if the claimable ID is 3 and the last claimed day is 2, the effect shows;
        // if both are 2, the effect hides and the countdown label turns on while fewer than 7 days
        // are claimed.
        if (Game.LoginRewardMgr.ShoudGetRewardID() - Game.LoginRewardMgr.LastRewardDay > 0 && itemID != 73)
        {
            ThisEffectobj.SetActive(true);
        }
        else
        {
            ThisEffectobj.SetActive(false);
             if(Game.LoginRewardMgr.LastRewardDay < 7)
            {
                this.Timecountdown.gameObject.SetActive(true);
                ShowCountDownLabel = true;
            }
        }
    }
    /// <summary>
    /// 判断是否影响空万
    /// </summary>
    void JudgeifShowAir()
    {
        // Resets every visual to the default small-box layout before one reward-specific layout is
        // applied.
        this.Timecountdown.gameObject.SetActive(false);
        ShowCountDownLabel = false;
        // 特效的设置
        ThisEffectobj.transform.localPosition = Vector3.zero;
        Ts.enabled = false;
        // 图标的设置
        GoldEffect.SetActive(false);
        GoldEffectBg.SetActive(false);
        SevenDay.SetActive(false);
        AirUp.SetActive(false);
        BoxCollider boxCollider = this.gameObject.GetComponent<BoxCollider>();
        if (boxCollider != null)
        {
            boxCollider.size = SmallBox;
        }
        int max = Game.LoginRewardMgr.ShoudGetRewardID();
        int now = Game.LoginRewardMgr.LastRewardDay;
        int haveGetid = 0;
        // When a reward is claimable (max > now), the button shows row max; otherwise it previews
        // the next row. For example, max 3 and now 3 gives row 4. A missing row leaves the
        // defaults in place.
        if (max > now)
        {
            haveGetid = max;
        }
        else
        {
            haveGetid = max + 1;
        }
        ExlRow exlRow = ExlDataMgr.LoginReward.GetRowById(haveGetid);
        if (exlRow != null)
        {
            itemType = (int)exlRow.GetRowField(ExlField_LoginReward.ItemType);
            if (itemType == 1)
            {
                itemID = (int)exlRow.GetRowField(ExlField_LoginReward.ItemId);
                AirIcon.mainTexture = GameAssetCache.LoadTexture(ExlField_Item.GetItemRes(itemID));
                if (boxCollider != null)
                {
                    boxCollider.size = BigBox;
                }
                AirIcon.gameObject.SetActive(true);
                SevenDay.SetActive(false);
                GoldEffect.SetActive(false);
                GoldEffectBg.SetActive(true);
                ThisEffectobj.SetActive(false);
                ThisEffectobj.transform.localPosition = new Vector3(22f, 0, 0);
                Timecountdown.gameObject.SetActive(true);
                Timecountdown.gameObject.transform.localPosition = new Vector3(15, -33, 0);
                ShowCountDownLabel = true;
                Ts.enabled = true;
            }
            else
            {
                itemID = (int)exlRow.GetRowField(ExlField_LoginReward.ItemId);
                // Item ID 73 gets the gold effect with no countdown label, and JudgeShowEffect
                // also keeps the main effect off for it.
                if (itemID == 73)
                {
                    Timecountdown.gameObject.SetActive(false);
                    AirIcon.gameObject.SetActive(false);
                    SevenDay.SetActive(false);
                    GoldEffect.SetActive(true);
                    GoldEffectBg.SetActive(false);
                }
                else
                {
                    // 设置空万机动作
                    if (SetAirUp(haveGetid - 1))
                    {
                        return;
                    }
                    Timecountdown.gameObject.transform.localPosition = new Vector3(0, -33, 0);
                    AirIcon.gameObject.SetActive(false);
                    SevenDay.SetActive(true);
                    GoldEffect.SetActive(false);
                    GoldEffectBg.SetActive(false);
                }
            }
        }
    }
    /// <summary>
    /// 设置空万机起飞
    /// </summary>
    bool SetAirUp(int id)
    {
        // Overwrites the itemType field with the checked row's type. It returns true only when
        // that row exists and has item type 1.
        ExlRow exlRow = ExlDataMgr.LoginReward.GetRowById(id);
        if (exlRow != null)
        {
            itemType = (int)exlRow.GetRowField(ExlField_LoginReward.ItemType);
            if (itemType == 1)
            {
                SevenDay.SetActive(false);
                GoldEffect.SetActive(false);
                GoldEffectBg.SetActive(true);
                ThisEffectobj.SetActive(false);
                AirUp.SetActive(true);
                AirIcon.gameObject.SetActive(false);
                Timecountdown.gameObject.SetActive(true);
                Timecountdown.gameObject.transform.localPosition = new Vector3(15, -33, 0);
                ThisEffectobj.transform.localPosition = new Vector3(10, 0, 0);

                ShowCountDownLabel = true;
                Ts.enabled = true;
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// 判断是否需要弱引导
    /// </summary>
    void JudgeIfWeakGuide()
    {
        // Resets the flag and hides the finger before checking, so a repeated Init cannot leave
        // them set.
        ShowWeakGuide = false;
        if (WeakGuideFinger != null)
        {
            WeakGuideFinger.SetActive(false);
        }
        // The finger shows only when nothing has been claimed yet (last day 0, claimable ID 1) and
        // the button is active. AjustQuest's own finger is hidden first so the two fingers never
        // show together.
        if (ThisLoginRewardBtn != null && ThisLoginRewardBtn.activeSelf && Game.LoginRewardMgr.ShoudGetRewardID() == 1 && Game.LoginRewardMgr.LastRewardDay == 0)
        {
            ShowWeakGuide = true;
            if (AjustQuest.Instance != null)
            {
                AjustQuest.Instance.HideThisFinger(0);
                AjustQuest.Instance.CloseQuestFinger();
            }
            if (WeakGuideFinger != null)
            {
                WeakGuideFinger.SetActive(true);
            }

        }
    }
    /// <summary>
    /// 点击登陆有礼
    /// </summary>
    public void ClickLoginReward()
    {
        // Other panels are closed first, then the reward panel is loaded by path; the cast throws
        // InvalidCastException if the returned component is not a LoginRewardUI.
        WorldUIMain.Instance.CloseAllUIPanel();
        ComponentBase loginRewardUI = WorldUIMain.Instance.OpenCommonUIPanelBase("Prefabs/LoginReward/LoginRewardUI");
        ((LoginRewardUI)loginRewardUI).InitLoginRewardUI();
    }
}
