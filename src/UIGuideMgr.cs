/*
 * Runs the step-by-step newcomer guidance for the main game UI. The component stores itself in the
 * static Instance and subscribes to the Guide and GetARes events of Game.Instance. judgeType
 * receives a guide ID and a detail ID and stores them in ToGuideID and ToGuideIDDetail. It clears
 * competing UI and then calls Guide, either at once or after the row's Delay. Guide passes control
 * to judgeType2, which reports progress, looks up the GuideDetail row and branches on its
 * DetailType to show a dialog, a finger, a camera move, a pirate or resource search, a prefab or a
 * building panel. A row whose Next is not -1 is kept in thisline, and the Guide event handler
 * later feeds that row back into judgeType so the steps chain.
 */
using System.Collections.Generic;
using UnityEngine;
using net_pb;
using System;

public class UIGuideMgr:MonoBehaviour
{
	
	/// <summary>
	/// Assigned in Awake and again in FreshmanGuide if it is still null. EndWantPirateGuide reads
	/// GuidetailID through it.
	/// </summary>
	public static UIGuideMgr Instance = null;
	/// <summary>
	/// StartShowBottom reactivates the bottom bar only while this is false, and then sets it back
	/// to true.
	/// </summary>
	private bool ShowBottom=true;
    public GameObject Box;
    public GameObject Box2;
    public GameObject Box3;
    public GameObject GuideMM;
	/// <summary>
	/// The guide currently running. judgeType2 sets it, judgeType sets it to 37 and Update sets it
	/// to 41. Many branches test it for specific IDs.
	/// </summary>
	public int GuideId;
	/// <summary>
	/// The detail ID handled by the previous judgeType2 call. It is compared with the incoming ID
	/// to decide which progress to report, and is updated only after that report is sent.
	/// </summary>
	public int GuidetailID;
	
	private GameObject Finger;
	private GameObject FingerPrefab;
	
	/// <summary>
	/// Holds the current row while its Next is not -1. It becomes null on a guide's last step,
	/// which ends the chain in FreshmanGuide. The tip texts in GetARes, FindResOver and
	/// GoToMyPosition2 read from this row.
	/// </summary>
	public ExlRow thisline;
	/// <summary>
	/// True while a dialog-type step (DetailType 1 or 13) is active. FreshmanGuide ignores Guide
	/// events while it is set.
	/// </summary>
	public bool isShowMM;
	
	public int TextGuideID;
	public int TextGuideDetailID;
	
	/// <summary>
	/// Scale and Move raise this flag and Callback clears it. When both tweens of a step finish,
	/// only the first one to call Callback advances the guide.
	/// </summary>
	private bool send;
	/// <summary>
	/// Static, so that gettype can be read without an instance. settype sets it; judgeType sets it
	/// directly without closing message boxes.
	/// </summary>
	private static bool ifGuide;
	
	/// <summary>
	/// Makes Update repeat the entry trigger checks only once.
	/// </summary>
	private bool InitGameBeginedGuide;
	private GameObject MMChild;
	/// <summary>
	/// Set when the opening gray-screen sequence starts. Guide 3, step 0, checks it to restore
	/// color and bring the UI back.
	/// </summary>
	private bool TrunGrayed;
	/// <summary>
	/// The recommended quest captured in Start. When it is 1004, a request for guide 1's start
	/// triggers the PowerPlant check in judgeType.
	/// </summary>
	private int CommondQuestID;
	
	[HideInInspector]
	public bool GuideForGotoSeeBattle;
	/// <summary>
	/// Static and set outside this class. Start keeps it true only when all four of its conditions
	/// hold.
	/// </summary>
	public static bool IsPlayStartAnimation;
	#region "Awake Start Update"
	
	/// <summary>
	/// Registers the instance, resets the guide flags and loads the finger and character prefabs
	/// once. ShowFinger and ShowGuideMM instantiate these prefabs lazily and then reuse the copies.
	/// </summary>
	void Awake()
	{
		Instance = this;
		thisline=null;
		ifGuide=false;
		send=true;
		FingerPrefab=GameAssetCache.LoadPrefab("Prefabs/FreshmanGuide/GuideFinger",false,true,true) as GameObject;
		MMChild=(GameObject)GameAssetCache.LoadPrefab("Prefabs/FreshmanGuide/GuideFreshman",false,true,true);
		// Box and Box2 start hidden. Box3 is not touched here; judgeType switches it per guide.
		Box.SetActive(false);
		Box2.SetActive(false);
		//在进入游戏前给个遮罩
		EnterGameLoading.Open();
		GuideForGotoSeeBattle = false;
	}
	
	/// <summary>
	/// Pairs with OnDisable, so each enable adds exactly one handler and each disable removes it.
	/// </summary>
	void OnEnable()
    {
        Game.Instance.Guide += FreshmanGuide;
		Game.Instance.GetARes += GetARes;
    }

    void OnDisable()
    {
        Game.Instance.Guide -= FreshmanGuide;
		Game.Instance.GetARes -= GetARes;
    }
	
	void Start()
	{
		// Re-evaluates the static flag. It stays true only if the recommended quest is 1004, guide
		// 1 has not happened, the PowerPlant is at level 0 and GamePlayerConfig.Guide is 1.
		if (IsPlayStartAnimation) {
			CommondQuestID = Game.QuestMgr.GetRecommonedQuestId();
			if (CommondQuestID == 1004 && !Game.FreshmanGuideMgr.ifHappendByID(1) && Game.CityMgr.BuildLevel(BuildingType.PowerPlant) == 0 && GamePlayerConfig.Guide == 1) {
			IsPlayStartAnimation = true;
		} else {
			IsPlayStartAnimation = false;
		}
		}
		// Opening sequence: gray city, hidden top and bottom UI, TrunGrayed raised, Box shown and
		// sound volumes set to 1. Guide 3 step 0 later undoes this.
		if(IsPlayStartAnimation)
		{
			if(GameFps.GetInstance() != null)
			{
				GameFps.GetInstance().logPost(21);
			}
			if(CityMainBackgroupMgr.Instance != null)
			{
				CityMainBackgroupMgr.Instance.ResetCityBackObjPos ();
			}
			
			SetBackGray();
			SetUI(false);
			TrunGrayed=true;
			Box.SetActive(true);
			BackSoundMgr.Instance.SoundRes.volume=1;
			BackSoundMgr.Instance.BackgroudSoundRes.volume=1;

		}
		// Fires each trigger type in turn, so whichever guide matches current progress can start.
		// GoToCVP is checked only here and not in Update.
		JudgeifShowBottomItem();
		Game.FreshmanGuideMgr.judge(GuideTouchTypeEnum.ENTER_HALL);
        //进入主场景。
        Game.FreshmanGuideMgr.judge(GuideTouchTypeEnum.AFTER_GRADE);
        //建筑物升级。
        Game.FreshmanGuideMgr.judge(GuideTouchTypeEnum.FINISH_QUEST);
        //任务完成，升级时，开放功能
        Game.FreshmanGuideMgr.judge(GuideTouchTypeEnum.ACCEPT_QUEST);
		Game.FreshmanGuideMgr.judge(GuideTouchTypeEnum.IS_UPGRADING);
		Game.FreshmanGuideMgr.judge(GuideTouchTypeEnum.VIP_Level);
		Game.FreshmanGuideMgr.judge(GuideTouchTypeEnum.GoToCVP);
		CommonClickEffect.InitCommonClickEffect(gameObject,gameObject.GetComponent<Camera>());
	}
	
	private void JudgeifShowBottomItem()
	{		
	}
	
	private void StartShowBottom()
	{
		if(!ShowBottom && WorldUIMain.Instance != null)
		{
			ShowBottom=true;
			WorldUIMain.Instance.BottomAll.SetActive (ShowBottom);
		}
	}
	
