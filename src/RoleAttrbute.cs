/*
 * Drives the role attribute screen. It shows a header with name, avatar, alliance, power, kills,
 * title, VIP and flag, plus three radio tabs that list stat, boost and base-resource rows. Rows
 * come from the ExlDataMgr tables and are drawn from three pools of list items, which are
 * deactivated rather than destroyed when a tab is rebuilt. Game events are subscribed in OnEnable
 * and released in OnDisable, except the ranking event, which stays bound from Awake to OnDestroy.
 * Enabling sends a ranking request whose response adds ranking rows to the stats tab. Changing the
 * avatar runs as an upload-auth request, a native camera or album step, then an upload-success
 * message.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
public class RoleAttrbute : ComponentBase
{

    /// <summary>
    /// Avatar-change popup, opened by OnClickHeadDown and hidden by OnClickClose or refreshPhoto.
    /// The NoBtns group shows when the role has no custom avatar and the AlreadBtns group when it
    /// has one. All four buttons are disabled while the change cooldown is positive.
    /// </summary>
    public GameObject RolePhotoPanel;
    public UILabel RolePhotoCDLabel;
    public GameObject RolePhotoNoBtns;
    public UIButton RolePhotoNoBtns_camera;
    public UIButton RolePhotoNoBtns_pick;
    public GameObject RolePhotoAlreadBtns;
    public UIButton RolePhotoAlreadBtns_camera;
    public UIButton RolePhotoAlreadBtns_pick;

	public GameObject AllButtons;
	/// <summary>
	/// Three tab buttons: index 0 is stats, 1 boosts and 2 base resources, as set by
	/// ClickStatistics, ClickBoostsBtn and ClickBase.
	/// </summary>
	public UIRadioButton[] Buttons;
	public GameObject AttributePanel;
	public GameObject BoostAttributePanel;
	public GameObject BaseAttributePanel;//基地
	public GameObject BasePanelBg;
	
	public UILabel roleName;//领袖名字
	public UITexture RoleImg;//领袖头像
	public UILabel allianceName;
	public UILabel powerLab;//势力数字
	public UILabel killsLab;//击杀数字
	public UITexture TitleIcon;//头衔图标
    public UILabel VipUnActiveLab;//vip未激活
    public UILabel VipTimeLabel;//Vip剩余时间
    public UISprite VipLvOneLab;//vip等级标志
    public UISprite VipLvTwoLab;//vip等级标志
    public UIButton goAllianceBtn;//去联盟 world1.0
    public UILabel goAllianceBtnLab;//去联盟 world1.0

	public GameObject StatsParents;//属性
	public GameObject BootsParents;//加成
	public GameObject BaseStatsParents;//基地属性
	public GameObject StateTitle;
	public GameObject RankTitle;

    public UITexture FlagTexture; //旗帜
	private GameObject rolerecourcePre;
	private GameObject attListPrefab;
    /// <summary>
    /// Title name and description, filled only when the role has a title and shown as a tip by
    /// OnClickDown.
    /// </summary>
    private string titleName = string.Empty;//头衔名称
    private string titleInfo = string.Empty;//头衔描述
    /// <summary>
    /// Seconds between countdown ticks in Update, shared by the VIP and avatar timers.
    /// </summary>
    private float delayTime = 1;
    int titleId = 0;
    /// <summary>
    /// Remaining VIP seconds, seeded from Game.VIPMgr.CountDown in InitRoleInfo and lowered by one
    /// on each tick.
    /// </summary>
    private double countDownVip = 0;//Vip倒计时
    private bool isVipCountDown = false;//是否Vip倒计时
    private bool isPhotoCountDown = false;//是否头像倒计时
    /// <summary>
    /// Next tick time of the VIP countdown. The avatar countdown keeps its own in nextTimePhoto.
    /// </summary>
    private float nextTime = 0;
    private float nextTimePhoto = 0;
	
    /// <summary>
    /// Pools of list items for the stats, boosts and base tabs. Items are added once and then
    /// reused: a tab rebuild deactivates every child of its parent, and the GetFree methods
    /// reactivate inactive items before creating new ones.
    /// </summary>
    List<RoleAttrbuteList> totalAttlist = new List<RoleAttrbuteList>();
	List<RoleAttrbuteList> totalBootAttlist = new List<RoleAttrbuteList>();
    List<RoleRecourceList> totalBsseAttlist = new List<RoleRecourceList>();

    /// <summary>
    /// True from OnEnable until the first ClickStatistics, so that call skips re-adding ranking
    /// rows that the pending ranking response will add.
    /// </summary>
    bool FristInit = true;

    /// <summary>
    /// Scratch values written by GetRecourceNum and read right after by InitRoleBaseInfo for the
    /// same resource index.
    /// </summary>
    string sprName;
    string recourName;
    string recDesc;
    ExlData exldata;

    /// <summary>
    /// Seconds left before the avatar may be changed again, set in OnClickHeadDown and counted down
    /// in Update.
    /// </summary>
    float cooldownTimePhoto;
    #region Mono

	void Awake()
	{
		// Bound here and released in OnDestroy, unlike the events in OnEnable, so a ranking
		// response that arrives while the panel is disabled still builds rows.
		Singleton<Game>.Instance.OnS2CUserRankingEvt += Instance_OnS2CUserRankingEvt;

		GameObject title = (GameObject)GameAssetCache.LoadPrefab("Prefabs/CommonPrefab/CommonUITitleSmall", false, true, true);
		NGUITools.AddChild(gameObject,title).GetComponent<CommonUITitleSmall>().Init(ExlDataMgr.GetText(1058),ExlField_StrategyId.GetUIToStrategyId("RoleAttrbute"),true);
	}
	void OnDestroy()
	{
		Singleton<Game>.Instance.OnS2CUserRankingEvt -= Instance_OnS2CUserRankingEvt;
	}
	void OnEnable()
	{
        Singleton<Game>.Instance.StrongholdChangeName += ChangeNameSuccess;
        Singleton<Game>.Instance.OnChangeCountryFlagEvent += refreshFlag;
        // changing the avatar 修改头像
        Singleton<Game>.Instance.OnS2CChangePhotoEvent += refreshPhoto;
        Singleton<Game>.Instance.OnS2CGetUploadAuthEvent += getPhotoAuth;

        // Reset so that ClickStatistics below does not run the ranking handler before the request
        // sent just above it has been answered.
        FristInit = true;

        InitRoleInfo();

        // The loading indicator opened here is closed by Instance_OnS2CUserRankingEvt when the
        // ranking response arrives.
        LittleLoading.Open(10);
        GameSendMsg.C2SSendUserRanking(Singleton<Game>.Instance.ClientRoleInfo.role_id); 

        ClickStatistics();

		// Switching AllButtons off and then on makes Unity call OnDisable and OnEnable on it and
		// on its active children.
		AllButtons.SetActive(false);
		AllButtons.SetActive(true);
	}

	void OnDisable()
	{

        Singleton<Game>.Instance.StrongholdChangeName -= ChangeNameSuccess;
        Singleton<Game>.Instance.OnChangeCountryFlagEvent -= refreshFlag;
        Singleton<Game>.Instance.OnS2CChangePhotoEvent -= refreshPhoto;
        Singleton<Game>.Instance.OnS2CGetUploadAuthEvent -= getPhotoAuth;
	}
	void Start()
	{
	}
    /// <summary>
    /// Handler for the rename event; an empty name leaves the label unchanged.
    /// </summary>
    private void ChangeNameSuccess(string newName)
    {
        if (newName != string.Empty)
        {
            roleName.text = newName;
        }        
    }

    void Update()
    {
        // Fires at most once per delayTime seconds of real time, so the time scale does not slow
        // it. Example: with countDownVip at 120, the label shows 119, then 118 a second later.
        if (isVipCountDown && Time.realtimeSinceStartup > nextTime)
        {
            nextTime = Time.realtimeSinceStartup + delayTime;
            if (countDownVip > 0)
            {
                countDownVip--;
                VipTimeLabel.text = DateTimeExtend.ToSmartTimeFormatString((int)countDownVip);
            }
            else
            {
                // Once the VIP countdown reaches zero it stays armed and rewrites the label as
                // zero on every tick.
                if (countDownVip <= 0)
                {
                    countDownVip = 0;
                    VipTimeLabel.text = DateTimeExtend.ToSmartTimeFormatString((int)countDownVip);
                }
            }
        }

        if (isPhotoCountDown && Time.realtimeSinceStartup > nextTimePhoto)
        {
            nextTimePhoto = Time.realtimeSinceStartup + delayTime;
            if (cooldownTimePhoto > 0)
            {
                cooldownTimePhoto--;
                RolePhotoCDLabel.text = DateTimeExtend.ToSmartTimeFormatString((int)cooldownTimePhoto);
            }
            else
            {
                // Unlike the VIP timer, the avatar timer disarms itself when it reaches zero.
                if (cooldownTimePhoto <= 0)
                {
                    isPhotoCountDown = false;
                    cooldownTimePhoto = 0;
                    RolePhotoCDLabel.text = DateTimeExtend.ToSmartTimeFormatString((int)cooldownTimePhoto);
                }
            }
        }
    }
    
    #endregion
    #region 内部基础组件

    /// <summary>
    /// Ranking-response handler. It walks the Stats table and adds one row for each entry whose
    /// If_Rank field is 1, taking the next free item of the stats pool, so these rows follow the
    /// ones InitRoleStats has already activated. Each row's StatsID is looked up in
    /// Game.RankingMgr.userRanking; a missing key shows the row with value 0 and the flag false.
    /// </summary>
    void Instance_OnS2CUserRankingEvt()
    {
		LittleLoading.Close();
		int i = 0;
		ExlRow row = null;
		for (int j = 0; j < ExlDataMgr.Stats.GetRowCount(); j++)
		{
			row = ExlDataMgr.Stats.GetRowByIndex(j);
			if(row != null)
			{
				int showStyle = (int)row.GetRowField(ExlField_RoleStats.If_Rank);
				if ( showStyle == 1)
				{
					RoleAttrbuteList attrbuteList =  GetFreeAttributeList();
					// The name is Stats2 plus the ID padded to two digits, so ID 7 gives Stats207;
					// InitRoleStats uses the Stats1 prefix for its rows.
					attrbuteList.gameObject.name = "Stats2" + string.Format("{0:d2}", (int)row.GetRowField(ExlField_RoleStats.ID));
					if( Game.RankingMgr.userRanking.ContainsKey(int.Parse(row.GetRowField(ExlField_Stats.StatsID).ToString())) )
					{
						attrbuteList.InitUserRanking(row,i,Game.RankingMgr.userRanking[int.Parse( row.GetRowField(ExlField_Stats.StatsID).ToString())],true);
					}
					else
					{
						attrbuteList.InitUserRanking(row,i,0,false);
					}
					i++;
				}

			}
		}
		// The rows were activated after the last layout, so the table is repositioned and the
		// scroll view is reset to its start.
		StatsParents.gameObject.GetComponent<UITable>().Reposition();
		AttributePanel.GetComponent<UIScrollView>().ResetPosition();
    }


    /// <summary>
    /// An alliance id of 0 means no alliance, and the click does nothing. Otherwise the alliance
    /// info window opens with the current alliance.
    /// </summary>
    public void ClickAllianceBtn()
    {
		if( Game.AlliancesMgr.AllianceInfo.id == 0 )
		{
			return;
		}
		else
		{
			ComponentBase com = WorldUIMain.Instance.OpenWindowsBase("Prefabs/Alliance/AllianceInformation", false);
			(com as AllianceInformation).InitAllianceInfo(Game.AlliancesMgr.AllianceInfo, 0);
		}
    }

	/// <summary>
	/// 点击按钮打开我的英雄
	/// </summary>
	void ClickMyHeroBtn()
	{
        WorldUIMain.Instance.OpenCommonUIPanelBase("Prefabs/Hero/HeroUI", 0);
	}

	/// <summary>
	/// Stats tab. InitRoleStats deactivates every stats row, including earlier ranking rows. So on
	/// any click after the first, the ranking handler runs again to re-add them from the cached
	/// Game.RankingMgr.userRanking.
	/// </summary>
	void ClickStatistics()
	{
		Buttons[0].Set(true);
		Buttons[1].Set(false);
		Buttons[2].Set(false);

        this.InitRoleStats();
        if (FristInit)
        {
            FristInit = false;
        }
        else
        {
            Instance_OnS2CUserRankingEvt();
        }
        
		Singleton<Game>.Instance.ChangeRadioButton(0,this.Buttons[0].gameObject,149);
		Singleton<Game>.Instance.ChangeRadioButton(1,this.Buttons[1].gameObject,128);
		Singleton<Game>.Instance.ChangeRadioButton(1,this.Buttons[2].gameObject,126);
		
		this.AttributePanel.gameObject.SetActive(true);
		this.BoostAttributePanel.gameObject.SetActive(false);
		this.BaseAttributePanel.gameObject.SetActive(false);
		this.BasePanelBg.gameObject.SetActive(false);
		StatsParents.gameObject.GetComponent<UITable>().Reposition();
        AttributePanel.GetComponent<UIScrollView>().RepositionLate();
	}
    
	/// <summary>
	/// Hides all stats rows, then adds one for each RoleStats row whose StatsID is not -1 and whose
	/// If_Show_1 field is 1. The counter i counts shown rows and is passed as the row index.
	/// </summary>
	private void InitRoleStats()
	{

		for(int j = 0; j < StatsParents.transform.childCount;++j)
		{
			(StatsParents.transform.GetChild(j)).gameObject.SetActive(false);
		}
		SetTitleActive(true);
		int i = 0;
		for (int j = 0; j <= ExlDataMgr.RoleStats.GetRowCount(); j++)
		{
			ExlRow row = ExlDataMgr.RoleStats.GetRowByIndex(j);
			if( row != null &&  (int)row.GetRowField(ExlField_RoleStats.StatsID) != -1)
			{
				int showStyle = (int)row.GetRowField(ExlField_RoleStats.If_Show_1);
				if (showStyle == 1)
				{
					RoleAttrbuteList attrbuteList =  GetFreeAttributeList();

					attrbuteList.name = "Stats1" + string.Format("{0:d2}", (int)row.GetRowField(ExlField_RoleStats.ID));
					attrbuteList.InitRoleAttrbuteList(row,i,(int)RoleAttrbuteList.AttListType.STATS);
					i++;
				}
			}
		}

        //重新调整位置
		StatsParents.GetComponent<UITable>().Reposition();
	}

	private void SetTitleActive(bool isavtive)
	{
		StateTitle.SetActive(isavtive);
		RankTitle.SetActive(isavtive);
	}

    /// <summary>
    /// Boosts tab: rebuilds the boost rows, sets the radio states and shows only the boosts panel
    /// before laying out its table.
    /// </summary>
    void ClickBoostsBtn()
    {
		Buttons[0].Set(false);
		Buttons[1].Set(true);
		Buttons[2].Set(false);
        this.InitRoleAttrbuteBoosts();
		Singleton<Game>.Instance.ChangeRadioButton(1,this.Buttons[0].gameObject,128);
		Singleton<Game>.Instance.ChangeRadioButton(0,this.Buttons[1].gameObject,149);
		Singleton<Game>.Instance.ChangeRadioButton(1,this.Buttons[2].gameObject,126);       

		this.AttributePanel.gameObject.SetActive(false);
        this.BoostAttributePanel.gameObject.SetActive(true);
        this.BaseAttributePanel.gameObject.SetActive(false);
		this.BasePanelBg.gameObject.SetActive(false);

		this.BootsParents.gameObject.GetComponent<UITable>().Reposition();
		this.BoostAttributePanel.GetComponent<UIScrollView>().ResetPosition();
    }

    /// <summary>
    /// Hides all boost rows, then adds one for each RoleBoosts row whose If_Show is not -1. The
    /// If_Show value is passed as the row index and, together with the boost type, forms the name:
    /// type 2 with If_Show 5 gives Boosts205.
    /// </summary>
    private void InitRoleAttrbuteBoosts()
    {
		
		for(int j = 0; j < BootsParents.transform.childCount;++j)
		{
			BootsParents.transform.GetChild(j).gameObject.SetActive(false);
		}

		int id = 1;

		for (int j = 0; j <= ExlDataMgr.RoleBoosts.GetRowCount(); j++)
		{
			ExlRow row = ExlDataMgr.RoleBoosts.GetRowByIndex(j);
			if (row != null)
			{
				int showStyle = (int)row.GetRowField(ExlField_RoleBoosts.If_Show);
				if (showStyle != -1)
				{
					int type = (int)row.GetRowField(ExlField_RoleBoosts.BoostType);
					RoleAttrbuteList boostList = GetFreeBoostAttributeList();
					boostList.name = "Boosts" + type.ToString() + string.Format("{0:d2}", showStyle);
					boostList.InitRoleAttrbuteList(row,(int)showStyle,(int)RoleAttrbuteList.AttListType.BOOSTS);
					id++;
				}
			}
		}
		
        BootsParents.gameObject.GetComponent<UITable>().Reposition();
    }

    /// <summary>
    /// Base tab: builds three resource rows and shows the base panel together with its background.
    /// </summary>
    void ClickBase()
    {
		Buttons[0].Set(false);
		Buttons[1].Set(false);
		Buttons[2].Set(true);
        this.InitRoleBaseInfo();
		Singleton<Game>.Instance.ChangeRadioButton(1,this.Buttons[0].gameObject,128);
		Singleton<Game>.Instance.ChangeRadioButton(1,this.Buttons[1].gameObject,126);
		Singleton<Game>.Instance.ChangeRadioButton(0,this.Buttons[2].gameObject,149);
		
        this.AttributePanel.gameObject.SetActive(false);
        this.BoostAttributePanel.gameObject.SetActive(false);
        this.BaseAttributePanel.gameObject.SetActive(true);
		this.BasePanelBg.gameObject.SetActive(true);


		// Layout is deferred by 0.2 seconds through Invoke. Invoke finds ResetTable by its name
		// string, so renaming that method breaks the call without a compile error.
		Invoke("ResetTable", 0.2f);
    }

	private void ResetTable()
	{
		this.BaseStatsParents.gameObject.GetComponent<UITable>().Reposition();
		this.BaseAttributePanel.GetComponent<UIScrollView>().ResetPosition();
		this.BaseAttributePanel.GetComponent<UIScrollView>().ResetClipping();
	}


    /// <summary>
    /// Adds three resource rows with indexes 0 to 2, named Stats01 to Stats03.
    /// </summary>
    private void InitRoleBaseInfo()
    {
		for(int j = 0; j < BaseStatsParents.transform.childCount;++j)
		{
			BaseStatsParents.transform.GetChild(j).gameObject.SetActive(false);
		}
		int id = 1;
		string num = string.Empty;
		for (int j = 0; j <= 2; j++)
		{
			// GetRecourceNum also fills sprName, recourName, recDesc and exldata for this index,
			// so it must run before InitRecource reads them.
			num = GetRecourceNum(j);
			RoleRecourceList list = GetFreeBaseAttributeList();
			list.name = "Stats" + string.Format("{0:d2}", id);
			list.InitRecource(num, sprName, recourName, exldata, recDesc, j, this);
			id++;
		}
			BaseStatsParents.gameObject.GetComponent<UITable>().Reposition();

    }

    /// <summary>
    /// Returns the first inactive stats item after activating it. Otherwise it instantiates the
    /// shared row prefab under StatsParents, loading that prefab only on first need, and adds the
    /// new item to the pool.
    /// </summary>
    RoleAttrbuteList GetFreeAttributeList()
    {
        foreach (RoleAttrbuteList attrbute in this.totalAttlist)
        {
            if (null != attrbute && !attrbute.gameObject.activeSelf)
            {
                attrbute.gameObject.SetActive(true);
                return attrbute;
            }
        }
        if (null == attListPrefab)
        {
            attListPrefab = (GameObject)GameAssetCache.LoadPrefab("Prefabs/RoleAttrbutePrefab/RoleAttrbuteList", false, true, true);
        }
		GameObject obj = NGUITools.AddChild(StatsParents, attListPrefab);
        if (null == obj)
        {
            Debug.LogError("atttibute list is null");
        }

        RoleAttrbuteList attrbuteList = obj.GetComponent<RoleAttrbuteList>();
        totalAttlist.Add(attrbuteList);
        return attrbuteList;
    }

    /// <summary>
    /// Same pooling as GetFreeAttributeList, but parented under BootsParents and kept in
    /// totalBootAttlist; both methods share the cached attListPrefab.
    /// </summary>
    RoleAttrbuteList GetFreeBoostAttributeList()
    {
        foreach (RoleAttrbuteList attrbute in this.totalBootAttlist)
        {
            if (null != attrbute && !attrbute.gameObject.activeSelf)
            {
                attrbute.gameObject.SetActive(true);
                return attrbute;
            }
        }
        if (null == attListPrefab)
        {
			attListPrefab = (GameObject)GameAssetCache.LoadPrefab("Prefabs/RoleAttrbutePrefab/RoleAttrbuteList", false, true, true);
        }
        GameObject obj = NGUITools.AddChild(BootsParents, attListPrefab);
        if (null == obj)
        {
            Debug.LogError("atttibute list is null");
        }
        RoleAttrbuteList attrbuteList = obj.GetComponent<RoleAttrbuteList>();
        totalBootAttlist.Add(attrbuteList);
        return attrbuteList;
    }

    /// <summary>
    /// Same pooling for base resource rows, using its own RecourceList prefab under
    /// BaseStatsParents.
    /// </summary>
    RoleRecourceList GetFreeBaseAttributeList()
    {
        foreach (RoleRecourceList attrbute in this.totalBsseAttlist)
        {
            if (null != attrbute && !attrbute.gameObject.activeSelf)
            {
                attrbute.gameObject.SetActive(true);
                return attrbute;
            }
        }
        if (null == rolerecourcePre)
        {
            rolerecourcePre =(GameObject)GameAssetCache.LoadPrefab("Prefabs/RoleAttrbutePrefab/RecourceList", false, true, true);
        }

        GameObject obj = NGUITools.AddChild(BaseStatsParents, rolerecourcePre);
        if (null == obj)
        {
            Debug.LogError("baseAtttibute list is null");
        }
        RoleRecourceList attrbuteList = obj.GetComponent<RoleRecourceList>();
        totalBsseAttlist.Add(attrbuteList);
        return attrbuteList;
    }

    /// <summary>
    /// Relays out the base table when BaseStatsParents is set; the scroll view's late reposition
    /// runs either way.
    /// </summary>
    public void BaseGridRepositon()
    {
        if (null != BaseStatsParents)
        {
            this.BaseStatsParents.GetComponent<UITable>().Reposition();
        }
        this.BaseAttributePanel.GetComponent<UIScrollView>().RepositionLate();
    }

    /// <summary>
    /// Maps a resource index to its formatted local amount and sets the shared display fields.
    /// Index 0 uses the wood amount with the electric icon and PowerPlantUP data, 1 the stone
    /// amount with oil and OilRigUP, and 2 the silver amount with uranium and NuclearReactorUP. Any
    /// other index returns null and leaves the fields as they were.
    /// </summary>
    string GetRecourceNum(int i)
    {
        string name = null;
        switch (i)
        {
            case 1:
                name = GameCoinUtil.ToQianFenHaoString(Game.LocalResMgr.GetLocalStone());
                sprName = "TY-oil";
                recourName = ExlDataMgr.GetText(2000039);
                recDesc = ExlDataMgr.GetText(4822);
                exldata = ExlDataMgr.OilRigUP;
                break;
            case 0:
                name = GameCoinUtil.ToQianFenHaoString(Game.LocalResMgr.GetLocalWood());
                sprName = "TY-electric";
                recourName = ExlDataMgr.GetText(2000040);
                recDesc = ExlDataMgr.GetText(4823);
                exldata = ExlDataMgr.PowerPlantUP;
                break;
            case 2:
                name = GameCoinUtil.ToQianFenHaoString(Game.LocalResMgr.GetLocalSilver());
                sprName = "TY-uranium";
                recourName = ExlDataMgr.GetText(4821);
                recDesc = ExlDataMgr.GetText(4821);
                exldata = ExlDataMgr.NuclearReactorUP;
                break;
        }
        return name;
    }
    #endregion
	//修改领袖名字
	public void EditNaBtn()
	{
		// The rename window is given this panel's object; the new name comes back through the
		// StrongholdChangeName event to ChangeNameSuccess.
		ComponentBase com = WorldUIMain.Instance.OpenUIWindowBase("Prefabs/Base/StrongholdChangeName",0);
		if (null == com) {
			return ;
		}
		StrongholdChangeName scn = com as StrongholdChangeName;
		scn.StrongholdUI = this.gameObject;
	}

	//复制领袖名字	
	public void OnClickCopyNameBtn()
	{
		CommonClipboard.CopyToClipboard(roleName.text);
	}
    
	#region init Role info
	//加载头像、名字、势力等信息
	private void InitRoleInfo()
	{
		roleName.text = Singleton<Game>.Instance.ClientRoleInfo.city_name;
		// The stock avatar is set first; refreshPhoto then hands the image to
		// HeadImageDownAndLoadMgr together with the custom avatar value.
		RoleImg.mainTexture = GameAssetCache.LoadTexture("Textures/HeadIcons/"+Singleton<Game>.Instance.ClientRoleInfo.avatar,true,true,true,true,true);
        refreshPhoto();
		// The alliance button is greyed and disabled when the role has no alliance, and also when
		// IsAllianceToAttr is set. The alliance name label is emptied only in the first case.
		if( !Game.AlliancesMgr.AllianceState )
		{
            goAllianceBtn.isEnabled = false;
            goAllianceBtnLab.color = Color.grey;
			allianceName.text =  string.Empty;
        }
		else
		{
			if( Singleton<Game>.Instance.IsAllianceToAttr )
			{
				goAllianceBtn.isEnabled = false;
                goAllianceBtnLab.color = Color.grey;
            }
            else 
            {
                goAllianceBtn.isEnabled = true;
                goAllianceBtnLab.color = Color.white;  
            }
			allianceName.text =  Game.AlliancesMgr.AllianceInfo.name;
		}

		this.powerLab.text = GameCoinUtil.ToQianFenHaoString(Singleton<Game>.Instance.GetTotalPower());
		this.killsLab.text = GameCoinUtil.ToQianFenHaoString(Singleton<Game>.Instance.RoleData[9]);
		bool isActive = Game.VIPMgr.GetifActive();
		titleId = Singleton<Game>.Instance.ClientRoleInfo.title;

		//就去头衔图标
		if(titleId == 0)
		{
			this.TitleIcon.gameObject.SetActive(false);
		}
		else
		{
			this.TitleIcon.gameObject.SetActive(true);
			string iconName = ExlField_Title.GetRes(titleId);
			this.TitleIcon.mainTexture = GameAssetCache.LoadTexture(iconName,true,true,true,true,true);
			titleName = ExlField_Title.GetTitleName(titleId);
			titleInfo= ExlField_Title.GetTitleInfo(titleId);
		}

		//加载vip时间、等级
		SetVipLv(Singleton<Game>.Instance.ClientRoleInfo.vip_level);

		// An active VIP shows the remaining time and arms the Update countdown. Otherwise the
		// inactive text is shown and the countdown is disarmed.
		if (isActive)
		{
			VipTimeLabel.gameObject.SetActive(true);
			VipUnActiveLab.gameObject.SetActive(false);
			countDownVip = Game.VIPMgr.CountDown;
			VipTimeLabel.text = DateTimeExtend.ToSmartTimeFormatString((int)countDownVip);
			isVipCountDown = true;
		}
		else
		{
			isVipCountDown = false;
			VipTimeLabel.gameObject.SetActive(false);
			VipUnActiveLab.gameObject.SetActive(true);
			VipUnActiveLab.text = ExlDataMgr.GetText(2613);
		}
        refreshFlag(Singleton<Game>.Instance.ClientRoleInfo.countryFlag);
	}

    /// <summary>
    /// An empty or "0" code shows the "0" flag resource. Any other code loads the resource for the
    /// role's stored countryFlag rather than for the argument.
    /// </summary>
    private void refreshFlag(string newCountryCode)
    {
        string iconName = string.Empty;
        if (string.IsNullOrEmpty(newCountryCode) || newCountryCode.Equals("0"))
        {
            iconName = ExlField_Flag.GetRes("0");
        }
        else
        {
            iconName = ExlField_Flag.GetRes(Singleton<Game>.Instance.ClientRoleInfo.countryFlag);
        }       
        FlagTexture.mainTexture = GameAssetCache.LoadTexture(iconName, true, true, true, true, true);
    }
    // changing the avatar start 修改头像
    private void refreshPhoto()
    {
        LittleLoading.Close();
        GameDebug.Log("===roleattrbute refreshPhoto====" + Singleton<Game>.Instance.ClientRoleInfo.avatarCustom, "MyDebug=");
        OnClickClose();
        Game.HeadImageDownAndLoadMgr.SetImage(RoleImg, "Textures/HeadIcons/" + Singleton<Game>.Instance.ClientRoleInfo.avatar, Singleton<Game>.Instance.ClientRoleInfo.avatarCustom, refreshOther);
    }

    private void refreshOther()
    {
        // Raises the game's head-change notification with an empty string once the image has been
        // set.
        Game.S2CHeadChange(string.Empty);
    }

    /// <summary>
    /// 设置Vip图标等级
    /// </summary>
    /// <param name="lv"></param>
    /// 
    private void SetVipLv(int lv)
    {
        if (lv < 10)
        {
            VipLvOneLab.gameObject.SetActive(true);
            VipLvTwoLab.gameObject.SetActive(false);
        }
        else
        {
            VipLvOneLab.gameObject.SetActive(false);
            VipLvTwoLab.gameObject.SetActive(true);
            return;
        }

        switch (lv)
	    {
            case 1: VipLvOneLab.spriteName = "VIP-1"; break;
            case 2: VipLvOneLab.spriteName = "VIP-2"; break;
            case 3: VipLvOneLab.spriteName = "VIP-3"; break;
            case 4: VipLvOneLab.spriteName = "VIP-4"; break;
            case 5: VipLvOneLab.spriteName = "VIP-5"; break;
            case 6: VipLvOneLab.spriteName = "VIP-6"; break;
            case 7: VipLvOneLab.spriteName = "VIP-7"; break;
            case 8: VipLvOneLab.spriteName = "VIP-8"; break;
            case 9: VipLvOneLab.spriteName = "VIP-9"; break;
     	}
    }
    #endregion

    /// <summary>
    /// Opens the power info window and initialises it; if no window is returned, the click does
    /// nothing.
    /// </summary>
    public void PowerInfoBtn()
    {
		ComponentBase com = WorldUIMain.Instance.OpenUIWindowBase("Prefabs/Factory/PowerInfo", 0);
        if (null == com)
        {
            return;
        }
        PowerInfo info = com as PowerInfo;
        info.Init();
    }

    /// <summary>
    /// Pressing the title icon shows a tip with the title name and text, offset 75 units below the
    /// icon; releasing closes it.
    /// </summary>
    public void OnClickDown()
    {
        DesTipMgr.OnenTip(titleName,titleInfo, TitleIcon.gameObject,new Vector3(0,-75,0),true,true);
    }

    public void OnClickUp()
    { 
        DesTipMgr.CloseTip();
    }

    /// <summary>
    /// 修改旗帜
    /// </summary>
    public void OnClickFlag()
    {
		// Flag changes come back through OnChangeCountryFlagEvent to refreshFlag.
		ComponentBase com = WorldUIMain.Instance.OpenWindowsBase("Prefabs/RoleAttrbutePrefab/RoleAttrbutFlagPanel", false);
        (com as RoleAttrbutFlagPanel).InitFlag();
    }

    /// <summary>
    /// 点击修改头像
    /// </summary>
    public void OnClickHeadDown()
    {
        RolePhotoPanel.SetActive(true);
        // The cooldown end minus the server time divided by 1000. Example: a cooldown end of
        // 1000500 and a server time of 1000200000 give 1000500 - 1000200 = 300 seconds.
        cooldownTimePhoto = Singleton<Game>.Instance.ClientRoleInfo.avatarCustomCD - Game.GetServerTimeSeconds() / 1000;
        // Without a custom avatar the first button set is shown, with one the second; both sets
        // are gated by the same cooldown.
        if (string.IsNullOrEmpty(Singleton<Game>.Instance.ClientRoleInfo.avatarCustom))
        {
            RolePhotoNoBtns.SetActive(true);
            RolePhotoAlreadBtns.SetActive(false);
        }
        else
        {
            RolePhotoNoBtns.SetActive(false);
            RolePhotoAlreadBtns.SetActive(true);
        }
        if (cooldownTimePhoto > 0)
        {
            // Arms the Update countdown, which rewrites RolePhotoCDLabel once per second.
            isPhotoCountDown = true;
            RolePhotoNoBtns_camera.isEnabled = false;
            RolePhotoNoBtns_pick.isEnabled = false;
            RolePhotoAlreadBtns_camera.isEnabled = false;
            RolePhotoAlreadBtns_pick.isEnabled = false;
        }
        else
        {
            isPhotoCountDown = false;
            RolePhotoCDLabel.text = string.Empty;
            RolePhotoNoBtns_camera.isEnabled = true;
            RolePhotoNoBtns_pick.isEnabled = true;
            RolePhotoAlreadBtns_camera.isEnabled = true;
            RolePhotoAlreadBtns_pick.isEnabled = true;
        }
    }

    public void OnClickClose()
    {
        RolePhotoPanel.SetActive(false);
    }
    /// <summary>
    /// default photo  默认头像
    /// </summary>
    public void OnClickNormalPhoto()
    {
        // Asks for confirmation first; OnClickNormalPhoto2 runs only if the player confirms.
        MessageCase para = new MessageCase();
        para.Show(ExlDataMgr.GetText(2000442), this.gameObject, OnClickNormalPhoto2, null, null, null,string.Empty, 0);
    }

    private void OnClickNormalPhoto2(object obj)
    {
        LittleLoading.Open();
        GameSendMsg.C2SNormalPhoto();
    }

    /// <summary>
    /// Upload-auth response. An empty auth ends the flow after the loading indicator is closed.
    /// Otherwise clickState chooses the camera step (1) or the album step (2), and state 3 stops
    /// here.
    /// </summary>
    private void getPhotoAuth(string auth)
    {
        GameDebug.Log("======Roleattrbute getPhotoAuth success  =====", "MyDebug=");
        LittleLoading.Close();

        if (string.IsNullOrEmpty(auth))
        {
            return;
        }

        if (clickState == 1)
        {
            OnClickOpenCamera2();
        }
        else if (clickState == 2)
        {
            OnClickOpenPick2();
        }
    }

    /// <summary>
    /// Records which button started the auth request: 1 camera, 2 album, 3 test upload.
    /// getPhotoAuth reads it.
    /// </summary>
    private int clickState;

    /// <summary>
    /// open the camera 打开相机
    /// </summary>
    public void OnClickOpenCamera()
    {
        GameDebug.Log("======Roleattrbute GetPhotoAuth  1111 SdkforWin.uploadPhotoUrl======" + SdkforWin.uploadPhotoUrl, "MyDebug=");
        // Without an upload URL, no request is sent and message -120037 is pushed instead.
        if (string.IsNullOrEmpty(SdkforWin.uploadPhotoUrl))
        {
            Singleton<MessageTotalMgr>.Instance.PushMessage(-120037);
            return;
        }
        clickState = 1;
        LittleLoading.Open();
        GameSendMsg.C2SUploadPhotoAuth("png");
    }

    /// <summary>
    /// For the Android
    /// </summary>
    private void OnClickOpenCamera2()
    {
        if (RolePhotoControl.Instance != null)
        {
            // The native step reports back through UploadSuccess; nothing happens if no
            // RolePhotoControl instance exists.
            RolePhotoControl.Instance.AndoirdOpenCamera(UploadSuccess);
        }
    }
    /// <summary>
    /// Open the album 打开相册
    /// </summary>
    public void OnClickOpenPick()
    {
        GameDebug.Log("======Roleattrbute GetPhotoAuth  2222 SdkforWin.uploadPhotoUrl======" + SdkforWin.uploadPhotoUrl, "MyDebug=");
        if (string.IsNullOrEmpty(SdkforWin.uploadPhotoUrl))
        {
            Singleton<MessageTotalMgr>.Instance.PushMessage(-120037);
            return;
        }
        clickState = 2;
        LittleLoading.Open();
        GameSendMsg.C2SUploadPhotoAuth("png");
    }

    /// <summary>
    /// For the Android
    /// </summary>
    private void OnClickOpenPick2()
    {
        if (RolePhotoControl.Instance != null)
        {
            RolePhotoControl.Instance.AndoirdOpenPick(UploadSuccess);
        }
    }


    public void OnClickUploadTest()
    {
             
        GameDebug.Log("======Roleattrbute GetPhotoAuth  33333======", "MyDebug=");
        clickState = 3;
        LittleLoading.Open();
        GameSendMsg.C2SUploadPhotoAuth("png");
    }

    /// <summary>
    /// Reports the finished upload to the server with the string from the native step, and waits
    /// behind a loading indicator.
    /// </summary>
    private void UploadSuccess(string auth)
    {
        GameDebug.Log("======Roleattrbute upload success===", "MyDebug=");
        LittleLoading.Open(10);
        GameSendMsg.C2SUploadPhotoSuccess(auth);
    }
    // changing the avatar end 修改头像
    public void OnClickSet()
    {
    }
}
