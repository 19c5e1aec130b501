/*
 * Drives the academy screen through three tabs tracked in State: 1 shows war skills, 2 shows
 * development skills and 3 shows the building upgrade panel. Opening tab 1 or 2 fills its scroll
 * panel from the skill type table. Five entries are added at once and the rest one per frame from
 * Update, and existing entries are reused by skill id. A bottom bar shows the science queue,
 * rotating through its entries every three seconds in tabs 1 and 2. Game events for queue,
 * resource and skill changes refresh entry state and effects, and Init stores the building data
 * and schedules delayed setup.
 */
using UnityEngine;
using System.Collections.Generic;


public class StrengthenAcademyUI : ComponentBase {

	public UIScrollView WarSkillPanel;
	public UIScrollView DevelopSkillPanel;
	public GameObject UpPanel;
	public GameObject BottomPanel;

	public GameObject WarSkillParent;
	public GameObject DevelopSkillParent;
	public GameObject WarSkillPic;
	public GameObject DevelopPic;
	public GameObject SkillBottom;
	public GameObject[] Buttons;
	public GameObject AllBg;
	public GameObject BoxPanel;
	/// <summary>
	/// Building data from Init, reused by the title bar and the upgrade panel.
	/// </summary>
	private net_pb.S2CBuildingInfo info;
	private CommonUITitle uiTitle;
	/// <summary>
	/// 1 is the war tab, 2 the development tab and 3 the upgrade tab. Queue handlers act only in 1
	/// and 2.
	/// </summary>
	private int State;
	
	/// <summary>
	/// Holds entries from both tabs, looked up by skill id.
	/// </summary>
	private List<StrengthenSkillList> SkillsList = new List<StrengthenSkillList>();
	private List<ExlRow> Lines = new List<ExlRow>();
	/// <summary>
	/// Entries are created synchronously on tab load only when the tab has at least this many rows.
	/// Otherwise all of them are added from Update.
	/// </summary>
	private int AddFristNum = 5; 
	private GameObject AcademySkillListPrefab;
	private QueueTimeBuildList QueueTimeBottom;
	private BuildingUpItemList UpGarade;
	/// <summary>
	/// Forces the first tab load after Init to reset panel positions even if entries already exist.
	/// </summary>
	private bool MustRefreshPosition = true;
	
	public GameObject Effect;
	public GameObject ParitcleEffect;
	/// <summary>
	/// Skill id to switch to, scroll to and highlight when delayed setup runs, where 0 means none.
	/// </summary>
	private int NeedBlinkID;
	private bool ShowSpecialEffect;
 
	void Awake()
	{
		Effect.SetActive(false);
		AcademySkillListPrefab = (GameObject)GameAssetCache.LoadPrefab("Prefabs/LabImproved/StrengthenSkillList",false);	
	}
	private void ShowEffect(bool ifshow)
	{
		ShowSpecialEffect = ifshow;
		if(Effect != null)
			Effect.SetActive(ifshow);
		SetSpecialEffect();
	}
	/// <summary>
	/// Runs 0.1 s after Init. It attaches the queue bar, applies any pending scroll target, then
	/// updates the special effects.
	/// </summary>
	private void InitStart()
	{
		AddQueueTime();
		InitPosition2();
		SetSpecialEffect();
	}
	/// <summary>
	/// The queue bar is created once and its content is refreshed on every call.
	/// </summary>
	private void AddQueueTime()
	{
		//加入底部科技emitter
		if(QueueTimeBottom == null)
		{
			GameObject queueItem=(GameObject)GameAssetCache.LoadPrefab("Prefabs/QueueTimePrefab/QueueTimeBottomUI",false);
			GameObject UI = NGUITools.AddChild(gameObject,queueItem);
			QueueTimeBottom = UI.GetComponent<QueueTimeBuildList>();
		}
		InitResearChQueuetime();
	}
	
