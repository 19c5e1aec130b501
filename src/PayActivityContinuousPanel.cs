/*
 * Drives the continuous-recharge promotion panel. Init hides and resets the panel, then works out
 * the day count and the panel countdown from the promotion's begin date. It then calls
 * setPanelType, which reads the daily-recharge rows configured for that promotion, fills pooled
 * per-day entries and fills one of three milestone reward blocks (items, a plane or a carrier).
 * The isEnd flag and the four second-based countdowns are shared: each timed step rewrites them,
 * the last one written wins, and Update ticks them once per real second until isEnd is set. The
 * milestone's promotion and reward ids are kept for the claim button, and the plane and carrier
 * blocks keep preview data for their click handlers.
 */
using System;
using UnityEngine;

public class PayActivityContinuousPanel : MonoBehaviour
{

    public GameObject ContinuousPayTable;

    public GameObject ContinuousItem1;
    public GameObject ContinuousItemObj;
    public GameObject ContinuousItemTable;
    public UILabel Continuous_RewardItemTitle;
    public UILabel Continuous_RewardItemTimeLab;
    public UIButton Continuous_RewardItemBtn;

    public GameObject ContinuousCVObj;
    public UITexture Continuous_RewardCVIcon;
    public UILabel Continuous_RewardCVName;
    public UILabel Continuous_RewardCVTitle;
    public UILabel Continuous_RewardCVTimeLab;
    public UIButton Continuous_RewardCVBtn;
    public CVDesPanel Continuous_RewardCVDes;
    public UIGrid StarGrid;
    public CVSortSpColor Continuous_RewardCVQua;

    public GameObject Continuous_RewardPlaneObj;
    public UITexture Continuous_RewardPlaneIcon;
    public UISprite Continuous_RewardPlaneQua;
    public UILabel Continuous_RewardPlaneName;
    public UILabel Continuous_RewardPlaneTitle;
    public UILabel Continuous_RewardPlaneTimeLab;
    public UIButton Continuous_RewardPlaneBtn;

    public GameObject ContinuousItem2;
    public UILabel ContinuousPayPanelTitle;
    public UILabel ContinuousPayPanelTime;

    /// <summary>
    /// Countdowns in seconds for the item, plane and carrier milestone blocks and for the panel as
    /// a whole. Update decrements each one per tick and shows only positive values, and resetPanel
    /// does not clear them.
    /// </summary>
    private float Continuous_RewardItemTime = 0;
    private float Continuous_RewardPlaneTime = 0;
    private float Continuous_RewardCVTime = 0;
    private float ContinuousPayCDTime = 0;


    /// <summary>
    /// Item-list prefab loaded in Awake and instantiated once per reward item in the item milestone
    /// block.
    /// </summary>
    private GameObject payitemListPrefab;
    private string nameStr;
    private string desStr;
    private int curPlaneId = 0;
    /// <summary>
    /// Set when a timed check finds the promotion's server overTime still ahead. It blanks the
    /// titles, makes the time labels show the fixed end text and stops Update. Nothing resets it,
    /// so an Init whose row has OverTime -1 keeps the value from the previous call.
    /// </summary>
    private bool isEnd = false;

    /// <summary>
    /// Tick interval in real seconds, and the realtimeSinceStartup value at which Update next
    /// ticks.
    /// </summary>
    private float delattime = 1.0f;
    private float nexttime = 0.0f;

    private void Awake()
    {
        if (payitemListPrefab == null)
        {
            payitemListPrefab = (GameObject)GameAssetCache.LoadPrefab("Prefabs/Pay/PayActivityItemList", false, true);
        }
    }

