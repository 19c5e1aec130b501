/*
 * Drives the alliance tech donation panel: it shows the tech currently being upgraded, its
 * experience bar, the player's own donation totals and a pooled list of recent donation records,
 * and lets the player pick a donation amount and send a donate march. Enabling the panel
 * subscribes to server events and requests tech data. The tech reply or update re-reads the
 * upgrading tech into fields and rebuilds the view through initTechInfo, which then refreshes the
 * player's donation and the record list. The chosen amount lives in curretDonateNum, kept between
 * min and max, and the slider, the +/- buttons and the donate request all read or change it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AllianceTowerTechUI : ComponentBase
{
    public UITable RecordTable;
    public UILabel HonorLabel;
    public GameObject TechObj;
    public UILabel TechNameLabel;
    public UILabel TechLvLabel;
    public UILabel TechExpLabel;
    public UITexture TechIcon;
    public UISprite SkillQualityBg1;
    public UISprite SkillQualityBg2;
    public UISlider TechExpSlider;
    public GameObject ErrorTipsObj;
    public UILabel MyDonateLabel1;
    public UILabel MyDonateLabel2;
    public UILabel MyDonateLabel3;
    public UISlider DonateSlider;
    public UILabel DonateNumLab;
    public UIButton DonateBtn;
    public UILabel DonateBtnLabel;
    public GameObject DesTipsPanel;
    public UILabel DesTipsTitle;
    public UILabel DesTipsDes;

    /// <summary>
    /// Upgrading tech id and levels, copied from Game.AlliancesMgr.TechInfo on each tech event; an
    /// id of 0 or less means no tech is being upgraded.
    /// </summary>
    private int upgradingTechId = 0;
    private int upgradingTechLv = 0;
    private int upgradingTechOldLv = 0;
    /// <summary>
    /// Experience needed for the level after upgradingTechOldLv; setExp divides by it and the
    /// donate button is blocked once it is reached.
    /// </summary>
    private int curMaxExp = 0;

    /// <summary>
    /// Pool of record labels created by GetFreeList; hidden entries are reused and new ones are
    /// added under RecordTable.
    /// </summary>
    private List<UILabel> totalLabel = new List<UILabel>();
    private GameObject recordListPrefab;

    private int MaxDonateNum;

    private int canDonateNum;
    private int curretDonateNum;

    private bool isMaxExp = false;
    /// <summary>
    /// Inclusive bounds for curretDonateNum, recomputed in donateSelf; both are at least 1.
    /// </summary>
    private int max = 0;
    private int min = 0;
    private bool isFristClick = false;
    private bool isOpenDes = false;

    private void Awake()
    {
        recordListPrefab = GameAssetCache.LoadPrefab("Prefabs/Alliance/AllianceTowerTechRecordList", false, true) as GameObject;

    }

    private void OnEnable()
    {

        // Handlers are attached before the request is sent so the reply cannot arrive unheard;
        // OnDisable removes the same set.
        Singleton<Game>.Instance.S2CAllianceTechEvent += s2cAllianceTech;
        Singleton<Game>.Instance.S2CAllianceTechUpdateEvent += s2cAllianceTechUpdate;
        Singleton<Game>.Instance.S2CAllianceSelfDonateUpdateEvent += donateSelf;
        Singleton<Game>.Instance.S2CAllianceAllDonateUpdateEvent += donateOther;
        Singleton<Game>.Instance.S2CAllianceDonateRankEvent += clickRecordRank2;
        DonateSlider.onDragFinished += SliderFinish;

        // The loading overlay opened here is closed by s2cAllianceTech when the tech reply
        // arrives.
        LittleLoading.Open();
        GameSendMsg.C2SGetAllianceCVPTech();
    }

    void OnDisable()
    {
        Singleton<Game>.Instance.S2CAllianceTechEvent -= s2cAllianceTech;
        Singleton<Game>.Instance.S2CAllianceTechUpdateEvent -= s2cAllianceTechUpdate;
        Singleton<Game>.Instance.S2CAllianceSelfDonateUpdateEvent -= donateSelf;
        Singleton<Game>.Instance.S2CAllianceAllDonateUpdateEvent -= donateOther;
        Singleton<Game>.Instance.S2CAllianceDonateRankEvent -= clickRecordRank2;
        DonateSlider.onDragFinished -= SliderFinish;
    }

    private void s2cAllianceTech()
    {
        LittleLoading.Close();
        upgradingTechId = Game.AlliancesMgr.TechInfo.scienceInfo.scienceId;
        upgradingTechLv = Game.AlliancesMgr.TechInfo.scienceInfo.scienceLv;
        // The old level is re-read on every event, so the increment in initTechInfo never piles up
        // across updates.
        upgradingTechOldLv = Game.AlliancesMgr.TechInfo.scienceInfo.scienceOldLv;
        initTechInfo();
    }

    private void s2cAllianceTechUpdate(net_pb.PBAllianceScienceInfo info)
    {
        upgradingTechId = Game.AlliancesMgr.TechInfo.scienceInfo.scienceId;
        upgradingTechLv = Game.AlliancesMgr.TechInfo.scienceInfo.scienceLv;
        upgradingTechOldLv = Game.AlliancesMgr.TechInfo.scienceInfo.scienceOldLv;
        initTechInfo();
    }

    //初始化界面
    private void initTechInfo()
    {
        bool isUpgrading = false;
        if (upgradingTechId > 0)
        {
            isUpgrading = true;
        }

        // Restores the normal button sprites, which OnClickDonateBtn swaps out when no donations
        // are left today.
        DonateBtn.normalSprite = "TY-ANlan_da_01";
        DonateBtn.hoverSprite = "TY-ANlan_da_02";
        DonateBtn.pressedSprite = "TY-ANlan_da_02";
        DonateBtn.disabledSprite = "TY-ANlan_da_02";

        if (isUpgrading)
        {
            ExlRow rowCVP = ExlDataMgr.SkillTypeCVP.GetRowById(upgradingTechId);
            int maxLv = 0;
            if (rowCVP != null)
            {
                maxLv = (int)rowCVP.GetRowField(ExlField_SkillTypeCVP.SkillCVP_LvMax);
                // Looks up the level after the old one, capped at the table's max level. Example:
                // old level 4, max 10 gives level 5, and its NeedCVPEXP becomes curMaxExp.
                if (upgradingTechOldLv < maxLv)
                {
                    upgradingTechOldLv++;
                }
            }
            ExlRow rowSkillCVP = ExlField_SkillCVP.GetRowByIdAndLv(upgradingTechId, upgradingTechOldLv);
            curMaxExp = 0;
            if (rowSkillCVP != null)
            {
                curMaxExp = (int)rowSkillCVP.GetRowField(ExlField_SkillCVP.NeedCVPEXP);
            }
            // The tip object is shown when the tech already holds enough experience, and also
            // always in the no-upgrade branch.
            if (Game.AlliancesMgr.TechInfo.scienceInfo.scienceExp >= curMaxExp)
            {
                ErrorTipsObj.SetActive(true);
            }
            else
            {
                ErrorTipsObj.SetActive(false);
            }
            TechLvLabel.gameObject.SetActive(true);
            TechNameLabel.gameObject.SetActive(true);
            TechIcon.gameObject.SetActive(true);
            if (rowCVP != null)
            {
                TechLvLabel.text = upgradingTechLv + "/" + (int)rowCVP.GetRowField(ExlField_SkillTypeCVP.SkillCVP_LvMax);
                TechNameLabel.text = ExlDataMgr.GetTranslation(rowCVP.GetRowField(ExlField_SkillTypeCVP.SkillCVPName).ToString());
                int quality = (int)rowCVP.GetRowField(ExlField_SkillTypeCVP.SkillCVPQua);
                SkillQualityBg2.spriteName = GameAssetCache.GetQualityBg(quality);
                SkillQualityBg1.spriteName = GameAssetCache.GetQualityFrame(quality);
                string iconName = rowCVP.GetRowField(ExlField_SkillTypeCVP.IconRes).ToString();
                if (TechIcon != null)
                {
                    TechIcon.mainTexture = GameAssetCache.LoadTexture(iconName, true, true, true);
                }
                string des = rowCVP.GetRowField(ExlField_SkillTypeCVP.SkillCVPTip).ToString();
                if (DesTipsPanel != null)
                {
                    DesTipsTitle.text = TechNameLabel.text;
                    DesTipsDes.text = ExlDataMgr.GetTranslation(des);
                    DesTipsPanel.gameObject.SetActive(false);
                }
            }
            DonateBtn.isEnabled = true;
            DonateBtnLabel.color = new Color(1f, 1f, 1f);
        }
        else
        {
            ErrorTipsObj.SetActive(true);
            DonateBtn.isEnabled = false;
            DonateBtnLabel.color = new Color(0.5568628f, 0.5568628f, 0.5568628f);
            TechLvLabel.gameObject.SetActive(false);
            TechNameLabel.gameObject.SetActive(false);
            TechIcon.gameObject.SetActive(false);
            SkillQualityBg2.spriteName = GameAssetCache.GetQualityBg(2);
            SkillQualityBg1.spriteName = GameAssetCache.GetQualityFrame(2);
            TechExpSlider.value = 0;
            TechExpLabel.text = string.Empty;
        }

        // Refreshing from the cached self donation recomputes the slider bounds and the bar
        // against the new curMaxExp.
        donateSelf(Game.AlliancesMgr.SelfDonate);
        donateRecord();
    }

    //自已的捐赠信息
    private void donateSelf(net_pb.PBAllianceScienceDonate selfInfo)
    {
        RefreshHonor();
        setExp();
        MyDonateLabel1.text = string.Format(ExlDataMgr.GetText(2000262), selfInfo.donateNum);
        MyDonateLabel2.text = string.Format(ExlDataMgr.GetText(2000263), selfInfo.loyalty);
        MyDonateLabel3.text = string.Format(ExlDataMgr.GetText(2000264), GetExpValueColor(selfInfo.donateNum, selfInfo.exp));

        // MaxDonateNum is the owned count of item 201, and it also serves as the label's
        // denominator.
        MaxDonateNum = Game.ItemsMgr.ItemOwnCount(201);
        canDonateNum = Game.AlliancesMgr.GetCanDonateNum();

        // Both bounds are floored at 1 and the current amount starts at the lesser of allowed and
        // owned. Example: can donate 5, own 3 gives min 1, max 3, current 3. Owning none gives max
        // 1, min 0 raised to 1, current 0 raised to 1.
        max = Mathf.Max(Mathf.Min(canDonateNum, MaxDonateNum), 1);
        min = Mathf.Min(Mathf.Min(canDonateNum, MaxDonateNum), 1);
        curretDonateNum = Mathf.Min(canDonateNum, MaxDonateNum);

        if (min <= 0)
        {
            min = 1;
        }
        if (curretDonateNum > max)
        {
            curretDonateNum = max;
        }
        else if (curretDonateNum < min)
        {
            curretDonateNum = min;
        }

        setDonateNum();
    }

    //其他人捐赠信息
    private void donateOther(net_pb.S2CAllianceScienceNoticDonate info)
    {
        // Other members' donations only affect this view when they target the tech shown here.
        if (upgradingTechId == info.scienceInfo.scienceId)
        {
            setExp();
            donateRecord();
        }
    }

    private void setExp()
    {
        int exp = Game.AlliancesMgr.TechInfo.scienceInfo.scienceExp;
        if (curMaxExp <= 0)
        {
            TechExpSlider.value = 0;
        }
        else
        {
            // Example: 300 of 1200 experience puts the slider at 0.25; a zero or negative need
            // leaves it at 0.
            TechExpSlider.value = (float)exp / (float)curMaxExp;
        }

        TechExpLabel.text = exp + "/" + curMaxExp;

        // With curMaxExp at 0 this is true for any non-negative experience, so OnClickDonateBtn
        // rejects the donation.
        if (exp >= curMaxExp)
        {
            isMaxExp = true;
        }
        else
        {
            isMaxExp = false;
        }
    }

    private void donateRecord()
    {
        // Every existing row is hidden first, so GetFreeList reuses them in order and the rows
        // left over stay hidden.
        for (int i = 0; i < RecordTable.transform.childCount; i++)
        {
            RecordTable.transform.GetChild(i).gameObject.SetActive(false);
        }

        for (int i = 0; i < Game.AlliancesMgr.DonateRecordList.Count; i++)
        {
            int time = Game.AlliancesMgr.DonateRecordList[i].donateTime;
            string name = Game.AlliancesMgr.DonateRecordList[i].roleName;
            int donateNum = Game.AlliancesMgr.DonateRecordList[i].donateNum;

            UILabel label = GetFreeList();
            // Naming the row by donation time gives each row a distinct object name in the table
            // hierarchy.
            label.gameObject.name = "donate" + time;
            label.text = string.Format(ExlDataMgr.GetText(2000282), formatTime(time), "【" + name + "】", donateNum);
        }

        // Reposition lays out only the active rows after reuse.
        RecordTable.Reposition();
    }

    UILabel GetFreeList()
    {
        // Null entries, for rows that have been destroyed, are skipped; a new row is instantiated
        // only when no hidden row is free.
        for (int i = 0; i < totalLabel.Count; i++)
        {
            if (totalLabel[i] != null)
            {
                if (!totalLabel[i].gameObject.activeSelf)
                {
                    totalLabel[i].gameObject.SetActive(true);
                    return totalLabel[i];
                }
            }
        }
        GameObject obj = NGUITools.AddChild(RecordTable.gameObject, recordListPrefab);
        UILabel label = obj.GetComponent<UILabel>();
        totalLabel.Add(label);
        return label;
    }

    //刷新荣耀    
    private void RefreshHonor()
    {
        HonorLabel.text = GameCoinUtil.ToQianFenHaoString(Singleton<Game>.Instance.ClientRoleInfo.loyalty);
    }

    private void setDonateNum()
    {
        // Config 138 argument 1 is the slider's full scale, so the slider shows the amount against
        // that figure while the label shows it against the owned count. Example: amount 3 with
        // scale 10 gives 0.3.
        int maxCount = int.Parse(ExlField_GameConfig.GetArg1(138));
        DonateNumLab.text = curretDonateNum + "/" + MaxDonateNum;
        if (canDonateNum <= 0)
        {
            DonateSlider.value = 0;
        }
        else
        {
            // The slider is zeroed when no donations are allowed, whatever amount the label shows.
            DonateSlider.value = (float)curretDonateNum / (float)maxCount;
        }
    }

    private void SliderFinish()//拖动结束
    {

    }

    public void SliderChangeValue()//拖动中
    {
        // Slider position is scaled by config 138, the same full scale that setDonateNum uses.
        int count = Mathf.RoundToInt(DonateSlider.value * int.Parse(ExlField_GameConfig.GetArg1(138)));
        if (count < min)
        {
            count = min;
        }
        if (count > max)
        {
            count = max;
        }
        curretDonateNum = count;
        setDonateNum();
    }

    /// <summary>
    /// 经验值颜色
    /// </summary>
    private string GetExpValueColor(int num, long exp)
    {
        // The experience-per-donation ratio picks the color: 0 or 1 and 3, 8 or 15 each have a
        // tag. Example: exp 30 over 10 donations gives 3, returning "[7BCFFF]30[-]". Any other
        // ratio returns a fixed "0" string and not the experience.
        int value = 0;
        if (num != 0)
        {
            // The experience is cast to int before integer division, so the ratio is truncated.
            value = ((int)exp) / num;
        }
        if (value <= 0)
        {
            return string.Format("[9BFF7C]{0}[-]", exp);
        }
        else if (value == 1)
        {
            return string.Format("[9BFF7C]{0}[-]", exp);
        }
        else if (value == 3)
        {
            return string.Format("[7BCFFF]{0}[-]", exp);
        }
        else if (value == 8)
        {
            return string.Format("[FF7AE4]{0}[-]", exp);
        }
        else if (value == 15)
        {
            return string.Format("[FFE745]{0}[-]", exp);
        }
        return "[9BFF7C]0[-]";
    }

    string formatTime(int time)
    {
        string str = string.Empty;
        // Elapsed time uses the server time value divided by 1000, in the same units as the
        // record's donateTime; each band then picks a singular or plural text. Example: 7200
        // elapsed is under 86400, so it is shown as 2 through text 1815.
        long t = Game.GetServerTimeSeconds() / 1000 - time;
        // 秒
        if (t < 60)
        {
            if (t > 1)
            {
                str = string.Format(ExlDataMgr.GetText(1811), t);
            }
            else if (t == 1)
            {
                str = string.Format(ExlDataMgr.GetText(1812), t);
            }
            else
            {
                str = string.Format(ExlDataMgr.GetText(1812), 0);
            }
        }
        // 分
        else if (t < 3600)
        {
            t /= 60;
            if (t > 1)
            {
                str = string.Format(ExlDataMgr.GetText(1813), t);
            }
            else
            {
                str = string.Format(ExlDataMgr.GetText(1814), t);
            }
        }
        // 小时
        else if (t < 24 * 3600)
        {
            t /= 3600;
            if (t > 1)
            {
                str = string.Format(ExlDataMgr.GetText(1815), t);
            }
            else
            {
                str = string.Format(ExlDataMgr.GetText(1816), t);
            }
        }
        // 天
        else
        {
            t /= (24 * 3600);
            if (t > 1)
            {
                str = string.Format(ExlDataMgr.GetText(1817), t);
            }
            else
            {
                str = string.Format(ExlDataMgr.GetText(1818), t);
            }
        }
        return str;
    }

    //荣耀商店
    public void OnClickHonorShop()
    {
        WorldUIMain.Instance.OpenCommonUIPanelBase("Prefabs/Alliance/AllianceStore");
    }

    //科技书
    public void OnClickTree()
    {
        // The returned window is cast directly, so the prefab's component must be
        // AllianceTowerTechTreeUI or the cast throws.
        ComponentBase basething = WorldUIMain.Instance.OpenWindowsBase("Prefabs/Alliance/AllianceTowerTechTreeUI");
        AllianceTowerTechTreeUI aa = (AllianceTowerTechTreeUI)basething;
        aa.Init();
    }

    //捐赠记录
    public void OnClickRecordRank()
    {
        // The reply raises S2CAllianceDonateRankEvent, and clickRecordRank2 closes the overlay and
        // opens the rank window.
        LittleLoading.Open();
        GameSendMsg.C2SGetAllianceDonateRank();
    }

    private void clickRecordRank2()
    {
        isFristClick = true;
        LittleLoading.Close();
        ComponentBase basething = WorldUIMain.Instance.OpenWindowsBase("Prefabs/Alliance/AllianceTowerDoanteRankUI");
        AllianceTowerDoanteRankUI aa = (AllianceTowerDoanteRankUI)basething;
        aa.Init();
    }

    //加
    public void OnClickAddBtn()
    {
        if (MaxDonateNum <= 0)
        {
            return;
        }
        if (curretDonateNum >= max)
        {
            return;
        }
        curretDonateNum++;
        setDonateNum();
    }

    //减
    public void OnClickDelBtn()
    {
        if (curretDonateNum <= min)
        {
            return;
        }
        curretDonateNum--;
        setDonateNum();
    }

    //捐赠
    public void OnClickDonateBtn()
    {
        // The tower and player positions are converted to units and their distance is checked
        // against config 98 argument 3; the tower unit is also the march target.
        WorldUnit wu = World.TransformLandToUnit(Game.AlliancesMgr.AllianceInfo.towerPoint.x, Game.AlliancesMgr.AllianceInfo.towerPoint.y);
        WorldUnit wuu = World.TransformLandToUnit(Singleton<Game>.Instance.ClientRoleInfo.point.x, Singleton<Game>.Instance.ClientRoleInfo.point.y);
        int dis = World.GetDistance(wuu.x, wuu.y, wu.x, wu.y);
        int maxD = int.Parse(ExlField_GameConfig.GetArg3(98));
        if (dis > maxD)
        {
            Singleton<MessageTotalMgr>.Instance.PushMessage(-16120, false, maxD);
            return;
        }
        if (isMaxExp)
        {
            Singleton<MessageTotalMgr>.Instance.PushMessage(-127026, false);
            return;
        }

        // The member must have joined at least 28800 before the server time here; the message
        // shows config 139 divided by 3600 along with the time left.
        int joinTime = Game.AlliancesMgr.SelfJoinTime + 28800;
        int nowTime = (int)(Game.GetServerTimeSeconds() / 1000);
        if (nowTime < joinTime)
        {
            int h = int.Parse(ExlField_GameConfig.GetArg1(139));
            Singleton<MessageTotalMgr>.Instance.PushMessage(-127035, false, h / 3600, DateTimeExtend.ToHourMinuteSecondString(joinTime - nowTime));
            return;
        }

        if (MaxDonateNum <= 0)
        {
            Singleton<MessageTotalMgr>.Instance.PushMessage(-127025, false);
            return;
        }

        // The live count is re-queried here. When none are left, the button turns red until
        // initTechInfo resets it, and the message shows config 138 argument 2 divided by 60 and
        // the finish time.
        if (Game.AlliancesMgr.GetCanDonateNum() <= 0)
        {
            DonateBtn.normalSprite = "TY-ANhong_da_01";
            DonateBtn.hoverSprite = "TY-ANhong_da_02";
            DonateBtn.pressedSprite = "TY-ANhong_da_02";
            DonateBtn.disabledSprite = "TY-ANhong_da_02";

            int m = int.Parse(ExlField_GameConfig.GetArg2(138));
            string time = DateTimeExtend.ToHourMinuteSecondString(Game.AlliancesMgr.OneDonateFinishTime);
            Singleton<MessageTotalMgr>.Instance.PushMessage(-127024, false, m/60, time);
            return;
        }
        // The donation goes out as a march carrying curretDonateNum, after the UI closes and the
        // scene switches with the list [1, 0].
        WorldUIMain.Instance.CloseAllUIPanel();

        List<int> list = new List<int>();
        list.Add(1);
        list.Add(0);
        WorldUIMain.Instance.OnSceneChange(list);
        GameSendMsg.C2SMarch(WorldMarchEnum.Donate, wu.x, wu.y, 0, 0, 0, 0, null, 0, -1, null, curretDonateNum);
    }

    //捐赠说明
    public void OnClickOpenDesTip()
    {
        // The description panel is only filled in while a tech is upgrading, so the toggle does
        // nothing otherwise.
        if (upgradingTechId <= 0)
        {
            return;
        }
        // isOpenDes tracks the panel's visibility and flips on each click.
        if (!isOpenDes)
        {
            if (DesTipsPanel != null)
            {
                DesTipsPanel.gameObject.SetActive(true);
            }
            isOpenDes = true;
        }
        else
        {
            if (DesTipsPanel != null)
            {
                DesTipsPanel.gameObject.SetActive(false);
            }
            isOpenDes = false;
        }
    }
}