	void OnEnable()
	{
		Game.Instance.AcademySkillUpdate+=AcademySkillUpdate;
		Game.Instance.QueueTimeUpdate+=QueueTimeUpdate;
		Game.Instance.QueueTimeFinish += OnQueueTimeFinish;
		Game.Instance.ShowEffect += ShowEffect;
		Game.Instance.OnResourceUpdate += ResourceUpdate;
		SetLightEffect(0);

	}
	void OnDisable()
	{
		Game.Instance.AcademySkillUpdate-=AcademySkillUpdate;
		Game.Instance.QueueTimeUpdate-=QueueTimeUpdate;
		Game.Instance.QueueTimeFinish -= OnQueueTimeFinish;
		Game.Instance.ShowEffect -= ShowEffect;
		Game.Instance.OnResourceUpdate -= ResourceUpdate;
	}
	
	private void QueueTimeUpdate(net_pb.PBQueueTimeInfo qInfo)
	{
		//#region  为科技类型
		if(qInfo.type == (int)QueueTimeType.QUEUE_SCIENCE )
		{
			if(State == 2 || State == 1)//这两句用于解决放在第一个点没队列时候得要上升再下降才显示队列
			{
				// A science entry now exists, so the bottom bar is hidden and the queue display is
				// rebuilt.
				SkillBottom.SetActive(false);
				AddQueueTime();
				Game.C2CGuide();
				SetSpecialEffect();
			}
		}
		//#endregion
	}
	private void ResourceUpdate(int type)
	{
		//资源条件变化检测
		for(int i =0 ;i<SkillsList.Count;i++)
				SkillsList[i].panduanjiesuo();
	}
	private void OnQueueTimeFinish(QueueTimeType type)
	{
		if(type == QueueTimeType.QUEUE_SCIENCE)
		{
			if(State == 2 || State == 1)
			{
				InitResearChQueuetime();
				SetSpecialEffect();
			}
		}
	}
	
	private void AcademySkillUpdate(int id)
	{
		//研究完成刷新界面显示
		for(int i =0 ;i<SkillsList.Count;i++)
				SkillsList[i].panduanjiesuo();
	}
	//逐帧加载控制
	private bool AddByFrame = false;//是否逐帧加载
	private int FrameNum = 0;
	private int AllNum =0;
	private int AllResearchCount =0;//全部研究科技的数量
	private int ResearchIndex = 0;//当前研究科技的下标
	/// <summary>
	/// Each frame adds at most one pending entry. While science entries exist, it also counts down
	/// to the next queue rotation, resetting to 3 s once the counter drops below zero.
	/// </summary>
	void Update()
	{
		if(AddByFrame )
		{
			AddOneChild();
		}
		if(AllResearchCount>0)
		{
			if(ResearchCountDowm<0)
			{
				ResearchCountDowm = 3f;
				ShowNestQueue();
			}
			ResearchCountDowm -= RealTime.deltaTime;
		}
	}
	#region 队列时间轮流显示的计数器
	private float ResearchCountDowm =3f;
	private List<net_pb.PBQueueTimeInfo> ResearchQueueList = new List<net_pb.PBQueueTimeInfo>();
	#endregion
	
	public void Init(net_pb.S2CBuildingInfo info)//全部的兵种技能
	{
		MustRefreshPosition = true; //第一次打开必须刷新
		// Resetting to 0 makes the next tab switch reload its entries instead of returning early.
		SkillType = 0;
		this.info = info;
		//调用UITitle、标题
		if (uiTitle == null)
		{			
			GameObject UINew=(GameObject)GameAssetCache.LoadPrefab("Prefabs/CommonPrefab/CommonUITitle",false);
			GameObject UI = NGUITools.AddChild(gameObject, UINew);	
			uiTitle = UI.GetComponent<CommonUITitle>();
		}
		uiTitle.Init(info);
		//初始化战略标示
		uiTitle.InitStrategyId(true,ExlField_StrategyId.GetUIToStrategyId("AcademyUI"));
						
		WorldUIMain.WeakGuideBuildingID=info.type;
		WorldUIMain.Instance.OpenWeakGuide();

		ClickDevelopSkill();
		Invoke("InitStart",0.1f);//保证布局器先计算出位置
	}
	
	/// <summary>
	/// This only stores the target. InitPosition2 applies and clears it, so it must be set before
	/// InitStart runs.
	/// </summary>
	public void InitPosition(int skillID)
	{
		//界面初始开始上升状态后进入界面
		NeedBlinkID = skillID;
		Game.C2CShowEffect(true);
	}
	