    /// <summary>
    /// Takes the promotion id, its configuration row and the server's promotion state. A zero
    /// tempPay.promotePayId leaves the panel hidden after the reset. A null row shows both
    /// containers but fills nothing.
    /// </summary>
    public void Init(int promotePayId, ExlRow line, net_pb.S2CPromotePay tempPay)
    {
        // Hides the panel and every existing entry first, so nothing from a previous promotion
        // stays visible.
        resetPanel();

        if (tempPay.promotePayId != 0)
        {
            ContinuousItem1.gameObject.SetActive(true);
            ContinuousItem2.gameObject.SetActive(true);

            gameObject.SetActive(true);
            if (line != null)
            {
                // Begin date converted to seconds through PayAcvitityList.endDateSeconds;
                // long.Parse throws if that string is not numeric.
                long curTime = long.Parse(PayAcvitityList.endDateSeconds(tempPay.beginDate));
                // Whole days elapsed since the begin date: the server clock divided by 1000, minus
                // curTime, integer-divided by 86400. For example, 90,000 seconds elapsed gives 1,
                // and the increment below makes it day 2.
                int Day_ = (int)(Game.GetServerTimeSeconds() / 1000 - curTime) / (86400);
                GameDebug.Log("activityType == 1  daiy curday ==" + Day_, "MyDebug=");
                Day_ += 1;

                long endTime = 0;
                // OverTime -1 in the row skips the countdown, leaving isEnd and
                // ContinuousPayCDTime as they were.
                int overTime = (int)line.GetRowField(ExlField_PromotePayNew.OverTime);
                if (overTime != -1)
                {
                    // End of the current day counted from the begin date; with Day_ 2 this is
                    // curTime + 172,800 seconds.
                    endTime = curTime + Day_ * 24 * 60 * 60;
                    // If the server's overTime is still later than now, the panel is treated as
                    // ended and its countdown is zeroed; otherwise the countdown runs to endTime.
                    if (tempPay.overTime - Game.GetServerTimeSeconds() / 1000 > 0)
                    {
                        isEnd = true;
                        ContinuousPayCDTime = 0;
                    }
                    else
                    {
                        isEnd = false;
                        ContinuousPayCDTime = endTime - Game.GetServerTimeSeconds() / 1000;
                    }
                }


                if (isEnd)
                {
                    ContinuousPayPanelTitle.text = string.Empty;
                }
                else
                {
                    ContinuousPayPanelTitle.text = ExlDataMgr.GetTranslation((string)line.GetRowField(ExlField_PromotePayNew.Header));
                }



                // The activity type comes from the promotion's config. setPanelType only fills
                // anything for type 1, and it may rewrite isEnd.
                setPanelType(promotePayId, ExlField_PromotePayNew.GetPromoteId(promotePayId), tempPay);
            }
        }

        // Checked after setPanelType, so a reward row's timing also decides this. Otherwise the
        // label keeps its old text until Update writes it.
        if (isEnd)
        {
            ContinuousPayPanelTime.text = ExlDataMgr.GetText(2000422);
        }
    }

