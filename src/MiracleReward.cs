/*
 * Builds the wonder points reward panel in two modes: global (rewardType 0) and small wonder
 * (rewardType 1). StartInit must be called first. It stores the mode, fills the list of ways to
 * earn points from that mode's data table, then does one of two things. It either asks the server
 * for the player's score and reward row and handles the reply in OnC2S_WONDER_SEE_SCORE, or it
 * sets the score to 0 and picks a reward row locally from game days and total power. InitItem then
 * fills the five PoinItem milestones by level, and SetSilder maps the score onto a five-segment
 * progress bar and colours the reached milestones. OnDisable removes the server event handler that
 * StartInit added.
 */
using UnityEngine;
using net_pb;
using System;
using System.Collections.Generic;

/// <summary> 奇迹界面 </summary>
public class MiracleReward : ComponentBase
{
    public GameObject btnTopHelp;
    public GameObject btnBottomHelp;
    public UILabel TitletypeLab;
    public UILabel labelTitle, labelPoint, labelGetPoint, labelPointNum;
    public UISlider slider;
    /// <summary>
    /// Milestone slots indexed by reward level 0 to 4. InitItem and SetReachedColor index it
    /// directly, so it needs at least five entries.
    /// </summary>
    public List<PoinItem> pointItemList;
    public UIGrid TablePointWay;
    /// <summary>
    /// In global mode, true means the score and reward row id come from the server. False means the
    /// score is 0 and the row is chosen from game days and total power.
    /// </summary>
    public bool MiracleStrct = false;
    /// <summary>
    /// The same switch as MiracleStrct, used in small wonder mode.
    /// </summary>
    public bool MinMiracleStrct = false;
    public UIScrollView UIScrollView;
    /// <summary>
    /// The score drawn on the slider. Each branch of StartInit sets it before SetSilder reads it,
    /// either directly or through the server reply.
    /// </summary>
    private long myPoints = 3000;//总奇迹值
    /// <summary>
    /// Set by StartInit and read later by InitPointWayList, InitItem and OnDisable to choose tables
    /// and which handler removal to perform.
    /// </summary>
    private int rewardType = 0; //0 全局奇迹 1 小奇迹
    /// <summary>
    /// Sent only with the small wonder score request.
    /// </summary>
    private int curWonderId;//当前宝藏id 如果不是宝藏，就传-1

    [System.Serializable] 
    public class PoinItem
    {
        public UILabel labelTargetPoint;
        public UISprite spriteTargetPoint;
        public GameObject itemObj;
        public UILabel lableTitle;
        public UILabel labelContent;
        public UILabel labelCount;
        public UISprite spItemBg;
        public UITexture spItemIcon;
        public UISprite spriteBg;
        public GameObject effectObj;
        public GameObject cvObj;
        public UITexture cvIcon;
        public UILabel cvName;
        public GameObject planeObj;
        public UITexture planeIcon;
        public UILabel plabeName;

        private int itemId;
        private int itemNum;
        private int tipsNum;
        /// <summary>
        /// Marker colours for reached and not reached milestones, applied by SetColorReach.
        /// </summary>
        private Color colorReach = new Color(1, 0.5176471f, 0.16078432f, 1);
        private Color colorNotReach = new Color(0.27450982f, 0.27450982f, 0.27450982f, 1);
        private GameObject desObj;
        /// <summary>
        /// Name and description cached for the long-press tip. A description of "0" in the item
        /// data is stored as empty, which switches the tip to its name-only form.
        /// </summary>
        private string tipsStr = string.Empty;
        private string nameStr = string.Empty;

