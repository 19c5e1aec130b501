/*
 * Works like the battle volume switch but for role-data setting 209, and keeps in curPushState the
 * value it last showed. Init re-places the flag when the value is unchanged, snaps it on the first
 * change and slides it on later ones. OnClickChange asks for the opposite of curPushState, and the
 * display follows only when the role-data update runs Init again.
 */
using UnityEngine;

/// <summary>
/// 二次打开确认控制
/// </summary>
public class ReconfirmControlPanel : ComponentBase
{
    /// <summary>
    /// 状态文本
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

    private int pushTypeId = 209;
    private bool isFirst = true;
    /// <summary>
    /// Starts at 0, so a first read of 0 counts as unchanged and leaves isFirst set; if the value
    /// then turns to 2, the flag snaps to x 35 without a tween and isFirst is cleared.
    /// </summary>
    private int curPushState;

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
    private void Init()
    {
        LittleLoading.Close();
        pushTypeId = 209;
        int currPushState = (int)Game.Instance.RoleData[pushTypeId];
        if (currPushState == 0)
        {
            StateLabal.text = ExlDataMgr.GetText(2000117);
            // An unchanged value, as on an unrelated role-data update, just re-places the flag
            // without animating.
            if (currPushState == curPushState)
            {
                StateFlag.transform.localPosition = new Vector3(-30, 0, 0);
            }
            else
            {
                if (isFirst)
                {
                    StateFlag.transform.localPosition = new Vector3(-30, 0, 0);
                    isFirst = false;

                }
                else
                {
                    // The start point is set first so the slide always begins at x 35, even if an
                    // earlier tween had not finished.
                    StateFlag.transform.localPosition = new Vector3(35, 0, 0);
                    TweenPosition tw1 = TweenPosition.Begin(StateFlag, 0.1f, Vector3.zero);
                    tw1.from = new Vector3(35, 0, 0);
                    tw1.to = new Vector3(-30, 0, 0);
                    tw1.style = UITweener.Style.Once;
                }
                curPushState = currPushState;
            }
            StateBgSpr.spriteName = "LM-zhaomukaiguan_huidi";
            Game.Instance.IsShowBattaleTip = false;
        }
        else if (currPushState == 2)
        {
            StateLabal.text = ExlDataMgr.GetText(2000118);           
            if (currPushState == curPushState)
            {
                StateFlag.transform.localPosition = new Vector3(35, 0, 0);
            }
            else
            {
                if (isFirst)
                {
                    StateFlag.transform.localPosition = new Vector3(35, 0, 0);
                    isFirst = false;
                }
                else
                {
                    StateFlag.transform.localPosition = new Vector3(-30, 0, 0);
                    TweenPosition tw2 = TweenPosition.Begin(StateFlag, 0.1f, Vector3.zero);
                    tw2.from = new Vector3(-30, 0, 0);
                    tw2.to = new Vector3(35, 0, 0);
                    tw2.style = UITweener.Style.Once;
                }
                curPushState = currPushState;
            }
            StateBgSpr.spriteName = "LM-zhaomukaiguan_lvdi";
            Game.Instance.IsShowBattaleTip = true;
        }
    }

    /// <summary>
    /// 切换按钮
    /// </summary>
    public void OnClickChange()
    {
        LittleLoading.Open(10f);
        // Uses the last shown value rather than RoleData; while no 0 or 2 has been shown it is 0
        // and a click sends 2.
        if (curPushState == 0)
        {
            GameSendMsg.C2SPushNotification(pushTypeId, 2, false);
        }
        else if (curPushState == 2)
        {
            GameSendMsg.C2SPushNotification(pushTypeId, 0, false);
        }
    }
}