    /// <summary>
    /// Fills the panel from the daily-recharge rows listed for promotePayId. Null rows are skipped,
    /// and any activity type other than 1 leaves the panel untouched.
    /// </summary>
    private void setPanelType(int promotePayId, int activityType, net_pb.S2CPromotePay promotePay)
    {
        // Name counter for the pooled entries, giving Item003, Item004 and so on; the three-digit
        // padding keeps alphabetical order equal to creation order.
        int i = 3;

        if (activityType == 1)
        {
            System.Collections.Generic.List<ExlRow> lineList2 = ExlField_DailyRecharge.GetEntryListsByType(promotePayId);

            for (int j = 0; j < lineList2.Count; j++)
            {
                if (lineList2[j] == null)
                {
                    continue;
                }

                int type_ = (int)lineList2[j].GetRowField(ExlField_DailyRecharge.Type);
                // Each type 1 row becomes one pooled per-day entry, initialised with the isEnd
                // value current at that point.
                if (type_ == 1)
                {
                    PayActivityPanelEntry obj = PayActivityPanel.Instance.GetFreeItem(ContinuousPayTable);
                    obj.gameObject.name = "Item" + string.Format("{0:d3}", i);
                    obj.InitDailyRecharge(activityType, lineList2[j], promotePay, isEnd);
                    i++;
                }
                else if (type_ == 2)
                {
                    // Type 2 is a milestone row. Its ids are kept for OnClickDailyGetBtn, and when
                    // there are several such rows the last one wins.
                    dailyGetPromoteId = promotePay.promotePayId;
                    dailyGetRewardId = (int)lineList2[j].GetRowField(ExlField_DailyRecharge.ID);

                    int rewardType = (int)lineList2[j].GetRowField(ExlField_DailyRecharge.RewardType);

                    // hasReceive counts rewards already fetched plus other rewards that are ready
                    // to fetch. curState is this milestone's own state, or 0 if the server list
                    // lacks it. For example, two fetched days and one other fetchable day give 3.
                    int hasReceive = 0;
                    int curState = 0;
                    for (int g = 0; g < promotePay.rewards.Count; g++)
                    {
                        if (promotePay.rewards[g].state == (int)net_pb.ERewardFetchState.REWARD_STATE_FETCHED
                            || (promotePay.rewards[g].state == (int)net_pb.ERewardFetchState.REWARD_STATE_FETCH && promotePay.rewards[g].rewardId != dailyGetRewardId))
                        {
                            hasReceive++;
                        }

                        if (promotePay.rewards[g].rewardId == dailyGetRewardId)
                        {
                            curState = promotePay.rewards[g].state;
                        }
                    }

                    // Item milestone: the table is cleared and rebuilt with up to three reward
                    // items, skipping ids that are 0 or common_none.
                    if (rewardType == 1)
                    {
                        NGUITools.ClearChildren(ContinuousItemTable.transform);
                        int Num = (int)lineList2[j].GetRowField(ExlField_DailyRecharge.RewardID_1);
                        if (Num != 0 && Num != (int)ItemID.common_none)
                        {
                            GameObject list = NGUITools.AddChild(ContinuousItemTable, payitemListPrefab);
                            if (list != null)
                            {
                                list.GetComponent<PayActivityItemList>().Init(Num, (int)lineList2[j].GetRowField(ExlField_DailyRecharge.RewardNUM_1));
                            }
                        }

                        int Num2 = (int)lineList2[j].GetRowField(ExlField_DailyRecharge.RewardID_2);
                        if (Num2 != 0 && Num2 != (int)ItemID.common_none)
                        {
                            GameObject list2 = NGUITools.AddChild(ContinuousItemTable, payitemListPrefab);
                            if (list2 != null)
                            {
                                list2.GetComponent<PayActivityItemList>().Init(Num2, (int)lineList2[j].GetRowField(ExlField_DailyRecharge.RewardNUM_2));
                            }
                        }

                        int Num3 = (int)lineList2[j].GetRowField(ExlField_DailyRecharge.RewardID_3);
                        if (Num3 != 0 && Num3 != (int)ItemID.common_none)
                        {
                            GameObject list3 = NGUITools.AddChild(ContinuousItemTable, payitemListPrefab);
                            if (list3 != null)
                            {
                                list3.GetComponent<PayActivityItemList>().Init(Num3, (int)lineList2[j].GetRowField(ExlField_DailyRecharge.RewardNUM_3));
                            }
                        }
                        // Repositions only after all children are added, so the new items are laid
                        // out together.
                        ContinuousItemTable.GetComponent<UITable>().Reposition();


                        int day = (int)lineList2[j].GetRowField(ExlField_DailyRecharge.Day);
                        int overTime = ExlField_PromotePayNew.GetOverTime(promotePay.promotePayId);

                        // A fetched milestone hides its block. Otherwise the claim button is
                        // enabled and tinted white only once hasReceive reaches the configured day
                        // (e.g. 3 of 3); at 2 of 3 it is disabled and tinted black.
                        if (curState != (int)net_pb.ERewardFetchState.REWARD_STATE_FETCHED)
                        {
                            ContinuousItem1.SetActive(true);
                            ContinuousItemObj.SetActive(true);
                            if (hasReceive >= day)
                            {
                                Continuous_RewardItemBtn.enabled = true;
                                Continuous_RewardItemBtn.GetComponentInChildren<UISprite>().color = new Color(1, 1, 1);
                            }
                            else
                            {
                                Continuous_RewardItemBtn.enabled = false;
                                Continuous_RewardItemBtn.GetComponentInChildren<UISprite>().color = new Color(0, 0, 0);
                            }
                        }
                        else
                        {
                            ContinuousItem1.SetActive(false);
                            ContinuousItemObj.SetActive(false);
                            Continuous_RewardItemTimeLab.gameObject.SetActive(false);
                        }


                        long endTime = 0;
                        if (overTime != -1)
                        {
                            // The milestone deadline is the begin date plus overTime whole days; 7
                            // days adds 604,800 seconds. The same server overTime check as in Init
                            // then sets isEnd.
                            endTime = long.Parse(PayAcvitityList.endDateSeconds(promotePay.beginDate)) + overTime * 24 * 60 * 60;
                            if (promotePay.overTime - Game.GetServerTimeSeconds() / 1000 > 0)
                            {
                                isEnd = true;
                                Continuous_RewardItemTime = 0;
                            }
                            else
                            {
                                isEnd = false;
                                Continuous_RewardItemTime = endTime - Game.GetServerTimeSeconds() / 1000;
                            }
                        }


                        if (isEnd)
                        {
                            Continuous_RewardItemTitle.text = string.Empty;
                        }
                        else
                        {
                            // Progress is shown as hasReceive/day, such as "2/3", inserted into a
                            // localised format string.
                            Continuous_RewardItemTitle.text = string.Format(ExlDataMgr.GetText(2000338), hasReceive + "/" + day);
                        }
                    }
                    else if (rewardType == 2)
                    {
                        // Plane milestone: the first reward id is shown as a plane, and curPlaneId
                        // plus the plane's name and description are kept for OnClickPlaneIcon.
                        int itemid = (int)lineList2[j].GetRowField(ExlField_DailyRecharge.RewardID_1);
                        if (itemid != 0 && itemid != (int)ItemID.common_none)
                        {
                            curPlaneId = itemid;

                            Continuous_RewardPlaneIcon.mainTexture = GameAssetCache.LoadTexture((string)ExlField_Item.GetItemRes(itemid));
                            Continuous_RewardPlaneName.text = (string)ExlField_Item.GetItemName(itemid);
                            Continuous_RewardPlaneQua.color = AirItemList.GetqualityLineIcon(ExlField_Item.GetItemQua(itemid));

                            nameStr = (string)ExlField_Item.GetItemName(itemid);
                            desStr = (string)ExlField_Item.GetItemDes(itemid);
                        }

                        // The button, visibility and deadline logic below mirrors the item block,
                        // using the plane block's own widgets and Continuous_RewardPlaneTime.
                        int day = (int)lineList2[j].GetRowField(ExlField_DailyRecharge.Day);
                        int overTime = ExlField_PromotePayNew.GetOverTime(promotePay.promotePayId);

                        if (curState != (int)net_pb.ERewardFetchState.REWARD_STATE_FETCHED)
                        {
                            ContinuousItem1.SetActive(true);
                            Continuous_RewardPlaneObj.SetActive(true);
                            if (hasReceive >= day)
                            {
                                Continuous_RewardPlaneBtn.enabled = true;
                                Continuous_RewardPlaneBtn.GetComponentInChildren<UISprite>().color = new Color(1, 1, 1);
                            }
                            else
                            {
                                Continuous_RewardPlaneBtn.enabled = false;
                                Continuous_RewardPlaneBtn.GetComponentInChildren<UISprite>().color = new Color(0, 0, 0);

                            }
                        }
                        else
                        {
                            ContinuousItem1.SetActive(false);
                            Continuous_RewardPlaneObj.SetActive(false);
                        }


                        long endTime = 0;
                        if (overTime != -1)
                        {
                            endTime = long.Parse(PayAcvitityList.endDateSeconds(promotePay.beginDate)) + overTime * 24 * 60 * 60;

                            if (promotePay.overTime - Game.GetServerTimeSeconds() / 1000 > 0)
                            {
                                isEnd = true;
                                Continuous_RewardPlaneTime = 0;
                            }
                            else
                            {
                                isEnd = false;
                                Continuous_RewardPlaneTime = endTime - Game.GetServerTimeSeconds() / 1000;
                            }
                        }
                        if (isEnd)
                        {
                            Continuous_RewardPlaneTitle.text = string.Empty;
                        }
                        else
                        {
                            Continuous_RewardPlaneTitle.text = string.Format(ExlDataMgr.GetText(2000338), hasReceive + "/" + day);
                        }
                    }
                    else if (rewardType == 3)
                    {

                        // Carrier milestone: the reward item's Arg1 field is the carrier data id
                        // used for the body texture, name, stars and quality colours.
                        int quality = 0;
                        int itemid = (int)lineList2[j].GetRowField(ExlField_DailyRecharge.RewardID_1);
                        int itemShowId = ExlField_Item.GetItemArg1(itemid);

                        if (itemShowId != 0 && itemShowId != (int)ItemID.common_none)
                        {

                            Continuous_RewardCVIcon.mainTexture = GameAssetCache.LoadTexture((string)ExlField_CVData.GetBodyRes(itemShowId));
                            Continuous_RewardCVName.text = (string)ExlField_CVData.GetName(itemShowId);


                            // A throwaway level-1 carrier record with zero exp lets the
                            // description panel be filled without a real unit. The panel stays
                            // hidden until OnClickCVDes.
                            net_pb.S2CAirCraftCarrier tempAirCraftCarrier = new net_pb.S2CAirCraftCarrier();
                            tempAirCraftCarrier.exp = 0;
                            tempAirCraftCarrier.infoId = itemShowId;
                            tempAirCraftCarrier.level = 1;

                            Continuous_RewardCVDes.Init(tempAirCraftCarrier);
                            Continuous_RewardCVDes.SetDesActive(false);

                            quality = ExlField_CVData.GetQuality(itemShowId);
                            // One star per quality value, so a quality of 3 shows three stars.
                            SetStarByQualityOld(quality);

                            // Each known quality sets the frame, pin and base colours from 0–255
                            // components divided by 255. Any other quality leaves the previous
                            // colours in place.
                            if (quality == (int)net_pb.UnitQuality.UNIT_QUANLITY_GREEN)
                            {
                                Continuous_RewardCVQua.gameObject.GetComponent<UISprite>().color = new Color(24 / 255.0f, 141 / 255.0f, 4 / 255.0f);
                                Continuous_RewardCVQua.SetPinColor(new Color(109 / 255.0f, 246 / 255.0f, 60 / 255.0f));
                                Continuous_RewardCVQua.SetDiColor(new Color(99 / 255.0f, 219 / 255.0f, 52 / 255.0f));
                            }
                            if (quality == (int)net_pb.UnitQuality.UNIT_QUANLITY_BLUE)
                            {
                                Continuous_RewardCVQua.gameObject.GetComponent<UISprite>().color = new Color(16 / 255.0f, 97 / 255.0f, 173 / 255.0f);
                                Continuous_RewardCVQua.SetPinColor(new Color(105 / 255.0f, 200 / 255.0f, 246 / 255.0f));
                                Continuous_RewardCVQua.SetDiColor(new Color(15 / 255.0f, 146 / 255.0f, 255 / 255.0f));
                            }
                            if (quality == (int)net_pb.UnitQuality.UNIT_QUANLITY_PURPLE)
                            {
                                Continuous_RewardCVQua.gameObject.GetComponent<UISprite>().color = new Color(137 / 255.0f, 31 / 255.0f, 130 / 255.0f);
                                Continuous_RewardCVQua.SetPinColor(new Color(243 / 255.0f, 105 / 255.0f, 246 / 255.0f));
                                Continuous_RewardCVQua.SetDiColor(new Color(255 / 255.0f, 68 / 255.0f, 250 / 255.0f));
                            }
                            if (quality == (int)net_pb.UnitQuality.UNIT_QUANLITY_ORANGE)
                            {
                                Continuous_RewardCVQua.gameObject.GetComponent<UISprite>().color = new Color(212 / 255.0f, 75 / 255.0f, 0);
                                Continuous_RewardCVQua.SetPinColor(new Color(255 / 255.0f, 142 / 255.0f, 0));
                                Continuous_RewardCVQua.SetDiColor(new Color(214 / 255.0f, 66 / 255.0f, 0));
                            }
                        }

                        // Same claim-button, visibility and deadline handling as the item block,
                        // applied to the carrier widgets and Continuous_RewardCVTime.
                        int day = (int)lineList2[j].GetRowField(ExlField_DailyRecharge.Day);
                        int overTime = ExlField_PromotePayNew.GetOverTime(promotePay.promotePayId);

                        if (curState != (int)net_pb.ERewardFetchState.REWARD_STATE_FETCHED)
                        {
                            ContinuousItem1.SetActive(true);
                            ContinuousCVObj.SetActive(true);
                            if (hasReceive >= day)
                            {
                                Continuous_RewardCVBtn.enabled = true;
                                Continuous_RewardCVBtn.GetComponentInChildren<UISprite>().color = new Color(1, 1, 1);
                            }
                            else
                            {
                                Continuous_RewardCVBtn.enabled = false;
                                Continuous_RewardCVBtn.GetComponentInChildren<UISprite>().color = new Color(0, 0, 0);
                            }
                        }
                        else
                        {
                            ContinuousItem1.SetActive(false);
                            ContinuousCVObj.SetActive(false);
                        }


                        long endTime = 0;
                        if (overTime != -1)
                        {
                            endTime = long.Parse(PayAcvitityList.endDateSeconds(promotePay.beginDate)) + overTime * 24 * 60 * 60;

                            if (promotePay.overTime - Game.GetServerTimeSeconds() / 1000 > 0)
                            {
                                isEnd = true;
                                Continuous_RewardCVTime = 0;
                            }
                            else
                            {
                                isEnd = false;
                                Continuous_RewardCVTime = endTime - Game.GetServerTimeSeconds() / 1000;
                            }
                        }
                        if (isEnd)
                        {
                            Continuous_RewardCVTitle.text = string.Empty;
                        }
                        else
                        {
                            Continuous_RewardCVTitle.text = string.Format(ExlDataMgr.GetText(2000338), hasReceive + "/" + day);
                        }
                    }
                }
            }


            // After all rows are processed, an ended promotion writes the fixed end text into all
            // three milestone time labels, because Update will not run to fill them.
            if (isEnd)
            {
                Continuous_RewardItemTimeLab.text = ExlDataMgr.GetText(2000422);
                Continuous_RewardCVTimeLab.text = ExlDataMgr.GetText(2000422);
                Continuous_RewardPlaneTimeLab.text = ExlDataMgr.GetText(2000422);
            }

            // The table is repositioned for the pooled entries, and its parent's UIScrollView is
            // reset so the list is scrolled back to its start.
            ContinuousPayTable.GetComponent<UITable>().Reposition();
            ContinuousPayTable.transform.parent.GetComponent<UIScrollView>().ResetPosition();
        }
    }