	/// <summary>
	/// Switches to the target's tab before scrolling, because ChangDragAmount depends on State. It
	/// then highlights the target and clears it so it applies once.
	/// </summary>
	public void InitPosition2()
	{
		//初始化装饰
		if( NeedBlinkID!=0)
		{
			ExlRow row = ExlDataMgr.SkillType.GetRowById(NeedBlinkID);
			if(row!=null)
			{
				
				if((int)row.GetRowField(ExlField_SkillType.SkillType)==1)
					ClickWarSkill();
				else
					ClickDevelopSkill();
				string[] callArray=row.GetRowField(ExlField_SkillType.SkillPlace).ToString().Split(',');
				float position = float.Parse(callArray[1]);
				ChangDragAmount(position);
			}
			SetLightEffect(NeedBlinkID);
			NeedBlinkID = 0;
		}
	}
	public void ClickWarSkill()
	{
		ParitcleEffect.SetActive(true);
		State =1;
		WarSkillPanel.gameObject.SetActive(true);
		DevelopSkillPanel.gameObject.SetActive(false);
		UpPanel.SetActive(false);
		BottomPanel.SetActive(true);
		WarSkillPic.SetActive(true);
		DevelopPic.SetActive(false);
		SkillBottom.SetActive(true);
		AddQueueTime();
		Singleton<Game>.Instance.ChangeRadioButton(0,Buttons[0],120);
		Singleton<Game>.Instance.ChangeRadioButton(1,Buttons[1],120);
		Singleton<Game>.Instance.ChangeRadioButton(1,Buttons[2],120);
		Buttons[0].GetComponent<UIRadioButton>().Set(true);
		Buttons[1].GetComponent<UIRadioButton>().Set(false);
		Addchild(WarSkillParent,1);
		AllBg.SetActive(true);

		WorldUIMain.Instance.OpenSecondWeakGuide();
		
		//隐藏上升按钮
		foreach (net_pb.PBQueueTimeInfo info in Game.QueTimeMgr.QueueTimeList)
		{
			// Any science queue entry hides the bottom bar, and the loop stops at the first one.
			if(info.type == (int)QueueTimeType.QUEUE_SCIENCE)
			{
				SkillBottom.SetActive(false);
				return;
			}
		}
	}
	public void ClickDevelopSkill()
	{
		ParitcleEffect.SetActive(true);
		State  =2;
		WarSkillPanel.gameObject.SetActive(false);
		DevelopSkillPanel.gameObject.SetActive(true);
		UpPanel.SetActive(false);
		BottomPanel.SetActive(true);
		WarSkillPic.SetActive(false);
		DevelopPic.SetActive(true);
		SkillBottom.SetActive(true);
		AddQueueTime();
		Singleton<Game>.Instance.ChangeRadioButton(1,Buttons[0],120);
		Singleton<Game>.Instance.ChangeRadioButton(0,Buttons[1],120);
		Singleton<Game>.Instance.ChangeRadioButton(1,Buttons[2],120);
		Buttons[0].GetComponent<UIRadioButton>().Set(false);
		Buttons[1].GetComponent<UIRadioButton>().Set(true);
		Addchild(DevelopSkillParent,2);
		AllBg.SetActive(true);
		//隐藏上升按钮
		foreach (net_pb.PBQueueTimeInfo info in Game.QueTimeMgr.QueueTimeList)
		{
			if(info.type == (int)QueueTimeType.QUEUE_SCIENCE)
			{
				SkillBottom.SetActive(false);
				return;
			}
		}
	}
	
	private void InitPosition()
	{
		SetSpecialEffect();
	}
	
	private void ReFreshSkill()
	{
		
		//刷新tween,图片和进度
		for(int i =0 ;i<SkillsList.Count;i++)
				SkillsList[i].panduanjiesuo();
	}
	
