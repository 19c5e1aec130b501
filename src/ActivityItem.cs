/*
 * Shows one activity card with its background, icon, type label, name and a live countdown.
 * InitActivityItem first blanks the card through SetDisable, which tints it black, then fills it
 * from a table row and turns the tints back to white. It also sets CountDown to the end time minus
 * the current time from ActivityMgr. While hasInit is true, Update lowers CountDown by real frame
 * time and redraws the label, green once started and red before. At zero it clears the label and
 * stops ticking. ClickItem opens the detail panel for the card, or for type 3 shows an
 * alliance-join tip when the player has no alliance.
 */
using System;
using UnityEngine;
using net_pb;

public class ActivityItem : MonoBehaviour
{
    public UILabel CountDownLable;
    public UILabel ActivityType;
    public UILabel ActivityTypeNameLab;
    public UITexture ActivityTypeBg;
    public UITexture ActivityIconBg;
    public UITexture ActivityIcon;
    [HideInInspector]
    public double CountDown;
    [HideInInspector]
    public ExlRow line;
    public int type;
    [HideInInspector]
    public bool hasInit = false;
    bool isStart = false;
    string CountDownTitle;
    string titletext;

    Color white = new Color((float)206 / (float)255, (float)233 / (float)255, (float)1, 1);
    Color green = new Color((float)155 / (float)255, (float)1, (float)124 / (float)255, 1);
    Color red = new Color((float)1, (float)83 / (float)255, (float)83 / (float)255, 1);

    #region 功能函数

    #region 初始化
    /// <summary>
    /// Sets a default type background. InitActivityItem replaces it with the row's own Res texture.
    /// </summary>
    void Awake()
    {
        if (ActivityTypeBg != null)
        {
            ActivityTypeBg.mainTexture = GameAssetCache.LoadTexture("Textures/Event/HD-PVEhuodong");
        }
    }
    #endregion

    #region  ticket
    void Update()
    {
        if (false == hasInit)
        {
            return;
        }

        // Each frame lowers CountDown by real time. Once it reaches zero or below, it is clamped
        // to 0, the label is cleared and hasInit is turned off, so Update stops until the next
        // InitActivityItem.
        if (CountDown > 0)
        {
            CountDown -= RealTime.deltaTime;
            ShouCountDown();
        }
        else if (CountDown <= 0)
        {
            CountDown = 0;
            CountDownLable.text = string.Empty;
            hasInit = false;
        }
    }
    #endregion

    #region 初始化ActivityItem
    public void InitActivityItem(ExlRow _line, int _type, bool Started, int endtime, int eventType)
    {
        SetDisable();
        SetActivityTypeLabel(_type);
        string titletext = ExlField_EventInfo.GetEventTypeName(_type, eventType);
        this.titletext = titletext;
        hasInit = true;
        line = _line;
        type = _type;
        // Example: an endtime of 36000 with a current time of 35000 gives a countdown of 1000.
        CountDown = endtime - Game.ActivityMgr.GetTime(0);

        string Res = line.GetRowField(ExlField_Event.Res).ToString();
        if (ActivityTypeBg != null)
        {
            ActivityTypeBg.mainTexture = GameAssetCache.LoadTexture(Res);
        }

        string iconsource = line.GetRowField(ExlField_Event.Icon).ToString();
        ActivityIcon.mainTexture = GameAssetCache.LoadTexture(iconsource);
        // Only these two icons keep their native pixel size. Every other icon is forced to 80 by
        // 80.
        if (iconsource.Equals("Textures/NewCommonIcons/YJ-caiji") || iconsource.Equals("Textures/CommonIcons/SJ-gongji"))
        {
            ActivityIcon.MakePixelPerfect();
        }
        else
        {
            ActivityIcon.width = 80;
            ActivityIcon.height = 80;
        }

        // An empty event-type name falls back to the same default text that SetDisable shows.
        if (titletext == string.Empty)
            ActivityTypeNameLab.text = ExlDataMgr.GetText(1725);
        else
            ActivityTypeNameLab.text = titletext;

        if (ActivityTypeBg != null)
        {
            ActivityTypeBg.color = Color.white;
        }
        ActivityIcon.color = Color.white;
        if (ActivityIconBg != null)
        {
            ActivityIconBg.color = Color.white;
        }
        // Started picks the label prefix here, and isStart picks the countdown colour in
        // ShouCountDown.
        if (!Started)
        {
            CountDownTitle = ExlDataMgr.GetText(2698);
        }
        else
        {
            CountDownTitle = ExlDataMgr.GetText(2699);
        }
        isStart = Started;
    }
    #endregion

    #region 设置活动类型
    /// <summary>
    /// Types 1 and 2 each have their own label. Any other value, including 3, gets the third text.
    /// </summary>
    void SetActivityTypeLabel(int Activitytype)
    {
        if (Activitytype == 1)
        {
            ActivityType.text = ExlDataMgr.GetText(2704);
        }
        else if (Activitytype == 2)
        {
            ActivityType.text = ExlDataMgr.GetText(2701);
        }
        else
        {
            ActivityType.text = ExlDataMgr.GetText(2702);
        }
    }
    #endregion

    #region 初始化为空
    void SetDisable()
    {
        line = null;
        CountDown = 0;
        hasInit = false;
        ActivityTypeNameLab.text = ExlDataMgr.GetText(1725);
        if (ActivityTypeBg != null)
        {
            ActivityTypeBg.color = Color.black;
        }
        ActivityIcon.color = Color.black;
        if (ActivityIconBg != null)
        {
            ActivityIconBg.color = Color.black;
        }
        CountDownTitle = string.Empty;
        CountDownLable.text = string.Empty;
    }
    #endregion

    #region 活动倒计时
    /// <summary>
    /// The countdown is cast to int before formatting, so 59.7 seconds shows as 59.
    /// </summary>
    void ShouCountDown()
    {
        if (isStart)
        {
            CountDownLable.text = CountDownTitle + DateTimeExtend.ToSmartTimeFormatString((int)CountDown);
            CountDownLable.color = green;
        }
        else
        {
            CountDownLable.text = CountDownTitle + DateTimeExtend.ToSmartTimeFormatString((int)CountDown);
            CountDownLable.color = red;
        }
    }
    #endregion

    public void ClickItem()
    {
        // Type 3 activities need an alliance. Without one, only the join-tip prefab is added under
        // the city UI, and no detail panel or request follows.
        if (type == 3 && Game.AlliancesMgr.AllianceState == false)
        {
            var go = (GameObject)GameAssetCache.LoadPrefab("Prefabs/Alliance/AllianceJoinTipUI");
            var tip = NGUITools.AddChild(WorldUIMain.Instance.CenterCityUI, go);

            return;
        }

        ComponentBase detailUI = null;
        detailUI = WorldUIMain.Instance.OpenCommonUIPanelBase("Prefabs/Activity/ActivityDetail");
        if (detailUI == null)
        {
            return;
        }
        (detailUI as ActivityDetail).Init(line, isStart, CountDown, type, titletext, null);
        // The event info request for this type is sent only after the detail panel has opened and
        // been set up.
        GameSendMsg.C2SEventInfo(type);
    }
    #endregion
}
