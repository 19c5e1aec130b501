/*
 * Shows or hides the promotion-gift button and its red dot. Refresh runs on Awake and on main-city
 * and promotion events. It shows the button only when the CVBase level reaches a GameConfig value
 * and at least one promotion exists, then recomputes the dot. setRedSpr also runs on reward
 * updates. Instance points to the most recently awakened component, so other code can call
 * SetBtnActive.
 */
using UnityEngine;
using net_pb;

/// <summary>
/// 促销礼包
/// </summary>

public class PromotePay : MonoBehaviour {
    public GameObject Btn;
    public GameObject BtnRedSpr;
    public UITable PayTable;
    static PromotePay _instance = null;
    public static PromotePay Instance
    {
        get { return _instance; }
    }

	void Awake () {
        // Overwritten by each Awake, so with several instances only the latest is reachable.
        _instance = this;
        Singleton<Game>.Instance.MainCityDataEvt += new Game.OnS2CMainCityDel(Refresh);
        Singleton<Game>.Instance.HaveRewardUpdateEvt += setRedSpr;
        Singleton<Game>.Instance.OnPromoteEvt += Refresh;
        // Runs once here so the button is correct before any event arrives.
        Refresh();
	}

    void OnDestroy()
    {
        Singleton<Game>.Instance.MainCityDataEvt -= new Game.OnS2CMainCityDel(Refresh);
        Singleton<Game>.Instance.HaveRewardUpdateEvt -= setRedSpr;
        Singleton<Game>.Instance.OnPromoteEvt -= Refresh;
    }
    /// <summary>
    /// 是否显示 不满足条件的按钮
    /// </summary>
    /// <param name="isActive"></param>
    public void SetBtnActive(bool isActive)
    {
        // Showing checks Arg3 of config 145 while Refresh checks Arg1, so the two thresholds can
        // differ. Passing true never hides a button that is already visible.
        if (isActive)
        {
            int num = int.Parse(ExlField_GameConfig.GetArg3(145));
            if (Game.CityMgr.BuildLevel(BuildingType.CVBase) >= num && Game.PayMsg.PromotePayNew.Count > 0)
            {
                Btn.SetActive(true); 
            }
        }
        else
        {
            Btn.SetActive(false);
        }
        // Repositioned after each visibility change so neighbouring entries close the gap.
        if (PayTable != null)
        {
            PayTable.Reposition();
        }
    }

    /// <summary>
    /// 刷新 按钮
    /// </summary>
    void Refresh()
    {
        // Hidden first, so failing the level or count check leaves it hidden.
        Btn.SetActive(false);
        int num = int.Parse(ExlField_GameConfig.GetArg1(145));
        if (Game.CityMgr.BuildLevel(BuildingType.CVBase) >= num && Game.PayMsg.PromotePayNew.Count > 0)
        {
            Btn.SetActive(true);
            setRedSpr();
        }
        if (PayTable != null)
        {
            PayTable.Reposition();
        }
    }

    void setRedSpr()
    {
        // Stops at the first promotion that turns the dot on. Entries that turn it off overwrite
        // each other, so with no match the last entry decides; an empty list leaves the dot
        // unchanged.
        for (int i = 0; i < Game.PayMsg.PromotePayNew.Count; i++)
        {
            if (Game.PayMsg.PromotePayNew[i].promotePayId != 0)
            {
                ExlRow row = ExlDataMgr.PromotePayNew.GetRowById((int)Game.PayMsg.PromotePayNew[i].promotePayId);
                int PromoteID = (int)row.GetRowField(ExlField_PromotePayNew.PromoteID);
                // An unread promotion always shows the dot.
                if (Game.PayMsg.PromotePayNew[i].isRead == 0)
                {
                    BtnRedSpr.gameObject.SetActive(true);
                    return;
                }
                else if (PromoteID == 3)
                {
                    BtnRedSpr.gameObject.SetActive(false);
                    if (Game.PayMsg.PromotePayNew[i].condValue == 1)
                    {
                        for (int s = 0; s < Game.PayMsg.PromotePayNew[i].rewards.Count; s++)
                        {
                            ExlRow row1 = ExlField_GrowthFund.GetRowByTypeAndId((int)Game.PayMsg.PromotePayNew[i].promotePayId, (int)Game.PayMsg.PromotePayNew[i].rewards[s].rewardId);
                            if (row1 != null)
                            {
                                int lev = (int)row1.GetRowField(ExlField_GrowthFund.Level);
                                if (Game.CityMgr.GetBuildingInfoById(1).level >= lev && Game.PayMsg.PromotePayNew[i].rewards[s].state!=2)
                                {
                                    BtnRedSpr.gameObject.SetActive(true);
                                    return;
                                }
                            }
                        }
                    }
                }
                else if (Game.PayMsg.PromotePayNew[i].hasReward == 0)
                {
                    BtnRedSpr.gameObject.SetActive(false);
                }
                else
                {
                    BtnRedSpr.gameObject.SetActive(true);
                    return;
                }
            }
            else
            {
                BtnRedSpr.gameObject.SetActive(false);
            }
        }
    }

    //点击按钮跳转的界面
    void OnClickBtn()
    {
        // InitUI is called on the returned panel after it opens.
        ComponentBase componentBase = WorldUIMain.Instance.OpenCommonUIPanelBase("Prefabs/Pay/PayActivityPanel");
        componentBase.InitUI();
    }
}