        /// <summary>
        /// Fills the slot from the item table row for itemId and chooses the panel by item group.
        /// Group 9 shows the plane skin panel, 10 the CV panel, and any other group the generic
        /// item panel with content text, count and optional effect. Long-press handlers are hooked
        /// only when the item row exists.
        /// </summary>
        public void InitItem(int itemId, int itemNum, long targetPoint, string labelContentStr, int isEffect = 0)
        {
            this.itemId = itemId;
            // Ids 10001 to 10009 display a count of 1, while tipsNum keeps the real amount for the
            // tip text. For example, id 10005 with amount 500 shows X1, and id 10010 shows its own
            // amount.
            this.itemNum = (itemId > 10000 && itemId < 10011) && itemId != 10010 ? 1 : itemNum;
            this.tipsNum = itemNum;
            labelTargetPoint.text = targetPoint.ToString();
            // Reset here so that only the generic branch with isEffect 1 turns the effect back on.
            // Any other isEffect value leaves it hidden.
            effectObj.SetActive(false);

            int subType = ExlField_Item.GetItemGroup(itemId);
            if (subType == 9)//平面涂装
            {
                planeObj.SetActive(true);
                itemObj.SetActive(false);
                cvObj.SetActive(false);
                ExlRow item = ExlDataMgr.Item.GetRowById(itemId);
                if (item != null)
                {
                    tipsStr = ExlDataMgr.GetTranslation( item.GetRowField(ExlField_Item.ItemDescription).ToString());
                    if (tipsStr == "0")
                        tipsStr = string.Empty;
                    nameStr = ExlDataMgr.GetTranslation(item.GetRowField(ExlField_Item.ItemName).ToString());
                    plabeName.text = nameStr;

                    planeIcon.mainTexture = GameAssetCache.LoadTexture(item.GetRowField(ExlField_Item.Res).ToString());
                    // desObj is the widget the tip is anchored to; each branch points it at its
                    // own icon.
                    desObj = planeIcon.gameObject;
                    LongPressEvent pressEvent = planeIcon.GetComponent<LongPressEvent>();
                    if (pressEvent == null)
                        pressEvent = planeIcon.gameObject.AddComponent<LongPressEvent>();
                    // Both lists are cleared before adding because the same slot is refilled on
                    // every InitItem. Without this, one press would run once per earlier fill.
                    pressEvent.onPress.Clear();
                    pressEvent.onRelease.Clear();
                    pressEvent.onPress.Add(new EventDelegate(() => OnClickDown()));
                    pressEvent.onRelease.Add(new EventDelegate(() => OnClickUp()));
                }
            }
            else if (subType == 10)//cv
            {
                cvObj.SetActive(true);
                planeObj.SetActive(false);
                itemObj.SetActive(false);
                ExlRow item = ExlDataMgr.Item.GetRowById(itemId);
                if (item != null)
                {
                    tipsStr = ExlDataMgr.GetTranslation(item.GetRowField(ExlField_Item.ItemDescription).ToString());
                    if (tipsStr == "0")
                        tipsStr = string.Empty;
                    nameStr = ExlDataMgr.GetTranslation(item.GetRowField(ExlField_Item.ItemName).ToString());
                    cvName.text = nameStr;
                    // Arg1 of the item row holds the CV table id whose BodyRes texture becomes the
                    // icon. If that CV row is missing, the icon keeps its previous texture.
                    int cvId = (int)item.GetRowField(ExlField_Item.Arg1);
                    ExlRow cvItem = ExlDataMgr.CVData.GetRowById(cvId);
                    if (cvItem != null)
                    {
                        cvIcon.mainTexture = GameAssetCache.LoadTexture(cvItem.GetRowField(ExlField_CVData.BodyRes).ToString());
                    }
                    desObj = cvIcon.gameObject;
                    LongPressEvent pressEvent = cvIcon.GetComponent<LongPressEvent>();
                    if (pressEvent == null)
                        pressEvent = cvIcon.gameObject.AddComponent<LongPressEvent>();
                    pressEvent.onPress.Clear();
                    pressEvent.onRelease.Clear();
                    pressEvent.onPress.Add(new EventDelegate(() => OnClickDown()));
                    pressEvent.onRelease.Add(new EventDelegate(() => OnClickUp()));
                }
            }
            else
            {
                itemObj.SetActive(true);
                cvObj.SetActive(false);
                planeObj.SetActive(false);
                // The content text and count label exist only on the generic panel, so the other
                // two branches leave them untouched.
                labelContent.text = labelContentStr;
                labelCount.text ="X"+ this.itemNum;
                if (isEffect == 0)
                {
                    effectObj.SetActive(false);
                }
                else if (isEffect == 1)
                {
                    effectObj.SetActive(true);
                }
                ExlRow item = ExlDataMgr.Item.GetRowById(itemId);
                if (item != null)
                {
                    tipsStr = ExlDataMgr.GetTranslation(item.GetRowField(ExlField_Item.ItemDescription).ToString());
                    if (tipsStr == "0")
                        tipsStr = string.Empty;
                    nameStr = ExlDataMgr.GetTranslation(item.GetRowField(ExlField_Item.ItemName).ToString());
                    // The background sprite is picked from the item's quality value.
                    spItemBg.spriteName = GameAssetCache.GetQualityTipBg((int)item.GetRowField(ExlField_Item.ItemQuality));
                    desObj = spItemBg.gameObject;

                    spItemIcon.mainTexture = GameAssetCache.LoadTexture(item.GetRowField(ExlField_Item.Res).ToString());

                    LongPressEvent pressEvent = spItemIcon.GetComponent<LongPressEvent>();
                    if (pressEvent == null)
                        pressEvent = spItemIcon.gameObject.AddComponent<LongPressEvent>();
                    pressEvent.onPress.Clear();
                    pressEvent.onRelease.Clear();
                    pressEvent.onPress.Add(new EventDelegate(() => OnClickDown()));
                    pressEvent.onRelease.Add(new EventDelegate(() => OnClickUp()));
                }
            }
        }