    private void Update()
    {
        // Once isEnd is set, the labels keep whatever they last showed.
        if (isEnd)
        {
            return;
        }

        // Runs at most once per delattime of real time, independent of Time.timeScale, so each
        // counter drops by one per second.
        if (Time.realtimeSinceStartup > nexttime)
        {
            nexttime = Time.realtimeSinceStartup + delattime;

            ContinuousPayCDTime--;
            Continuous_RewardItemTime--;
            Continuous_RewardCVTime--;
            Continuous_RewardPlaneTime--;

            // Only positive counters update their labels, so a zeroed or expired counter leaves
            // the last text shown. The counters keep going below zero.
            if (ContinuousPayCDTime > 0)
            {
                ContinuousPayPanelTime.text = ExlDataMgr.GetText(2000341) + DateTimeExtend.ToDayHourMinuteSecondString((int)ContinuousPayCDTime);
            }
            if (Continuous_RewardItemTime > 0)
            {
                Continuous_RewardItemTimeLab.text = (string)ExlDataMgr.GetText(2699) + DateTimeExtend.ToDayHourMinuteSecondString((int)Continuous_RewardItemTime);
            }
            if (Continuous_RewardCVTime > 0)
            {
                Continuous_RewardCVTimeLab.text = (string)ExlDataMgr.GetText(2699) + DateTimeExtend.ToDayHourMinuteSecondString((int)Continuous_RewardCVTime);
            }
            if (Continuous_RewardPlaneTime > 0)
            {
                Continuous_RewardPlaneTimeLab.text = (string)ExlDataMgr.GetText(2699) + DateTimeExtend.ToDayHourMinuteSecondString((int)Continuous_RewardPlaneTime);
            }
        }
    }

