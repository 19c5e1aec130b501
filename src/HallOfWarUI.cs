/*
 * Shows the alliance's rally and defense marches in a pooled, scrolling list. Showing the panel or
 * a change in the alliance war count sends a request to the server. The reply arrives through
 * S2CAllianceMarches, which caches it in marches, rebuilds the visible list and pushes the rally
 * and defense counts back to the alliance manager. A main city data change replays the cached
 * reply, so the dock unlock check runs again without a new request. InitHallWarUI must run before
 * ClickInformation, because ClickInformation reads the building level from info.
 */
using System;
using System.Collections.Generic;
using net_pb;
using UnityEngine;

public class HallOfWarUI : ComponentBase
{
	/// <summary>
	/// Holds the defense marches followed by the rally marches that have no positive pirateId. It
	/// is rebuilt on every reply and read only to decide whether the empty-list label shows.
	/// </summary>
	private List<PBMarchInfo> AllRallys = new List<PBMarchInfo>();

	public GameObject HallWarListParents;

	public UILabel RallBuff;

	public UILabel TrafficBuff;

	public UILabel NoHallWarLab;

	public UILabel NoUnlockDockArtiLabel;

	public GameObject WarRallyDes;

	public GameObject WarRallySpr;

	public UILabel WarRallyLab;

	public GameObject WarDefenseSpr;

	public UILabel WarDefenseLab;

	public GameObject RallySpr;

	public UILabel RallyLab;

	public GameObject DefenseSpr;

	public UILabel DefenseLab;

	public UILabel WarRallyBtnLabel;

	public UILabel WarDefenseBtnLabel;

	public UISprite HeightBg;

	private S2CBuildingInfo info;

	/// <summary>
	/// Starts as an empty reply so that the empty-list check and BuildUpdate have lists to read
	/// before the server answers.
	/// </summary>
	private S2CAllianceMarches marches = new S2CAllianceMarches();

	private bool stats;

	private bool WorldOpenWindow;

	private GameObject HallOfWarListPerfab;

	/// <summary>
	/// Pool of list items created so far. Items are hidden rather than destroyed, and
	/// GetFreeWarList hands them out again.
	/// </summary>
	private List<WarItemList> totalWarList = new List<WarItemList>();

	public static HallOfWarUI Instance;

	private CommonUITitle uiTitle;

	private void OnEnable()
	{
		// Each handler added here is removed in OnDisable, so a hidden panel gets no replies or
		// count updates.
		Singleton<Game>.Instance.HallWarAllianceMarches += S2CAllianceMarches;
		Singleton<Game>.Instance.AllianceWarCountUpdate += AllianceWarChangeUpdate;
		Singleton<Game>.Instance.MainCityDataEvt += BuildUpdate;
		// Every time the panel is shown it asks for fresh marches or, outside an alliance, only
		// updates the empty label.
		CheckAllianceState();
		AllianceWarTishiCount();
	}

	private void OnDisable()
	{
		Singleton<Game>.Instance.HallWarAllianceMarches -= S2CAllianceMarches;
		Singleton<Game>.Instance.AllianceWarCountUpdate -= AllianceWarChangeUpdate;
		Singleton<Game>.Instance.MainCityDataEvt -= BuildUpdate;
	}

	private void Awake()
	{
		HallOfWarListPerfab = (GameObject)GameAssetCache.LoadPrefab("Prefabs/DockArti/WarItemList", false);
		Instance = this;
	}

	private void BuildUpdate()
	{
		// Replays the last reply so that a city data change, such as the dock unlocking, rebuilds
		// the list without a new request.
		if (marches != null)
		{
			S2CAllianceMarches(marches);
		}
	}

	public void InitAllianceWar(bool temp = false)
	{
		stats = temp;
		base.gameObject.GetComponentInChildren<CommonUITitleSmall>().Init(ExlDataMgr.GetText(123));
		RallBuff.text = GameCoinUtil.ToQianFenHaoString(Game.RoleBoostsBufferMgr.BoostsBufferOnceTotalValue(44));
		TrafficBuff.text = GameCoinUtil.ToQianFenHaoString(Game.RoleBoostsBufferMgr.BoostsBufferOnceTotalValue(43));
	}

