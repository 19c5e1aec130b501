/*
 * Drives the plane quality-up panel: InitAirQuality takes a plane item and its AirPlane table row,
 * caches them, and fills icons, star rows, cost labels, plane counts, buff icons, material count
 * and time, then decides whether the upgrade button is enabled. Queue-finish and item-update
 * events, subscribed while the object is enabled, redraw the panel from the cached item, row and
 * flag, so InitAirQuality must run once before they fire. Clicking advance checks factory level,
 * material and uranium, then opens the ItemCommon window, offers to pay gold through BuyRes, or
 * sends the upgrade request. CanQualityUp runs similar checks statically without touching the UI.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class AirQuality : MonoBehaviour 
{
	public UILabel QuLevelLa;
	public UISprite QuOilSp;
	public GameObject NotFullObj;
	public GameObject FullQuality;
	
	public UITexture PlaneIcon;
	public UITexture NextIcon;
	public UISprite PlaneBg;
	public UISprite NextBg;
	public UISprite PlaneClass;
	public UISprite NextClass;
	
	public UILabel ItemNum;
	public UITexture ItemIcon;
	public UISprite ItemBg;
	public UILabel NeedTime;
	
	public UIButton QualityBtn;
	public UILabel QualityBtnLabel;
	
	public UILabel AirNum;
	public GameObject AtkBufferParent;
	public GameObject AddBufferParent;

	public GameObject TimeOK;
	public GameObject TimeNo;
	
	Color Green = new Color(61f/255,219f/255,41f/255,1);//绿色
	Color Red = new Color(194f/255,14f/255,16f/255,1);//红色
	
	ExlRow AirRow;
	net_pb.PBItem airItem;
	
	/// <summary>
	/// Pool of buff icon objects: SetBuff hides all of them and GetFreeBufferItem reactivates
	/// hidden ones before cloning BufferItem, so icons are reused across redraws instead of being
	/// destroyed.
	/// </summary>
	List<GameObject> BuffetItemList = new List<GameObject>();
	GameObject BufferItem;

	bool isOnAC;
	
	static bool isCok = true;
	
	Vector2 AirStartPosition = new Vector3(12, -55);

	
	void Awake()
	{
		// Loaded once per component; GetFreeBufferItem clones it only when the pool has no hidden
		// object left.
		BufferItem = (GameObject)GameAssetCache.LoadPrefab("Prefabs/Factory/AirBufferItem", false, true, true);	
	}
	
	void OnEnable()
	{
		// Each subscription here is removed in OnDisable, so a disabled panel receives no redraw
		// calls.
		Game.Instance.QueueTimeFinish += QueueFinish;
		Game.Instance.QueueTimeUpdate += QueueTimeUpdate;
		Game.Instance.ItemUpdate += freshPanel;
    }

	void OnDisable()
    {
		Game.Instance.QueueTimeFinish -= QueueFinish;
		Game.Instance.QueueTimeUpdate -= QueueTimeUpdate;
		Game.Instance.ItemUpdate -= freshPanel;	
    }
	
	void QueueTimeUpdate(net_pb.PBQueueTimeInfo qInfo)
	{
	}

	void QueueFinish(QueueTimeType type)
	{
		// Only the forging queue finishing triggers a redraw; every other queue type is ignored.
		if(type == QueueTimeType.QUEUE_FORGING)
		{
			InitAirQuality(airItem, AirRow, isOnAC);
		}
	}
	
	public void freshPanel(int num)
	{
		InitAirQuality(airItem, AirRow, isOnAC);
	}
	
	public void InitAirQuality(net_pb.PBItem airItem, ExlRow AirRow, bool isOnAC)
    {
		// Stored so QueueFinish and freshPanel can repeat this call later with identical
		// arguments.
		this.airItem = airItem;
		this.AirRow = AirRow;
		this.isOnAC = isOnAC;
		
		PlaneIcon.mainTexture = GameAssetCache.LoadTexture(AirRow.GetRowField(ExlField_AirPlane.Res).ToString(), true, true, true, true, true);
		NextIcon.mainTexture = GameAssetCache.LoadTexture(AirRow.GetRowField(ExlField_AirPlane.Res).ToString(), true, true, true, true, true);
		
		int planeQualty = (int)AirRow.GetRowField(ExlField_AirPlane.PlaneQuality);
		
		int needGousheCount = (int)AirRow.GetRowField(ExlField_AirPlane.NeedUranium);
		// A negative uranium cost is displayed as 0, while needGousheCount keeps the raw value for
		// the comparison with owned uranium further down.
		if(needGousheCount < 0)
		{
			QuLevelLa.text = "0";
		}
		else
		{
			QuLevelLa.text = GameCoinUtil.ToQianFenHaoString((int)AirRow.GetRowField(ExlField_AirPlane.NeedUranium));
		}
		PlaneClass.spriteName = Game.DockMgr.GetqualityIcon(planeQualty);
        // The quality icon is hidden; quality is shown by the star row that AddPlanStarsByPlaneId
        // builds under the icon's parent instead.
        PlaneClass.gameObject.SetActive(false);
		PlaneStarsManager.AddPlanStarsByPlaneId((int)AirRow.GetRowField(ExlField_AirPlane.PlaneID), 28, PlaneClass.transform.parent.gameObject, AirStartPosition, 0.7f, PlaneStarsManager.AlignType.Center);
		PlaneBg.color = AirItemList.GetqualityLineIcon(planeQualty);
		
		
		// At quality 5 the next-tier view is swapped for FullQuality and the button is disabled;
		// otherwise the next tier's stars and border color are drawn for quality + 1.
		if(planeQualty == 5)
		{
			NotFullObj.SetActive(false);
			FullQuality.SetActive(true);
			SetBtn(false);
		}
		else 
		{
			NotFullObj.SetActive(true);
			FullQuality.SetActive(false);
			NextClass.spriteName = Game.DockMgr.GetqualityIcon(planeQualty+1);
            NextClass.gameObject.SetActive(false);
			PlaneStarsManager.AddPlanStarsByPlaneId((int)AirRow.GetRowField(ExlField_AirPlane.NextID), 28, NextClass.transform.parent.gameObject, AirStartPosition, 0.7f, PlaneStarsManager.AlignType.Center);
			NextBg.color = AirItemList.GetqualityLineIcon(planeQualty+1);
		}
		
		// numKey is the plane count for the current plane id and level, and is the base for both
		// the shown number and the next-tier increase.
		int numKey = ExlField_AirPlane.GetAirPlaneNum(airItem.plane.plane_id, airItem.plane.level);
		
		if(isOnAC)
		{
			int airCommond = Game.CVMgr.GetCommondByAirId(airItem.plane.produce_id);
			// When the plane is on AC and its command limit is nonzero and below numKey, that
			// limit is shown in red instead of numKey and no increase is appended.
			if(isOnAC && numKey > airCommond && airCommond != 0)
			{
				AirNum.text = GameCoinUtil.ToQianFenHaoString(airCommond);
				AirNum.color = Red;
			}
			else 
			{
				AirNum.color = Color.white;
				AirNum.text = GameCoinUtil.ToQianFenHaoString(numKey);
				int nextAirID = (int)AirRow.GetRowField(ExlField_AirPlane.NextID);
				ExlRow nextAirRow = ExlDataMgr.AirPlane.GetRowById(nextAirID);
				if(nextAirRow != null)
				{
					int lvUpAirNum = ExlField_AirPlane.GetAirPlaneNum(nextAirID, airItem.plane.level);
					// The increase is the next tier's count at the same level minus the current
					// one: counts of 120 and 150 give the text 120 followed by +30 inside an NGUI
					// color tag matching Green.
					AirNum.text = AirNum.text + "[3DDB29]+" + GameCoinUtil.ToQianFenHaoString(lvUpAirNum-numKey);
				}
			}
		}
		else
		{
			AirNum.color = Color.white;
			AirNum.text = GameCoinUtil.ToQianFenHaoString(numKey);
			int nextAirID = (int)AirRow.GetRowField(ExlField_AirPlane.NextID);
			ExlRow nextAirRow = ExlDataMgr.AirPlane.GetRowById(nextAirID);
			if(nextAirRow != null)
			{	
				int lvUpAirNum = ExlField_AirPlane.GetAirPlaneNum(nextAirID, airItem.plane.level);
				AirNum.text = AirNum.text + "[3DDB29]+" + GameCoinUtil.ToQianFenHaoString(lvUpAirNum-numKey);
			}
		}
		
		SetBuff();
		
		int itemID = (int)AirRow.GetRowField(ExlField_AirPlane.Need_Item);
		int itemNeedNum = (int)AirRow.GetRowField(ExlField_AirPlane.Item_Num);
		int needTimes = (int)AirRow.GetRowField(ExlField_AirPlane.Need_Time);
		// Time is shortened by boost value 3 as needTimes * 10000 / (10000 + boost): 3600 with a
		// boost of 2000 gives 36000000 / 12000 = 3000, and integer division drops any fraction;
		// negative times show 00:00.
		if(needTimes >= 0)
		{
			NeedTime.text = DateTimeExtend.ToSmartTimeFormatString(needTimes * 10000 / (10000 + Game.RoleBoostsBufferMgr.BoostsBufferOnceTotalValue(3)));
		}
		else 
		{
			NeedTime.text = "00:00";
		}
		
		int itemOwnNum = GetItemOwnNum(itemID);
		ItemNum.text = itemOwnNum + "/" + itemNeedNum;
		// The button state comes from successive SetBtn calls and the last one wins: a material
		// shortage still enables the button so a click can open the item window, quality 5
		// disables it, and later checks can change it again.
		if(itemOwnNum < itemNeedNum || planeQualty == 5)
		{
			if(itemOwnNum < itemNeedNum)
			{
				SetBtn(true);
				isCok = false;
				ItemNum.color = Red;
			}
			
			if(planeQualty == 5)
			{
				SetBtn(false);
			}
		}
		else 
		{
			SetBtn(true);
			ItemNum.color = Green;
		}
		
		// SetBtn(true) resets QuLevelLa to white, so the red color has to be set after it for the
		// uranium shortage to stay visible.
		if(Game.Instance.ClientRoleInfo.uranium < needGousheCount)
		{
			SetBtn(true);
			QuLevelLa.color = new Color(255f/255, 83f/255, 83f/255, 1);
		}
		
		ItemBg.spriteName = GameAssetCache.GetQualityTipBg(ExlField_Item.GetItemQua(itemID));
		ItemIcon.mainTexture = GameAssetCache.LoadTexture(ExlField_Item.GetItemRes(itemID), true, true, true, true, true);

        // Any running QUEUE_EQUIPSTRENGTH entry disables the button, shows TimeNo and returns
        // early, skipping the TimeOK state set after the loop.
        foreach (net_pb.PBQueueTimeInfo queueInfo in Game.QueTimeMgr.QueueTimeList)
        {
            if (queueInfo.type == (int)QueueTimeType.QUEUE_EQUIPSTRENGTH)
            {
                SetBtn(false);
                TimeOK.SetActive(false);
                TimeNo.SetActive(true);
                return;
            }
        }
        TimeOK.SetActive(true);
        TimeNo.SetActive(false);
    }
	
	/// <summary>
	/// Returns the count of the first material stack whose item_id matches, or 0 when none does;
	/// static so CanQualityUp can use it without an instance.
	/// </summary>
	static int GetItemOwnNum(int ItemId)
	{
		List<net_pb.PBItem> materialList = null;
		materialList = Game.AirPlaneMgr.ShowAirByType((int)AirMengType.Material, (int)AirPlaneSortType.Null);
		foreach(net_pb.PBItem materialObj in materialList)
		{
			if(materialObj.item_id == ItemId)
			{
				return materialObj.num;
			}
		}
		
		return 0;
	}
	
	/// <summary>
	/// true enables the button and paints its label, the cost label and the oil sprite white; false
	/// disables the button and paints all three gray.
	/// </summary>
	void SetBtn(bool temp)
	{
		if(temp == true)
		{
			QualityBtn.isEnabled = true;
			QualityBtnLabel.color = new Color(255f/255, 255f/255, 255f/255, 255f);
			QuLevelLa.color = new Color(255f/255, 255f/255, 255f/255, 255f);
			QuOilSp.color = new Color(255f/255, 255f/255, 255f/255, 255f);
		}
		else 
		{
			QualityBtn.isEnabled = false;
			QualityBtnLabel.color = Color.gray;
			QuLevelLa.color = Color.gray;
			QuOilSp.color = Color.gray;
		}
		
	}
	
	/// <summary>
	/// Rebuilds buff icons from three comma lists in AirRow read in parallel by index: buff ids, a
	/// display flag and a quality per buff. Ids whose BuffData object type is 1 go under
	/// AtkBufferParent, others under AddBufferParent; flagged buffs are shown with a frame via
	/// showKuang, the rest pass their buff quality and the plane quality to InitAirBufferItem.
	/// </summary>
	void SetBuff()
	{
		foreach(GameObject gameObj in BuffetItemList)
		{
			gameObj.SetActive(false);
		}
		
		// Reset before layout because GetFreeBufferItem increments it for every icon it hands out.
		AtkBufferNum = 0;
		
		string bufferList = AirRow.GetRowField(ExlField_AirPlane.Buff_DataID).ToString();
		string[] bufferIdStr = bufferList.Split(',');
		
		string showableBuf = AirRow.GetRowField(ExlField_AirPlane.Buff_Activate).ToString();
		string[] showableBufStr = showableBuf.Split(',');
		
		string buffQual = AirRow.GetRowField(ExlField_AirPlane.Buff_Quality).ToString();
		string[] buffQualStr = buffQual.Split(',');
		
		// The display-flag list sets the loop length, so the id and quality lists need at least as
		// many entries or the indexing throws.
		for(int i=0; i<showableBufStr.Length; i++)
		{
			if(int.Parse(showableBufStr[i]) == 1)	//1表示显示
			{
				if(ExlField_BuffData.GetBufferObjById(int.Parse(bufferIdStr[i])) == 1)
				{
					GameObject gameObj = GetFreeBufferItem(1);
					// AtkBufferNum was already incremented, so the icon index is AtkBufferNum - 1,
					// laid out three per row: the fourth icon has index 3, column 0, row 1, placed
					// at (0, -40).
					gameObj.transform.localPosition = new Vector3(65f * ((AtkBufferNum-1) % 3), -((AtkBufferNum-1) / 3) * 40, 0);
					AirBufferItem airBuf = gameObj.GetComponent<AirBufferItem>();
					airBuf.InitAirBufferItem(int.Parse(bufferIdStr[i]), true, 0, true, 0);
					airBuf.showKuang(1);
				}
				else 
				{
					GameObject gameObj = GetFreeBufferItem(2);
					gameObj.transform.localPosition = new Vector3(60f * ((AtkBufferNum-1) % 3), -((AtkBufferNum-1) / 3) * 40, 0);
					AirBufferItem airBuf = gameObj.GetComponent<AirBufferItem>();
					airBuf.InitAirBufferItem(int.Parse(bufferIdStr[i]), true, 0, true, 0);
					airBuf.showKuang(2);
				}
			}
			else
			{
				if(ExlField_BuffData.GetBufferObjById(int.Parse(bufferIdStr[i])) == 1)
				{
					GameObject gameObj = GetFreeBufferItem(1);
					gameObj.transform.localPosition = new Vector3(65f * ((AtkBufferNum-1) % 3), -((AtkBufferNum-1) / 3) * 40, 0);
					AirBufferItem airBuf = gameObj.GetComponent<AirBufferItem>();
					
					airBuf.InitAirBufferItem(int.Parse(bufferIdStr[i]), false, 
						int.Parse(buffQualStr[i]), 
						true, 
						(int)AirRow.GetRowField(ExlField_AirPlane.PlaneQuality));
				}
				else
				{
					GameObject gameObj = GetFreeBufferItem(2);
					gameObj.transform.localPosition = new Vector3(65f * ((AtkBufferNum-1) % 3), -((AtkBufferNum-1) / 3) * 40, 0);
					AirBufferItem airBuf = gameObj.GetComponent<AirBufferItem>();
					
					airBuf.InitAirBufferItem(int.Parse(bufferIdStr[i]), false, 
						int.Parse(buffQualStr[i]), 
						true, 
						(int)AirRow.GetRowField(ExlField_AirPlane.PlaneQuality));
				}
			}
		}
	}
	
	int AtkBufferNum = 0;
	
	/// <summary>
	/// Type 1 targets AtkBufferParent and any other type AddBufferParent; a hidden pooled object is
	/// reactivated and reparented, otherwise a new child is created and added to the pool, and both
	/// paths count the icon in AtkBufferNum.
	/// </summary>
	GameObject GetFreeBufferItem(int type)
	{
		GameObject gameObj = null;
		foreach(GameObject freeObj in BuffetItemList)
		{
			if(freeObj.activeSelf == false)
			{
				freeObj.SetActive(true);
				if(type == 1)
				{
					freeObj.transform.parent = AtkBufferParent.transform;
					AtkBufferNum++;
				}
				else 
				{
					freeObj.transform.parent = AddBufferParent.transform;
					AtkBufferNum++;
				}
				
				return freeObj;
			}
		}
		
		if(type == 1)
		{
			gameObj = NGUITools.AddChild(AtkBufferParent, BufferItem);
			AtkBufferNum++;
		}
		else 
		{
			gameObj = NGUITools.AddChild(AddBufferParent, BufferItem);
			AtkBufferNum++;
		}
		
		BuffetItemList.Add(gameObj);
		return gameObj;
	}
	
	/// <summary>
	/// Opens the material tip for the needed item and the row's item box; returns silently when the
	/// material row is missing.
	/// </summary>
	public void ClickItemDown()
	{
		int itemID = (int)AirRow.GetRowField(ExlField_AirPlane.Need_Item);
		int itemBoxID = (int)AirRow.GetRowField(ExlField_AirPlane.ItemBoxID);
		
		ExlRow itemRow = ExlDataMgr.Material.GetRowById(itemID);
		if(itemRow == null)
		{
			return ;
		}
		
		string itemName = ExlDataMgr.GetTranslation(itemRow.GetRowField(ExlField_Material.Name).ToString());
		string itemGetWay = ExlDataMgr.GetTranslation(itemRow.GetRowField(ExlField_Material.GetWay).ToString());
		string itemGetWay2 = ExlDataMgr.GetTranslation(itemRow.GetRowField(ExlField_Material.GetWay_2).ToString());
		string PirateType = itemRow.GetRowField(ExlField_Material.GuidePirate).ToString();
		
		AirTipsUI.AddAirTips(itemID, itemBoxID);
		
		AirInfoUI.HideWeakGuide();
	}
	
	public void ClickItemUP()
	{
		DesTipMgr.CloseTip();
	}

	/// <summary>
	/// Checks run in order: factory level, then material, then uranium; a material shortage opens
	/// the ItemCommon window for the row's item box instead of upgrading.
	/// </summary>
	public void ClickAdvanceBtn()
	{
		AirInfoUI.HideWeakGuide();

		if(IfCanQuality((int)AirRow.GetRowField(ExlField_AirPlane.PlaneQuality)) == false)
		{
			return ;
		}
		
		int itemID = (int)AirRow.GetRowField(ExlField_AirPlane.Need_Item);
		
		int itemOwnNum = GetItemOwnNum(itemID);
		
		int itemNeedNum = (int)AirRow.GetRowField(ExlField_AirPlane.Item_Num);
		
		if(itemOwnNum < itemNeedNum)
		{
			ComponentBase com = WorldUIMain.Instance.OpenUIWindowBase("Prefabs/Items/ItemCommon", 0);
			if (com == null)
				return;
			((ItemCommon)com).InitItemCommon((int)AirRow.GetRowField(ExlField_AirPlane.ItemBoxID));
			
		}
		else 
		{
			int needOil = (int)AirRow.GetRowField(ExlField_AirPlane.NeedUranium);
			// costGold is priced from the uranium shortfall and kept in a field because BuyRes
			// reads it when the player confirms the message.
			costGold = ExlField_ItemInstantCost.GetCostGold(CostTypes.SILVER, needOil - (int)Game.Instance.ClientRoleInfo.uranium);
			if(needOil > (int)Game.Instance.ClientRoleInfo.uranium)
			{
				// The confirm callback BuyRes sends the upgrade only if gold covers costGold.
				new MessageCase().Show(string.Format(ExlDataMgr.GetText(2000114), costGold), WorldUIMain.Instance.CenterCityUI,
					new MessageCase.OnOK(BuyRes), null, null, null);
			}
			else 
			{
				WorldUIMain.Instance.CloseWindowsBase();
				GameSendMsg.C2SPlaneQualityUp(airItem.plane.produce_id);
			}
			
		}
	}
	
	/// <summary>
	/// Compares the aircraft factory level with the level required for this quality; on failure a
	/// message carrying the required level is pushed for qualities 2 to 4 only.
	/// </summary>
	bool IfCanQuality(int quality)
	{
		int currLv = Game.CityMgr.BuildLevel(BuildingType.AircraftFactory);
		int qualityNeedLv = NeedLvByQuality((int)quality);

		
		if(currLv < qualityNeedLv){
			
			switch(quality)
			{
			case 2:
				Singleton<MessageTotalMgr>.Instance.PushMessage(-127043, false,qualityNeedLv);
				break;
			case 3:
				Singleton<MessageTotalMgr>.Instance.PushMessage(-127044, false,qualityNeedLv);
				break;
			case 4:
				Singleton<MessageTotalMgr>.Instance.PushMessage(-127045, false,qualityNeedLv);
				break;
			}
			//飞机工厂到达{0}级才能进阶第{0}件飞机
			return false;
		}

		return true;
	}
	
	/// <summary>
	/// The required factory level for qualities 1 to 4 is parsed from the four arguments of game
	/// config entry 150; any other quality yields 0, so it passes every level check.
	/// </summary>
	static int NeedLvByQuality(int quality)
	{
		int requestLv=0;
		switch(quality)
		{
		case 1:
			requestLv =  int.Parse(ExlField_GameConfig.GetArg1(150));			
			break;
		case 2:
			requestLv = int.Parse(ExlField_GameConfig.GetArg2(150));
			break;
		case 3:
			requestLv = int.Parse(ExlField_GameConfig.GetArg3(150));
			break;
		case 4:
			requestLv = int.Parse(ExlField_GameConfig.GetArg4(150));
			break;
		}

		return requestLv;
	}
	
	/// <summary>
	/// Usable without this panel: false for a missing row, quality 5 or above, too low a factory
	/// level when ContainLv is set, too few materials, or too little uranium when ContainRes is
	/// set.
	/// </summary>
	public static bool CanQualityUp(net_pb.PBItem airitem,bool ContainRes = true,bool ContainLv = true)
	{
		ExlRow airData = ExlDataMgr.AirPlane.GetRowById((int)airitem.plane.plane_id);
		if(airData == null)
			return false;
		int currentQuality = (int)airData.GetRowField(ExlField_AirPlane.PlaneQuality);
		if(currentQuality >=5)
			return false;	//已满阶
		
		if(ContainLv && Game.CityMgr.BuildLevel(BuildingType.AircraftFactory) < NeedLvByQuality((int)currentQuality))
		{
			return false;
		}
		int needItem = (int)airData.GetRowField(ExlField_AirPlane.Need_Item);
		int needNum = (int)airData.GetRowField(ExlField_AirPlane.Item_Num);
		int ownNum = GetItemOwnNum(needItem);
		int needOil = (int)airData.GetRowField(ExlField_AirPlane.NeedUranium);

		if(ownNum < needNum)
			return false;
		
		if(Game.Instance.ClientRoleInfo.uranium<needOil && ContainRes)
			return false;
		
		return true;
	}
	
	int costGold = 0;
	
	/// <summary>
	/// Confirm callback from the purchase message; with too little gold it pushes a message instead
	/// of sending the request.
	/// </summary>
	public void BuyRes(object obj)
	{
		if(Game.Instance.ClientRoleInfo.gold >= costGold)
		{
			GameSendMsg.C2SPlaneQualityUp(airItem.plane.produce_id);
			WorldUIMain.Instance.CloseWindowsBase();
		}
		else 
		{
			Singleton<MessageTotalMgr>.Instance.PushMessage(-10100, false);
		}
	}
}