    /// <summary>
    /// Hides every cached star, then activates or creates qualityOld of them under StarGrid, names
    /// them star0, star1 and so on, and repositions the grid. A missing grid does nothing.
    /// </summary>
    public void SetStarByQualityOld(int qualityOld)
    {
        int index = 0;
        if (StarGrid == null)
        {
            return;
        }

        SetStarsActive(false);
        for (int i = 0; i < qualityOld; ++i)
        {
            UISprite s = GetFreeStar();
            s.gameObject.name = "star" + index;
            ++index;
        }
        StarGrid.Reposition();
    }

    /// <summary>
    /// Cache of up to five star sprites under StarGrid. Slots are filled in order and reused across
    /// calls.
    /// </summary>
    private UISprite[] _StarGridChilds = new UISprite[5];
    /// <summary>
    /// Activates and returns the first cached star that is inactive. On reaching an empty slot, it
    /// loads the star prefab once, adds an instance under StarGrid and stores it in that slot. If
    /// every slot is filled and active, the new instance replaces the entry in the last slot.
    /// Returns null if the instance cannot be created.
    /// </summary>
    private UISprite GetFreeStar()
    {
        int _index = 0;
        for (int i = 0; i < _StarGridChilds.Length; ++i)
        {
            _index = i;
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

        if (_StarPrefab == null)
        {
            _StarPrefab = GameAssetCache.LoadPrefab("Prefabs/Base/CVBaseStarsPrefab", false, true) as GameObject;
        }

        GameObject obj = NGUITools.AddChild(StarGrid.gameObject, _StarPrefab);

        if (obj == null)
        {
            return null;
        }

        UISprite shipBodyTexture = obj.GetComponent<UISprite>();
        if (_index > _StarGridChilds.Length - 1)
        {
            return null;
        }
        _StarGridChilds[_index] = shipBodyTexture;
        return _StarGridChilds[_index];
    }

    /// <summary>
    /// Only touches stars whose active state differs from the requested one.
    /// </summary>
    private void SetStarsActive(bool active)
    {
        for (int i = 0; i < _StarGridChilds.Length; ++i)
        {
            if (_StarGridChilds[i] != null)
            {
                if (_StarGridChilds[i].gameObject.activeSelf != active)
                {
                    _StarGridChilds[i].gameObject.SetActive(active);
                }
            }
        }
    }

    private GameObject _StarPrefab;

    /// <summary>
    /// Makes sure the description panel is moved out of its list only once.
    /// </summary>
    private bool ChangParent = false;

    public void OnClickCVDes()
    {
        Continuous_RewardCVDes.SetDesActive(true);

        if (!ChangParent)
        {
            ChangParent = true;
            // Reparents the panel five levels up and places it at y -300 there. Repeating this
            // would climb further each time, which the flag prevents.
            Continuous_RewardCVDes.transform.parent = Continuous_RewardCVDes.transform.parent.parent.parent.parent.parent;
            Continuous_RewardCVDes.transform.localPosition = new Vector3(0, -300, 0);
        }
    }

    /// <summary>
    /// Opens the plane info window for a level-1 preview of curPlaneId, which is 0 until a plane
    /// milestone has been shown.
    /// </summary>
    private void OnClickPlaneIcon()
    {
        ComponentBase component = WorldUIMain.Instance.OpenWindowsBase("Prefabs/Factory/AirInfoUI");
        AirInfoUI airinfo = (AirInfoUI)component;
        net_pb.PBItem item = new net_pb.PBItem();
        net_pb.PBPlaneInfo plane = new net_pb.PBPlaneInfo();
        plane.level = 1;
        plane.plane_id = curPlaneId;
        item.item_id = curPlaneId;
        item.plane = plane;
        ExlRow line = ExlDataMgr.AirPlane.GetRowById(curPlaneId);

        airinfo.InitAirInfoState(item, line, 0);
        airinfo.SetInfoShow();
        WorldUIMain.Instance.HideWeakGuide();
    }

    #region 每日充值

    /// <summary>
    /// Ids recorded by setPanelType for the milestone row; both stay 0 if no such row was
    /// processed.
    /// </summary>
    private int dailyGetPromoteId = 0;
    private int dailyGetRewardId = 0;

    public void OnClickDailyGetBtn()
    {
        // Shows the loading overlay, passing 20f, then requests the recorded milestone reward from
        // the server.
        LittleLoading.Open(20f);
        GameSendMsg.C2SGetPromoteReward(dailyGetPromoteId, dailyGetRewardId);
    }
    #endregion

    /// <summary>
    /// Hides the panel and every child of ContinuousPayTable, leaving the entries in place for
    /// reuse. isEnd and the countdowns are not touched.
    /// </summary>
    public void resetPanel()
    {
        gameObject.SetActive(false);

        for (int i = 0; i < ContinuousPayTable.transform.childCount; i++)
        {
            ContinuousPayTable.transform.GetChild(i).gameObject.SetActive(false);
        }

    }

}