	public void InitRallyDefence()
	{
		WorldOpenWindow = true;
		RallBuff.text = GameCoinUtil.ToQianFenHaoString(Game.RoleBoostsBufferMgr.BoostsBufferOnceTotalValue(44));
		TrafficBuff.text = GameCoinUtil.ToQianFenHaoString(Game.RoleBoostsBufferMgr.BoostsBufferOnceTotalValue(43));
	}

	public void InitHallWarUI(S2CBuildingInfo info)
	{
		if (WarRallyBtnLabel != null)
		{
			WarRallyBtnLabel.text = ExlDataMgr.GetText(2806);
		}
		if (WarDefenseBtnLabel != null)
		{
			WarDefenseBtnLabel.text = ExlDataMgr.GetText(2807);
		}
		this.info = info;
		// The title is created on the first call and reused on later calls.
		if (uiTitle == null)
		{
			GameObject original = (GameObject)GameAssetCache.LoadPrefab("Prefabs/CommonPrefab/CommonUITitle");
			uiTitle = NGUITools.AddChild(base.gameObject, original).GetComponent<CommonUITitle>();
		}
		uiTitle.Init(info);
		uiTitle.InitStrategyId(true, ExlField_StrategyId.GetUIToStrategyId("HallOfWarUI"));
		CheckAllianceState();
	}

	private void AllianceWarChangeUpdate()
	{
		AllianceWarTishiCount();
		LittleLoading.Open();
		GameSendMsg.HallOfWarAllianceMarches(Game.AlliancesMgr.GetWarCount());
	}

	private void CheckAllianceState()
	{
		// Without an alliance no request is sent. The empty label then follows the cached rally
		// list, which stays empty until a reply has arrived.
		if (!Game.AlliancesMgr.AllianceState)
		{
			NoHallWarLabState(marches.rally_marches);
			return;
		}
		// The loading indicator opened here is closed in S2CAllianceMarches when the reply comes.
		LittleLoading.Open();
		GameSendMsg.HallOfWarAllianceMarches(Game.AlliancesMgr.GetWarCount());
	}

	private void AllianceWarTishiCount()
	{
		// Both badges are hidden first so that a count which drops to zero clears its badge. key
		// carries the rally count and value the defense count, as S2CAllianceMarches stores them.
		WarRallySpr.SetActive(false);
		WarDefenseSpr.SetActive(false);
		if (Game.AlliancesMgr.AllianceWarCount.key > 0)
		{
			WarRallySpr.SetActive(true);
			WarRallyLab.text = Game.AlliancesMgr.AllianceWarCount.key.ToString();
		}
		if (Game.AlliancesMgr.AllianceWarCount.value > 0)
		{
			WarDefenseSpr.SetActive(true);
			WarDefenseLab.text = Game.AlliancesMgr.AllianceWarCount.value.ToString();
		}
	}

	private void NoHallWarLabState(List<PBMarchInfo> MInfo)
	{
		if (!(NoHallWarLab == null))
		{
			if (MInfo.Count <= 0)
			{
				NoHallWarLab.gameObject.SetActive(true);
			}
			else
			{
				NoHallWarLab.gameObject.SetActive(false);
			}
		}
	}

	public void S2CAllianceMarches(S2CAllianceMarches Marches)
	{
		LittleLoading.Close();
		Game.QueTimeMgr.StartCountDown();
		marches = Marches;
		// The counts pushed below include every rally march, also those with a positive pirateId
		// that the list leaves out.
		AddAllRally();
		PBIntKeyValue pBIntKeyValue = new PBIntKeyValue();
		pBIntKeyValue.key = marches.rally_marches.Count;
		pBIntKeyValue.value = marches.defend_marches.Count;
		Game.AlliancesMgr.AllianceWarCountUpdate2(pBIntKeyValue);
	}