	public void ClickUpBtn()
	{
		ParitcleEffect.SetActive(false);
		State  =3;
		WarSkillPanel.gameObject.SetActive(false);
		DevelopSkillPanel.gameObject.SetActive(false);
		UpPanel.SetActive(true);
		BottomPanel.SetActive(false);
		WarSkillPic.SetActive(false);
		DevelopPic.SetActive(false);
		SkillBottom.SetActive(false);
		// The upgrade list is created only the first time this tab opens onto an empty panel.
		if(UpPanel.transform.childCount == 0)
			AddUpGride();
		if(QueueTimeBottom != null)
			{QueueTimeBottom.Close();}
		Singleton<Game>.Instance.ChangeRadioButton(1,Buttons[0],120);
		Singleton<Game>.Instance.ChangeRadioButton(1,Buttons[1],120);
		Singleton<Game>.Instance.ChangeRadioButton(0,Buttons[2],120);
		AllBg.SetActive(false);
		SetLightEffect(0);
		WorldUIMain.Instance.HideWeakGuide();
		WorldUIMain.Instance.OpenSecondWeakGuide();
	}
	
	
	/// <summary>
	/// Loads one tab's entries, and a repeat call for the already loaded type only updates Parent.
	/// For 12 matching rows, 5 are set up here and 7 over the next 7 frames, and the frame after
	/// that ends loading.
	/// </summary>
	private void Addchild(GameObject parent,int skilltype)
	{
		Parent = parent;
		if(SkillType == skilltype)return;
		SkillType = skilltype;
		if(Lines.Count!=0)Lines.Clear();
		FrameNum = 0;
		AddByFrame = true;
		for(int i=0;i<=ExlDataMgr.SkillType.GetRowCount();i++)
		{
		ExlRow row = ExlDataMgr.SkillType.GetRowByIndex(i);
			if(row!=null && (int)row.GetRowField(ExlField_SkillType.SkillType)==skilltype)
				Lines.Add(row);
		}
		bool firstAdd = true;
		// Existing children mean this tab was built before, so positions are reset only if forced.
		if(Parent.transform.childCount>0)
			firstAdd = false;
		AllNum = Lines.Count;
		if(AllNum>=AddFristNum)
		{
			for(int i=0;i<AddFristNum;i++)
				AddOneChild();
		}
		// With a pending scroll target, positions are not reset here, and only the war panel's
		// clipping is reset.
		if(NeedBlinkID==0)
		{
			if(firstAdd || MustRefreshPosition)
			{
				MustRefreshPosition = false;
				RefreshPosition();
			}
		}
		else
		{
			WarSkillPanel.ResetClipping();
		}
	}
	//开始分发图片控制（1是兵种技能，2是发展技能）
	private int SkillType = 0;//标记是兵种技能还是发展技能
	private GameObject Parent;
	
	/// <summary>
	/// Toggles each active panel off and on and zeroes its local position.
	/// </summary>
	private void RefreshPosition()
	{
		if(WarSkillPanel.gameObject.activeSelf)
		{
			WarSkillPanel.gameObject.SetActive(false);
			WarSkillPanel.gameObject.SetActive(true);
			WarSkillPanel.gameObject.transform.localPosition = Vector3.zero;
		}
		if(DevelopSkillPanel.gameObject.activeSelf)
		{
			DevelopSkillPanel.gameObject.SetActive(false);
			DevelopSkillPanel.gameObject.SetActive(true);
			DevelopSkillPanel.gameObject.transform.localPosition = Vector3.zero;
		}
	}
	
	/// <summary>
	/// Called once per frame while AddByFrame is set. When every row has been handled, it stops
	/// loading and updates the special effects.
	/// </summary>
	private void AddOneChild()
	{
		if(FrameNum == AllNum)
		{
			AddByFrame = false;
			InitPosition();
			return;
		}
		ExlRow row = Lines[FrameNum];
		int skillId = (int)row.GetRowField(ExlField_SkillType.SkillID);
		StrengthenSkillList skill = GetSkill(skillId);
		if(skill == null)
		{
			GameObject child = NGUITools.AddChild(Parent,AcademySkillListPrefab);
			child.name = "AcademySkill" + row.GetRowField(ExlField_SkillType.SkillID).ToString();
			StrengthenSkillList newSkill = child.GetComponent<StrengthenSkillList>();
			SkillsList.Add(newSkill);
			newSkill.InitAcademySkillList(this,row);
		}
		else
		{
			skill.InitAcademySkillList(this,row);
		}
		FrameNum++;
	}
	
