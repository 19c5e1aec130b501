/*
 * Drives a spending-ranking promotion panel. Init saves the promotion id and requests the player's
 * own rank. For activity type 5, setPanelType walks the promotion's CostRank rows: it lays out
 * pooled score-tier items along a slider, adds top-rank entries to Consume_2_Table and fills one
 * claim block that shows items, a plane or a carrier. Init then places ConsumeSlider according to
 * where the player's spend falls among the active tiers. Update counts down three timers once per
 * real-time second while isEnd is false. Button handlers open the help, rank and store windows, or
 * send a claim using the ids that setPanelType saved.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
/// <summary>
/// Class representing PayActivityConsume_2Panel.
/// Inherits from ComponentBase and implements multi-item scroll views and star display.
/// </summary>
public class PayActivityConsume_2Panel : ComponentBase
{
    #region Fields
    public UIScrollView Consume_2_ScrollView;
    public GameObject Consume_2_Table;
    public UILabel ClickRankLab;
    public UISlider ConsumeSlider;
    public GameObject Consume_2_Item1;
    public GameObject Consume_2_ItemObj;
    public GameObject Consume_2_ItemTable;
    public UILabel Consume_2_RewardItemTitle;
    public UILabel Consume_2_RewardItemTimeLab;
    public UIButton Consume_2_RewardItemBtn;
    public GameObject Consume_2_CVObj;
    public UITexture Consume_2_RewardCVIcon;
    public UILabel Consume_2_RewardCVName;
    public UILabel Consume_2_RewardCVTitle;
    public UILabel Consume_2_RewardCVTimeLab;
    public UIButton Consume_2_RewardCVBtn;
    public CVDesPanel Consume_2_RewardCVDes;
    public UIGrid StarGrid;
    public CVSortSpColor Consume_2_RewardCVQua;
    public GameObject Consume_2_RewardPlaneObj;
    public UITexture Consume_2_RewardPlaneIcon;
    public UISprite Consume_2_RewardPlaneQua;
    public UILabel Consume_2_RewardPlaneName;
    public UILabel Consume_2_RewardPlaneTitle;
    public UILabel Consume_2_RewardPlaneTimeLab;
    public UIButton Consume_2_RewardPlaneBtn;
    public GameObject Consume_2_Item2;
    public GameObject Consume_2_Item998;
    public GameObject Consume_2_Item999;
    public UILabel Consume_2_MyConsumeLab;
    public UILabel Consume_2_MyRankLab;
    public GameObject ScoreParent;
    public UISprite SliderWidespr;
    public UIScrollView ScoreSV;
    /// <summary>
    /// Every type-2 (history rank) row of the current promotion, collected by setPanelType and
    /// handed whole to the help window; Init empties it first so rows from an earlier promotion do
    /// not pile up.
    /// </summary>
    private List<ExlRow> rankRangeList = new List<ExlRow>();
    /// <summary>
    /// Seconds left on the item claim block, set by setPanelType and decremented by Update once per
    /// second; only positive values are written to the label.
    /// </summary>
    private float Consume_2_RewardItemTime;
    private float Consume_2_RewardPlaneTime;
    private float Consume_2_RewardCVTime;
    private bool FristInit = true; 
    /// <summary>
    /// Promotion id and reward id of the last type-3 row seen by setPanelType; OnClickDailyGetBtn
    /// sends exactly these two values, so they keep their previous values (or 0) when a promotion
    /// has no type-3 row.
    /// </summary>
    private int costGetPromoteId;
    private int costGetRewardId;
    private GameObject payitemListPrefab;
    /// <summary>
    /// Real-time seconds between countdown ticks in Update; with 1.0 each tick removes one second
    /// from every timer.
    /// </summary>
    private float delattime = 1.0f;
    private int maxTarget1;
    private int maxTarget2;
    private int maxTarget3;
    private int maxTarget4;
    private int maxTarget5;
    /// <summary>
    /// Name and description of the plane reward, kept for the tooltip in OnClickPlaneIcon; both
    /// stay null until a plane reward is shown.
    /// </summary>
    private string nameStr;
    private string desStr;
    private ExlRow tempLine;
    private int activityType;
    private int curPromotePayId;
    /// <summary>
    /// Pool of tier items. Init sizes it once from the CostRank type count and later calls reuse
    /// it. setPanelType hides every entry, then GetFreeItem reactivates entries in slot order, so
    /// the active ones form a leading run.
    /// </summary>
    private PayActivityConsumeTatgetItem[] rewardItems;
    private int typeCount;
    /// <summary>
    /// True when promotePay.overTime minus the server time (divided by 1000) is positive; while
    /// true, Update returns at once and the time labels keep the text set at the end of
    /// setPanelType.
    /// </summary>
    private bool isEnd;
    private GameObject ItemListPrefab;
    /// <summary>
    /// Real-time moment after which Update performs its next countdown tick.
    /// </summary>
    private float nexttime;
    private GameObject _StarPrefab;
    /// <summary>
    /// Fixed pool of five star sprites under StarGrid, filled lazily by GetFreeStar.
    /// </summary>
    private UISprite[] _StarGridChilds = new UISprite[5];
    #endregion Fields

    #region Private Methods
    /// <summary>
    /// Unity method called when the script instance is being loaded.
    /// Subscribes to promotion payment events.
    /// </summary>
    void Awake()
    {
        // Game is a singleton that outlives this panel, so the handlers added here are removed
        // again in OnDestroy.
        Singleton<Game>.Instance.OnPromotePayEvt += this.promotePayUpdate;
        Singleton<Game>.Instance.OnPromotePaySelfCostRankEvt += myRankUpdate;
        // The reward-item prefab of the claim block, as PayActivityContinuousPanel loads it.
        payitemListPrefab = (GameObject)GameAssetCache.LoadPrefab("Prefabs/Pay/PayActivityItemList", false, true);
    }

    /// <summary>
    /// Unity method called when the object is destroyed.
    /// Unsubscribes from promotion payment events.
    /// </summary>
    void OnDestroy()
    {
        // Removes exactly the two handlers added in Awake so the singleton no longer calls into a
        // destroyed panel.
        Singleton<Game>.Instance.OnPromotePayEvt -= this.promotePayUpdate;
        Singleton<Game>.Instance.OnPromotePaySelfCostRankEvt -= myRankUpdate;
    }

    // Use this for initialization
    /// <summary>
    /// Initializes the panel and sets up the clickable rank label.
    /// </summary>
    void Start()
    {
        // Wraps the localized text in NGUI underline markup so the label reads as a clickable link
        // to the rank window.
        ClickRankLab.text = "[u]"+ExlDataMgr.GetText(3400)+"[/u]";
    }
    #endregion Private Methods

    #region Promotion Pay Data Updates
    /// <summary>
    /// Handles updates to the promotion pay data.
    /// </summary>
    /// <param name="promotePay">The promotion pay data.</param>
    private void promotePayUpdate(net_pb.S2CPromotePay promotePay)
    {

    }

    /// <summary>
    /// Updates the player's rank in the promotion payment event.
    /// </summary>
    /// <param name="myRank">The player's rank.</param>
    private void myRankUpdate(int myRank)
    {
        // Receives the value passed by OnPromotePaySelfCostRankEvt; Init asks for it through
        // C2SPayActivitySelfCostRank, and the label is rewritten every time the event fires.
        Consume_2_MyRankLab.text = ExlDataMgr.GetText(3403)+"："+myRank;
    }
    #endregion

    #region Initialization
    /// <summary>
    /// Initializes the PayActivityConsume_2Panel.
    /// </summary>
    /// <param name="promotePayId">The ID of the promotion pay event.</param>
    /// <param name="line">The data line from Excel.</param>
    /// <param name="tempPay">The promotion pay data from the server.</param>
    public void Init(int promotePayId, ExlRow line, net_pb.S2CPromotePay tempPay)
    {
        // Saved for OnClickRank, which opens the full rank window for this promotion.
        curPromotePayId = promotePayId;
        GameSendMsg.C2SPayActivitySelfCostRank(promotePayId);
        FristInit = false;

        // Clears type-2 rows from a previous Init; setPanelType adds this promotion's rows again.
        if (rankRangeList.Count > 0)
        {
            rankRangeList.Clear();
        }

        // A promotePayId of 0 in the server data leaves the panel untouched apart from the cleared
        // rank list: no blocks are shown and the slider keeps its old value.
        if (tempPay.promotePayId != 0)
        {
            Consume_2_Item1.gameObject.SetActive(true);
            Consume_2_Item2.gameObject.SetActive(true);
            Consume_2_Item998.gameObject.SetActive(true);
            Consume_2_Item999.gameObject.SetActive(true);

            gameObject.SetActive(true);

            typeCount = ExlField_CostRank.GetTypeCount();
            // The array is allocated only on the first call, so its length stays at the type count
            // read then; setPanelType never places more than that many tiers.
            if (rewardItems == null)
            {
                rewardItems = new PayActivityConsumeTatgetItem[typeCount];
            }
            // Without a table row the layout from setPanelType is skipped, but the slider below
            // still reads whatever tier items are active from earlier calls.
            if (line != null)
            {
                tempLine = line;
                activityType = ExlField_PromotePayNew.GetPromoteId(promotePayId);
                setPanelType(promotePayId, activityType, tempPay);
            }

            // condValue is cast to int, so any fractional part of the spend is dropped from the
            // label.
            Consume_2_MyConsumeLab.text = ExlDataMgr.GetText(2000412) + (int)tempPay.condValue;

            int promotePay_min = 0;
            int promotePay_max = 0;

            // Only the leading active slots of rewardItems are read. Empty or hidden slots left
            // from an earlier promotion are not tiers of this one.
            int activeCount = 0;
            // The scan stops at the first null or hidden slot; this matches setPanelType, which
            // reactivates slots from index 0 upward.
            while (activeCount < rewardItems.Length && rewardItems[activeCount] != null && rewardItems[activeCount].gameObject.activeSelf)
            {
                activeCount++;
            }
            // Each tier the spend has reached moves the lower bound up; the first unreached tier
            // sets the slider and returns. With zero active tiers the loop does not run and the
            // slider keeps its value.
            for (int i = 0; i < activeCount; i++)
            {
                if (tempPay.condValue >= rewardItems[i].TatgetPoint)
                {
                    promotePay_min = rewardItems[i].TatgetPoint;
                    if (i + 1 < activeCount)
                    {
                        promotePay_max = rewardItems[i + 1].TatgetPoint;
                    }
                    else
                    {
                        // The spend reached the last active tier, so the bar is full.
                        ConsumeSlider.value = 1;
                        return;
                    }
                }
                else
                {
                    promotePay_max = rewardItems[i].TatgetPoint;
                    // Each tier owns an equal share of the bar: i shares for the tiers passed plus
                    // the fraction of the current gap. With four tiers at 100, 200, 300 and 400
                    // and a spend of 300, i is 3, min is 300 and max is 400, so the value is 3/4 +
                    // 1/4 * 0 = 0.75.
                    ConsumeSlider.value = i * 1f / activeCount + 1f / activeCount * ((tempPay.condValue - promotePay_min) / ( promotePay_max - promotePay_min));
                    return;
                }
            }
        }
    }
    void InitSV()
    {
        for(int j = 0; j < rewardItems.Length; j++)
        {
            if (rewardItems[j].CurState == 1)
            {
                ScoreSV.SetDragAmount((float)j / (float)rewardItems.Length, 0f, false);
                return;
            }
        }
        ScoreSV.SetDragAmount(1f, 0f, false);
    }
    /// <summary>
    /// Sets the panel type based on the activity type and promotion pay data.
    /// </summary>
    /// <param name="promotePayId">The ID of the promotion pay event.</param>
    /// <param name="activityType">The type of the activity.</param>
    /// <param name="promotePay">The promotion pay data from the server.</param>
    private void setPanelType(int promotePayId,int activityType, net_pb.S2CPromotePay promotePay)
    {

        // Only activity type 5 builds anything; for any other type the method just repositions the
        // table and resets the scroll view.
        if (activityType == 5)
        {
            List<ExlRow> entryList = ExlField_CostRank.GetEntryListsByType(promotePayId);
            int index = 0;
            int setIndex = 3;
            // Hides all pooled tier items so GetFreeItem hands them out again from slot 0, in the
            // order of this promotion's rows.
            for (int j = 0; j < rewardItems.Length; j++)
            {
                if (rewardItems[j] != null && rewardItems[j].gameObject.activeSelf)
                {
                    rewardItems[j].gameObject.SetActive(false);
                }
            }

            // GetServerTimeSeconds is divided by 1000 before it is compared with overTime; this
            // flag controls the countdown in Update and the titles below.
            if (promotePay.overTime - Game.GetServerTimeSeconds()/1000 >0)
            {
                isEnd = true;
            }
            else
            {
                isEnd = false;
            }

            for (int i = 0; i < entryList.Count; i++)
            {

                if (entryList[i] == null)
                {
                    continue;
                }
                // The Type column picks the block a row belongs to: 1 is a score tier, 2 is a
                // history-rank entry, 3 is the claim block.
                int type = (int)entryList[i].GetRowField(ExlField_CostRank.Type);
                if (type == 1)       //积分区
                {
                    // A score-tier row is shown only when the server sent a reward with the same
                    // ID, so tiers without server data are left out.
                    for (int j = 0; j < promotePay.rewards.Count; j++)
                    {
                        if (promotePay.rewards[j].rewardId == (int)entryList[i].GetRowField(ExlField_CostRank.ID))
                        {
                            // Once the pool is full, further matching rows are not laid out but
                            // still resize the slider below.
                            if (index < rewardItems.Length)
                            {
                                PayActivityConsumeTatgetItem item = GetFreeItem();
                                // Tiers sit 112 units apart starting at x = -158, so index 0 is at
                                // -158 and index 2 is at 66.
                                item.gameObject.transform.localPosition = new Vector3(-158 + 112*index , -14f, 0);
                                item.Init(promotePay.rewards[j], promotePay, entryList[i],isEnd);
                                index++;
                            }

                            // Up to five tiers fit in a fixed 604-wide bar with scrolling off;
                            // beyond that the bar grows with the tier count, so 7 tiers give 112 *
                            // 7 + 55 = 839 and the score view can scroll.
                            if (typeCount <= 5)
                            {
                                SliderWidespr.width = 604;
                                ScoreSV.enabled = false;
                            }
                            else
                            {
                                SliderWidespr.width = 112 * typeCount + 55;
                                ScoreSV.enabled = true;
                            }

                            if (FristInit)
                            {
                                ScoreSV.ResetClipping();
                            }
                        }
                    }
                }
                else if (type == 2)     //历史排名
                {
                    // Every rank row goes to the help list; only those whose Goal has the form
                    // "a,b" with b at most 3 also get a visible entry.
                    rankRangeList.Add(entryList[i]);
                    string goal = entryList[i].GetRowField(ExlField_CostRank.Goal).ToString();
                    string[] rankRange = goal.Split(',');
                    // int.Parse throws on a non-numeric upper bound; rows with one value or with
                    // an empty second part are skipped.
                    if (rankRange.Length == 2 && !String.IsNullOrEmpty(rankRange[1]) && int.Parse(rankRange[1]) <= 3)
                    {
                        PayActivityPanelEntry entry = PayActivityPanel.Instance.GetFreeItem(Consume_2_Table);
                        // Entries are named from Item003 upward with three-digit padding, so
                        // "Item" plus setIndex 3 becomes Item003.
                        entry.gameObject.name = "Item" + string.Format("{0:d3}", setIndex);
                        entry.InitConsume_2(activityType, entryList[i], promotePay, false);
                        setIndex++;
                    }
                }
                else if (type == 3)     //领取区
                {
                    // The last type-3 row wins: its ids are what OnClickDailyGetBtn sends and its
                    // reward type decides which of the three claim blocks is visible.
                    costGetPromoteId = promotePay.promotePayId;
                    costGetRewardId = (int)entryList[i].GetRowField(ExlField_CostRank.ID);
                    int rewardType = (int)entryList[i].GetRowField(ExlField_CostRank.RewardType);
                    int getState = 0;
                    for (int j = 0; j < promotePay.rewards.Count; j++)
                    {
                        if (promotePay.rewards[j].rewardId == costGetRewardId)
                        {
                            getState = promotePay.rewards[j].state;
                            break;
                        }
                    }
                    // Reward type 1 lists up to three items; the three blocks switch each other's
                    // objects off, so only one is shown.
                    if (rewardType == 1) //道具
                    {

                        Consume_2_RewardItemBtn.gameObject.SetActive(true);
                        Consume_2_ItemObj.SetActive(true);
                        Consume_2_RewardPlaneObj.SetActive(false);
                        Consume_2_CVObj.SetActive(false);

                        // Old reward cells are removed first so repeated Init calls do not stack
                        // items in the table.
                        NGUITools.ClearChildren(Consume_2_ItemTable.transform, false);
                        int itemID1 = (int)entryList[i].GetRowField(ExlField_CostRank.RewardID_1);
                        // An ID of 0 or -1 marks an unused reward column and adds no cell.
                        if (itemID1 != 0 && itemID1 != -1)
                        {
                            GameObject item1 = NGUITools.AddChild(Consume_2_ItemTable, payitemListPrefab);
                            if (item1 != null)
                            {
                                item1.GetComponent<PayActivityItemList>().Init(itemID1, (int)entryList[i].GetRowField(ExlField_CostRank.RewardNUM_1));
                            }
                        }
                        int itemID2 = (int)entryList[i].GetRowField(ExlField_CostRank.RewardID_2);
                        if (itemID2 != 0 && itemID2 != -1)
                        {
                            GameObject item2 = NGUITools.AddChild(Consume_2_ItemTable, payitemListPrefab);
                            if (item2 != null)
                            {
                                item2.GetComponent<PayActivityItemList>().Init(itemID2, (int)entryList[i].GetRowField(ExlField_CostRank.RewardNUM_2));
                            }
                        }

                        int itemID3 = (int)entryList[i].GetRowField(ExlField_CostRank.RewardID_3);
                        if (itemID3 != 0 && itemID3 != -1)
                        {
                            GameObject item3 = NGUITools.AddChild(Consume_2_ItemTable, payitemListPrefab);
                            if (item3 != null)
                            {
                                item3.GetComponent<PayActivityItemList>().Init(itemID3, (int)entryList[i].GetRowField(ExlField_CostRank.RewardNUM_3));
                            }
                        }
                        // Reposition is needed after adding children so the UITable lays out the
                        // new cells.
                        Consume_2_ItemTable.GetComponent<UITable>().Reposition();

                        // An over-day value of -1 leaves the countdown and title unchanged from
                        // before.
                        int overday = ExlField_PromotePayNew.GetOverTime(promotePay.promotePayId);
                        int time = int.Parse(ExlField_GameConfig.GetArg2(167));
                        long overTime = 0;
                        if (overday != -1)
                        {
                            // The end is the begin date in seconds plus whole days, so an over-day
                            // value of 3 adds 3 * 86400 = 259200 seconds.
                            overTime = long.Parse(PayAcvitityList.endDateSeconds(promotePay.beginDate)) + overday * 24 * 60 * 60;
                            if(isEnd)
                            {
                                Consume_2_RewardItemTime = 0;
                                Consume_2_RewardItemTitle.text = string.Empty;
                            }
                            else
                            {
                                // Seconds remaining, counted down by Update from here.
                                Consume_2_RewardItemTime = overTime - Game.GetServerTimeSeconds() / 1000;
                                Consume_2_RewardItemTitle.text = string.Format(ExlDataMgr.GetText(2000411), type, time);
                            }

                        }


                    }
                    else if (rewardType == 2)       //战机
                    {

                        // Reward type 2 shows a single plane with icon, name and quality color and
                        // keeps its name and description for the tooltip.
                        Consume_2_RewardPlaneBtn.gameObject.SetActive(false);
                        Consume_2_RewardPlaneObj.SetActive(true);
                        Consume_2_ItemObj.SetActive(false);
                        Consume_2_CVObj.SetActive(false);
                        int plane = (int)entryList[i].GetRowField(ExlField_CostRank.RewardID_1);
                        if (plane != 0 && plane != -1)
                        {
                            Consume_2_RewardPlaneIcon.mainTexture = GameAssetCache.LoadTexture(ExlField_Item.GetItemRes(plane), true, true, true, true, true);
                            Consume_2_RewardPlaneName.text = ExlField_Item.GetItemName(plane, 0);
                            Consume_2_RewardPlaneQua.color = AirItemList.GetqualityLineIcon(ExlField_Item.GetItemQua(plane));

                            nameStr = ExlField_Item.GetItemName(plane, 0);
                            desStr = ExlField_Item.GetItemDes(plane);

                        }

                        int overday = ExlField_PromotePayNew.GetOverTime(promotePay.promotePayId);
                        int time = int.Parse(ExlField_GameConfig.GetArg2(167));
                        long overTime = 0;
                        if (overday != -1)
                        {
                            overTime = long.Parse(PayAcvitityList.endDateSeconds(promotePay.beginDate)) + overday * 24 * 60 * 60;

                            // The same comparison as at the start of this method, repeated here,
                            // so isEnd is set again and the plane countdown is chosen from it.
                            if (promotePay.overTime - Game.GetServerTimeSeconds() / 1000>0)
                            {
                                isEnd = true;
                                Consume_2_RewardPlaneTime = 0;
                            }
                            else
                            {
                                isEnd = false;
                                Consume_2_RewardPlaneTime = overTime - Game.GetServerTimeSeconds() / 1000;
                            }
                        }
                        if (isEnd)
                        {
                            Consume_2_RewardPlaneTitle.text = string.Empty;
                        }
                        else
                        {

                            Consume_2_RewardPlaneTitle.text = string.Format(ExlDataMgr.GetText(2000411), type, time);
                        }

                    }
                    else if (rewardType == 3)
                    {

                        // Reward type 3 shows a carrier; RewardID_1 is an item whose Arg1 gives
                        // the carrier's data id.
                        Consume_2_RewardCVBtn.gameObject.SetActive(false);
                        Consume_2_CVObj.SetActive(true);
                        Consume_2_RewardPlaneObj.SetActive(false);
                        Consume_2_ItemObj.SetActive(false);

                        int CvIntensityLv = 0;
                        int cvRewardID = (int)entryList[i].GetRowField(ExlField_CostRank.RewardID_1);
                        int cv = ExlField_Item.GetItemArg1(cvRewardID);
                        if (cv != 0 && cv != -1)
                        {
                            Consume_2_RewardCVIcon.mainTexture = GameAssetCache.LoadTexture(ExlField_CVData.GetBodyRes(cv), true, true, true, true, true);
                            Consume_2_RewardCVName.text = ExlField_CVData.GetName(cv);

                            // A level-1 carrier with no experience is built only to feed the
                            // description panel, which then starts hidden until OnClickCVDes.
                            net_pb.S2CAirCraftCarrier tempCVInfo = new net_pb.S2CAirCraftCarrier();
                            tempCVInfo.exp = 0;
                            tempCVInfo.infoId = cv;
                            tempCVInfo.level = 1;
                            Consume_2_RewardCVDes.Init(tempCVInfo);
                            Consume_2_RewardCVDes.SetDesActive(false);
                            CvIntensityLv = (int)ExlField_CVData.GetQuality(cv);
                            // The carrier quality is also the number of stars shown.
                            SetStarByQualityOld(CvIntensityLv);

                            // Qualities 2 to 5 each set the frame sprite color and the two accent
                            // colors; any other quality keeps the colors from before.
                            if (CvIntensityLv == 2)
                            {
                                Consume_2_RewardCVQua.gameObject.GetComponent<UISprite>().color = new Color(24 / 255f, 141 / 255f, 4 / 255f);
                                Consume_2_RewardCVQua.SetPinColor(new Color(109 / 255f, 246 / 255f, 60 / 255f));
                                Consume_2_RewardCVQua.SetDiColor(new Color(99 / 255f, 219 / 255f, 52 / 255f));
                            }
                            if (CvIntensityLv == 3)
                            {
                                Consume_2_RewardCVQua.gameObject.GetComponent<UISprite>().color = new Color(16 / 255f, 97 / 255f, 173 / 255f);
                                Consume_2_RewardCVQua.SetPinColor(new Color(105 / 255f, 200 / 255f, 246 / 255f));
                                Consume_2_RewardCVQua.SetDiColor(new Color(15 / 255f, 146 / 255f, 1f));
                            }

                            if (CvIntensityLv == 4)
                            {
                                Consume_2_RewardCVQua.gameObject.GetComponent<UISprite>().color = new Color(137 / 255f, 31 / 255f, 130 / 255f);
                                Consume_2_RewardCVQua.SetPinColor(new Color(243 / 255f, 105 / 255f, 246 / 255f));
                                Consume_2_RewardCVQua.SetDiColor(new Color(255 / 255f,68 / 255f, 250 / 255f));
                            }

                            if (CvIntensityLv == 5)
                            {
                                Consume_2_RewardCVQua.gameObject.GetComponent<UISprite>().color = new Color(212 / 255f, 75 / 255f, 0 / 255f);
                                Consume_2_RewardCVQua.SetPinColor(new Color(255 / 255f, 142 / 255f, 0 / 255f));
                                Consume_2_RewardCVQua.SetDiColor(new Color(214 / 255f, 66 / 255f, 0 / 255f));
                            }
                            

                        }

                        int overday = ExlField_PromotePayNew.GetOverTime(promotePay.promotePayId);
                        int time = int.Parse(ExlField_GameConfig.GetArg2(167));
                        long overTime = 0;
                        if (overday != -1)
                        {
                            overTime = long.Parse(PayAcvitityList.endDateSeconds(promotePay.beginDate)) + overday * 24 * 60 * 60;

                            // The same comparison as at the start of this method, applied again
                            // for the carrier countdown.
                            if (promotePay.overTime - Game.GetServerTimeSeconds() / 1000 > 0)
                            {
                                isEnd = true;
                                Consume_2_RewardCVTime = 0;
                            }
                            else
                            {
                                isEnd = false;
                                Consume_2_RewardCVTime = overTime - Game.GetServerTimeSeconds() / 1000;
                            }

                        }
                        if (isEnd)
                        {
                            Consume_2_RewardCVTitle.text = string.Empty;
                        }
                        else
                        {
                            Consume_2_RewardCVTitle.text = string.Format(ExlDataMgr.GetText(2000411), type, time);
                        }
                    }
                }
            }

            // When isEnd is true Update stops ticking, so all three time labels get this fixed
            // text instead of a countdown.
            if (isEnd)
            {
                Consume_2_RewardItemTimeLab.text = ExlDataMgr.GetText(2000422);
                Consume_2_RewardCVTimeLab.text = ExlDataMgr.GetText(2000422);
                Consume_2_RewardPlaneTimeLab.text = ExlDataMgr.GetText(2000422);
            }
         
        }
        
        // Runs for every activity type so entries added or removed above are laid out again and
        // the view starts at its top position.
        Consume_2_Table.GetComponent<UITable>().Reposition();
        Consume_2_ScrollView.GetComponent<UIScrollView>().ResetPosition();
    }

    /// <summary>
    /// Gets a free item from the pool of items.
    /// </summary>
    /// <returns>A free PayActivityConsumeTatgetItem instance.</returns>
    PayActivityConsumeTatgetItem GetFreeItem()
    {
        // Fallback sizing used only if Init has not created the pool yet, based on the row count
        // of the Pay table.
        if (rewardItems == null)
        {
            rewardItems = new PayActivityConsumeTatgetItem[ExlDataMgr.Pay.GetRowCount()];
        }

        int freepos = -1;
        // Reuses the first hidden pooled item. While scanning, the first empty slot is remembered
        // in case a new item must be created.
        for (int i = 0; i < rewardItems.Length; i++)
        {
            if (rewardItems[i] == null)
            {
                if (freepos < 0)
                {
                    freepos = i;
                }
                continue;
            }
            if (!rewardItems[i].gameObject.activeSelf)
            {
                rewardItems[i].gameObject.SetActive(true);
                return rewardItems[i];
            }
        }

        // The prefab is loaded on first need and cached in ItemListPrefab.
        if (ItemListPrefab == null)
        {
            ItemListPrefab = GameAssetCache.LoadPrefab("Prefabs/Pay/PayActivityScoreItem", false, true, true) as GameObject;
        }

        GameObject instance = NGUITools.AddChild(ScoreParent, ItemListPrefab);
        PayActivityConsumeTatgetItem itemPanel = instance.GetComponent<PayActivityConsumeTatgetItem>();
        // A new item is stored only when an empty slot was found. When every slot is taken, the
        // item is still returned, but later scans cannot find it.
        if(freepos >= 0)
        {
            rewardItems[freepos] = itemPanel;
        }

        return itemPanel;
    }

    /// <summary>
    ///   <para>Update is called every frame, if the script is enabled.</para>
    /// </summary>
    private void Update()
    {
        // While isEnd is true the timers are frozen and the labels keep the text set in
        // setPanelType.
        if(isEnd)
        {
            return;
        }
        // Ticks once per delattime of real time, independent of Time.timeScale, and schedules the
        // next tick from the current moment.
        if (Time.realtimeSinceStartup > this.nexttime)
        {
            this.nexttime = Time.realtimeSinceStartup + delattime;
            // All three timers are decremented every tick, even those whose block is hidden.
            this.Consume_2_RewardItemTime--;
            this.Consume_2_RewardCVTime--;
            this.Consume_2_RewardPlaneTime--;
            // Labels stop changing once a timer reaches zero, so the last positive value stays on
            // screen.
            if (Consume_2_RewardItemTime > 0)
            {
                this.Consume_2_RewardItemTimeLab.text = ExlDataMgr.GetText(2699) + DateTimeExtend.ToDayHourMinuteSecondString((int)Consume_2_RewardItemTime);
            }
            if (Consume_2_RewardCVTime > 0)
            {
                this.Consume_2_RewardCVTimeLab.text = ExlDataMgr.GetText(2699) + DateTimeExtend.ToDayHourMinuteSecondString((int)Consume_2_RewardCVTime);
            }
            if (Consume_2_RewardPlaneTime > 0)
            {
                this.Consume_2_RewardPlaneTimeLab.text = ExlDataMgr.GetText(2699) + DateTimeExtend.ToDayHourMinuteSecondString((int)Consume_2_RewardPlaneTime);
            }
        }
    }
    #endregion Initialization
    #region Star Display Methods


    /// <summary>
    /// Handles the display of a quality. starts   0, 1, 2, 3, 4
    /// </summary>
    /// <param name="qualityOld">qualityOld</param>
    public void SetStarByQualityOld(int qualityOld)
    {
        int count = 0;

        if (StarGrid == null)
        {
            return;
        }

        // Hides the whole pool first so only the stars activated by the loop below remain visible.
        SetStarsActive(false);

        // One star per quality point; quality 3 activates three stars named star0 to star2.
        for (int quiatyIndex = 0; quiatyIndex < qualityOld; quiatyIndex++)
        {

            UISprite star = GetFreeStar();
            star.gameObject.name = "star" + count;
            count += 1;

        }
        // Repositions the grid so the active stars are packed together.
        StarGrid.Reposition();
    }
    /// <summary>
    /// Retrieves a free star sprite from the pool.
    /// </summary>
    /// <returns>A free UISprite instance.</returns>
    private UISprite GetFreeStar()
    {

        int index = 0;
        // Returns the first hidden star. When it meets an empty slot it breaks, and index then
        // marks where a new star will be stored.
        for (int i = 0; i < _StarGridChilds.Length; i++)
        {
            index = i;
            if (_StarGridChilds[i] == null)
            {
                break;
            }
            if (!_StarGridChilds[i].gameObject.activeSelf)
            {
                _StarGridChilds[i].gameObject.SetActive(true);
                return _StarGridChilds[i];
            }
        }
        // The star prefab is loaded on first need and cached.
        if (_StarPrefab == null)
        {
            _StarPrefab = GameAssetCache.LoadPrefab("Prefabs/Base/CVBaseStarsPrefab", false, true, true) as GameObject;
        }
        GameObject childObj = NGUITools.AddChild(StarGrid.gameObject, _StarPrefab);
        if (childObj == null)
        {
            return null;
        }

        UISprite entryBtn = childObj.GetComponent<UISprite>();
        // index never exceeds the last slot after the loop above, so the new star is stored at
        // index and returned.
        if (index > _StarGridChilds.Length - 1)
        {
            return null;
        }
        else
        {
            _StarGridChilds[index] = entryBtn;
            return _StarGridChilds[index];
        }
    }
    /// <summary>
    /// Sets the active state of all star sprites.
    /// </summary>
    /// <param name="active">Whether the stars should be active.</param>
    private void SetStarsActive(bool active)
    {
        // Null slots are skipped and only stars whose state differs are toggled.
        for (int i = 0; i < _StarGridChilds.Length; i++)
        {
            if (_StarGridChilds[i] == null)
            {
                continue;
            }
            if (_StarGridChilds[i].gameObject.activeSelf != active)
            {
                _StarGridChilds[i].gameObject.SetActive(active);
            }
        }
    }

    #endregion Star Display Methods
    #region Buttons

    /// <summary>
    /// Opens the help panel when the rank reward info button is clicked.
    /// </summary>
    public void OnClickHelpBtn()
    {
        // The window gets every type-2 row of the current promotion, including those without a
        // visible entry in the table.
        ComponentBase ExchangePreviewPanel = WorldUIMain.Instance.OpenWindowsBase("Prefabs/Activity/ActivityRewardInformation", false);
        (ExchangePreviewPanel as ActivityRewardInformation).InitPayactivityCostRank(this.rankRangeList);
    }

    /// <summary>
    /// Goes to the store panel when the related button is clicked.
    /// </summary>
    public void OnClickGoToStore()
    {
        // A value of 0 in role data slot 126 leads to the unlock path instead of opening the
        // store.
        if (Singleton<Game>.Instance.RoleData[126] == 0)
        {
            
           // The required CVBase level comes from argument 3 of config row 141; if the building is
           // too low, message -20012 is pushed with that level as one of its arguments.
           int levelLimit = int.Parse(ExlField_GameConfig.GetArg3(141));
            if (Game.CityMgr.BuildLevel(BuildingType.CVBase) >= levelLimit)
            {
                GameSendMsg.C2SUnlockStroeBuild();
            }
            else
            {
                Singleton<MessageTotalMgr>.Instance.PushMessage(-20012, false, (object)17,(object)1, (object)levelLimit);    
            }

        }
        else
        {

            // The store panel is opened and then Init is called on it directly.
            ComponentBase storePanel = WorldUIMain.Instance.OpenCommonUIPanelBase("Prefabs/Store/StoreUI", 0);
            StoreUI store = (storePanel as StoreUI);
            store.Init();
        }
    }



    /// <summary>
    /// Sends a request to get the daily cost reward when the related button is clicked.
    /// </summary>
    public void OnClickDailyGetBtn()
    {
        // Opens the loading overlay before the claim request is sent.
        LittleLoading.Open(20);
        // Sends the promotion and reward ids saved from the last type-3 row in setPanelType.
        GameSendMsg.C2SGetPromoteReward(costGetPromoteId, costGetRewardId);
    }

    void OnClickPlaneIcon()
    {
        // An empty description shows the name as the tip body with no title. A null desStr is not
        // equal to string.Empty, so it takes the second branch.
        if (desStr == string.Empty)
            DesTipMgr.OnenTip(string.Empty, nameStr,gameObject,new Vector3(-35,0,0), false, true);
        else
            DesTipMgr.OnenTip(nameStr, desStr, gameObject, new Vector3(-35, 0, 0), true, true);
    }

    /// <summary>
    /// Set on the first OnClickCVDes so the description panel is moved to its new parent only once.
    /// </summary>
    bool ChangParent;
    /// <summary>
    /// Should show description of quality
    /// </summary>
    public void OnClickCVDes()
    {

        // Shows the description that setPanelType hid after filling it.
        Consume_2_RewardCVDes.SetDesActive(true);

        if (!ChangParent)
        {
            ChangParent = true;
            // Moves the panel to its fifth ancestor and places it at (0, -300, 0) in that
            // ancestor's space; the ChangParent guard keeps later clicks from climbing further up.
            Consume_2_RewardCVDes.transform.parent = Consume_2_RewardCVDes.transform.parent.parent.parent.parent.parent;
            Consume_2_RewardCVDes.transform.localPosition = new Vector3(0, -300, 0);
        }

    }

    /// <summary>
    /// Opens the rank panel when the rank related button is clicked.
    /// </summary>
    public void OnClickRank()
    {
        // Opens the rank window for the promotion id saved in Init.
        ComponentBase rankPanel = WorldUIMain.Instance.OpenWindowsBase("Prefabs/Pay/PayActivityCostRankPanel", false);
        (rankPanel as PayActivityCostRankPanel).Init(curPromotePayId);
    }

    #endregion Buttons

    /// <summary>
    /// Resets the panel to its default state.
    /// </summary>
    public void resetPanel()
    {
        // Hides the panel and every child of Consume_2_Table, including the rank entries added by
        // setPanelType.
        gameObject.SetActive(false);

        for (int i = 0; i < Consume_2_Table.transform.childCount; i++)
        {
            Consume_2_Table.transform.GetChild(i).gameObject.SetActive(false);
        }
    }
}