	public bool IfJoinPVEByTarget(int x, int y, int marchId = 0)
	{
		// Returns true when some rally on tile (x, y), other than the one with id marchId, shares
		// its rallyId with one of the player's battle marches. For example, a rally on (10, 20)
		// with rallyId 5 and a player march with rallyId 5 give true for (10, 20).
		foreach (PBMarchInfo rally_march in marches.rally_marches)
		{
			if (rally_march.target.x != x || rally_march.target.y != y || rally_march.marchId == marchId)
			{
				continue;
			}
			foreach (KeyValuePair<int, PBMarchInfo> myBattleMarchInfo in Game.MyMarchListMgr.MyBattleMarchInfoList)
			{
				if (myBattleMarchInfo.Value.rallyId == rally_march.rallyId)
				{
					return true;
				}
			}
		}
		return false;
	}

	private void ClearTransform()
	{
		// Items are only hidden, so GetFreeWarList can reactivate them.
		if (HallWarListParents.transform.childCount > 0)
		{
			for (int i = 0; i < HallWarListParents.transform.childCount; i++)
			{
				HallWarListParents.transform.GetChild(i).gameObject.SetActive(false);
			}
		}
	}

	private void CreatHallOfWarList()
	{
		ClearTransform();
		GameDebug.Log("CreatHallOfWarList", "MyDebug=");
		// The list shows only when a building of type 3 is unlocked; otherwise the locked label
		// takes its place.
		if (CheckDockArti())
		{
			if (WarRallyDes != null)
			{
				// The description is shown first and GetFreeWarList hides it as soon as one item
				// is taken, so it stays visible only when no march is listed.
				WarRallyDes.SetActive(true);
			}
			NoUnlockDockArtiLabel.gameObject.SetActive(false);
			int num = 0;
			foreach (PBMarchInfo rally_march in marches.rally_marches)
			{
				// Rally marches with a positive pirateId are skipped. Rally items get type 0 with
				// rally_troops, and defense items get type 1 with defend_troops.
				if (rally_march.pirateId <= 0)
				{
					WarItemList freeWarList = GetFreeWarList();
					freeWarList.gameObject.name = "warItemList" + num;
					freeWarList.InitHallOfWarList(rally_march, 0, marches.rally_troops, marches);
					num++;
				}
			}
			foreach (PBMarchInfo defend_march in marches.defend_marches)
			{
				WarItemList freeWarList2 = GetFreeWarList();
				freeWarList2.gameObject.name = "warItemList" + num;
				freeWarList2.InitHallOfWarList(defend_march, 1, marches.defend_troops, marches);
				num++;
			}
			if (num == 0 && WorldOpenWindow)
			{
				GameDebug.Log(" index = " + 0, "MyDebug=");
			}
			// Layout runs after every item is set up, and then the scroll view is moved back to
			// its start.
			HallWarListParents.GetComponent<UITable>().Reposition();
			HallWarListParents.transform.parent.gameObject.GetComponent<UIScrollView>().ResetPosition();
			HallWarListParents.transform.parent.gameObject.GetComponent<UIScrollView>().RepositionLate();
		}
		else
		{
			NoUnlockDockArtiLabel.gameObject.SetActive(true);
			if (WarRallyDes != null)
			{
				WarRallyDes.SetActive(false);
			}
		}
		if (HeightBg != null)
		{
			// childCount counts every pooled item, hidden ones too, so the height follows the
			// largest list built so far: 0 or 1 give 350, 2 gives 500, 3 gives 670, and 4 or more
			// give 742.
			switch (HallWarListParents.transform.childCount)
			{
			case 0:
			case 1:
				HeightBg.height = 350;
				break;
			case 2:
				HeightBg.height = 500;
				break;
			case 3:
				HeightBg.height = 670;
				break;
			default:
				HeightBg.height = 742;
				break;
			}
		}
	}

	private WarItemList GetFreeWarList()
	{
		if (WarRallyDes != null)
		{
			WarRallyDes.SetActive(false);
		}
		// The first hidden item in the pool is reused. A new one is instantiated only when every
		// pooled item is active.
		foreach (WarItemList totalWar in totalWarList)
		{
			if (totalWar != null && !totalWar.gameObject.activeSelf)
			{
				totalWar.gameObject.SetActive(true);
				return totalWar;
			}
		}
		GameObject gameObject = NGUITools.AddChild(HallWarListParents, HallOfWarListPerfab);
		if (gameObject == null)
		{
			Debug.LogError("war list is null");
		}
		WarItemList component = gameObject.GetComponent<WarItemList>();
		totalWarList.Add(component);
		return component;
	}