	private void AddUpGride()
	{
		if(UpGarade == null)
		{
			GameObject upItem=(GameObject)GameAssetCache.LoadPrefab("Prefabs/CityUI/BuildingUpItemList",false);
			GameObject UI = NGUITools.AddChild(UpPanel,upItem);
			UpGarade = UI.GetComponent<BuildingUpItemList>();
		}
		UpGarade.Init(info,BuildingCreateOrUpgradeState.EUpgrade);
	}
	
	public StrengthenSkillList GetSkill(int id)
	{
		for(int i = 0;i < SkillsList.Count;i++)
		{
			if(SkillsList[i].SkillId == id)
				return SkillsList[i];
		}
		return null;
	}
	
	/// <summary>
	/// Converts a table position to a panel offset, counting from 1: 180 per step in the war tab
	/// and 100 otherwise. Position 4 gives 540 or 300, values below 1 give 0, and large results are
	/// capped.
	/// </summary>
	public void ChangDragAmount( float PositionY)
	{
		if(State ==1)
		{
			float PositionTem =(PositionY-1)*180;
			if(PositionTem<0)PositionTem=0;
			if(PositionTem>3215)PositionTem=3125;
			WarSkillPanel.gameObject.transform.localPosition = new Vector3(0,PositionTem,0);
		}else
		{
			
			float PositionTem =(PositionY-1)*100f;
			if(PositionTem<0)PositionTem=0;
			if(PositionTem>625)PositionTem=615;
			DevelopSkillPanel.gameObject.transform.localPosition = new Vector3(0,PositionTem,0);
		}
	}
	public void PressBoxPanel()
	{
		SetLightEffect(0);	
	}
	/// <summary>
	/// Highlights the entry whose SkillId equals id and shows BoxPanel only if one matched. Every
	/// other entry's highlight is turned off.
	/// </summary>
	public void SetLightEffect(int id = 0)
	{
		//id为0不亮
		BoxPanel.SetActive(false);
		for(int i = 0;i < SkillsList.Count;i++)
		{
			if(SkillsList[i].SkillId == id)
			{
				SkillsList[i].Effect.SetActive(true);
				BoxPanel.SetActive(true);
			}else
				SkillsList[i].Effect.SetActive(false);
		}		
	}
	/// <summary>
	/// An entry's effect shows only when its skill is in the science queue and the last ShowEffect
	/// event passed true. A null entry stops the pass for the rest of the list.
	/// </summary>
	private void SetSpecialEffect()
	{
		for(int i = 0;i < SkillsList.Count;i++)
		{
			if(SkillsList[i]==null)return;
			if(QueueTimeUI.QueueTimeAcademyState(SkillsList[i].SkillId)==true && ShowSpecialEffect)
				SkillsList[i].SpecialEffect.SetActive(true);
			else
				SkillsList[i].SpecialEffect.SetActive(false);
		}		
	}
	
	#region 开发科技队列时间控制
	/// <summary>
	/// Takes a fresh science queue snapshot and restarts rotation at the first entry. With no
	/// entries, the bottom bar returns and the queue bar closes.
	/// </summary>
	private void InitResearChQueuetime()
	{
		if(QueueTimeBottom==null)return;
		ResearchQueueList = Game.QueTimeMgr.GetBuildingTimeInfo(QueueTimeType.QUEUE_SCIENCE);
		AllResearchCount = ResearchQueueList.Count;
		ResearchIndex = 0;
		if(AllResearchCount>0)
		{
			ShowNestQueue();			
		}else
		{
			SkillBottom.SetActive(true);
			if(QueueTimeBottom!=null)
					QueueTimeBottom.Close();
		}
	}
	/// <summary>
	/// Shows the current entry, then advances, so with two entries successive calls show 0, 1, 0,
	/// 1. Each call also restarts the 3 s countdown.
	/// </summary>
	private void ShowNestQueue()
	{
		if(State != 2 && State !=1)return;//不打开这个界面则不显示emmiter
		ResearchCountDowm = 3;
		if(ResearchQueueList!=null && AllResearchCount>0)
		{
			if(ResearchIndex>=AllResearchCount)
			{
				ResearchIndex =0;
			}
			QueueTimeBottom.InitQueueTimeBottomUI(QueueTimeType.QUEUE_SCIENCE,int.Parse(ResearchQueueList[ResearchIndex].args.values[2]));	
			ResearchIndex++;
		}
	}
	#endregion
}//end