        public void OnChangeLanguage()
        {
        }

        /// <summary>
        /// With an empty description, the name is used as the tip body, formatted with tipsNum as
        /// argument {0}, and the tip has no title. Otherwise the name is the title and the
        /// description the body, placed at a lower offset.
        /// </summary>
        public void OnClickDown()
        {
            if (tipsStr == string.Empty)
            {
                nameStr = string.Format(nameStr, tipsNum);
                DesTipMgr.OnenTip(string.Empty, nameStr, desObj.gameObject, new Vector3(10, -30, 0), false);
            }
            else
            {
                DesTipMgr.OnenTip(nameStr, tipsStr, desObj.gameObject, new Vector3(0, -50, 0));
            }
        }

        //点击UI抬起
        public void OnClickUp()
        {
            DesTipMgr.CloseTip();
        }

        /// <summary>
        /// Called by SetReachedColor; only the target point marker changes colour.
        /// </summary>
        public void SetColorReach(bool ifReached)
        {
            spriteTargetPoint.color = ifReached ? colorReach : colorNotReach;
        }

    }

    /// <summary>
    /// The mode and wonder id must be stored before InitPointWayList, which reads rewardType. With
    /// the server flag set, the handler is added before the request so the reply is caught.
    /// Otherwise InitItem gets 9999, an id the local lookup never reads, because it ignores id when
    /// the flag is off.
    /// </summary>
    public void StartInit(int type = 0, int wonderId = -1)
    {
        this.curWonderId = wonderId;
        this.rewardType = type;

        InitPointWayList();
        if (type == 0)//0 全局奇迹
        {
            TitletypeLab.text = ExlDataMgr.GetText(7002);
            if (MiracleStrct)
            {
                //自己总奇迹值
                Singleton<Game>.Instance.S2CWONDER_SEE_SCORE_Event += OnC2S_WONDER_SEE_SCORE;
                GameSendMsg.C2S_WONDER_SEE_SCORE();
            }
            else
            {
                myPoints = 0;
                labelPointNum.text = myPoints.ToString();
                InitItem(9999);
            }
        }
        else if (type == 1)//1 小奇迹
        {
            TitletypeLab.text = ExlDataMgr.GetText(2000191);
            if (MinMiracleStrct)
            {
                // Small wonder mode listens on the same score event as global mode but sends its
                // own request carrying curWonderId.
                Singleton<Game>.Instance.S2CWONDER_SEE_SCORE_Event += OnC2S_WONDER_SEE_SCORE;
                GameSendMsg.C2S_Minwonder_see_Score(curWonderId);
            }
            else
            {
                myPoints = 0;
                labelPointNum.text = myPoints.ToString();
                InitItem(9999);
            }
        }
    }

