/*
 * Shows one activity entry button with an icon, a countdown label, an effect object and a
 * cross-server object, and ActivityEnter feeds it once per second. SetActivityIcon, SetBossIcon
 * and SetCrossServerIcon each hide the whole button when their time is not positive. Otherwise
 * they show the effect and the time. Only when the shown type differs from lastEventType do they
 * replay the icon tween and swap the icon. Clicking the button opens the activity panel and plays
 * a sound.
 */
using UnityEngine;

public class ActivityEnterUI : MonoBehaviour
{

    public UITexture EventIcon;
    public UILabel TimeLabel;
    public GameObject Effect;

    //跨服活动
    public GameObject CrossServerObj;

    /// <summary>
    /// Type whose icon is currently loaded; the boss uses 100 and cross-server uses 102 in the same
    /// field, so switching between any two of them reloads the icon.
    /// </summary>
    private int lastEventType;
    private TweenRotation tween;

    void Awake()
    {
        if (CrossServerObj != null)
        {
            UIAnimationCtrl depth = CrossServerObj.GetComponent<UIAnimationCtrl>();
            depth.SetDepth(77);
        }
        if (EventIcon != null)
        {
            tween = EventIcon.GetComponent<TweenRotation>();
        }
        if (TimeLabel != null)
        {
            TimeLabel.gameObject.SetActive(false);
        }
        // Effect must be assigned; it stays hidden until a setter gets a positive time.
        Effect.SetActive(false);
    }

    /// <summary>
    /// 设置活动的icon 活动的倒计时
    /// </summary>
    public void SetActivityIcon(int objType, int activityType, int time)
    {
        if (CrossServerObj != null)
        {
            CrossServerObj.SetActive(false);
        }

        // A non-positive time deactivates this whole GameObject through SetBtnActive, and
        // ActivityEnter.Refresh turns it back on.
        if (time <= 0)
        {
            SetBtnActive(false);
            return;
        }
        else
        {
            SetBtnActive(true);
        }
        Effect.SetActive(true);

        string timeStr = time.ToSmartTimeFormatString();
        if (TimeLabel != null)
        {
            TimeLabel.text = timeStr;
        }
        
        if (TimeLabel != null && !TimeLabel.gameObject.activeSelf)
        {
            TimeLabel.gameObject.SetActive(true);
        }
        
        string path = string.Empty;
        // The icon and tween change only when the event type changes, so per-second calls just
        // update the label.
        if (activityType != lastEventType)
        {
            if (tween != null)
            {
                tween.ResetToBeginning();
                tween.PlayForward();
            }
            path = ExlField_Event.GetActivityIconPath(objType, activityType);
            if (EventIcon != null)
            {
                EventIcon.gameObject.SetActive(true);
                EventIcon.mainTexture = GameAssetCache.LoadTexture(path, true, true, true, true, true);
                // These two icons keep their texture size, and every other icon is forced to 80 by
                // 80.
                if (path.Equals("Textures/NewCommonIcons/YJ-caiji") || path.Equals("Textures/CommonIcons/SJ-gongji"))
                {
                    EventIcon.MakePixelPerfect();
                }
                else
                {
                    EventIcon.width = 80;
                    EventIcon.height = 80;
                }
            }
            lastEventType = activityType;
        }
    }

    public void SetBossIcon()
    {
        if (CrossServerObj != null)
        {
            CrossServerObj.SetActive(false);
        }
        // The time comes straight from the world boss manager, not from the value ActivityEnter
        // counts down.
        int bossTime = Game.WorldBossMgr.HaveStartWorldBoss();
        int activityType = 100;
        if (bossTime <= 0)
        {
            SetBtnActive(false);
            return;
        }
        else
        {
            SetBtnActive(true);
        }
        Effect.SetActive(true);

        string timeStr = bossTime.ToSmartTimeFormatString();
        if (TimeLabel != null)
        {
            TimeLabel.text = timeStr;
        }
        
        if (TimeLabel != null && !TimeLabel.gameObject.activeSelf)
        {
            TimeLabel.gameObject.SetActive(true);
        }
        
        string path = string.Empty;
        if (activityType != lastEventType)
        {
            if (tween != null)
            {
                tween.ResetToBeginning();
                tween.PlayForward();
            }
            path = "Textures/NewCommonIcons/HDTB-BOSS";
            if (EventIcon != null)
            {
                EventIcon.gameObject.SetActive(true);

                EventIcon.mainTexture = GameAssetCache.LoadTexture(path, true, true, true, true, true);
                EventIcon.width = 80;
                EventIcon.height = 80;
            }
            lastEventType = activityType;
        }
    }

    //跨服战
    public void SetCrossServerIcon()
    {
        // Same pattern with the cross-server countdown, except that the cross-server object
        // replaces the event icon, which is hidden.
        int countTime = (int)Game.CrossServerMgr.CountDowm;
        int activityType = 102;
        if (CrossServerObj != null)
        {
            CrossServerObj.SetActive(true);
        }

        if (countTime <= 0)
        {
            SetBtnActive(false);
            return;
        }
        else
        {
            SetBtnActive(true);
        }
        Effect.SetActive(true);

        string timeStr = countTime.ToSmartTimeFormatString();
        if (TimeLabel != null)
        {
            TimeLabel.text = timeStr;
        }

        if (TimeLabel != null && !TimeLabel.gameObject.activeSelf)
        {
            TimeLabel.gameObject.SetActive(true);
        }
        
        if (activityType != lastEventType)
        {
            if (tween != null)
            {
                tween.ResetToBeginning();
                tween.PlayForward();
            }
            if (EventIcon != null)
            {
                EventIcon.gameObject.SetActive(false);
            }
            lastEventType = activityType;
        }
    }

    private void SetBtnActive(bool active)
    {
        gameObject.SetActive(active);
    }

    /// <summary>
    /// Opens the panel directly, without the server-time request that EnterEvent makes first.
    /// </summary>
    private void OnClick()
    {
        var uibase = WorldUIMain.Instance.OpenCommonUIPanelBase("Prefabs/Activity/ActivityNewUI", 0);
        if (uibase == null)
        {
            return;
        }
        ((ActivityNewUI)uibase).InitEvent();
        AudioClip audioClip = GameAssetCache.LoadAudioClip("Musics/gnmusic/fsmail", false, true, true, true);
        BackSoundMgr.Instance.SoundRes.PlayOneShot(audioClip);
    }
}
