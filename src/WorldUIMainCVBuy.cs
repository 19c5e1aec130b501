/*
 * Drives a world-UI button that counts down a city-building purchase, in either a gold variant or
 * a new-buy variant, each with its own icon. SetBtnActive picks the icon and settles the remaining
 * time. It takes the time from the caller, or reads it from Game.CVMgr's gold info. When the time
 * has run out it hides the button and sets canRefresh, so the next call with time left puts the
 * icons back. SetTotalBtnActive shows or hides the button and has the parent UITable re-lay its
 * rows. OnClickGoldCv opens the purchase window with the values stored by SetBtnActive.
 */
using System;
using UnityEngine;

//世界城建联盟Buy
public class WorldUIMainCVBuy : MonoBehaviour
{

    public UnityEngine.GameObject goldCVIcon;
    public UnityEngine.GameObject NewBuyCVIcon;

    public UILabel TimeLabel;
    public UnityEngine.GameObject Btn;


    /// <summary>
    /// Set in Awake, so it points at whichever instance woke last.
    /// </summary>
    private static WorldUIMainCVBuy _instance = null;
    public static WorldUIMainCVBuy Instance
    {
        get { return _instance; }
    }

    private int _resInfoId;
    private bool _isUpgrard = false;
    private bool isNewBuy = false;
    private int resTime = 0;
    private UITable _ParentTable = null;

    /// <summary>
    /// Set when an expired time hid the button. The next call that reaches the end re-applies the
    /// icons and clears it.
    /// </summary>
    private bool canRefresh = false;//刷新一次城建刷新

    void Awake()
    {
        _instance = this;

    }
    void OnEnable()
    {
    }

    /// <summary>
    /// When both _isNewBuy and Game.CVMgr.isNewBuy are false, the caller's time is replaced by
    /// GoldBuyTime if IsBuy is set, and by GoldUpGradeTime otherwise. Example: _isNewBuy true and
    /// time 0 hides the button and returns early.
    /// </summary>
    public void SetBtnActive(bool active, int time = 0, int resId = 0, bool isUpgrard = false, bool _isNewBuy = false)
    {

        isNewBuy = _isNewBuy;
        resTime = time;

        if(isNewBuy)
        {
            if(this.goldCVIcon.activeSelf)
            {
                this.goldCVIcon.SetActive(false);
            }
            if(!NewBuyCVIcon.activeSelf)
            {
                NewBuyCVIcon.SetActive(true);
            }

            //刷新城建
            if (resTime <= 0)
            {
                canRefresh = true;
                SetTotalBtnActive(false);
                // Returning here leaves TimeLabel, _resInfoId and _isUpgrard as the last full call
                // left them, while isNewBuy and resTime are already updated.
                return;
            }

            SetTotalBtnActive(true);
        }
        else
        {
            if(!this.goldCVIcon.activeSelf)
            {
                goldCVIcon.SetActive(true);
            }
            if(NewBuyCVIcon.activeSelf)
            {
                NewBuyCVIcon.SetActive(false);
            }
            // If the manager flag is set while the caller passed _isNewBuy false, the caller's
            // time is kept and is not checked for zero.
            if (!Game.CVMgr.isNewBuy)
            {
                if (Game.CVMgr.GoldCvStrctInfoC.IsBuy)
                {
                    resTime = (int)Game.CVMgr.GoldCvStrctInfoC.GoldBuyTime;
                    if (resTime <= 0)
                    {
                        canRefresh = true;
                        SetTotalBtnActive(false);
                        return;
                    }
                }
                else
                {
                    resTime = (int)Game.CVMgr.GoldCvStrctInfoC.GoldUpGradeTime;
                    if (resTime <= 0)
                    {
                        canRefresh = true;
                        SetTotalBtnActive(false);
                        return;
                    }
                }
            }
        }


        // The final visibility follows active, even after the new-buy branch showed the button
        // above.
        SetTotalBtnActive(active);
        if(canRefresh)
        {
            if(_isNewBuy)
            {
                goldCVIcon.SetActive(false);
                NewBuyCVIcon.SetActive(true);
            }
            else
            {
                goldCVIcon.SetActive(true);
                NewBuyCVIcon.SetActive(false);
            }
            canRefresh = false;
        }
        // TimeLabel.text is built from resTime by DateTimeExtend.
        TimeLabel.text = DateTimeExtend.ToDayHourMinuteSecondString(resTime);
        _resInfoId = resId;
        _isUpgrard = isUpgrard;
    }

    /// <summary>
    /// Acts only on a real change. The parent UITable is looked up once and then cached. If the
    /// parent has none, the lookup runs again on each change.
    /// </summary>
    private void SetTotalBtnActive(bool active)
    {
        if (Btn.activeSelf != active)
        {
            Btn.SetActive(active);
            if (_ParentTable == null)
            {
                _ParentTable = transform.parent.GetComponent<UITable>();
            }
            if (_ParentTable != null)
            {
                _ParentTable.RepositionLate();
            }
        }
    }

    public void  OnClickGoldCv()
    {
        // _resInfoId and _isUpgrard come from the last call that ran to the end. isNewBuy and
        // resTime come from the latest call.
        ComponentBase cb = WorldUIMain.Instance.OpenWindowsBase ("Prefabs/Base/CvGoldBuyItem", false);
        CvGoldBuyItem cgBI = (CvGoldBuyItem)cb;
        if (cgBI != null)
        {
            cgBI.CvGoldInit (_resInfoId, _isUpgrard, isNewBuy, resTime);
        }
    }
}