	void Update()
	{
		if(Game.FreshmanGuideMgr != null)
		{
		// Repeats Start's trigger checks, without GoToCVP, once, on the first frame where
		// EnteredGameScene is true.
		if(Game.FreshmanGuideMgr.EnteredGameScene && InitGameBeginedGuide == false)
		{
			Game.FreshmanGuideMgr.judge(GuideTouchTypeEnum.ENTER_HALL);
	        Game.FreshmanGuideMgr.judge(GuideTouchTypeEnum.AFTER_GRADE);
	        Game.FreshmanGuideMgr.judge(GuideTouchTypeEnum.FINISH_QUEST);
	        Game.FreshmanGuideMgr.judge(GuideTouchTypeEnum.ACCEPT_QUEST);
			Game.FreshmanGuideMgr.judge(GuideTouchTypeEnum.IS_UPGRADING);
			Game.FreshmanGuideMgr.judge(GuideTouchTypeEnum.VIP_Level);
			InitGameBeginedGuide=true;

		}
			
		}
		// While GuideId is 11, and the player is in world view with Guide config 1 and exactly one
		// battle march, the camera follows that march's target each frame, 100 pixels higher. When
		// the march reaches state 6, GuideId becomes 41, which stops this block. After 1 second,
		// JudgeAccecpGuide runs.
		if(GuideId==11)
		{
			
			if(WorldUIMain.Instance.isInWorld
				&& GamePlayerConfig.Guide==1
				&& Game.MyMarchListMgr.MyBattleMarchInfoList!= null
				&& Game.MyMarchListMgr.MyBattleMarchInfoList.Count == 1)
			{
				// The list holds exactly one entry here, so the loop just extracts its marchId.
				foreach (KeyValuePair<int, PBMarchInfo> de in Game.MyMarchListMgr.MyBattleMarchInfoList) {
					PiratemarchId = de.Value.marchId;
				}
			
				WorldMarchMgr temp = World.Instance.GetWorldMarchMgr(PiratemarchId);
				if(temp != null)
				{
					Vector3 Position=temp.MarchGotoPosition;
					World.Instance.GotoPixelPosition(Position.x,Position.y+100,false,false,false,false,0.3f);
					if(!Box.activeSelf)
					{
						Box.SetActive(true);
					}
					if(temp.myMarch!= null && temp.myMarch.state == 6)
					{
						GuideId = 41;
						Invoke("JudgeAccecpGuide",1.0f);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Hides Box and re-checks ACCEPT_QUEST once the guided march has reached state 6.
	/// </summary>
	private void JudgeAccecpGuide()
	{
		Box.SetActive(false);
		Game.FreshmanGuideMgr.judge(GuideTouchTypeEnum.ACCEPT_QUEST);
	}

	#endregion
	#region "judgeType"
	
	public static bool gettype()
	{
		return ifGuide;
	}
	
	/// <summary>
	/// Turning the guide on also cancels any open MessageBoxMgr child through CloseMessageBox.
	/// </summary>
	public void settype(bool type)
	{
		GameDebug.Log("设置引导 ======================= "+type,"MyDebug=");
		ifGuide=type;
		if(type)
		{
			CloseMessageBox();
		}
	}
	 
	/// <summary>
	/// Handler for Game.Instance.Guide. It does nothing during a dialog step. When thisline holds a
	/// row, it continues with that row's Guide and Next IDs. Otherwise, for guides 1, 3, 4, 7, 8
	/// and 21 while ifGuide is set, it ends the guide: it hides the overlays and the finger,
	/// records -1 through AddGuide and judges Nexttype.
	/// </summary>
	private void FreshmanGuide()
	{
		#region "Test"
		if(Instance==null){Instance=this;}
		if(!isShowMM)
		{
			if(thisline!=null && thisline.FieldList!=null)
			{
				judgeType((int)thisline.GetRowField(ExlField_GuideDetail.Guide),(int)thisline.GetRowField(ExlField_GuideDetail.Next));
			}
			else
			{
				if(ifGuide)
	            {
					if(GuideId==1 || GuideId==3 || GuideId==4 || GuideId==7 || GuideId==8 || GuideId==21)
					{
						GUIDebugger.AddDebugString("时间队列自动走完 结束了！: "+GuideId);
						Box.SetActive(false);
						settype(false);
						Box2.SetActive(false);
						CloseFinger();
						Game.FreshmanGuideMgr.AddGuide(GuideId,-1);
						Game.FreshmanGuideMgr.judge(Game.FreshmanGuideMgr.Nexttype);
					}
				}
			}
		}
		
		#endregion
	}
	
	/// <summary>
	/// Entry point for starting or continuing a guide. It records the target, clears competing UI
	/// and schedules Guide after the row's Delay. It then applies the row's BottomBtnID right away,
	/// even when Guide itself is delayed.
	/// </summary>
	public void judgeType(int guideid,int ID=0)//引导ID以及引导子类的ID
	{
		if(guideid==1 || guideid==3 || guideid==8)
		{
			Box3.SetActive(false);
		}
		else
		{
			if(!Box3.activeSelf)
			{
				Box3.SetActive(true);
			}
		}
		GameDebug.Log(guideid+":"+ ID,"MyDebug=");
		GuideForGotoSeeBattle = false;
		// Ignores a repeated request for the start of the guide already recorded. Example: with
		// ToGuideID 5 and detail 0, judgeType(5,0) returns here while judgeType(5,31) continues.
		// Guide 1 is exempt.
		if(ToGuideID==guideid && ToGuideIDDetail==ID && ID == 0 && guideid > 1)
		{
			return;
		}
		// Guide 37 only records GuideId and raises GuideForGotoSeeBattle. No step is shown.
		if(guideid==37)
		{
			GuideId=guideid;
			GuideForGotoSeeBattle = true;
			return;
		}
		// When guide 1 starts while quest 1004 is recommended, the recommendation is re-read. The
		// guide is abandoned if the PowerPlant is already built.
		if(CommondQuestID == 1004 && ID==0 && guideid==1)
		{
			CommondQuestID = Game.QuestMgr.GetRecommonedQuestId();
			if(Game.CityMgr.BuildLevel(BuildingType.PowerPlant) > 0)
			{
				GUIDebugger.AddDebugString("任务出错了！");
				return;
			}
		}
		if(AjustQuest.Instance != null)
		{
			AjustQuest.Instance.ShowQuest();
		}

		WorldUIMain.Instance.HideWeakGuide();
		if(TaskBtn.Instance!=null){TaskBtn.Instance.CloseTaskUI();}
		ifGuide=true;
		ToGuideID=guideid;
		ToGuideIDDetail=ID;
		// Detail 0 is a guide's first step. Only then are the world weak guides, the battle guide
		// and two popups cleared.
		if(ToGuideIDDetail==0)
		{
			WorldUIMain.Instance.SetGoHomWeakGuide(false);
			WorldUIMain.Instance.SetBattleGuideFalse();
			
			if(AirEffect.Instance != null)
			{
				AirEffect.Instance.PressDown2();
			}
			if(CVGetSuccessUI.Instance!=null && CVGetSuccessUI.Instance.gameObject!=null){Destroy(CVGetSuccessUI.Instance.gameObject);}
			if(AllianceJoinTipUI.Instance!=null && AllianceJoinTipUI.Instance.gameObject!=null){Destroy(AllianceJoinTipUI.Instance.gameObject);}
		}
		
		CloseMessageBox();
		
		BackPanel.Open();//加个Panel 让商城关闭 避免引导错误
		
		HideWeakGuideFinger();
		if(LoginRewardBtn.Instance!=null){LoginRewardBtn.Instance.SetWeakGuide(false);}
		PriateFinger.ClosePirateFinger();//关闭提示
		// Sets isShowMM from the target row before the step runs, so Guide events arriving during
		// a dialog step are ignored.
		JudgeShowMM();//判断是否显示人物
		// GuideId still holds the guide from the previous judgeType2 call here. For guide 23 at
		// detail 118, no step is shown; only the dialog flag and Box are set.
		if(GuideId==23 && ToGuideIDDetail==118)
		{

			isShowMM=true;
			Box.SetActive(true);
			return;
		}
		else
		{
			// Detail 0 reads Delay from the guide's first detail row; guide 1 skips the delay. A
			// delay of 0 runs Guide synchronously. Otherwise Invoke calls Guide later, and Guide
			// reads ToGuideID and ToGuideIDDetail at that time, so a newer judgeType request wins.
			if(ID==0)
			{
				if(guideid==1)
				{
					Guide();
				}
				else
				{
					float delay=(float)ExlDataMgr.GuideDetail.GetRowById(ExlField_GuideDetail.getFristGuideDetail(guideid)).GetRowField(ExlField_GuideDetail.Delay);
					
					if(delay==0)
					{
						Guide();
					}
					else
					{
						Invoke("Guide",delay);
					}
				}
			}
			else
			{
				float delay=(float)ExlDataMgr.GuideDetail.GetRowById(ID).GetRowField(ExlField_GuideDetail.Delay);
				if(delay==0)
				{
					Guide();
				}
				else
				{
					Invoke("Guide",delay);
				}
			}
		}
		
		// BottomBtnID 0 does nothing. Any positive value is sent through C2CShowBottomBtn, and a
		// value of 1 also reactivates the bottom bar first.
		int showbootton=0;
		if(ID==0)
		{
			showbootton=(int)ExlDataMgr.GuideDetail.GetRowById(ExlField_GuideDetail.getFristGuideDetail(guideid)).GetRowField(ExlField_GuideDetail.BottomBtnID);		
		}
		else
		{
			showbootton=(int)ExlDataMgr.GuideDetail.GetRowById(ID).GetRowField(ExlField_GuideDetail.BottomBtnID);			
		}
		if(showbootton>0)
		{
			if(showbootton==1)
			{
				StartShowBottom();
			}
			Game.C2CShowBottomBtn(showbootton);
		}
		
		
		
	}
    
	/// <summary>
	/// Finds the first MessageBoxMgr on this object or its children and dismisses it with
	/// OnClickCancel2.
	/// </summary>
	public void CloseMessageBox()
	{
		MessageBoxMgr _hasMMbox;
		_hasMMbox = gameObject.GetComponentInChildren<MessageBoxMgr>();
		if(_hasMMbox!=null){_hasMMbox.OnClickCancel2();}
	}
	#region "关闭皮卡丘"
	
	/// <summary>
	/// Defers by 0.1 seconds. SetBoxFalse2 acts only when guide 23 is running: it closes BackPanel,
	/// hides Box and the finger, clears the guide flag and judges FINISH_QUEST.
	/// </summary>
	public void SetBoxFalse()
	{
		Invoke("SetBoxFalse2",0.1f);
	}
	
	private void SetBoxFalse2()
	{
		if(GuideId==23)
		{
			BackPanel.Close();//加个Panel 让商城关闭 避免引导错误
			Box.SetActive(false);
			CloseFinger();
			settype(false);
			
			Game.FreshmanGuideMgr.judge(GuideTouchTypeEnum.FINISH_QUEST);
		}

	}
	
	#endregion
	
	#region "判断是否出现MM"
	
	/// <summary>
	/// Uses the guide's first detail row when ToGuideIDDetail is 0. DetailType 1 sets isShowMM and
	/// any other type clears it. A missing row leaves the flag unchanged.
	/// </summary>
	private void JudgeShowMM()
	{
		ExlRow	Guideline=null;
		if(ToGuideIDDetail==0)
		{
			Guideline=ExlDataMgr.GuideDetail.GetRowById(ExlField_GuideDetail.getFristGuideDetail(ToGuideID));
		}
		else
		{
			Guideline=ExlDataMgr.GuideDetail.GetRowById(ToGuideIDDetail);
		}
		
		if(Guideline!=null)
		{   
			int t=(int)Guideline.GetRowField(ExlField_GuideDetail.DetailType);
			if(t==1)
			{
				isShowMM=true;
			}
			else
			{
				isShowMM=false;
			}
		}
	}
	
	#endregion
	
	#region "主要引导"
	
	/// <summary>
	/// Takes no parameters so that Invoke can call it by name; the IDs come from the ToGuide
	/// fields.
	/// </summary>
	private void Guide()
	{
		judgeType2(ToGuideID,ToGuideIDDetail);
	}
	
	
	/// <summary>
	/// Shows one step. It reports progress, resets the world UI where the row requires it, picks
	/// the row, plays its start sound and dispatches on DetailType.
	/// </summary>
	private void judgeType2(int guideid,int ID=0)//引导ID以及引导子类的ID
	{
        if(guideid == 5 && ID == 31)
        {
            WorldUIMain.Instance.ShowQuestGameObject();
        }
        DesTipMgr.CloseTip();
		
		GUIDebugger.AddDebugString("正在引导\t\t"+guideid+"\t\t"+ID);
		
		GuideId=guideid;
		BackPanel.Close();//加个Panel 让商城关闭 避免引导错误
		
		// For steps that point at the alliance or quest button, this closes the teleport panel,
		// switches to the world UI view, closes panels (except for guide 45) and destroys the mini
		// map.
		if(ExlField_GuideDetail.GetBtnsByID(ID)=="4AllianceBtn" || ExlField_GuideDetail.GetBtnsByID(ID)=="1questBtn")//如果引导联盟按钮，直接回到世界
		{
			if(Worldteleport.Instance != null)
			{
				Destroy(Worldteleport.Instance.gameObject);
				Worldteleport.Instance=null;
			}
			
			if(!WorldUIMain.Instance.isWorldUIView)
			{
				WorldUIMain.Instance.OnView();
			}
			if(guideid != 45)
			{
				WorldUIMain.Instance.CloseAllUIPanel();
			}
			if(WorldLittleDiTuUI.Instance != null)
			{
				WorldLittleDiTuUI.Instance.Destroy();
			}
		}
		
		{
			// GuidetailID is still the previous step here. With both values at 0, nothing is
			// reported. With a new ID and no previous step, the guide's first detail is reported.
			// Otherwise the previous step is reported, raised to at least the first detail.
			// Example: a previous step of 30 with a first detail of 40 reports 40.
			if(ID==0 && GuidetailID==0)
			{}
			else if(ID!=0 && GuidetailID==0)
			{
				Game.FreshmanGuideMgr.GuideLogAndSendMessage(GuideId,ExlField_GuideDetail.getFristGuideDetail(GuideId));
			}
			else
			{
				int firstdetail=ExlField_GuideDetail.getFristGuideDetail(GuideId);
				if(firstdetail>GuidetailID)
				{
					GuidetailID=firstdetail;
				}
				Game.FreshmanGuideMgr.GuideLogAndSendMessage(GuideId,GuidetailID);
			}
			
		}
		// Looks at the row just before this ID. Unless that row's Param_1 is "QuestBG", the
		// weak-guide fingers are hidden.
		if(ExlDataMgr.GuideDetail.GetRowById(ID-1)!=null)
		{
			if(ExlDataMgr.GuideDetail.GetRowById(ID-1).GetRowField(ExlField_GuideDetail.Param_1).ToString()!="QuestBG")
			{
				HideWeakGuideFinger();
				if(LoginRewardBtn.Instance!=null){LoginRewardBtn.Instance.SetWeakGuide(false);}
			}
		}
		
		GuidetailID=ID;
		if(ToGuideID==24 ||ToGuideID==25)
		{
			if(ToGuideIDDetail==0 && AirEffect.Instance != null)
			{
				AirEffect.Instance.PressDown2();				
			}
		}
		// Guide 1's first step applies the same gray setup as the opening sequence in Start.
		if(guideid==1 && ID==0)
		{
			SetBackGray();
			SetUI(false);
			TrunGrayed=true;
		}
		
		if(guideid==28 &&ID ==0 )
		{
			World.Instance.SetCameraSizeForGuide();
		}

		
		// Guide 3's first step after the gray opening: the UI slides back in and the electric
		// sound plays. City grayscale switches off and UI grayscale switches on; SetBackColored
		// turns the UI grayscale off 2 seconds later.
		if(guideid==3 && ID==0 && TrunGrayed)
		{
			
			Invoke("SetBackColored",2);
			ShowUI();
			PlayElectSound();
			ScreenEffectCtrl.Instance.CityGrayscalecActive =false;
			ScreenEffectCtrl.Instance.UIGrayscalecActive=true;
		}
		
		// Every guide start whose Guide row has a TouchType other than 11 gets the same world UI
		// reset. EnterCity 1 additionally calls ChangeScene.
		if(ID==0 && (int)ExlDataMgr.Guide.GetRowById(guideid).GetRowField(ExlField_Guide.TouchType)!=11)
		{
			if(Worldteleport.Instance != null)
			{
				Destroy(Worldteleport.Instance.gameObject);
				Worldteleport.Instance=null;
			}
			
			if(!WorldUIMain.Instance.isWorldUIView)
			{
				WorldUIMain.Instance.OnView();
			}
			if(guideid != 45)
			{
				WorldUIMain.Instance.CloseAllUIPanel();
			}
			if(WorldLittleDiTuUI.Instance != null)
			{
				WorldLittleDiTuUI.Instance.Destroy();
			}
			if((int)ExlDataMgr.Guide.GetRowById(guideid).GetRowField(ExlField_Guide.EnterCity)==1)
			{
				ChangeScene();
			}
		}
		
		ExlRow line=null;
		
		if(ID==0)
		{
			line=ExlDataMgr.GuideDetail.GetRowById(ExlField_GuideDetail.getFristGuideDetail(GuideId));
		}
		else
		{
			line=ExlDataMgr.GuideDetail.GetRowById(ID);
		}
		if(line!=null) 
		{	
		
			// A StartSound of "0" means no sound. Dialog rows (type 1) never play it here.
			string startsound=line.GetRowField(ExlField_GuideDetail.StartSound).ToString();
			
			int type=(int)line.GetRowField(ExlField_GuideDetail.DetailType);
			if(startsound!="0" && type!=1)
			{
				AudioClip pcSound =GameAssetCache.LoadAudioClip(startsound,false,true,true,true) as AudioClip;
				if(pcSound!=null)
				{
					BackSoundMgr.Instance.SoundRes.PlayOneShot(pcSound);
				}
				
			}
			
			// The row must belong to guideid and, for a nonzero ID, carry that ID. Otherwise
			// nothing is shown.
			if((int)line.GetRowField(ExlField_GuideDetail.Guide)==guideid)
			{
				if((ID!=0 && (int)line.GetRowField(ExlField_GuideDetail.ID)==ID) || ID==0)
				{
					if((int)line.GetRowField(ExlField_GuideDetail.Next)==-1)
					{
						thisline=null;
					}
					else
					{
						thisline=line;
					}
					
					
					if(type==1)//显示人物
					{
						ShowGuideMM(line);
					}
					else if(type<=7 || type==10 || type==11)
					{
						// Guide 21 special case. If the current and next rows exist, the button is
						// SpeedUpBtn and AllianceState is false, the finger is skipped and
						// Game.C2CGuide is called directly.
						if(GuideId == 21 
							&& ExlDataMgr.GuideDetail.GetRowById(GuidetailID)!=null
							&& ExlDataMgr.GuideDetail.GetRowById(GuidetailID+1)!=null
							&& ExlDataMgr.GuideDetail.GetRowById(GuidetailID).GetRowField(ExlField_GuideDetail.Param_1).ToString()=="SpeedUpBtn"
							&& ExlField_GuideDetail.GetBtnsByID(GuidetailID)=="SpeedUpBtn"
							&& !Game.AlliancesMgr.AllianceState)
						{
							
							Game.C2CGuide();
							return;
						}
						else
						{
							ShowFinger(line);
						}
					}
					else if(type==8 ||type==9)//移动定位
					{
						ShowMove(line,type);
					}
					else if(type==12)//寻找海盗
					{
						FindPirate(line);
					}
					else if(type==15)//通缉海盗
					{
						WantedPirate(line);
					}
					else if(type==13)//特殊处理
					{
					
						// Type 13 counts as a dialog step, so Guide events are ignored while it
						// shows. Guide 3's first step and detail 244 show the prefab after 4
						// seconds; other rows show it at once.
						isShowMM=true;
					
						if(guideid==3 && ID==0 && TrunGrayed)
						{
							WorldUIMain.Instance.CloseAllUIPanel();
							
							PrepareToShowSpecialDeal(line,4);
						}
						else if(ID==244)
						{
							PlayAirGoToMyCityEffect();
							PrepareToShowSpecialDeal(line,4);
						}
						else
						{
							SpecialDeal(line);
						}
					}
					else if(type==14)//定位自己的城池
					{
						GoToMyPosition(line);
					}
					else if (type == 16) {
						SendGoToCVP(line);
					}
					else if(type == 17) {
						FindRes(line);
					}
					else if(type == 18) {
						OccupyRes(line);
					}
					else if(type == 20)//开启建筑
					{
						
						// Type 20 resets the world UI like the branches above but closes panels
						// unconditionally, then opens the building panel.
						if(Worldteleport.Instance != null)
						{
							Destroy(Worldteleport.Instance.gameObject);
							Worldteleport.Instance=null;
						}
						
						if(!WorldUIMain.Instance.isWorldUIView)
						{
							WorldUIMain.Instance.OnView();
						}
						{
							WorldUIMain.Instance.CloseAllUIPanel();
						}

						if(WorldLittleDiTuUI.Instance != null)
						{
							WorldLittleDiTuUI.Instance.Destroy();
						}
						OpenBuilding(line);
					}
				}
			}
		}

	}

	#endregion
	#region "GuideBaseOP"
	
	/// <summary>
	/// Shows or hides the top-right, top city and bottom bars. It does nothing when WorldUIMain is
	/// absent.
	/// </summary>
	void SetUI(bool temp)
	{
		if(WorldUIMain.Instance != null)
		{
			
			WorldUIMain.Instance.TopRight.SetActive(temp);
			WorldUIMain.Instance.TopCityUI.SetActive(temp);
			WorldUIMain.Instance.BottomUI.gameObject.SetActive(temp);
		}
	}
	
	void PlayElectSound()
	{
		AudioClip pcSound =GameAssetCache.LoadAudioClip("Musics/gnmusic/GongNeng/JiDiYouDian",false,true,true,true) as AudioClip;
		if(pcSound!=null)
		{
			BackSoundMgr.Instance.SoundRes.PlayOneShot(pcSound);
		}
	}
	
	/// <summary>
	/// Slides the bars in after a 1-second delay: bottom from y -200, top from y 300 and right from
	/// x 100, each ending at zero. The bars are activated right after the tweens start.
	/// </summary>
	void ShowUI()
	{
		if(WorldUIMain.Instance != null)
		{
			TweenPosition TeeBottom=WorldUIMain.Instance.ToMoveBottom.GetComponent<TweenPosition>();
			TweenPosition TeeTop=WorldUIMain.Instance.ToMoveTop.GetComponent<TweenPosition>();
			TweenPosition TeeRight=WorldUIMain.Instance.ToMoveRight.GetComponent<TweenPosition>();

			TeeBottom.from=new Vector3(0, -200, 0);
			TeeTop.from=new Vector3(0,300,0);
			TeeRight.from=new Vector3(100, 0, 0);

			TeeBottom.to=new Vector3(0, 0,  0);
			TeeTop.to=new Vector3(0,0,0);
			TeeRight.to=new Vector3(0, 0, 0);

			TeeBottom.delay=1;
			TeeTop.delay=1;
			TeeRight.delay=1;
			
			TeeBottom.ResetToBeginning();
			TeeTop.ResetToBeginning();
			TeeRight.ResetToBeginning();
			
			TeeBottom.PlayForward();
			TeeTop.PlayForward();
			TeeRight.PlayForward();

			SetUI(true);

		}
		
		if(CityMainBackgroupMgr._Instance != null)
		{
			CityMainBackgroupMgr._Instance.GuideLaterMove();
		}

		
	}
	
	void SetBackGray()
	{

		ScreenEffectCtrl.Instance.CityGrayscalecActive =true;

	}
	
	/// <summary>
	/// Runs 2 seconds after guide 3 starts. It sends C2SAddNewGuide(-1,10) and turns the UI
	/// grayscale off.
	/// </summary>
	void SetBackColored()
	{
		GameSendMsg.C2SAddNewGuide(-1,10);
		ScreenEffectCtrl.Instance.UIGrayscalecActive=false;
	}


	/// <summary>
	/// MMline is shared with PrepareToShowShowGuideMM, so whichever caller ran last decides what
	/// the delayed call shows. A wait of 0 or less shows immediately.
	/// </summary>
	void PrepareToShowSpecialDeal(ExlRow line,float wait)
	{

		Box.SetActive(true);
		MMline=line;
		if(wait > 0)
		{
			Invoke("TOShowSpecialDeal",wait);
		}
		else
		{
			SpecialDeal(line);
		}
	}
	
	/// <summary>
	/// Delays the dialog by 2.8 seconds when the gray opening ran.
	/// </summary>
	void PrepareToShowShowGuideMM(ExlRow line)
	{
		Box.SetActive(true);
		MMline=line;
		if(TrunGrayed)
		{
			Invoke("TOShowGuideMM",2.8f);
		}
		else
		{
			ShowGuideMM(line);
		}
	}
	
	private void TOShowGuideMM()
	{
		if(MMline!=null)
		{
			ShowGuideMM(MMline);
		}
	}
	
	private void TOShowSpecialDeal()
	{
		if(MMline!=null)
		{
			SpecialDeal(MMline);
		}
	}
	#endregion
	#region "ShowGuideMM"
	
	/// <summary>
	/// The character dialog is created once under CenterCityUI and reactivated on later calls. Show
	/// runs before InitGuide fills it with the row.
	/// </summary>
	private void ShowGuideMM(ExlRow line)//显示坦克王
	{
		isShowMM=true;
		
		Box.SetActive(true);
		
		HideWeakGuideFinger();
		if(Finger!=null){Finger.SetActive(false);}
		if(GuideMM==null)
		{
			GuideMM=NGUITools.AddChild(WorldUIMain.Instance.CenterCityUI,MMChild);
		}
		else
		{
			GuideMM.SetActive(true);
		}
		
		CloseMessageBox();
		
		FreshmanGuide GuideMMState=GuideMM.GetComponent<FreshmanGuide>();
		GuideMMState.Show();
		GuideMMState.InitGuide(line);
		
		GuideMMState.gameObject.SetActive(true);
	}
	#endregion
	#region "ShowFinger"
	/// <summary>
	/// Hides the dialog without destroying it. The finger is created once as a child of this
	/// object, and InitGuideFinger positions it from the row.
	/// </summary>
	private void ShowFinger(ExlRow line)//显示手指
	{
		Box.SetActive(true);
		if(GuideMM!=null)
		{
			FreshmanGuide GuideMMState=GuideMM.GetComponent<FreshmanGuide>();
			GuideMMState.Hide(false);
		}
		
		
		if(Finger==null)
		{
			Finger=NGUITools.AddChild(gameObject,FingerPrefab);
		}
		else
		{
			Finger.SetActive(true);
		}
		
		CloseMessageBox();
		GuideFinger FingerState=Finger.GetComponent<GuideFinger>();
		GameDebug.Log("显示手指"+(int)line.GetRowField(ExlField_GuideDetail.ID),"MyDebug=");
		FingerState.InitGuideFinger(line); 
	}
	#endregion
	#region "Move"
	
	/// <summary>
	/// Detail 12 waits 1 second before moving, keeping its row in moveLine. GuidetailID already
	/// equals the current ID here.
	/// </summary>
	private void ShowMove(ExlRow line,int type)
	{
		
		Box.SetActive(true);
		if(Finger!=null){Finger.SetActive(false);}
		if(GuideMM!=null)
		{
			FreshmanGuide GuideMMState=GuideMM.GetComponent<FreshmanGuide>();
			GuideMMState.Hide(false);
		}
		
		if(GuidetailID==12)
		{
			moveLine=line;
			Invoke("DelayToMove",1f);
		}
		else
		{
			Scale(line);
			Move(line);
		}
	}
	
	private void DelayToMove()
	{
		if(moveLine!=null)
		{
			Scale(moveLine);
			Move(moveLine);
		}
	}
	
	/// <summary>
	/// Param_1 has the form "scale!position", each part being "a,b", and Param_2 is the duration in
	/// seconds. Example: "1.2,0.8!100,-50" passes 1.2 and 0.8 to the camera scale. Move then tweens
	/// the city to (100,-50,100).
	/// </summary>
	private void Scale(ExlRow line)
	{
		
		
		float duration=float.Parse(line.GetRowField(ExlField_GuideDetail.Param_2).ToString());
		string poss=line.GetRowField(ExlField_GuideDetail.Param_1).ToString();
		string[] posList=poss.Split('!');
		
		PlayCityTween(0,posList[0],duration);
		
		send=true;
	}
	
	/// <summary>
	/// Only tweens when Param_1 has a second part after '!'. It records the row in Moveline, which
	/// Callback checks.
	/// </summary>
	private void Move(ExlRow line)
	{
		
		Moveline=line;
		
		float duration=float.Parse(line.GetRowField(ExlField_GuideDetail.Param_2).ToString());
		string poss=line.GetRowField(ExlField_GuideDetail.Param_1).ToString();
		string[] posList=poss.Split('!');

		
		if(posList.Length>=2)
		{
			PlayCityTween(1,posList[1],duration);
			send=true;
		}
	}
	
	private void TweenCameraScaleViewCallback()
	{
		Callback();	
	}
	
	/// <summary>
	/// State 0 scales the camera view and state 1 tweens the city background position with z fixed
	/// at 100. The TweenPosition is cached in CityTP, and added if missing. tweenEvtList is rebuilt
	/// on each call, and its single delegate is removed again in Callback.
	/// </summary>
	private void PlayCityTween(int state, string poss, float duration)
	{
		tweenEvtList = new List<EventDelegate> ();
		tweenEvtList.Add(new EventDelegate(new EventDelegate.Callback(Callback)));
		
		
		string[] positionValue=poss.Split(',');
		if(state==0)
		{
			CityMainManager.Instance.ScaleCameraView.TweenCameraViewScale(duration, float.Parse(positionValue[0]), float.Parse(positionValue[1]),TweenCameraScaleViewCallback);
		}
		if(state==1)
		{
			if(CityTP==null)
			{
				CityTP=CityMainBackgroupMgr.Instance.gameObject.GetComponent<TweenPosition>();
			}
			if(CityTP==null)
			{
				CityTP=CityMainBackgroupMgr.Instance.gameObject.AddComponent<TweenPosition>();
			}
			
			CityTP.from = CityMainBackgroupMgr.Instance.gameObject.transform.localPosition;
			CityTP.to = new Vector3(float.Parse(positionValue[0]),float.Parse(positionValue[1]),100.0f);
			CityTP.duration=duration;
			CityTP.SetOnFinished(tweenEvtList[0]);
			
			CityTP.ResetToBeginning();
			CityTP.PlayForward();
		}
		
	}
	
	
	public void CloseFinger()
	{
		if(Finger!=null){Finger.SetActive(false);}	
	}
	#endregion
	
	#region "ChangeScene"
	
	private void ChangeScene()//切换场景
	{
		
		
		if(WorldUIMain.Instance.isInWorld)
		{
			
			WorldUIMain.Instance.OnSceneChange(null,true);
		}
	}

	
	/// <summary>
	/// Box stays on only while the dialog is visible. The first finished tween with send still
	/// raised either calls Game.C2CGuide (when a row is pending) or judges Nexttype.
	/// </summary>
	private void Callback()
	{
		if(CityTP!=null)
		{
			CityTP.RemoveOnFinished(tweenEvtList[0]);
		}
		
		if (GuideMM != null && GuideMM.activeSelf ) {
			Box.SetActive (true);
		}else 
			Box.SetActive (false);

		
		if(send)
		{
			send=false;
			if(thisline!=null || Moveline!=null)
			{
				Game.C2CGuide();
			}
			else
			{
				Game.FreshmanGuideMgr.judge(Game.FreshmanGuideMgr.Nexttype);
			}
		}
	}
	#endregion
	#region "FreshmanGuide4Pirate"
	
	/// <summary>
	/// Param_1 is the pirate level and Param_2 the pirate ID. A missing unit, or one with
	/// non-positive coordinates, ends the guide. The unit is kept in the unit field for
	/// DetailPirate2.
	/// </summary>
	private void FindPirate(ExlRow line)//寻找海盗
	{
		Box.SetActive(true);
		if(Finger!=null){Finger.SetActive(false);}
		
		if(GuideMM!=null)
		{
			FreshmanGuide GuideMMState=GuideMM.GetComponent<FreshmanGuide>();
			GuideMMState.Hide(false);
		}
		int level=int.Parse(line.GetRowField(ExlField_GuideDetail.Param_1).ToString());
		int pirateID=int.Parse(line.GetRowField(ExlField_GuideDetail.Param_2).ToString());
		
		unit=Game.PirateMgr.GetPirateUnit(level,pirateID,true);
		
		if(unit==null || unit.x<=0 || unit.y<=0)
		{
			Game.FreshmanGuideMgr.EndGuide((int)line.GetRowField(ExlField_GuideDetail.Guide));
			return;
		}
		
		WorldUnit target=World.TransformUnitToViewUnit(unit.x,unit.y);
		
		//只在引导需求下执行
		if(WorldUIMain.Instance.isInWorld)
        {
			World.Instance.GotoPositionByUnit(unit.x, unit.y, true, true, 0.3f);
		}
	}
	
	/// <summary>
	/// Stores Param_1 in the static FindResType and then asks the server through FindResForGuide.
	/// </summary>
	private void FindRes(ExlRow line) {
		FindResType = int.Parse(line.GetRowField(ExlField_GuideDetail.Param_1).ToString());
		Box.SetActive(true);
		GameDebug.Log("开始找资源", "MyDebug=");
		GameSendMsg.FindResForGuide();
	}
	
	/// <summary>
	/// Places the pirate finger at the fixed point (125,88,0) and enables the world resource info
	/// button.
	/// </summary>
	private void OccupyRes(ExlRow line) {
		PriateFinger.OpenPirateFinger(false);
		PriateFinger.SetPosition(new Vector3(125,88,0));
		World.Instance.SetWorldRseInfoObjBtn(true);
	}
	
	/// <summary>
	/// Handler for Game.Instance.GetARes. On success it applies the land change and centers on the
	/// tile. If the tile object is loaded, it shows the finger and a tip from thisline. A failed
	/// reply, or a tile that is not loaded, ends the guide.
	/// </summary>
	private void GetARes(S2CRoleCreateRss info) 
	{
		GameDebug.Log("收到资源 是否成功：" + info.isSuccess, "MyDebug=");
		if (info.isSuccess) {
			Game.S2CLandResChange(info.rss);
			WorldUnit unit = World.TransformLandToUnit(info.rss.point.x,info.rss.point.y);
			World.Instance.GotoPositionByUnit(unit.x,unit.y,false,true,0.3f);
			WorldLandData land = World.Instance.GetWorldLandData(unit.x,unit.y,false);
			if (land != null && land.worldLandObj != null) {
				Box.SetActive(false);
				PriateFinger.OpenPirateFinger(false);
				Box.SetActive(false);
				
				string dataKey=(thisline.GetRowField(ExlField_GuideDetail.Text).ToString());
				string s = ExlDataMgr.GetTranslation(dataKey);
				// A translation of "0" or an empty string closes any tip instead of opening one.
				if(s != "0" && s != string.Empty)
				{
					float _y=(float)thisline.GetRowField(ExlField_GuideDetail.TextPositionY);
					GuideTips.OpenGuideTips(Vector3.zero,_y);
					GuideTips.Instance.InitGuideTips(thisline.GetRowField(ExlField_GuideDetail.BodyRes).ToString(),thisline.GetRowField(ExlField_GuideDetail.Title).ToString(),ExlDataMgr.GetTranslation(thisline.GetRowField(ExlField_GuideDetail.Text).ToString()),false);
				}
				else
				{
					GuideTips.CloseGuideTips();
				}
			}else {
				GameDebug.Log("没有地块结束引导", "MyDebug=");
				Game.FreshmanGuideMgr.EndGuide(GuideId);
				Box.SetActive(false);
			}
		}else {
			Game.FreshmanGuideMgr.EndGuide(GuideId);
			Box.SetActive(false);
		}
	}
	
	/// <summary>
	/// The same flow as GetARes but starting from a unit. A null unit ends the guide.
	/// </summary>
	public void FindResOver(WorldUnit unit) 
	{
		if (unit == null) {
			Game.FreshmanGuideMgr.EndGuide(GuideId);
			Box.SetActive(false);
		}else {
			World.Instance.GotoPositionByUnit(unit.x,unit.y,false,true,0.3f);
			WorldLandData land = World.Instance.GetWorldLandData(unit.x,unit.y,false);
			if (land != null && land.worldLandObj != null) {
				Box.SetActive(false);
				PriateFinger.OpenPirateFinger(false);
				Box.SetActive(false);
				
				string dataKey=(thisline.GetRowField(ExlField_GuideDetail.Text).ToString());
				string s = ExlDataMgr.GetTranslation(dataKey);
				if(s != "0" && s != string.Empty)
				{
					float _y=(float)thisline.GetRowField(ExlField_GuideDetail.TextPositionY);
					GuideTips.OpenGuideTips(Vector3.zero,_y);
					GuideTips.Instance.InitGuideTips(thisline.GetRowField(ExlField_GuideDetail.BodyRes).ToString(),thisline.GetRowField(ExlField_GuideDetail.Title).ToString(),ExlDataMgr.GetTranslation(thisline.GetRowField(ExlField_GuideDetail.Text).ToString()),false);
				}
				else
				{
					GuideTips.CloseGuideTips();
				}

			}else {
				GameDebug.Log("没有地块结束引导", "MyDebug=");
				Game.FreshmanGuideMgr.EndGuide(GuideId);
				Box.SetActive(false);
			}
		}
	}
	#endregion
	
	#region "通缉海盗"
	/// <summary>
	/// Raised by WantedPirate (type 15) and consumed by a single FindWantedPirate call.
	/// </summary>
	private bool ifFindWantedPirate;
	private void WantedPirate(ExlRow line)
	{
		Box.SetActive(true);
		if(Finger!=null){Finger.SetActive(false);}
		
		if(GuideMM!=null)
		{
			FreshmanGuide GuideMMState=GuideMM.GetComponent<FreshmanGuide>();
			GuideMMState.Hide(false);
		}
		
		ifFindWantedPirate=true;
	}
	
	/// <summary>
	/// Acts only once per armed step, using PirateUnit, and clears the flag even when it was not
	/// armed.
	/// </summary>
	public void FindWantedPirate()
	{
		if(ifFindWantedPirate)
		{
			GoToWantedPirate(PirateUnit);
			EndWantPirateGuide();
		}
		ifFindWantedPirate=false;
	}
	
	/// <summary>
	/// Shows the finger only if the tile is loaded, the player is in the world and the current
	/// detail is type 15 (or has no row).
	/// </summary>
	private void GoToWantedPirate(WorldUnit unit)
	{
		Box.SetActive(false);
		WorldLandData land = World.Instance.GetWorldLandData(unit.x,unit.y,false);
		if(land != null && land.worldLandObj != null && WorldUIMain.Instance.isInWorld)
		{
			GameDebug.Log("ToGuideIDDetail"+ToGuideIDDetail,"MyDebug=");
			ExlRow LineDetail=ExlDataMgr.GuideDetail.GetRowById(ToGuideIDDetail);
			if(LineDetail!=null && (int)LineDetail.GetRowField(ExlField_GuideDetail.DetailType)!=15)
			{
				return;
			}
			PriateFinger.OpenPirateFinger(false);
		}
	}
	
	/// <summary>
	/// Finishes the guide only when the current detail is its last step (Next -1): it records -1,
	/// clears the guide flag and judges Nexttype.
	/// </summary>
	private void EndWantPirateGuide()
	{
		ExlRow ExlDataLine=ExlDataMgr.GuideDetail.GetRowById(Instance.GuidetailID);
		
		if(ExlDataLine!=null && (int)ExlDataLine.GetRowField(ExlField_GuideDetail.Next) == -1)
		{
			Game.FreshmanGuideMgr.AddGuide((int)ExlDataLine.GetRowField(ExlField_GuideDetail.Guide),-1);
			settype(false);
			Game.FreshmanGuideMgr.judge(Game.FreshmanGuideMgr.Nexttype);
		}
	}
	
	/// <summary>
	/// Waits 0.5 seconds before DetailPirate2 inspects the tile at the unit found by FindPirate.
	/// </summary>
	public void DetailPirate()
	{
		
		Invoke("DetailPirate2",0.5f);
	}
	
	/// <summary>
	/// Shows the finger and hides Box only for a type 12 detail on a loaded tile while in the
	/// world. When the tile is not loaded or the player is outside the world, it just hides Box.
	/// </summary>
	public void DetailPirate2()
	{
		
		WorldLandData land = World.Instance.GetWorldLandData(unit.x,unit.y,false);
		if(land != null && land.worldLandObj != null && WorldUIMain.Instance.isInWorld)
		{
			ExlRow LineDetail=ExlDataMgr.GuideDetail.GetRowById(ToGuideIDDetail);
			if(LineDetail!=null)
			{
				if((int)LineDetail.GetRowField(ExlField_GuideDetail.DetailType)!=12)
				{
					return;
				}
				PriateFinger.OpenPirateFinger(false);
				Box.SetActive(false);
			}
		}
		else
		{
			Box.SetActive(false);
		}
	}
	#endregion
	
	#region "SpecialDeal"
	/// <summary>
	/// Destroys any aircraft effect left by PlayAirGoToMyCityEffect, then adds a new instance of
	/// the prefab at Param_1 under CenterCityUI. GuideShipTips gets the row. GuideShowAC gets
	/// Param_2, and GuideTypeEffect is initialized only when GuideShowAC exists.
	/// </summary>
	private void SpecialDeal(ExlRow line)//特殊处理 
	{

		if(AssistAir!=null)
		{
			Destroy(AssistAir);
		}
		Box.SetActive(true);
		HideWeakGuideFinger();
		if(LoginRewardBtn.Instance!=null){LoginRewardBtn.Instance.SetWeakGuide(false);}
		if(Finger!=null){Finger.SetActive(false);}
		if(GuideMM!=null)
		{
			FreshmanGuide GuideMMState=GuideMM.GetComponent<FreshmanGuide>();
			GuideMMState.Hide(false);
		}
		string prefabPath=line.GetRowField(ExlField_GuideDetail.Param_1).ToString();
		GameObject prefab= GameAssetCache.LoadPrefab(prefabPath,false,true,true) as GameObject;
		GameObject child=NGUITools.AddChild(WorldUIMain.Instance.CenterCityUI, prefab);
		CloseMessageBox();
		GuideShipTips ShipTipsState=child.GetComponent<GuideShipTips>();
		if(ShipTipsState!=null){ShipTipsState.InitGuideShipTips(line);}
		
		GuideShowAC GuidePlaneState=child.GetComponentInChildren<GuideShowAC>();
		if(GuidePlaneState!=null)
		{
			GuidePlaneState.Init(line.GetRowField(ExlField_GuideDetail.Param_2).ToString());
			GuideTypeEffect GuideTypeEffectState=child.GetComponentInChildren<GuideTypeEffect>();
			if(GuideTypeEffectState!=null)
			{
				GuideTypeEffectState.InitGuideTypeEffect(line);
			}
		}
	}
	
	/// <summary>
	/// Does nothing outside world view. A non-positive city point sets HavenoPoint, which lets
	/// ReGoToMyPosition retry later.
	/// </summary>
	private void GoToMyPosition(ExlRow line)//定位自己的城池
	{
		if(WorldUIMain.Instance.isInWorld)
		{
			WorldUnit t;
			if(Game.Instance.ClientRoleInfo.point.x<=0 ||  Game.Instance.ClientRoleInfo.point.y<=0)
			{
				HavenoPoint=true;
				return;
			}
			t=World.TransformLandToPixel(Game.Instance.ClientRoleInfo.point.x, Game.Instance.ClientRoleInfo.point.y);
			World.Instance.GotoPixelPosition(t.x, t.y, true, false, false, false, 0.3f);
			GoToMyPosition2(); 
		}
	}
    
	#region "通知服务器，执行跳到自己的城堡"
	/// <summary>
	/// Raised after the GoToCVP message is sent; GetGotoMyCity reads it and SetGotoMyCityFalse
	/// resets it.
	/// </summary>
	private bool GoToMyCity;
	
	/// <summary>
	/// Type 16 marks the guide finished (-1) at once. SendGoToCVPMsg runs 1.5 seconds later.
	/// </summary>
	private void SendGoToCVP(ExlRow line) {
		CloseFinger();
		Box2.SetActive(false);
		Box.SetActive(true);
		settype(false);
		GuideTips.CloseGuideTips();
		Game.FreshmanGuideMgr.AddGuide(GuideId,-1);
		Invoke ("SendGoToCVPMsg",1.5f);
	}
	
	private void SendGoToCVPMsg() {
		Box.SetActive(    false);
		GameSendMsg.GoToCVP();
		GoToMyCity = true;
		Game.FreshmanGuideMgr.judge(Game.FreshmanGuideMgr.Nexttype);
		Game.FreshmanGuideMgr.pushOutLevelup();
	}
	
	public bool GetGotoMyCity () {
		return GoToMyCity;
	}
	
	public void SetGotoMyCityFalse () {
		GoToMyCity = false;
	}
	#endregion
	
	#region "发起攻打海盗"
	private int PirateXIndex;
	private int PirateYIndex;
	/// <summary>
	/// Stores the target that SendArmy attacks.
	/// </summary>
	public void PrePareToSendArmy(int x,int y) {
		PirateXIndex = x;
		PirateYIndex = y;
	}

	/// <summary>
	/// The army index defaults to 7. Param_1 of the first DetailType 12 row replaces it, which is
	/// the same field FindPirate parses as the level. A value that fails to parse keeps 7, and the
	/// loop stops at that first row either way.
	/// </summary>
	public void SendArmy () {
		//发送海盗行军请求
		int userArmIndex = 7;
		ExlRow tempRow = null;
		for (int i = 0;i < ExlDataMgr.GuideDetail.GetRowCount(); i++) {
			tempRow = ExlDataMgr.GuideDetail.GetRowByIndex(i);
			if (tempRow != null && (int)tempRow.GetRowField(ExlField_GuideDetail.DetailType) == 12) {
				try {
					userArmIndex = int.Parse((tempRow.GetRowField(ExlField_GuideDetail.Param_1).ToString()));
				}catch {
					
				}
				break;
			}
		}
		GameSendMsg.C2SMarch(WorldMarchEnum.PVEAttack ,PirateXIndex,PirateYIndex,-1,-1,1,userArmIndex,null);
	}

	private bool HavenoPoint=false;
	
	/// <summary>
	/// Acts only after GoToMyPosition failed for a missing point. If the point is still not
	/// positive, the flag stays raised.
	/// </summary>
	public void ReGoToMyPosition()//定位自己的城池
	{
		if(!HavenoPoint)
		{
			return;
		}
		
		HavenoPoint=false;
		WorldUnit t;
		t=World.TransformLandToPixel(Game.Instance.ClientRoleInfo.point.x, Game.Instance.ClientRoleInfo.point.y);
		if(Game.Instance.ClientRoleInfo.point.x<=0 ||  Game.Instance.ClientRoleInfo.point.y<=0)
		{
			HavenoPoint=true;
			return;
		}
		World.Instance.GotoPixelPosition(t.x, t.y, true, false, false, false, 0.3f);
		GoToMyPosition2(); 
	}
	
	/// <summary>
	/// Opens the pirate finger and shows the tip from thisline, which must be non-null here.
	/// </summary>
	public void GoToMyPosition2()
	{
		WorldUnit GameCenterPosition;
		GameCenterPosition=World.TransformLandToUnit(Game.Instance.ClientRoleInfo.point.x, Game.Instance.ClientRoleInfo.point.y);
		
		PriateFinger.OpenPirateFinger(true);
		Box.SetActive(false);
		
		string dataKey=(thisline.GetRowField(ExlField_GuideDetail.Text).ToString());
		string s = ExlDataMgr.GetTranslation(dataKey);
		if(s != "0" && s != string.Empty)
		{
			float _y=(float)thisline.GetRowField(ExlField_GuideDetail.TextPositionY);
			GuideTips.OpenGuideTips(Vector3.zero,_y);
			GuideTips.Instance.InitGuideTips(thisline.GetRowField(ExlField_GuideDetail.BodyRes).ToString(),thisline.GetRowField(ExlField_GuideDetail.Title).ToString(),ExlDataMgr.GetTranslation(thisline.GetRowField(ExlField_GuideDetail.Text).ToString()),false);
		}
		else
		{
			GuideTips.CloseGuideTips();
		}
	}
	
	/// <summary>
	/// Param_2 is a building type. For each matching building, types 2, 32, 6 and 9 open their own
	/// panel, initialized with that building. If a panel fails to open, the method returns.
	/// </summary>
	private void OpenBuilding(ExlRow line)
	{
		Box.SetActive(true);
		if(Finger!=null){Finger.SetActive(false);}
		
		if(GuideMM!=null)
		{
			FreshmanGuide GuideMMState=GuideMM.GetComponent<FreshmanGuide>();
			GuideMMState.Hide(false);
		}
		
		foreach (S2CBuildingInfo b in Game.CityMgr.MainCityInfo.building_info) 
		{
			if(b.type == int.Parse(line.GetRowField(ExlField_GuideDetail.Param_2).ToString()))
			{
				
				if(b.type == 2)
				{
					ComponentBase c=WorldUIMain.Instance.OpenCommonUIPanelBase("Prefabs/Dock/DockUI");
					if(c==null)
					{
						return;
					}
					DockUI tempt=(DockUI)c;
					tempt.Init(b);
				}
				
				if(b.type== 32)
				{
					ComponentBase temp=WorldUIMain.Instance.OpenCommonUIPanelBase("Prefabs/Shipyard/CCShipyardUI");
                    if (temp == null)
                    {
                        return;
                    }
					ShipFactoryUI ShipFactoryUIState=(ShipFactoryUI)temp;
                    ShipFactoryUIState.Init(b);
				}
				
				if(b.type== 6)
				{
					ComponentBase temp=WorldUIMain.Instance.OpenCommonUIPanelBase("Prefabs/LabImproved/LabImprovedUI");
                    if (temp == null)
                    {
                        return;
                    }
					StrengthenAcademyUI AcademyImprovedUIState=(StrengthenAcademyUI)temp;
					AcademyImprovedUIState.Init(b);
				}
				
				if(b.type== 9)
				{
					ComponentBase temp=WorldUIMain.Instance.OpenCommonUIPanelBase("Prefabs/Factory/FactoryUI");
                    if (temp == null)
                    {
                        return;
                    }
					AirPlaneUI AirPlaneUIState=(AirPlaneUI)temp;
					AirPlaneUIState.Init(b);
				}
			}
		}
	}
	
	/// <summary>
	/// Adds the battle animation under World at (400,500,0) with 3-second alpha and position
	/// tweens. The attack and bullets are hidden and the group is rotated 225 degrees. It is kept
	/// in AssistAir so that SpecialDeal can destroy it.
	/// </summary>
	void PlayAirGoToMyCityEffect()
	{
		GameObject prefab=GameAssetCache.LoadPrefab("Prefabs/World/BattleAnimation",false,true,true) as GameObject;
		GameObject parent=World.Instance.gameObject;
		if(prefab!=null)
		{
			AssistAir = (GameObject)NGUITools.AddChild(parent, prefab);
			AssistAir.transform.localPosition=new Vector3(400,500,0);
			if(AssistAir!=null)
			{
				BattleAnimation b=AssistAir.GetComponent<BattleAnimation>();
				if(b!=null)
				{
					b.Air.GetComponent<TweenAlpha>().duration=3f;
					b.Air.GetComponent<TweenPosition>().duration=3f;
					b.AirAttack.SetActive(false);
					b.Bullet.SetActive(false);
					b.AirAndBullets.transform.localEulerAngles=new Vector3(0,0,225);
					b.InitForGuide();
				}
			}
		}
		
		AudioClip pcSound =GameAssetCache.LoadAudioClip("Musics/zdmusic/Mu_zd_Hongzhaji",false,true,true,true) as AudioClip;
		if(pcSound!=null)
		{
			BackSoundMgr.Instance.SoundRes.PlayOneShot(pcSound);
		}
	}
	#endregion
	#endregion
	#endregion
	
	#region "HideFinger"
	/// <summary>
	/// Hides the quest finger of AjustQuest when that panel exists.
	/// </summary>
	private void HideWeakGuideFinger()
	{
		if(AjustQuest.Instance != null)
		{
			AjustQuest.Instance.HideThisFinger(0f);
			AjustQuest.Instance.CloseQuestFinger();
		}
	}
	
	/// <summary>
	/// Closes all panels and adds a new WeakGuideFreshman instance on each call.
	/// </summary>
	public void ShowWeakGuideFreshman(string des)
	{
		WorldUIMain.Instance.CloseAllUIPanel();
		GameObject prefab=(GameObject)GameAssetCache.LoadPrefab("Prefabs/FreshmanGuide/WeakGuideFreshman",false,true,true);
		GameObject child=NGUITools.AddChild(WorldUIMain.Instance.CenterCityUI, prefab);
		WeakGuideFreshman tempt=child.GetComponent<WeakGuideFreshman>();
		if(tempt!=null){tempt.InitWeakGuideFreshman(des);}
	}
	
	#endregion
	
	/// <summary>
	/// Returns true when a guide is flagged or when the dialog, the finger, Box or Box2 is active;
	/// every other path returns false.
	/// </summary>
	public bool ISGuideforExit()
	{
		if(gettype())
		{
			
			return true;
		}
		
		if(GuideMM!=null && GuideMM.activeSelf)
		{
			return true;
		}
		if(Finger!=null && Finger.activeSelf)
		{
			return true;
		}
		
		if(Box.activeSelf)
		{
			
			return true;
		}
		if(Box2.activeSelf)
		{
			
			return true;
		}
		
		
		if(AccountUIPanel.ISFaceBookLinkFaild)
		{
			
			return false;
		}
		
		return false;
	}
///通缉海盗相关
#region PirateMarchInfo
	private int PiratemarchId;
	/// <summary>
	/// The guide and detail from the latest judgeType call. Guide, JudgeShowMM and the pirate
	/// checks read them.
	/// </summary>
	private int ToGuideID;
	private int ToGuideIDDetail;

	private ExlRow MMline;
	/// <summary>
	/// moveLine holds the row for the delayed move of detail 12. Moveline is the last row passed to
	/// Move, which Callback checks.
	/// </summary>
	private ExlRow moveLine;
	private ExlRow Moveline;
	/// <summary>
	/// The pirate location found by FindPirate and read by DetailPirate2.
	/// </summary>
	private WorldUnit unit;
	private TweenPosition CityTP;
	private TweenScale CityTS;
	private List<EventDelegate> tweenEvtList;
	[HideInInspector]
	public WorldUnit PirateUnit = new WorldUnit();

	/// <summary>
	/// Static, so that code outside this instance can read the resource type requested by FindRes.
	/// </summary>
	public static int FindResType;
	public static bool StartFindRes;
	private GameObject AssistAir;
    #endregion
}
