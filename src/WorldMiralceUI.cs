/*
 * Popup for the miracle tile on the world map: it shows the holder's alliance, player and
 * coordinates, lays out action buttons and turns clicks into panels, messages or an attack.
 * OnEnable reads the coordinates, subscribes to three server events and scales the panel in;
 * OnDisable unsubscribes, resets JustMiracleState and scales it out. A land-resource event reaches
 * InitMiracle, which refreshes the header through InitMiracleQiuInfo, picks a layout from state
 * and hide/show flag, and has SetBt and SetBtPos place pooled MiracleBtInfo items into that
 * layout's slots.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using net_pb;

public class WorldMiralceUI : MonoBehaviour
{
    public GameObject InfoTitle;
    public UILabel AllianceName;
    public UILabel PlayerName;
    public UILabel MiraclePos;

    /// <summary>
    /// Slot layouts indexed by ButtonCount - 3, so entries 0, 1 and 2 hold slots for 3, 4 and 5
    /// buttons; entry 2 also sets the pool size, and new items start under entry 0's first slot.
    /// </summary>
    public BtType[] AllBtContrl;
    /// <summary>
    /// Backgrounds InitMiracle shows one at a time to match the layout: entry 0 with 3 buttons, 1
    /// with 4, 2 with 5.
    /// </summary>
    public GameObject[] BtContrl;

    /// <summary>
    /// Button items reused across openings; SetBt only ever adds to this list.
    /// </summary>
    private List<MiracleBtInfo> BtList;
    
    private PBRss _miracleInfo;
    private bool _IsMyAlline = false;
    private int BtLenth;

    /// <summary>
    /// InitMiracle sets it true for state 3 and false for state 6; it picks the panel the history
    /// button opens and is handed to the reward panel and every button.
    /// </summary>
    public bool MiracleStrct = false;

    private GameObject _otherObjet;
    private string OtherPath = "UI Root/UICamera/WorldMainUIObj/AnchorCenterCity";
    public GameObject _actionInfo;//奇观信息
    public GameObject _MiracleHistory;
    public GameObject _MiracleAction;
    public GameObject _MiracleName;
    public GameObject _stateInfo;
    public GameObject miracleBtInfo;

    int miracleX;
    int miracleY;
    PBMarchInfo myMarch;

    /// <summary>
    /// State last shown by InitMiracleQiuInfo; OnDisable puts it back to 0.
    /// </summary>
    int JustMiracleState = 0;
    
    private const int UI_ID = 10000;
    /// <summary>
    /// Static, so all instances share it; it is 0 until InitMiracle sees state 3 or 6, and SetBtPos
    /// places nothing while it is 0.
    /// </summary>
    private static int ButtonCount;
    private bool ifShow;
    
    public static WorldMiralceUI Single = null;
    
    public void miracleBt(MiracleBtnType mType)
    {
        MiracleBt(mType);
    }

    // Use this for initialization
    void Start()
    {
        Single = this;
        _otherObjet = GameObject.Find(OtherPath);

        _MiracleHistory = (GameObject)GameAssetCache.LoadPrefab("Prefabs/Miracle/MiracleHistoryUI", false, true);
        _MiracleAction = (GameObject)GameAssetCache.LoadPrefab("Prefabs/Miracle/MiracleActioningUI", false, true);
    }

    public void MiracleBt(MiracleBtnType smType)
    {
        // The reward needs total power of at least GetMinPower; below that a message with the
        // formatted requirement is shown and the early return keeps the panel open.
        if(smType == MiracleBtnType.Btn_Reward)
        {
            long needKing = ExlField_BermudaAward.GetMinPower();
            long qijipower = Game.Instance.GetTotalPower();
            if(qijipower < needKing)
            {
                Singleton<MessageTotalMgr>.Instance.PushMessage(-16028, false, new object[] { GameCoinUtil.ToQianFenHaoString(needKing) });
                return; 
            }
        }

        if (smType == MiracleBtnType.Btn_History)
        {
            // In state 3 the history button opens the in-progress panel with the current tile
            // info, otherwise the history window.
            if (MiracleStrct)
            {
               ComponentBase cbase =  WorldUIMain.Instance.OpenCommonUIPanelBase("Prefabs/Miracle/MiracleActioningUI");
                MiracleActioningUI acing = cbase as MiracleActioningUI;
                acing.InitMiracleRss(_miracleInfo);
            }
            else
            {

                ComponentBase cbase = null;
                cbase = WorldUIMain.Instance.OpenWindowsBase("Prefabs/Miracle/MiracleHistoryUI", false);
                
                MiracleHistoryUI his = (MiracleHistoryUI)cbase;
                his.InitVideoRss(_miracleInfo);
            }
        }
        else if (smType == MiracleBtnType.Btn_Honhor)
        {
            Game.MiracleMgr.IsOtherInfo = 0;
            WorldUIMain.Instance.OpenCommonUIPanelBase("Prefabs/Miracle/MiracleDesNameUI");
            //称号
        }
        else if (smType == MiracleBtnType.Btn_Explanation)
        {
            //说明
            string info = ExlDataMgr.GetText(7000); 
            ComponentBase cbase = WorldUIMain.Instance.OpenWindowsBase("Prefabs/WorldUI/WorldHallofFamePanel", false);
            WorldHallofFamePanel wfamePanel = (WorldHallofFamePanel)cbase;
            wfamePanel.Init(0, 0, info);
        }
        else if (smType == MiracleBtnType.Btn_Reward)
        {
            ComponentBase cbase = WorldUIMain.Instance.OpenCommonUIPanelBase("Prefabs/Miracle/MiracleRewardUI");
            MiracleReward reward = cbase as MiracleReward;
            reward.MiracleStrct = MiracleStrct;
            reward.StartInit(0, -1);
            //获取奖励
        }
        else if (smType == MiracleBtnType.Btn_Defense)
        {
            // Defense and attack run the same checks and call: the CVBase level must exceed Arg1
            // of GameConfig row 53 (with Arg1 5, level 5 is refused and 6 passes) and the player
            // must be in an alliance; a failed check shows a message and returns with the panel
            // open.
            if (Game.CityMgr.BuildLevel(BuildingType.CVBase) <= int.Parse(ExlDataMgr.GameConfig.GetRowById(53).GetRowField(ExlField_GameConfig.Arg1).ToString()))
            {
                Singleton<MessageTotalMgr>.Instance.PushMessage(-16024, false, new object[0]);
                return;
            }
            if (Game.AlliancesMgr.AllianceState == true)
            {
                WorldUIMain.Instance.OnWorldAttack(_miracleInfo, miracleX, miracleY);
            }
            else
            {
                Singleton<MessageTotalMgr>.Instance.PushMessage(-15024, false, new object[0]);
            }
        }
        else if (smType == MiracleBtnType.Btn_Attack)
        {
            if (Game.CityMgr.BuildLevel(BuildingType.CVBase) <= int.Parse(ExlDataMgr.GameConfig.GetRowById(53).GetRowField(ExlField_GameConfig.Arg1).ToString()))
            {
                Singleton<MessageTotalMgr>.Instance.PushMessage(-16024, false, new object[0]);
                return;
            }
            if (Game.AlliancesMgr.AllianceState == true)
            {
                WorldUIMain.Instance.OnWorldAttack(_miracleInfo, miracleX, miracleY);
            }
            else
            {
                Singleton<MessageTotalMgr>.Instance.PushMessage(-15024, false, new object[0]);
            }
        }
        // Every branch reaching here hides the panel, which runs OnDisable and drops the event
        // handlers.
        this.gameObject.SetActive(false);
    }

    void OnEnable()
    {
        // Unit-space coordinates; ShareLand and OnColler2 convert them with
        // World.TransformUnitToLand before use.
        miracleX = World.QijiPositionUnit.x;
        miracleY = World.QijiPositionUnit.y;
        MiraclePos.text = "(" + miracleX + "," + miracleY + ")";

        // Each handler added here is removed in OnDisable, so a hidden panel gets no server
        // updates.
        Game.Instance.S2CLandResChangeEvt += InitMiracle;
        Game.Instance.OnS2CMiracleChangeStateEvt += ChangeState;
        Game.Instance.S2CPlayerMarchChangeEvt += MarchChangeEvt;

        if(miracleBtInfo == null)
        {
            miracleBtInfo = (GameObject)GameAssetCache.LoadPrefab("Prefabs/Miracle/MiracleBtInfo", false, true);
        }

        // The scale tween restarts from 0 to 1 each time the panel opens.
        TweenScale ts2 = UITweener.Begin<TweenScale>(this.gameObject);
        ts2.from = new Vector3(0.0f, 0.0f, 0.0f);
        ts2.to = new Vector3(1f, 1f, 1f);
        ts2.ResetToBeginning();
        ts2.Play();
    }

    void OnDisable()
    {
        Game.Instance.S2CLandResChangeEvt -= InitMiracle;
        Game.Instance.OnS2CMiracleChangeStateEvt -= ChangeState;
        Game.Instance.S2CPlayerMarchChangeEvt -= MarchChangeEvt;
        JustMiracleState = 0;
        TweenScale ts2 = UITweener.Begin<TweenScale>(this.gameObject);
        ts2.from = new Vector3(1f, 1f, 1f);
        ts2.to = new Vector3(0.0f, 0.0f, 0.0f);
        ts2.ResetToBeginning();
        ts2.Play();
    }

    /// <summary>
    /// A null argument is ignored; otherwise the info is stored and, if its state differs from the
    /// one shown (0 after a disable), the panel closes, else only the header is refreshed.
    /// </summary>
    void ChangeState(PBRss pb = null)
    {
        if(pb != null)
        {
            _miracleInfo = pb;
            if(pb.state != JustMiracleState)
            {
                this.gameObject.SetActive(false);
            }
            else
            {
                InitMiracleQiuInfo();
            }
        }
    }
    /// <summary>
    /// Only an update for the march found in InitMiracle replaces it; buttons receive the new value
    /// at the next SetBtPos.
    /// </summary>
    void MarchChangeEvt(PBMarchInfo info)
    {
        if(myMarch != null)
        {
            if(info.marchId == myMarch.marchId)
            {
                myMarch = info;
            }
        }
    }
    void SetBt()
    {

        // Pool size is the slot count of layout entry 2.
        BtLenth = AllBtContrl[2].btType.Length;
        if (miracleBtInfo != null)
        {
            

            if (BtList == null)
            {
                BtList = new List<MiracleBtInfo>();

                // The first call creates the whole pool hidden; later calls only top it up if that
                // slot count grew.
                for (int i = 0; i < BtLenth; i++)
                {
                    MiracleBtInfo ListItemDataState = NGUITools.AddChild(AllBtContrl[0].btType[0], miracleBtInfo).GetComponent<MiracleBtInfo>();
                    ListItemDataState.InitRss(_miracleInfo);
                    ListItemDataState.gameObject.SetActive(false);
                    BtList.Add(ListItemDataState);
                }
            }
            else if(BtList.Count<BtLenth)
            {
                int ss = BtLenth-BtList.Count;
                for (int i = 0; i < ss; i++)
                {
                    MiracleBtInfo ListItemDataState = NGUITools.AddChild(AllBtContrl[0].btType[0], miracleBtInfo).GetComponent<MiracleBtInfo>();
                    ListItemDataState.InitRss(_miracleInfo);
                    ListItemDataState.gameObject.SetActive(false);
                    BtList.Add(ListItemDataState);
                }
            }

            // Every item is rebound to the current info and marked unused; SetBtPos marks the ones
            // it places.
            for(int i=0;i<BtList.Count;i++)
            {
                BtList[i].InitRss(_miracleInfo);
                BtList[i].ifUse = false;
            }

            SetBtPos();

        }
    }

    /// <summary>
    /// Info of any type other than 4 is ignored. State 3 gives 5 buttons with the flag set and 4
    /// without; state 6 gives 4 and 3. Other states keep the previous MiracleStrct, backgrounds and
    /// ButtonCount.
    /// </summary>
    public void InitMiracle(PBRss miracleInfo = null)
    {
        if(miracleInfo.type != 4)
        {
            return;
        }
        _miracleInfo = miracleInfo;
        InitMiracleQiuInfo();


        ifShow = Game.HideOrShowMgr.GetIfShowByID(UI_ID);
		// May be null, and then MarchChangeEvt ignores every march update.
		myMarch = Game.MyMarchListMgr.GetBattleMarchByMarchType(8);
        if(_miracleInfo.state == 3)
        {
            MiracleStrct = true;
            if (ifShow)
            {
                BtContrl[2].gameObject.SetActive(true);
                BtContrl[0].gameObject.SetActive(false);
                BtContrl[1].gameObject.SetActive(false);
                ButtonCount = 5;
            } 
            else
            {
                BtContrl[2].gameObject.SetActive(false);
                BtContrl[0].gameObject.SetActive(false);
                BtContrl[1].gameObject.SetActive(true);
                ButtonCount = 4;
            }
            
        }
        else if(_miracleInfo.state == 6)
        {
            MiracleStrct = false;
            if (ifShow)
            {
                BtContrl[2].gameObject.SetActive(false);
                BtContrl[0].gameObject.SetActive(false);
                BtContrl[1].gameObject.SetActive(true);
                ButtonCount = 4;
            }
            else
            {
                BtContrl[2].gameObject.SetActive(false);
                BtContrl[0].gameObject.SetActive(true);
                BtContrl[1].gameObject.SetActive(false);
                ButtonCount = 3;
            }
        }
        SetBt();
    }

    private void InitMiracleQiuInfo()
    {
        if (_miracleInfo == null)
        {
            return;
        }
        
        JustMiracleState = _miracleInfo.state;
      
        // The title is hidden first and shown again only when an alliance holds the miracle.
        if (InfoTitle.activeSelf)
        {
            InfoTitle.SetActive(false);
        }

        if(_miracleInfo.allianceId == 0)
        {
            if (InfoTitle.activeSelf)
            {
                InfoTitle.SetActive(false);
            }
        }
        else
        {
            if (!InfoTitle.activeSelf)
            {
                InfoTitle.SetActive(true);
            }
            // White by default, blue when the player's own title is 1; for the player's alliance
            // this is overridden by blue if the player holds it and MiracleMgr.qingseColor
            // otherwise.
            AllianceName.color = MiracleMgr.whiteColor;
            PlayerName.color = MiracleMgr.whiteColor;
            if (Game.Instance.ClientRoleInfo.title == 1)
            {
                AllianceName.color = MiracleMgr.blueColor;
                PlayerName.color = MiracleMgr.blueColor;
            }
            if (_miracleInfo.allianceId == Game.AlliancesMgr.AllianceInfo.id)
            {

                if (_miracleInfo.roleId == Game.Instance.ClientRoleInfo.role_id)
                {
                    AllianceName.color = MiracleMgr.blueColor;
                    PlayerName.color = MiracleMgr.blueColor;
                }
                else
                {
                    AllianceName.color = MiracleMgr.qingseColor;
                    PlayerName.color = MiracleMgr.qingseColor;
                }
            }

            // A tag is bracketed before the name, so tag "AB" and name "Foo" give "(AB)Foo".
            if (_miracleInfo.allianceTag != null)
            {
                AllianceName.text = "(" + _miracleInfo.allianceTag + ")" + _miracleInfo.allianceName;
            }
            else
            {
                AllianceName.text = _miracleInfo.allianceName;
            }
            PlayerName.text = _miracleInfo.roleName;
        }
        
        if(_miracleInfo.allianceId == 0L)
        {
            _IsMyAlline = false;
        }
        else
        {
            // The ids are compared after casting both to int.
            if((int)Game.AlliancesMgr.AllianceInfo.id == (int)_miracleInfo.allianceId)
            {
                _IsMyAlline = true;
            }
            else
            {
                _IsMyAlline = false;
            }
        }
        
    }
        
    public void SetBtPos()
    {
        // Nothing is placed when the pool is empty or no layout has been chosen.
        if (BtList.Count == 0 || ButtonCount==0)
        {
            return;
        }
        // ButtonCount 4 selects AllBtContrl[1]; slot i gets pool item i, reparented at zero local
        // position and given button type i, so slot order decides each button's action. The pool,
        // sized from entry 2, must hold at least this layout's slot count.
        int ss = ButtonCount - 3;
        GameObject[] tempBtType = AllBtContrl[ss].btType;// 不同Up下的按钮位置设置

        for (int i = 0; i < tempBtType.Length; i++)
        {
            BtList[i].ifShow = ifShow;
            BtList[i].gameObject.transform.parent = tempBtType[i].transform;
            BtList[i].gameObject.transform.localPosition = Vector3.zero;
            BtList[i].gameObject.SetActive(true);
            BtList[i].MiraleType = MiracleStrct;
            BtList[i].IsMyAlline = _IsMyAlline;
            BtList[i].myMarchIfno = myMarch;
            BtList[i].SetBtnType(i);
            BtList[i].SetIcon();
            BtList[i].ifUse = true;
        }
        // Items beyond this layout's slots are still unused and are hidden.
        for(int i =0;i<BtList.Count;i++)
        {
            if(BtList[i].ifUse==false)
            {
                BtList[i].gameObject.SetActive(false);
            }
        }

    }
    
    
    
    /// <summary>
    /// Sprite name per button type; any other value gives null.
    /// </summary>
    public static string GetBtSp(MiracleBtnType BtSp)
    {
        string itemValue = null;
        if (BtSp == MiracleBtnType.Btn_History)
        {
            itemValue = "SJ-buduixiangqing";
        }
        else if (BtSp == MiracleBtnType.Btn_Reward)
        {
            itemValue = "SJ-baimuda";
        }
        else if (BtSp == MiracleBtnType.Btn_Defense)
        {
            itemValue = "SJ-yuanjunzhiyuan";
        }
        else if (BtSp == MiracleBtnType.Btn_Attack)
        {
            itemValue = "SJ-gongji";
        }
        else if (BtSp == MiracleBtnType.Btn_Explanation)
        {
            itemValue = "SJ-shuoming";
        }
        else if (BtSp == MiracleBtnType.Btn_Honhor)
        {
            itemValue = "SJ-chenghao";
        }
        return itemValue;
    }
    
    
    /// <summary>
    /// Icon texture path per button type; any other value gives null.
    /// </summary>
    public static string GetBtIcon(MiracleBtnType BtSp)
    {
        string itemValue = null;
        if (BtSp == MiracleBtnType.Btn_History)
        {
            itemValue = "Textures/NewCommonIcons/QJ-zhankuang";
        }
        else if (BtSp == MiracleBtnType.Btn_Reward)
        {
            itemValue = "Textures/NewCommonIcons/QJ-jiangli";
        }
        else if (BtSp == MiracleBtnType.Btn_Defense)
        {
            itemValue = "Textures/NewCommonIcons/QJ-yuanzhu";
        }
        else if (BtSp == MiracleBtnType.Btn_Attack)
        {
            itemValue = "Textures/NewCommonIcons/QJ-jingong";
        }
        else if (BtSp == MiracleBtnType.Btn_Explanation)
        {
            itemValue = "Textures/NewCommonIcons/QJ-baimuda";
        }
        else if (BtSp == MiracleBtnType.Btn_Honhor)
        {
            itemValue = "Textures/NewCommonIcons/QJ-chenghao";
        }
        return itemValue;
    }
    
    /// <summary>
    /// Label text per button type from ExlDataMgr; any other value gives null.
    /// </summary>
    public static string GetBtName(MiracleBtnType BtName)
    {
        string itemValue = null;
        if (BtName == MiracleBtnType.Btn_History)
        {
            itemValue = ExlDataMgr.GetText(7001);
        }
        else if (BtName == MiracleBtnType.Btn_Reward)
        {
            itemValue = ExlDataMgr.GetText(2000415);
        }
        else if (BtName == MiracleBtnType.Btn_Defense)
        {
            itemValue = ExlDataMgr.GetText(7003);
        }
        else if (BtName == MiracleBtnType.Btn_Attack)
        {
            itemValue = ExlDataMgr.GetText(7004);
        }
        else if (BtName == MiracleBtnType.Btn_Explanation)
        {
            itemValue = ExlDataMgr.GetText(3914);
        }
        else if (BtName == MiracleBtnType.Btn_Honhor)
        {
            itemValue = ExlDataMgr.GetText(2000214);
        }
        return itemValue;
    }
    
    /// <summary>
    /// Closing plays the scale tween, whose finish calls OnColler2.
    /// </summary>
    public void OnColler()
    {
        CloseWorldRes();
    }

    public void ShareLand()
    {
        WorldUnit land = World.TransformUnitToLand(miracleX, miracleY);
        // Shares the tile's land coordinates with text 2000163, then hides the panel.
        GameSendMsg.C2SShareLand(0, ExlDataMgr.GetText(2000163), 0, land.x, land.y);
        this.gameObject.SetActive(false);
    }

    public void OnColler2()
    {
        // Cleared here, once the close tween has called it, so the panel's open and close tweens
        // do not call it again.
        GetComponent<TweenScale>().callWhenFinished = string.Empty;
        string wName = string.Empty;
        if (_miracleInfo != null)
        {
            wName = _miracleInfo.roleName;
            if (_miracleInfo.allianceId != 0)
            {
                wName = "(" + _miracleInfo.allianceTag + ")" + wName;
            }

            if (wName == string.Empty)
            {
                wName = ExlField_WorldBuilding.GetBuildingNameByType(_miracleInfo.type) + ExlDataMgr.GetText(2147) + _miracleInfo.level;
            }
        }
        // Opens the collect dialog at the tile's land coordinates, titled with text 2000163.
        string strName = ExlDataMgr.GetText(2000163);
        WorldUnit land = World.TransformUnitToLand(miracleX, miracleY);
        WorldUIMain.Instance.OnCollect(land.x, land.y, strName);
    }
    
    private void CloseWorldRes()
    {
        TweenScale tws = UITweener.Begin<TweenScale>(this.gameObject);
        // The method is looked up by name on eventReceiver, so renaming OnColler2 stops the call
        // without any error.
        tws.callWhenFinished = "OnColler2";
        tws.eventReceiver = this.gameObject;
        tws.PlayForward();
    }

    
}
