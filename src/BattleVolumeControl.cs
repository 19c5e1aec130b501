/*
 * Shows role-data setting 208 as a two-position flag switch and lets the player flip it between 0
 * and 2. OnEnable hooks Init to RoleDataUpdateTo and runs it once, and Init sets the label, flag,
 * background and IsShowBattaleTip from the value. OnClickChange only asks the server for the other
 * value; the display changes when the resulting role-data update runs Init, which also closes the
 * loading indicator.
 */
using UnityEngine;

/// <summary>
/// 设置征召控制，争夺战、协防
/// </summary>
public class BattleVolumeControl : ComponentBase
{
    /// <summary>
    /// 状态控制文本
    /// </summary>
    public UILabel StateLabal;
    /// <summary>
    /// 状态旗帜
    /// </summary>
    public GameObject StateFlag;
    /// <summary>
    /// 状态背景
    /// </summary>
    public UISprite StateBgSpr;

    private int pushTypeId = 208;
    /// <summary>
    /// Stays -1 until Init reads role data; a value other than 0 or 2 leaves the display unchanged
    /// and makes OnClickChange send nothing.
    /// </summary>
    private int pushState = -1;
    /// <summary>
    /// The first display snaps the flag; the field is never reset, so every later change slides it,
    /// even after the panel is re-enabled.
    /// </summary>
    private bool isFirst = true;
    void Start()
    {
    }
    void OnEnable()
    {
        Game.Instance.RoleDataUpdateTo += Init;
        Init();
    }
    void OnDisable()
    {
        Game.Instance.RoleDataUpdateTo -= Init;
    }

    /// <summary>
    /// 初始化显示
    /// </summary>
    void Init()
    {
        LittleLoading.Close();
        pushTypeId = 208;
        pushState = (int)Game.Instance.RoleData[pushTypeId];
        if (pushState == 0)
        {
            StateLabal.text = ExlDataMgr.GetText(2000117);
            if (isFirst)
            {
                StateFlag.transform.localPosition = new Vector3(-30, 0, 0);
                isFirst = false;
            }
            else
            {
            // Begin's Vector3.zero target is overwritten at once, so the flag slides from x 35 to
            // x -30 in 0.1 s; the state 2 branch slides it back.
            TweenPosition tw1 = TweenPosition.Begin(StateFlag, 0.1f, Vector3.zero);
            tw1.from = new Vector3(35, 0, 0);
            tw1.to = new Vector3(-30, 0, 0);
            tw1.style = UITweener.Style.Once;
            }
            StateBgSpr.spriteName = "LM-zhaomukaiguan_huidi";
            Game.Instance.IsShowBattaleTip = false;
        }
        else if (pushState == 2)
        {
            StateLabal.text = ExlDataMgr.GetText(2000118);
            if (isFirst)
            {
                StateFlag.transform.localPosition = new Vector3(35, 0, 0);
                isFirst = false;
            }
            else
            {
                TweenPosition tw2 = TweenPosition.Begin(StateFlag, 0.1f, Vector3.zero);
                tw2.from = new Vector3(-30, 0, 0);
                tw2.to = new Vector3(35, 0, 0);
                tw2.style = UITweener.Style.Once;
            }
            StateBgSpr.spriteName = "LM-zhaomukaiguan_lvdi";
            Game.Instance.IsShowBattaleTip = true;
        }
    }

    /// <summary>
    /// 切换按钮点击
    /// </summary>
    public void OnClickChange()
    {
        LittleLoading.Open(10f);
        if(pushState == 0)
        {
            // Nothing changes locally here; pushState is updated only when role data comes back.
            GameSendMsg.C2SPushNotification(pushTypeId, 2, false);
        }
        else if (pushState == 2)
        {
            GameSendMsg.C2SPushNotification(pushTypeId, 0, false);
        }
    }
}