    /// <summary>
    /// Server reply handler: value is the player's score and key is the reward row id handed to
    /// InitItem.
    /// </summary>
    private void OnC2S_WONDER_SEE_SCORE(PBIntKeyValue item)
    {
        myPoints = item.value;
        labelPointNum.text = myPoints.ToString();
        InitItem(item.key);
    }

    private void On_Minwonder_see_Score(PBIntKeyValue item)
    {
        myPoints = item.value;
        labelPointNum.text = myPoints.ToString();
        InitItem(item.key);
    }

    /// <summary>
    /// Removes the handler only under the same mode and flag that added it in StartInit. The flags
    /// must not change in between, or the removal is skipped.
    /// </summary>
    void OnDisable()
    {
        if (rewardType == 0)
        {
            if (MiracleStrct)
            {
                Singleton<Game>.Instance.S2CWONDER_SEE_SCORE_Event -= OnC2S_WONDER_SEE_SCORE;
            }
        }
        else if (rewardType == 1)
        {
            if (MinMiracleStrct)
            {
                Singleton<Game>.Instance.S2CWONDER_SEE_SCORE_Event -= OnC2S_WONDER_SEE_SCORE;
            }
        }
    }

    /// <summary> 按下顶部帮助按钮 </summary>
    public void OnClickDownTopBtn()
    {
        // Both help tips are anchored to their own button with the same offset and have no title.
        string s = ExlDataMgr.GetText(2000211);
        DesTipMgr.OnenTip(string.Empty, s, btnTopHelp, new Vector3(-250f, -70f, 0f), false);
    }
    /// <summary> 按下底部帮助按钮 </summary>
    public void OnClickDownBottomBtn()
    {
        string s = ExlDataMgr.GetText(2000212);
        DesTipMgr.OnenTip(string.Empty, s, btnBottomHelp, new Vector3(-250f, -70f, 0f), false);
    }
    //关闭提示信息
    public void OnCloseTip()
    {
        DesTipMgr.CloseTip();
    }

    /// <summary>
    /// 初始化右边列表预制体
    /// </summary>
    private void InitPointWayList()
    {
        // The prefab's ActivityGetWayList component is the template cloned once per table row into
        // the grid.
        GameObject prefab = (GameObject)GameAssetCache.LoadPrefab("Prefabs/Activity/ActivityGetWayList");
        ActivityGetWayList pointItmTp = prefab.GetComponent<ActivityGetWayList>();
        int Count=0;
        ExlData data=null;
        // Column indices into the chosen table: the way text key, the point amount and the row ID.
        int field_1 = -1, field_2 = -1, field_3 = -1;
        if (rewardType == 0)//全局奇迹
        {
            Count= ExlDataMgr.IntegralData.GetRowCount();
            data = ExlDataMgr.IntegralData;
            field_1 = ExlField_IntegralData.GetWay;
            field_2 = ExlField_IntegralData.GetPt;
            field_3 = ExlField_IntegralData.ID;
        }
        else if (rewardType == 1) //小奇迹
        {
            Count= ExlDataMgr.MinMiracleIntegralData.GetRowCount();
            data = ExlDataMgr.MinMiracleIntegralData;
            field_1 = ExlField_MinMiracleIntegralData.GetWay;
            field_2 = ExlField_MinMiracleIntegralData.GetPt;
            field_3 = ExlField_MinMiracleIntegralData.ID;
        }

    	// Row i of the table fills clone i, so the clones follow table order.
    	List<ActivityGetWayList> itmList = CloneInner(TablePointWay, Count, pointItmTp);
        for (int i = 0; i < itmList.Count; i++)
    	{
    		ExlRow row = data.GetRowByIndex(i);
            string key1 = row.GetRowField(field_1).ToString();
            string str1 = ExlDataMgr.GetTranslation(key1);
            string str2 = row.GetRowField(field_2).ToString();
            string str3 = row.GetRowField(field_3).ToString();
            // One-character IDs get a leading zero, so 7 becomes 07 while 12 stays 12.
            itmList[i].name = (str3.Length == 1) ? ("0" + str3) : str3;
            itmList[i].Init(str1, str2);
    	}
        // The grid is repositioned after every clone has its content.
        TablePointWay.repositionNow = true;
        TablePointWay.Reposition();
    }

