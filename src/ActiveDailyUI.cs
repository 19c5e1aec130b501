/*
 * Main daily-activity panel: a row of score boxes with a progress slider, a wrap-content grid of
 * score entries three per row, and a countdown label. While enabled it listens to the manager's
 * score and box events. A score event rebuilds everything through InitActivityDaily. That method
 * must run InitGetScore, which sums MyScore, and InitScoreBox, which fills ScoreList with targets,
 * before InitScoreAndProgress reads both. FristInit lets the first build reset clipping, while
 * later builds refresh the visible rows instead.
 */
using System;
using UnityEngine;

public class ActiveDailyUI : ComponentBase {
	public UIScrollView ScoreSV;
	public GameObject ScoreParent;
	
	public UIScrollView DetailSV;
	private GameObject DetailTable;
	
	public UISprite SliderWidespr;
	public UILabel MyScoreLab;
	
	public UILabel RefreshLab;
	
	public UISlider Progress;
	
	public GameObject[] Rows;
	
	public ActiveDailyGetThreeItem[] ThreeItems;
	
	private GameObject ScoreItemPrefab;
	private GameObject GetScorePrefab;
	
	/// <summary>
	/// Seconds left. Update lowers it by RealTime.deltaTime and shows it every frame.
	/// </summary>
	private float CountDown = 0;
	
	private int MyScore = 0;
	
	public UIWrapContent wrapcontent;
	private UIScrollView uiScrollView;
	
	private	System.Collections.Generic.List<ActiveDailyScoreItem> ScoreList = new System.Collections.Generic.List<ActiveDailyScoreItem>();
	private	System.Collections.Generic.List<ActiveDailyGetItem> GetItemList = new System.Collections.Generic.List<ActiveDailyGetItem>();
	
	/// <summary>
	/// NGUI colour tags wrapped around the countdown text. "[-]" ends the yellow span.
	/// </summary>
	private string YellowText  = "[FEF2AF]";
	private string BlueText  = "[5E838D]";
	
	private bool FristInit = true;
	
	void Awake()
	{
		ScoreItemPrefab = (GameObject)GameAssetCache.LoadPrefab("Prefabs/ActiveDaily/ActiveDailyScoreItem");
		GetScorePrefab = (GameObject)GameAssetCache.LoadPrefab("Prefabs/ActiveDaily/ActiveDailyGetItem");
		
		DetailTable = wrapcontent.gameObject;
		uiScrollView = DetailTable.transform.parent.GetComponent<UIScrollView>();
	}
	
	void Update()
	{
		// Only decreases while positive, so it stops at or just under zero.
		if(CountDown > 0)
		{
			CountDown -= RealTime.deltaTime;			
		}
		
		RefreshLab.text = BlueText + string.Format (ExlDataMgr.GetText (2000235), YellowText + DateTimeExtend.ToSmartTimeFormatString((int)CountDown) +  " [-]");
	}
	
	void OnEnable()
	{
		// Paired with the removals in OnDisable, so a hidden panel gets no events.
		Game.Instance.ActiveDailyScoreEve += InitActivityDaily;
		Game.Instance.ActiveDailyBoxEve += InitScoreAndProgress;
		
		wrapcontent.onInitializeItem += InitGetItem;
		InitActivityDaily();
	}
	
	void OnDisable()
	{
		Game.Instance.ActiveDailyScoreEve -= InitActivityDaily;
		Game.Instance.ActiveDailyBoxEve -= InitScoreAndProgress;
		
		wrapcontent.onInitializeItem -= InitGetItem;
	}

	void InitWrapContent()
	{
		if (wrapcontent)
		{
			for(int i = 0; i < ThreeItems.Length; i++)
			{
				if(ThreeItems[i].gameObject.activeSelf)
				{
					ThreeItems[i].RefreshByIndex();
				}
			}
			
		}
	}
	
	void InitGetItem(GameObject go, int wapindex, int realindex)
	{
		ActiveDailyGetThreeItem item = go.GetComponent<ActiveDailyGetThreeItem>();
		item.SetFree();
		
		// Rows below the first get negative real indices (minIndex negative, maxIndex 0), so
		// negating gives the row number. Row r shows entries 3r, 3r+1 and 3r+2; realindex -2 shows
		// 6, 7 and 8. Only the first entry passes the start index that RefreshByIndex uses later.
		int index = -realindex;
		if(index < 0)
		{
			return;
		}
		
		if(Game.ActiveDailyMgr.ScoreList.Count > index * 3)
		{
			item.InitDailyGetItems(Game.ActiveDailyMgr.ScoreList[index * 3], index * 3);
		}
		if(Game.ActiveDailyMgr.ScoreList.Count > index* 3 + 1)
		{
			item.InitDailyGetItems(Game.ActiveDailyMgr.ScoreList[index * 3 + 1]);
		}
		
		if(Game.ActiveDailyMgr.ScoreList.Count > index* 3 + 2)
		{
			item.InitDailyGetItems(Game.ActiveDailyMgr.ScoreList[index * 3 + 2]);
		}
		
	}
	
	public void InitActivityDaily()
	{
		CountDown = Game.ActiveDailyMgr.CountDown;
		InitGetScore();
		InitScoreBox();
		FristInit = false;
		InitScoreAndProgress();
		
		InitSV();
		
		// Rounds count/3 up, so 7 entries give 3 rows. Extra Rows are hidden.
		int rown = Game.ActiveDailyMgr.ScoreList.Count / 3;
		if(Game.ActiveDailyMgr.ScoreList.Count % 3 != 0)
		{
			rown += 1;
		}
		
		for(int i = 0; i < Rows.Length; i++)
		{
			if(Rows[i] != null)
			{
				if(i < rown)
				{
					Rows[i].SetActive(true);
				}
				else
				{
					Rows[i].SetActive(false);
				}
			}
		}
	}
	