	private bool CheckDockArti()
	{
		// Returns true as soon as any main city building has type 3 and unlock equal to 1.
		foreach (S2CBuildingInfo building_info in Game.CityMgr.MainCityInfo.building_info)
		{
			if (building_info.type == 3 && 1 == building_info.unlock)
			{
				return true;
			}
		}
		return false;
	}

	private void AddAllRally()
	{
		if (AllRallys.Count > 0)
		{
			AllRallys.Clear();
		}
		// Defense marches go first, then the rally marches without a positive pirateId.
		AllRallys.AddRange(marches.defend_marches);
		for (int i = 0; i < marches.rally_marches.Count; i++)
		{
			if (marches.rally_marches[i].pirateId <= 0)
			{
				AllRallys.Add(marches.rally_marches[i]);
			}
		}
		NoHallWarLabState(AllRallys);
		CreatHallOfWarList();
	}

	private void ClickInformation()
	{
		ComponentBase componentBase = WorldUIMain.Instance.OpenUIWindowBase("Prefabs/InformationUI/InfoUI");
		if (!(componentBase == null))
		{
			InformationUI informationUI = (InformationUI)componentBase;
			informationUI.SetInfoHeading(ExlDataMgr.GetText(1042));
			informationUI.SetInfoTitle(ExlDataMgr.GetText(ExlField_Building.GetBuildingDescription(40)));
			informationUI.SetInfoKeyLabelOneCenter(ExlDataMgr.GetText(2802));
			informationUI.SetInfoValueLabelTwoCenter(ExlDataMgr.GetText(1328), ExlDataMgr.GetText(2803));
			ExlRow exlRow = null;
			int num = 0;
			long num2 = 0L;
			// First table: one row per upgrade level with its RallyCapacity. The row whose ID
			// equals info.level gets the extra true flag. long.Parse throws if a cell's text is
			// not a number.
			for (int i = 0; i < ExlDataMgr.HallofWarUP.GetRowCount(); i++)
			{
				exlRow = ExlDataMgr.HallofWarUP.GetRowByIndex(i);
				num = (int)exlRow.GetRowField(ExlField_HallOfWarUP.ID);
				num2 = long.Parse(exlRow.GetRowField(ExlField_HallOfWarUP.RallyCapacity).ToString());
				if (num == info.level)
				{
					informationUI.SetInfoValueLabelTwoCenter(num.ToString(), GameCoinUtil.ToQianFenHaoString(num2), true);
				}
				else
				{
					informationUI.SetInfoValueLabelTwoCenter(num.ToString(), GameCoinUtil.ToQianFenHaoString(num2));
				}
			}
			informationUI.SetInfoKeyLabelOneCenter(ExlDataMgr.GetText(1334));
			informationUI.SetInfoValueLabelTwoCenter(ExlDataMgr.GetText(1328), ExlDataMgr.GetText(2801));
			// Second table: lists only the levels whose Extra field is neither empty nor "0".
			for (int j = 0; j < ExlDataMgr.HallofWarUP.GetRowCount(); j++)
			{
				ExlRow exlRow2 = ExlDataMgr.HallofWarUP.GetRowByIndex(j);
				if (!string.IsNullOrEmpty(exlRow2.GetRowField(ExlField_HallOfWarUP.Extra).ToString()) && exlRow2.GetRowField(ExlField_HallOfWarUP.Extra).ToString() != "0")
				{
					informationUI.SetInfoValueLabelTwoCenter(exlRow2.GetRowField(ExlField_HallOfWarUP.ID).ToString(), exlRow2.GetRowField(ExlField_HallOfWarUP.Extra).ToString());
				}
			}
		}
	}

	public void CloseUIWindow()
	{
		WorldUIMain.Instance.CloseUIWindow(0);
	}
}