    /// <summary>
    /// Picks the reward row for the current mode. When the mode's flag is set, the row is looked up
    /// by id from the server. Otherwise it is the first table row whose day range contains
    /// GameStartDays and whose power range contains the total power.
    /// </summary>
    private void InitItem(int id)
    {
        ExlRow info = null;
        if (rewardType == 0)
        {
            if (MiracleStrct)
            {
                info = ExlDataMgr.BermudaAward.GetRowById(id);
            }
            else
            {
                long power = Singleton<Game>.Instance.GetTotalPower();
                int days = Singleton<Game>.Instance.GameStartDays;
                for (int i = 0; i < ExlDataMgr.BermudaAward.GetRowCount(); i++)
                {
                    ExlRow rot = ExlDataMgr.BermudaAward.GetRowByIndex(i);
                    if (rot != null)
                    {
                        // AreaStart and PowerRange are "low,high" pairs. Rows without exactly two
                        // parts in both are skipped, and a part that is not a number makes Parse
                        // throw.
                        string[] area = rot.GetRowField(ExlField_BermudaAward.AreaStart).ToString().Split(',');
                        string[] power1 = rot.GetRowField(ExlField_BermudaAward.PowerRange).ToString().Split(',');
                        if (area.Length == 2 && power1.Length == 2)
                        {
                            if (days >= int.Parse(area[0]) && days <= int.Parse(area[1]) &&
                                power >= long.Parse(power1[0]) && power <= long.Parse(power1[1]))
                            {
                                info = rot;
                                break;
                            }
                            else
                            {
                                // An upper bound of -1 means there is no upper limit. These three
                                // cases cover open power, open days, and both open. For example,
                                // AreaStart 1,7 with PowerRange 50000,-1 fails the bounded test
                                // for day 3 and power 80000, then matches here.
                                if (long.Parse(power1[1]) == -1 && power >= long.Parse(power1[0]) &&
                             days >= int.Parse(area[0]) && days <= int.Parse(area[1]))
                                {
                                    info = rot;
                                    break;
                                }
                                else if (int.Parse(area[1]) == -1 &&
                             days >= int.Parse(area[0]) && power >= long.Parse(power1[0]) && power <= long.Parse(power1[1]))
                                {
                                    info = rot;
                                    break;
                                }
                                else if (long.Parse(power1[1]) == -1 && int.Parse(area[1]) == -1
                                    && power >= long.Parse(power1[0]) && days >= int.Parse(area[0]))
                                {
                                    info = rot;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }
        else//小奇迹
        {
            if (MinMiracleStrct)
            {
                info = ExlDataMgr.MinWonderPointReward.GetRowById(id);
            }
            else
            {
                long power = Singleton<Game>.Instance.GetTotalPower();
                int days = Singleton<Game>.Instance.GameStartDays;
                // The same scan as the global branch, run over the small wonder table and its
                // columns.
                for (int i = 0; i < ExlDataMgr.MinWonderPointReward.GetRowCount(); i++)
                {
                    ExlRow rot = ExlDataMgr.MinWonderPointReward.GetRowByIndex(i);
                    if (rot != null)
                    {
                        string[] area = rot.GetRowField(ExlField_MinMiraclePointReward.AreaStart).ToString().Split(',');
                        string[] power1 = rot.GetRowField(ExlField_MinMiraclePointReward.PowerRange).ToString().Split(',');
                        if (area.Length == 2 && power1.Length == 2)
                        {
                            if (days >= int.Parse(area[0]) && days <= int.Parse(area[1]) &&
                                power >= long.Parse(power1[0]) && power <= long.Parse(power1[1]))
                            {
                                info = rot;
                                break;
                            }
                            else
                            {
                                if (long.Parse(power1[1]) == -1 && power >= long.Parse(power1[0]) &&
                             days >= int.Parse(area[0]) && days <= int.Parse(area[1]))
                                {
                                    info = rot;
                                    break;
                                }
                                else if (int.Parse(area[1]) == -1 &&
                             days >= int.Parse(area[0]) && power >= long.Parse(power1[0]) && power <= long.Parse(power1[1]))
                                {
                                    info = rot;
                                    break;
                                }
                                else if (long.Parse(power1[1]) == -1 && int.Parse(area[1]) == -1
                                    && power >= long.Parse(power1[0]) && days >= int.Parse(area[0]))
                                {
                                    info = rot;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }


        // When no row matched, the slots and slider keep what they showed before.
        if (info != null)
        {
            List<RewardInfoResult> list=new List<RewardInfoResult>();
            if (rewardType == 0)
            {
                list = ExlField_BermudaAward.GetResultByRow(info);
            }
            else
            {
                 list = ExlField_MinMiraclePointReward.GetResultByRow(info);
            }
            // target1 belongs to level 4 and is the first milestone; target5 belongs to level 0
            // and is the last. Levels absent from the list leave their target at 0.
            long target1 = 0, target2 = 0, target3 = 0, target4 = 0, target5 = 0;
            if (list != null)
            {
                list.ForEach(item =>
                {
                    if (item.level == 4)
                    {
                        target1 = item.targetPoint;
                    }
                    else if (item.level == 3)
                    {
                        target2 = item.targetPoint;
                    }
                    else if (item.level == 2)
                    {
                        target3 = item.targetPoint;
                    }
                    else if (item.level == 1)
                    {
                        target4 = item.targetPoint;
                    }
                    else if (item.level == 0)
                    {
                        target5 = item.targetPoint;
                    }
                    // The slot index is the reward level, so every level in the list must lie
                    // between 0 and 4.
                    pointItemList[item.level].InitItem(item.id, item.num, item.targetPoint, item.nameStr, item.isEffect);
                });

                SetSilder(target1, target2, target3, target4, target5);
            }
        }

        // The scroll view is reset 0.1 seconds later, whether or not a row matched.
        CallDelay(() => { this.UIScrollView.ResetPosition(); }, 0.1f);
    }

    /// <summary>
    /// Splits the bar into five equal 0.2 segments, one per milestone, and fills linearly inside
    /// the segment the score falls in. The targets are read as rising from target1 to target5.
    /// Example: with targets 100, 300, 600, 1000, 1500 and a score of 450, the score falls before
    /// target3, giving (450-300)/(600-300)/5 + 0.4 = 0.5, and levels 4 and 3 are coloured as
    /// reached.
    /// </summary>
    private void SetSilder(long target1, long target2, long target3, long target4,long target5)
    {
        if (myPoints < target1)
        {
            // Below the first milestone: a score of 50 with target1 100 gives 50/500 = 0.1.
            slider.value = myPoints / (target1 * 1f * 5);
            SetReachedColor(null);
        }
        else if (myPoints < target2)
        {
            // A long divided by a float gives float division, so the in-segment fraction is not
            // truncated to 0.
            slider.value = (((myPoints - target1)) / ((target2 * 1f) - (target1 * 1f))) / 5f + 0.2f;
            SetReachedColor(new int[]{4});
        }
        else if (myPoints < target3)
        {
            slider.value = (((myPoints - target2)) / ((target3 * 1f) - (target2 * 1f))) / 5f + 0.4f;
            SetReachedColor(new int[]{4,3});
        }
        else if (myPoints < target4)
        {
            slider.value = (((myPoints - target3)) / ((target4 * 1f) - (target3 * 1f))) / 5f + 0.6f;
            SetReachedColor(new int[]{4,3,2});
        }
        else if (myPoints < target5)
        {
            slider.value = (((myPoints - target4)) / ((target5 * 1f) - (target4 * 1f))) / 5f + 0.8f;
            SetReachedColor(new int[]{4, 3, 2,1});
        }
        else
        {
            // At or past target5 the bar is full and all five markers count as reached.
            slider.value = 1f;
            SetReachedColor(new int[] { 4, 3, 2, 1, 0 });
        }
    }

    /// <summary>
    /// Resets every slot to not reached, then marks the listed level indices; null marks none.
    /// </summary>
    private void SetReachedColor(int[] array)
    {
        pointItemList.ForEach(item =>
        {
            item.SetColorReach(false);
        });
        if (array != null)
        {
            for (int i = 0; i < array.Length; i++)
            {
                pointItemList[array[i]].SetColorReach(true);
            } 
        }
    }

}