	void InitScoreBox()
	{
		// The zero marker at x -280 is created once, as the first child, and is kept out of
		// ScoreList.
		if(ScoreParent.transform.childCount == 0)
		{
			GameObject go = NGUITools.AddChild(ScoreParent, ScoreItemPrefab);
			go.transform.localPosition = new Vector3(-280, -14, 0);
			ActiveDailyScoreItem adi = go.GetComponent<ActiveDailyScoreItem>();
			adi.InitEmptyBox();
		}
		
		for(int j = 0; j < ScoreList.Count; j++)
		{
			if(ScoreList[j].gameObject.activeSelf)
			{
				ScoreList[j].gameObject.SetActive(false);
			}
		}
		
		for(int i = 0; i < Game.ActiveDailyMgr.BoxList.Count; i++)
		{
			ActiveDailyScoreItem item = ActiveDailyScoreItemObj();
			// Box i sits 112 units right of the one before it, so box 0 is at -168.
			item.gameObject.transform.localPosition = new Vector3(-280 + 112 * (i + 1), -14, 0);
			
			item.InitScoreItem(Game.ActiveDailyMgr.BoxList[i]);
			
		}
		// Up to five boxes fit the fixed 604-wide slider without scrolling. More boxes widen it to
		// 112 per box plus 44, so 7 boxes give 828.
		if(Game.ActiveDailyMgr.BoxList.Count <= 5)
		{
			SliderWidespr.width = 604;
			ScoreSV.enabled = false;
		}
		else
		{
			ScoreSV.enabled = true;
			SliderWidespr.width = 112 * Game.ActiveDailyMgr.BoxList.Count + 44;
		}
		
		if(FristInit)
		{
			ScoreSV.ResetClipping();
		}
		
	}
	
	/// <summary>
	/// Returns a hidden pooled marker, reactivated, or a new one added to ScoreList.
	/// </summary>
	ActiveDailyScoreItem ActiveDailyScoreItemObj()
	{
		for(int i = 0; i < ScoreList.Count; i++)
		{
			if(!ScoreList[i].gameObject.activeSelf)
			{
				ScoreList[i].gameObject.SetActive(true);
				
				return ScoreList[i];
			}
		}
		
		GameObject go = NGUITools.AddChild(ScoreParent, ScoreItemPrefab);
		ActiveDailyScoreItem item = go.GetComponent<ActiveDailyScoreItem>();
		ScoreList.Add(item);
		
		return item;
	}
	
	void InitGetScore()
	{
		
		MyScore = 0;
		wrapcontent.maxIndex = 0;
		// minIndex is minus the last row number. 9 entries give rows 0 to -2 (1 - 3), and 10
		// entries give 0 to -3.
		if(Game.ActiveDailyMgr.ScoreList.Count % 3 == 0)
		{
			wrapcontent.minIndex = 1 - (Game.ActiveDailyMgr.ScoreList.Count/3);
		}
		else
		{
			wrapcontent.minIndex = -(Game.ActiveDailyMgr.ScoreList.Count/3);
		}
			
		
		for(int i = 0; i < Game.ActiveDailyMgr.ScoreList.Count; i++)
		{
			MyScore += Game.ActiveDailyMgr.ScoreList[i].value;			
			
		}
		if(FristInit)
		{
			DetailSV.ResetClipping();
		}
		else
		{
			InitWrapContent();
		}
		
	}
	
	void InitScoreAndProgress()
	{
		MyScoreLab.text = GameCoinUtil.ToQianFenHaoString(MyScore);
		
		int Mine = 0;
		int Target = 0;
		
		// Walks the boxes in order. Each reached target is marked claimable and becomes the lower
		// bound Mine. The first unreached target sets the slider to i/n plus the fraction from
		// Mine to it. With 4 boxes, targets 100 and 200 and a score of 150, the result is 1/4 +
		// 1/4 * 50/100 = 0.375.
		for(int i = 0; i < ScoreList.Count; i++)
		{			
			if(MyScore >= ScoreList[i].TargetScore)
			{
				Mine = ScoreList[i].TargetScore;				
				ScoreList[i].RefreshBox(2);
				if(i+1 < ScoreList.Count)
				{
					Target = ScoreList[i+1].TargetScore;
				}
				else
				{
					Progress.value = 1;
					return;
				}
			}
			else
			{
				Target = ScoreList[i].TargetScore;		
				Progress.value = (float)i / ScoreList.Count + (1.0f / ScoreList.Count) * ((float)(MyScore - Mine) / (float)(Target - Mine));
				
				return;
			}
		}
	}
	
	void InitSV()
	{
		// Scrolls the box row to the first unclaimed box, i/n of the way along, or to the end when
		// every box is claimed.
		for(int i = 0; i < ScoreList.Count; i++)
		{
			if(ScoreList[i].State != 1)
			{
				ScoreSV.SetDragAmount((float)i / (float)ScoreList.Count, 0, false);
				
				return;
			}
		}
		ScoreSV.SetDragAmount(1, 0, false);
	}
	
	public void RefreshGetItem()
	{
		for(int i = 0; i < GetItemList.Count; i++)
		{
			GetItemList[i].Refresh(0);
		}
	}
	
}
