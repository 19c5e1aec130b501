/*
 * Shows the rewards attached to a payment mail. OpenRewardPanel closes every open panel, opens the
 * PayRewardUI window and fills it with the gold amount and reward rows. Claiming sends the
 * delivery request for the stored mail id, applies the items locally and closes the window.
 */
using System.Collections.Generic;
using UnityEngine;
using net_pb;

public class PayRewardUI : ComponentBase
{
    public GameObject PayRewarsUI, ItemParents;
    public UILabel Get_GoldLabel;
    private GameObject ItemListPrefab;
    private UIScrollView sView;
    public long mailID;
    public List<PBReward> Reward;
    private List<Paypackage_info> totalinfoList = new List<Paypackage_info>();
    // Use this for initialization
    void Start()
    {

    }

    private void InitReward(List<PBReward> Reward, int gold, long mailID)
    {
        if (ItemListPrefab == null)
        {
            ItemListPrefab = GameAssetCache.LoadPrefab("Prefabs/Pay/PayRewardUISuccessList", false, true) as GameObject;
        }
        Get_GoldLabel.text = gold.ToString();
        this.mailID = mailID;
        this.Reward = Reward;
        // Hides all existing rows first, so leftover rows from an earlier call are not shown when
        // fewer rewards arrive.
        for (int i = 0; i < ItemParents.transform.childCount; i++)
        {
            ItemParents.transform.GetChild(i).gameObject.SetActive(false);
        }

        for (int i = 0; i < Reward.Count; i++)
        {
            if (Reward[i]!=null)
                GetFreeList(Reward[i]).InitItemList(Reward[i]);
        }
        ItemParents.GetComponent<UITable>().Reposition();
    }
    /// <summary>
    /// Returns the first inactive entry in totalinfoList, reactivated, if one exists. Otherwise it
    /// instantiates the row prefab under ItemParents and names the row by reward.arg2 padded to
    /// three digits; for example, 7 gives PayRewardList007.
    /// </summary>
    private Paypackage_info GetFreeList(PBReward reward)
    {
        for (int i = 0; i < totalinfoList.Count; i++)
        {
            if (totalinfoList[i] != null && !totalinfoList[i].gameObject.activeSelf)
            {
                totalinfoList[i].gameObject.SetActive(true);
                return totalinfoList[i];
            }

        }
        GameObject tem = NGUITools.AddChild(ItemParents, ItemListPrefab);
        tem.name = "PayRewardList" + string.Format("{0:d3}", reward.arg2);
        Paypackage_info RewardShopList = tem.GetComponent<Paypackage_info>();
        RewardShopList.InitItemList(reward);
        return RewardShopList;
    }
    public static void OpenRewardPanel(List<PBReward> Reward, int gold, int BoxType, long mailID)
    {
        WorldUIMain.Instance.CloseAllUIPanel();
        ComponentBase CB = WorldUIMain.Instance.OpenUIWindowBase("Prefabs/Pay/PayRewardUI", 0);
        // Returns without filling anything if the window could not be opened.
        if (CB == null)
        {
            return;
        }
        PayRewardUI tem = (PayRewardUI)CB;
        tem.InitReward(Reward, gold, mailID);
    }

    public void lingqu()
    {
        LittleLoading.Open(10);
        GameSendMsg.MailDeliverReward(mailID);
        Singleton<Game>.Instance.IsOpenByLevelUp = false;
        // Items are applied locally right after the request is sent, without waiting for a reply.
        Singleton<GetResAndGoosMgr>.Instance.ItemUpDate(Reward);
        Btn_ClickClosePayToPopup();
    }
    public void Btn_ClickClosePayToPopup()
    {
        if (PayRewarsUI != null)
            WorldUIMain.Instance.CloseUIWindow(0);
    }
}
