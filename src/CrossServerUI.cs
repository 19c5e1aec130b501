/*
 * Runs the cross-server activity screen. It shows the activity state and countdown, the top scores
 * for the selected war zone (3, 4 or 5) and that zone's first-place rewards. It also holds the
 * button that joins or leaves the activity. Awake builds fixed pools once. OnEnable subscribes the
 * ranking and activity events and reads the starting zone, and InitCrossServerUI, rerun on each
 * activity update, refreshes state and selects a zone button. During Start or End a zone's ranking
 * is requested once and cached per zone in histroyrank until the screen is disabled.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using net_pb;

public class CrossServerUI : ComponentBase {
    public CommonUITitleSmall TitleUI;
    public UIScrollView SV;
    public UITable ParentTable;
    public GameObject ScoreParent;
    public GameObject ActivityOn;
    public GameObject ActivityOff;

    public GameObject ScoreObj;

    /// <summary>
    /// Zone buttons in zone order; the click handlers index elements 0 to 2, so three are needed.
    /// </summary>
    public UIRadioButton[] CompetitionAreaBtns;
    public UILabel TimeLabel;
    public UIButton TransFerBtn;
    public UISprite[] TransFerBtnBgs;
    public UILabel TransFerBtnLabel;

    public UILabel MyPoint;

    /// <summary>
    /// Flag kept from the last InitCrossServerUI call, so the activity-update rerun reuses it and
    /// CloseThisUI knows whether to call SetLittleDitu.
    /// </summary>
    private bool FromLittleDitu = false;
    private MeleeActivityEnum CrossState;
    private string StateString = string.Empty;

    public UITable RewardParent;
    private GameObject RewardListPrefab;
    List<ActivityRewardItemList> RewardList = new List<ActivityRewardItemList>();

    private GameObject ScoreChild;
    List<CrossScoreItem> CrossScoreList = new List<CrossScoreItem>();

    /// <summary>
    /// Selected zone; 3 is also the fallback when the manager reports zone 0.
    /// </summary>
    private int WarZone = 3;
    /// <summary>
    /// The zone of the last ranking request sent; its reply is stored under it.
    /// </summary>
    private int RankZone;
    /// <summary>
    /// Handle of the running countdown coroutine, kept so the next SetTimeLabel can stop it.
    /// </summary>
    private Coroutine TimeCountDown;

    /// <summary>
    /// Ranking replies per zone: GetRank writes it, and RefreshSV and ClickRank read it.
    /// </summary>
    Dictionary<int, net_pb.S2CCommonRanking> histroyrank = new Dictionary<int, S2CCommonRanking>();

    void Awake() {
        RewardListPrefab = GameAssetCache.LoadPrefab("Prefabs/Activity/ActivityRewardList", false, true, true) as GameObject;
        ScoreChild = GameAssetCache.LoadPrefab("Prefabs/CrossServer/CrossScoreItem",false,true,true) as GameObject;
        if(TitleUI != null) {
            TitleUI.Init(ExlDataMgr.GetText(2703), 0, false);
        }
        //固定奖励
        InitFristReward();
        // Both pools are built once, before OnEnable, so later code only reuses these rows.
        InitScore();
    }

    /// <summary>
    /// The zone is read again on each enable, but buttons and rankings refresh only when
    /// InitCrossServerUI runs.
    /// </summary>
    void OnEnable() {
		// The back-button registration pushed here is popped in OnDisable.
		if (Game.AndroidBackBtnMgr != null) {
			Game.AndroidBackBtnMgr.PushUI(this, CloseThisUI);
		}
        Game.Instance.OnS2CCrossServerRankShowEve += GetRank;
        Game.Instance.OnS2CCrossWorldActivityUpdateEve += InitCountDown;
        WarZone = Game.CrossServerMgr.CurrentWorldServer;
        if(WarZone == 0) {
            WarZone = 3;
        }
    }

    void OnDisable() {
		if (Game.AndroidBackBtnMgr != null) {
			Game.AndroidBackBtnMgr.PopUI();
		}
        Game.Instance.OnS2CCrossServerRankShowEve -= GetRank;
        Game.Instance.OnS2CCrossWorldActivityUpdateEve -= InitCountDown;
        // Dropping the cache makes the next opening fetch each zone's ranking again.
        histroyrank.Clear();
    }

    /// <summary>
    /// Reruns the whole init with the remembered flag whenever the activity state updates.
    /// </summary>
    void InitCountDown() {
        InitCrossServerUI(FromLittleDitu);
    }

    /// <summary>
    /// A reply is stored under the zone it was requested for and shown only while that zone is
    /// selected; a cached ranking is shown as it is.
    /// </summary>
    void GetRank(S2CCommonRanking info) {
        // Closes the loading overlay opened when RefreshSV sent the request; it also runs for
        // cached replays.
        LittleLoading.Close();
        // A reply already in the cache is a replay from RefreshSV and skips straight to drawing.
        // An existing key is overwritten rather than added, because Dictionary.Add throws on a
        // duplicate key.
        if(!histroyrank.ContainsValue(info)) {
            if(!histroyrank.ContainsKey(RankZone)) {
                histroyrank.Add(RankZone, info);
            }else {
                histroyrank[RankZone] = info;
            }
            if(RankZone != WarZone) {
                return;
            }
        }

        int count = info.ranking.Count;
        // An empty ranking leaves the score table hidden, as the zone click left it.
        if(count > 0) {
            ScoreObj.SetActive(true);
            if(info.selfData != null) {
                MyPoint.text = ExlDataMgr.GetText(2707) + " " + info.selfData.value;
            }else {
                MyPoint.text = ExlDataMgr.GetText(2000431);

            }

            // Row 0 is the header and rows 1 to count show entries; the rest are hidden. When
            // fewer than six entries came back and the viewer's value is under 6, the last row
            // shows the viewer instead. For example, count 4 fills rows 1 to 4, hides row 5 and
            // gives row 6 to the viewer or hides it.
            for(int i = 0; i < CrossScoreList.Count; i++) {
                if(i == CrossScoreList.Count - 1 && count < 6&&info.selfData != null && info.selfData.value < 6) {
                    if(info != null && info.selfData != null) {
                        SetText(CrossScoreList[i], info.selfRank, info.selfData);
                    }else {
                        CrossScoreList[i].InitScoreItem(Game.Instance.ClientRoleInfo.city_name,"0",100000);
                    }
                }else if(i == 0) {
                    CrossScoreList[i].InitTitle(ExlDataMgr.GetText(2000038), ExlDataMgr.GetText(2000373), ExlDataMgr.GetText(2723));
                }else if(i <= count) {
                    string Name = info.ranking[i - 1].role_name;
                    string Point = info.ranking[i - 1].value.ToString();
                    CrossScoreList[i].gameObject.SetActive(true);

                    // With selfRank above 6, rows 4 to 6 are numbered from selfRank, e.g. selfRank
                    // 40 labels them 39, 40 and 41. Rows 1 to 3 keep ranks 1 to 3.
                    if(info.selfRank > 6 && i > 3) {
                        SetText(CrossScoreList[i], info.selfRank + i - 5, info.ranking[i - 1]);
                    }else {
                        SetText(CrossScoreList[i], i, info.ranking[i - 1]);
                    }
                } else {
                    CrossScoreList[i].gameObject.SetActive(false);
                }
            }
            ParentTable.RepositionLate();
            SV.RepositionLate();
        }
    }

    /// <summary>
    /// Builds the display name the same way CrossServerDetail.SetMyRank does and draws a row
    /// without the viewer colors. A null entry leaves the row's previous contents.
    /// </summary>
    void SetText(CrossScoreItem item,int index, net_pb.PBRanker info) {
        
        if(info == null) {
            return;
        }
        string AlianceTag = info.aliance_tag;
        if(AlianceTag.Length > 0) {
            AlianceTag = "(" + AlianceTag + ")";
        }
        string Who = AlianceTag + info.role_name + WorldLandName.GetFromServer(info.role_id);

        item.InitScoreItem(Who, info.value.ToString(), index,false);
    }

    /// <summary>
    /// Entry point from the opener and from each activity update. CrossState is copied first
    /// because SetTimeLabel, InitActivityUI and RefreshSV read the copy.
    /// </summary>
    public void InitCrossServerUI(bool FromLittleDitu) {
        this.FromLittleDitu = FromLittleDitu;
        CrossState = Game.CrossServerMgr.CrossState;
        SetTimeLabel();
        // Reset to the no-points text; a drawn ranking replaces it.
        MyPoint.text = ExlDataMgr.GetText(2000431);
        InitActivityUI();

        SetTransBtn();
        ParentTable.RepositionLate();
    }

    void InitScore() {

        // Seven rows stacked 37 units apart, e.g. row 3 sits at y -111. GetRank treats row 0 as
        // the header and the last row as the viewer's slot.
        for(int i = 0;i < 7; i++) {
            GameObject go = NGUITools.AddChild(ScoreParent, ScoreChild);
            go.transform.localPosition = new Vector3(0, -i * 37, 0);
            CrossScoreItem item = go.GetComponent<CrossScoreItem>();
            CrossScoreList.Add(item);
        }
    }

    /// <summary>
    /// Closed and show display the off panel; Start and End display the on panel. All four enable
    /// the transfer button, and any other value leaves the panels untouched. A zone is always
    /// selected at the end.
    /// </summary>
    void InitActivityUI() {
        if(CrossState == MeleeActivityEnum.Closed) {
            ActivityOn.SetActive(false);
            ActivityOff.SetActive(true);
            SetTransFerBtn(true);
        }

        if(CrossState == MeleeActivityEnum.show) {
            ActivityOn.SetActive(false);
            ActivityOff.SetActive(true);
            SetTransFerBtn(true);
        }

        if(CrossState == MeleeActivityEnum.Start) {
            ActivityOn.SetActive(true);
            ActivityOff.SetActive(false);
            SetTransFerBtn(true);
        }

        if(CrossState == MeleeActivityEnum.End) {
            ActivityOn.SetActive(true);
            ActivityOff.SetActive(false);
            SetTransFerBtn(true);
        }
        ClickBtn();
    }

    /// <summary>
    /// Inside cross-server, the manager's zone (3, 4 or 5) picks the button, and any other value
    /// selects none. Outside cross-server, zone 3 is selected even if the manager reported 4.
    /// </summary>
    void ClickBtn() {
        if(Game.CrossServerMgr.IsCrossServer) {
            switch(WarZone) {
                case 3:
                    ClickT1Btn();
                    break;
                case 4:
                    ClickT2Btn();
                    break;
                case 5:
                    ClickT3Btn();
                    break;
            }
        }else {
            ClickT1Btn();
        }
    }

    /// <summary>
    /// Disabling also turns each background sprite black; enabling turns it white.
    /// </summary>
    void SetTransFerBtn(bool cantransfer) {
        TransFerBtn.isEnabled = cantransfer;
        for(int i = 0; i < TransFerBtnBgs.Length; i++) {
            
            TransFerBtnBgs[i].color = cantransfer ? Color.white : Color.black;
        }
    }

    /// <summary>
    /// Three reward rows, named "Reward100" plus the index, e.g. Reward1002.
    /// </summary>
    void InitFristReward() {
        for(int i = 0; i < 3; i++) {
            GameObject go = NGUITools.AddChild(RewardParent.gameObject, RewardListPrefab);
            go.name = "Reward100" + i;
            ActivityRewardItemList item = go.GetComponent<ActivityRewardItemList>();
            RewardList.Add(item);
        }
        RewardParent.RepositionLate();
    }

    /// <summary>
    /// Closed shows fixed text and starts no countdown; the countdown of an earlier call stops.
    /// </summary>
    void SetTimeLabel() {
        if(TimeCountDown != null) {
            StopCoroutine(TimeCountDown);
        }
        if(CrossState == MeleeActivityEnum.Closed) {
            StateString = ExlDataMgr.GetText(2000423);
            TimeLabel.text = StateString;
            return;
        }
        if(CrossState == MeleeActivityEnum.show) {
            StateString = ExlDataMgr.GetText(2698);
        }
        if(CrossState == MeleeActivityEnum.Start) {
            StateString = ExlDataMgr.GetText(2699);

        }

        if(CrossState == MeleeActivityEnum.End) {
            StateString = ExlDataMgr.GetText(2000422);
        }

        // Reached for show, Start and End, and for any other value with the previous StateString.
        TimeCountDown = StartCoroutine(SetTimeLabelCountDown());
    }

    /// <summary>
    /// The label follows the same IsCrossServer flag that ClickTransferBtn uses to choose leave or
    /// join.
    /// </summary>
    void SetTransBtn() {
        if(Game.CrossServerMgr.IsCrossServer) {
            TransFerBtnLabel.text = ExlDataMgr.GetText(2000427);
        }else {
            TransFerBtnLabel.text = ExlDataMgr.GetText(2000426);
        }
    }

    /// <summary>
    /// Reads CountDowm once and lowers it by RealTime's delta each frame. The last text written
    /// stays on the label when the loop ends.
    /// </summary>
    IEnumerator SetTimeLabelCountDown() {
        float countdown = Game.CrossServerMgr.CountDowm;
        while(countdown > 0) {
            countdown -= RealTime.deltaTime;
            TimeLabel.text = StateString + " " + DateTimeExtend.ToSmartTimeFormatString((int)countdown);
            yield return 1;
        }
    }

    public void ClickTransferBtn() {
        if(Game.CrossServerMgr.IsCrossServer) {
            ExitCrossServer();
        }else {
            JoinCrossServerActivity();
        }
    }
    //传送进活动
    public void JoinCrossServerActivity() {
        // Opens the item window for item 215, with UserItem as the callback. If no window opens,
        // nothing happens.
        ComponentBase tmpCom = WorldUIMain.Instance.OpenUIWindowBase("Prefabs/Items/ItemSingle", 0);
        if(tmpCom == null) {
            return;
        }
        ItemSingle uiFormula = (ItemSingle)tmpCom;
        int id = 215;
        uiFormula.InitItemSingle(id, UserItem, null, "Use Item", 0, "Target");
    }

    void UserItem(object msg) {
        GameSendMsg.C2SJoinUniverseWar(1);
        LittleLoading.Open(3.0f);
    }

    /// <summary>
    /// Leaving is refused with a message while any battle march is listed, then while any
    /// reinforcement count is above zero; only the first failing check shows. Otherwise a
    /// confirmation dialog sends the leave request.
    /// </summary>
    public void ExitCrossServer() {
        if(Game.MyMarchListMgr.MyBattleMarchInfoList.Count > 0) {
            Singleton<MessageTotalMgr>.Instance.PushMessage(-127061, false);
            return;
        }

        if(Game.DockMgr.GetAllReinforcesArmy(0) > 0) {
            Singleton<MessageTotalMgr>.Instance.PushMessage(-16022, false);
            return;
        }

        MessageCase mc = new MessageCase();
        mc.Show(ExlDataMgr.GetText(2000433), WorldUIMain.Instance.CenterCityUI, ConfirmExitCrossServer, null, null, null, string.Empty, 0);
    }
    private void ConfirmExitCrossServer(object obj) {
        GameSendMsg.C2SLeaveUniverseWar(1);
        LittleLoading.Open(3.0f);
    }

    /// <summary>
    /// Closes the top panel, then restores the little map only when this screen was opened from it.
    /// </summary>
    public void CloseThisUI() {
        WorldUIMain.Instance.CloseLastUIPanel(ClosePanelEnum.CLOSE_EFFECT);
        if(FromLittleDitu) {
            WorldUIMain.Instance.SetLittleDitu(true);
        }
    }

    #region 区域按钮

    /// <summary>
    /// Each zone handler sets WarZone and marks only its own radio button. It passes 0 to
    /// ChangeRadioButton for the selected button and 1 for the others. It hides the score table
    /// until a ranking is drawn, then refreshes.
    /// </summary>
    public void ClickT1Btn() {
        WarZone = 3;
        CompetitionAreaBtns[0].Set(true);
        CompetitionAreaBtns[1].Set(false);
        CompetitionAreaBtns[2].Set(false);
        Game.Instance.ChangeRadioButton(0, CompetitionAreaBtns[0].gameObject, 120);
        Game.Instance.ChangeRadioButton(1, CompetitionAreaBtns[1].gameObject, 120);
        Game.Instance.ChangeRadioButton(1, CompetitionAreaBtns[2].gameObject, 120);

        ScoreObj.SetActive(false);
        RefreshSV();
    }

    public void ClickT2Btn() {
        WarZone = 4;
        CompetitionAreaBtns[0].Set(false);
        CompetitionAreaBtns[1].Set(true);
        CompetitionAreaBtns[2].Set(false);
        Game.Instance.ChangeRadioButton(1, CompetitionAreaBtns[0].gameObject, 120);
        Game.Instance.ChangeRadioButton(0, CompetitionAreaBtns[1].gameObject, 120);
        Game.Instance.ChangeRadioButton(1, CompetitionAreaBtns[2].gameObject, 120);

        ScoreObj.SetActive(false);
        RefreshSV();
    }

    public void ClickT3Btn() {
        WarZone = 5;
        CompetitionAreaBtns[0].Set(false);
        CompetitionAreaBtns[1].Set(false);
        CompetitionAreaBtns[2].Set(true);
        Game.Instance.ChangeRadioButton(1, CompetitionAreaBtns[0].gameObject, 120);
        Game.Instance.ChangeRadioButton(1, CompetitionAreaBtns[1].gameObject, 120);
        Game.Instance.ChangeRadioButton(0, CompetitionAreaBtns[2].gameObject, 120);

        ScoreObj.SetActive(false);
        RefreshSV();
    }

    
    /// <summary>
    /// Only during Start or End are rewards redrawn and a ranking taken from the cache or
    /// requested. RankZone changes only when a request is sent. In other states the score table
    /// stays hidden.
    /// </summary>
    void RefreshSV() {
        if(CrossState == MeleeActivityEnum.Start || CrossState == MeleeActivityEnum.End) {
            InitFristRewardDetail();
            if(!histroyrank.ContainsKey(WarZone)) {
                RankZone = WarZone;
                LittleLoading.Open(3.0f);
                GameSendMsg.C2SUniverseRankShow(WarZone);
            } else {
                GetRank(histroyrank[WarZone]);
            }
        }
        SV.RepositionLate();
    }

    void InitFristRewardDetail() {
        // Rows that come back null are skipped. A row fills the three reward lists when its Tier
        // matches the zone and the second comma-separated number of its RankingRange is 1, e.g.
        // "1,1". A later matching row overwrites an earlier one.
        for(int i = 0; i <= ExlDataMgr.MeleeRank.GetRowCount(); i++) {
            ExlRow row = ExlDataMgr.MeleeRank.GetRowByIndex(i);
            if(row == null) {
                continue;
            }
            if((int)row.GetRowField(ExlField_MeleeRank.Tier) != WarZone) {
                continue;
            }
            string rangerank = row.GetRowField(ExlField_MeleeRank.RankingRange).ToString();
            string[] rangestr = rangerank.Split(',');
            if(rangestr.Length == 2 && int.Parse(rangestr[1]) == 1) {
                int reward_1 = (int)row.GetRowField(ExlField_MeleeRank.RewardID_1);
                int reward_2 = (int)row.GetRowField(ExlField_MeleeRank.RewardID_2);
                int reward_3 = (int)row.GetRowField(ExlField_MeleeRank.RewardID_3);

                int reward_num_1 = (int)row.GetRowField(ExlField_MeleeRank.RewardNUM_1);
                int reward_num_2 = (int)row.GetRowField(ExlField_MeleeRank.RewardNUM_2);
                int reward_num_3 = (int)row.GetRowField(ExlField_MeleeRank.RewardNUM_3);

                if(RewardList.Count >= 3) {
                    InitRewardDetail(RewardList[0], 7, reward_1, reward_num_1);
                    InitRewardDetail(RewardList[1], 7, reward_2, reward_num_2);
                    InitRewardDetail(RewardList[2], 7, reward_3, reward_num_3);
                }
            }
        }
    }

    void InitRewardDetail(ActivityRewardItemList item, int ag1, int ag2, int ag3) {
        // Reward ids 10001 to 10011, except 10010, show the amount text "1"; others show the
        // amount with thousands separators.
        if(ag2 > 10000 && ag2 <= 10011 && ag2 != 10010) {
            item.Init(RewardIcon(ag1, ag2, ag3), RewardText(ag1, ag2, ag3), "1", ag2, false);
        } else {
            item.Init(RewardIcon(ag1, ag2, ag3), RewardText(ag1, ag2, ag3), GameCoinUtil.ToQianFenHaoString(ag3), ag2, false);
        }
    }

    /// <summary>
    /// Both helpers wrap the three values in a PBReward for RewardTools.
    /// </summary>
    string RewardText(int type, long arg1, int arg2) {
        return RewardTools.GetRewardNameLab(new net_pb.PBReward() { type = type, arg1 = arg1, arg2 = arg2 });
    }
    string RewardIcon(int type, long arg1, int arg2) {
        return RewardTools.GetRewardIconPath(new net_pb.PBReward() { type = type, arg1 = arg1, arg2 = arg2 });
    }
    #endregion

    #region 各种Button

    public void ClickTitleTips() {
        DesTipMgr.OnenTip(string.Empty, ExlDataMgr.GetText(2000425), this.gameObject, new Vector3(-275, -40, 0), false,true);
    }

    public void ClickReawardTips() {
        DesTipMgr.OnenTip(string.Empty, ExlDataMgr.GetText(2000432), this.gameObject, new Vector3(-275, 66, 0), false,true);
    }
    /// <summary>
    /// Passes the zone's cached ranking, or null, so the detail window fills its viewer rows only
    /// when a ranking was already fetched.
    /// </summary>
    public void ClickRank() {
        ComponentBase tmpCom = WorldUIMain.Instance.OpenWindowsBase("Prefabs/CrossServer/CrossServerDetail", false);
        CrossServerDetail crossDetail = (CrossServerDetail)tmpCom;
        if(histroyrank.ContainsKey(WarZone)) {
            crossDetail.InitCrossWorldRankDetailUI(WarZone, histroyrank[WarZone]);
        }else {
            crossDetail.InitCrossWorldRankDetailUI(WarZone,null);
        }
    }

    /// <summary>
    /// Opens the reward window for the selected zone; zone 0 opens nothing.
    /// </summary>
    public void ClickAllReward() {
        if(WarZone != 0) {
            ComponentBase tmpCom = WorldUIMain.Instance.OpenWindowsBase("Prefabs/Activity/ActivityRewardInformation", false);
            ActivityRewardInformation ai = (ActivityRewardInformation)tmpCom;
            ai.InitCrossServerReward(WarZone);
        }
    }

    public void ClickHistroy() {
        ComponentBase tmpCom = WorldUIMain.Instance.OpenWindowsBase("Prefabs/Activity/ActivityHistroyDetail", false);
        ActivityHistroyDetai history = (ActivityHistroyDetai)tmpCom;
        history.InitCrossServerHistroy(WarZone);
    }
    #endregion
}
