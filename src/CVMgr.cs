using System.Collections.Generic;
using net_pb;

/// <summary>
/// The player's aircraft carriers as the server sends them (login, add, delete, update and the
/// single-field updates), their pieces, the free copies already received, the skills, the gold
/// carrier offer and the carriers on sale; it raises the Game events the carrier screens listen to
/// and answers the table questions they share (hp, command, quality limits).
/// </summary>
public class CVMgr
{
	private List<S2CAirCraftCarrier> _CVInfoList = new List<S2CAirCraftCarrier>();
	/// <summary>
	/// Piece item id -> count held, for the items that are a carrier's CVPieceID.
	/// </summary>
	private Dictionary<int, int> _CVPieceList = new Dictionary<int, int>();
	/// <summary>
	/// Carrier info id -> free copies already received.
	/// </summary>
	private Dictionary<int, int> _CVReceiveList = new Dictionary<int, int>();
	/// <summary>
	/// Carrier produce id -> (skill id -> level).
	/// </summary>
	private Dictionary<int, Dictionary<int, int>> _CVSkillList = new Dictionary<int, Dictionary<int, int>>();
	/// <summary>
	/// Commander (hero) skill id -> level.
	/// </summary>
	private Dictionary<int, int> _HeroSkillList = new Dictionary<int, int>();
	private List<S2CAirCraftShowBuy> _CVShowBuyList = new List<S2CAirCraftShowBuy>();
	private GoldCvStrctInfo _GoldCvStrctInfo = new GoldCvStrctInfo();

	/// <summary>
	/// True when the last change of the list was a delete (a sale), false after an add.
	/// </summary>
	public bool IsDeleteCV = false;

	#region gold carrier pop-up, kept by CityOutControl

	public bool IsPopWindow = false;
	public int nowID = 0;
	public bool isUPdate = false;
	public bool isNewBuy = false;
	public float resTime = 0;

	#endregion

	public List<S2CAirCraftCarrier> CVInfoList
	{
		get { return _CVInfoList; }
	}

	public Dictionary<int, int> CVPieceList
	{
		get { return _CVPieceList; }
	}

	public GoldCvStrctInfo GoldCvStrctInfoC
	{
		get { return _GoldCvStrctInfo; }
	}

	#region carrier list

	/// <summary>
	/// Replaces the whole list with the server's (login and S2C_ROLE_AIRCRAFTCARRIER).
	/// </summary>
	public void CVInfoListInit(S2CRoleAirCraftCarrier info)
	{
		_CVInfoList.Clear();
		if (info != null)
		{
			_CVInfoList.AddRange(info.airCraftCarriers);
		}
		SortCVList();
	}

	/// <summary>
	/// A carrier bought, received or exchanged: it is added (or replaces the one with its produce
	/// id), and the screens hear of the new carrier and of the changed count.
	/// </summary>
	public void CVInfoListAdd(S2CAirCraftCarrier info)
	{
		if (info == null)
		{
			return;
		}
		int index = IndexOfProduceId(info.produceId);
		if (index >= 0)
		{
			_CVInfoList[index] = info;
		}
		else
		{
			_CVInfoList.Add(info);
		}
		IsDeleteCV = false;
		SortCVList();
		Game.S2CGetCV(info);
		Game.CVAddDelete(info.infoId);
	}

	/// <summary>
	/// A carrier sold: it leaves the list.
	/// </summary>
	public void CVInfoListDelete(S2CAirCraftCarrier info)
	{
		if (info == null)
		{
			return;
		}
		int index = IndexOfProduceId(info.produceId);
		if (index >= 0)
		{
			_CVInfoList.RemoveAt(index);
		}
		_CVSkillList.Remove(info.produceId);
		IsDeleteCV = true;
		Game.CVAddDelete(info.infoId);
	}

	/// <summary>
	/// The whole carrier changed (quality, repair...): the stored one is replaced.
	/// </summary>
	public void CVInfoListUpdate(S2CAirCraftCarrier info)
	{
		if (info == null)
		{
			return;
		}
		int index = IndexOfProduceId(info.produceId);
		if (index >= 0)
		{
			_CVInfoList[index] = info;
		}
		else
		{
			_CVInfoList.Add(info);
		}
		Game.S2CCVInfoUpdate(info);
	}

	/// <summary>
	/// The planes on one carrier after an arrange or cancel.
	/// </summary>
	public void CVPlaneUpdate(S2CBattlePlaneArrange info)
	{
		S2CAirCraftCarrier cv = GetCVInfoByProduceId(info.produceId);
		if (cv == null)
		{
			return;
		}
		cv.battlePlane.Clear();
		cv.battlePlane.AddRange(info.battlePlane);
		Game.S2CCVInfoUpdate(cv);
	}

	/// <summary>
	/// A plane that sits on a carrier changed (level, quality): the copy on the carrier follows.
	/// </summary>
	public void CAAirChanged(PBPlaneInfo info)
	{
		if (info == null)
		{
			return;
		}
		for (int i = 0; i < _CVInfoList.Count; i++)
		{
			foreach (PBIntPlaneInfo plane in _CVInfoList[i].battlePlane)
			{
				if (plane.info != null && plane.info.produce_id == info.produce_id)
				{
					plane.info = info;
				}
			}
		}
		Game.S2CAirOnACChanged(info);
	}

	/// <summary>
	/// key: produce id, value: experience.
	/// </summary>
	public void CVExpUpdate(PBIntLongKeyValue info)
	{
		S2CAirCraftCarrier cv = GetCVInfoByProduceId(info.key);
		if (cv == null)
		{
			return;
		}
		cv.exp = info.value;
		Game.S2CCVInfoUpdate(cv);
	}

	/// <summary>
	/// key: produce id, value: level. A rise queues the level-up box with the carrier before and
	/// after.
	/// </summary>
	public void CVLevelUpdate(PBIntKeyValue info)
	{
		S2CAirCraftCarrier cv = GetCVInfoByProduceId(info.key);
		if (cv == null)
		{
			return;
		}
		S2CAirCraftCarrier old = CopyCV(cv);
		cv.level = info.value;
		if (cv.level > old.level)
		{
			HeroLevelUpBox.OpenHeroLevelBox(old, CopyCV(cv));
		}
		Game.S2CCVInfoUpdate(cv);
	}

	/// <summary>
	/// key: produce id, value: skill points left.
	/// </summary>
	public void CVSkillPointUpdate(PBIntKeyValue info)
	{
		S2CAirCraftCarrier cv = GetCVInfoByProduceId(info.key);
		if (cv == null)
		{
			return;
		}
		cv.skillPoint = info.value;
		Game.S2CCVInfoUpdate(cv);
	}

	/// <summary>
	/// arg1: produce id, arg2: skill id, arg3: its level now.
	/// </summary>
	public void CVSkillUpdate(PBArg3 info)
	{
		Dictionary<int, int> skills;
		if (!_CVSkillList.TryGetValue(info.arg1, out skills))
		{
			skills = new Dictionary<int, int>();
			_CVSkillList.Add(info.arg1, skills);
		}
		skills[info.arg2] = info.arg3;
		S2CAirCraftCarrier cv = GetCVInfoByProduceId(info.arg1);
		if (cv != null)
		{
			Game.S2CCVInfoUpdate(cv);
		}
	}

	/// <summary>
	/// All skills of the carrier are forgotten (the points come back through CVSkillPointUpdate).
	/// </summary>
	public void CVResetSkill(int produceId)
	{
		_CVSkillList.Remove(produceId);
		S2CAirCraftCarrier cv = GetCVInfoByProduceId(produceId);
		if (cv != null)
		{
			Game.S2CCVInfoUpdate(cv);
		}
	}

	/// <summary>
	/// The level of one skill of a carrier, 0 when not learnt.
	/// </summary>
	public int GetCVSkillLevel(int produceId, int skillId)
	{
		Dictionary<int, int> skills;
		int level;
		if (_CVSkillList.TryGetValue(produceId, out skills) && skills.TryGetValue(skillId, out level))
		{
			return level;
		}
		return 0;
	}

	public void CVStateUpdate(S2CAirCraftCarrierState info)
	{
		S2CAirCraftCarrier cv = GetCVInfoByProduceId(info.produceId);
		if (cv == null)
		{
			return;
		}
		cv.state = info.state;
		Game.S2CCVInfoUpdate(cv);
	}

	/// <summary>
	/// Carriers in a formation come first, by formation id, then the others by produce id.
	/// </summary>
	public void SortCVList()
	{
		_CVInfoList.Sort(CompareCV);
	}

	private static int CompareCV(S2CAirCraftCarrier a, S2CAirCraftCarrier b)
	{
		bool aIn = a.formationId > 0;
		bool bIn = b.formationId > 0;
		if (aIn != bIn)
		{
			return aIn ? -1 : 1;
		}
		if (aIn && a.formationId != b.formationId)
		{
			return a.formationId.CompareTo(b.formationId);
		}
		return a.produceId.CompareTo(b.produceId);
	}

	private int IndexOfProduceId(int produceId)
	{
		for (int i = 0; i < _CVInfoList.Count; i++)
		{
			if (_CVInfoList[i].produceId == produceId)
			{
				return i;
			}
		}
		return -1;
	}

	private static S2CAirCraftCarrier CopyCV(S2CAirCraftCarrier cv)
	{
		S2CAirCraftCarrier copy = new S2CAirCraftCarrier();
		copy.colorQuality = cv.colorQuality;
		copy.currentHp = cv.currentHp;
		copy.exp = cv.exp;
		copy.formationId = cv.formationId;
		copy.infoId = cv.infoId;
		copy.level = cv.level;
		copy.maxHp = cv.maxHp;
		copy.produceId = cv.produceId;
		copy.skillPoint = cv.skillPoint;
		copy.state = cv.state;
		copy.battlePlane.AddRange(cv.battlePlane);
		return copy;
	}

	public S2CAirCraftCarrier GetCVInfoByProduceId(int produceId)
	{
		int index = IndexOfProduceId(produceId);
		return index >= 0 ? _CVInfoList[index] : null;
	}

	/// <summary>
	/// The first owned carrier of this kind (info id), or null.
	/// </summary>
	public S2CAirCraftCarrier GetCVInfo(int infoId)
	{
		for (int i = 0; i < _CVInfoList.Count; i++)
		{
			if (_CVInfoList[i].infoId == infoId)
			{
				return _CVInfoList[i];
			}
		}
		return null;
	}

	public bool GetCVIsExist(int infoId)
	{
		return GetCVInfo(infoId) != null;
	}

	/// <summary>
	/// The state of the owned carrier of this kind; a carrier not owned counts as standby (0).
	/// </summary>
	public int GetCVStateByInfoId(int infoId)
	{
		S2CAirCraftCarrier cv = GetCVInfo(infoId);
		return cv != null ? cv.state : 0;
	}

	#endregion

	#region attributes

	/// <summary>
	/// Hp of the carrier's level, from CVData.
	/// </summary>
	public int GetCVBaseHpByCvId(S2CAirCraftCarrier info)
	{
		if (info == null)
		{
			return 0;
		}
		return ExlField_CVData.GetHpRealValue(info.infoId, info.level);
	}

	/// <summary>
	/// Hp of the carrier's level plus the hp its colour quality adds.
	/// </summary>
	public int GetCVHpByCvId(S2CAirCraftCarrier info)
	{
		if (info == null)
		{
			return 0;
		}
		int hp = GetCVBaseHpByCvId(info);
		ExlRow quality = ExlField_CVQualityNew.GetQualityRow(info.infoId, info.colorQuality);
		if (quality != null)
		{
			hp += (int)quality.GetRowField(ExlField_CVQualityNew.CV_HP_Z);
		}
		return hp;
	}

	/// <summary>
	/// The command (how many planes it carries) of the carrier that holds the plane with this
	/// produce id: the level's value plus the quality's; 0 when the plane is on no carrier.
	/// </summary>
	public int GetCommondByAirId(int planeProduceId)
	{
		for (int i = 0; i < _CVInfoList.Count; i++)
		{
			S2CAirCraftCarrier cv = _CVInfoList[i];
			foreach (PBIntPlaneInfo plane in cv.battlePlane)
			{
				if (plane.info != null && plane.info.produce_id == planeProduceId)
				{
					int command = ExlField_CVData.GetCommandRealValue(cv.infoId, cv.level);
					ExlRow quality = ExlField_CVQualityNew.GetQualityRow(cv.infoId, cv.colorQuality);
					if (quality != null)
					{
						command += (int)quality.GetRowField(ExlField_CVQualityNew.Command_Z);
					}
					return command;
				}
			}
		}
		return 0;
	}

	/// <summary>
	/// True when the plane with this produce id sits on a deck grid of some carrier.
	/// </summary>
	public bool IsPlaneOnCV(int planeProduceId)
	{
		for (int i = 0; i < _CVInfoList.Count; i++)
		{
			foreach (PBIntPlaneInfo plane in _CVInfoList[i].battlePlane)
			{
				if (plane.info != null && plane.info.produce_id == planeProduceId)
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// True when the carrier kind has no grade above colorQuality.
	/// </summary>
	public bool JudgeQualityMaxLevel(int infoId, int colorQuality)
	{
		return ExlField_CVQualityNew.GetNextQualityRow(infoId, colorQuality) == null;
	}

	/// <summary>
	/// The carrier base must have reached the level of GameConfig 154 (Arg1) before a grade can
	/// be raised; maxLevel gives that level.
	/// </summary>
	public bool JudgeBaseLevelLimitColorQuality(int colorQuality, out int maxLevel)
	{
		maxLevel = 0;
		string arg = ExlField_GameConfig.GetArg1(154);
		if (!int.TryParse(arg, out maxLevel))
		{
			return true;
		}
		return Game.CityMgr.BuildLevel(BuildingType.CVBase) >= maxLevel;
	}

	/// <summary>
	/// True when the carrier can be raised one grade now: a next grade exists, the base is high
	/// enough, and the materials and uranium of the current grade row are held.
	/// </summary>
	public bool JudgeCanUpQua(S2CAirCraftCarrier info)
	{
		if (info == null || JudgeQualityMaxLevel(info.infoId, info.colorQuality))
		{
			return false;
		}
		int level;
		if (!JudgeBaseLevelLimitColorQuality(info.colorQuality, out level))
		{
			return false;
		}
		ExlRow row = ExlField_CVQualityNew.GetQualityRow(info.infoId, info.colorQuality);
		if (row == null)
		{
			return false;
		}
		if (!HaveItem((int)row.GetRowField(ExlField_CVQualityNew.NeedItemID_1), (int)row.GetRowField(ExlField_CVQualityNew.NeedItemNUM_1)))
		{
			return false;
		}
		if (!HaveItem((int)row.GetRowField(ExlField_CVQualityNew.NeedItemID_2), (int)row.GetRowField(ExlField_CVQualityNew.NeedItemNUM_2)))
		{
			return false;
		}
		if (!HaveItem((int)row.GetRowField(ExlField_CVQualityNew.NeedItemID_3), (int)row.GetRowField(ExlField_CVQualityNew.NeedItemNUM_3)))
		{
			return false;
		}
		return Game.Instance.ClientRoleInfo.uranium >= (int)row.GetRowField(ExlField_CVQualityNew.NeedU);
	}

	/// <summary>
	/// An id below 1 is an unused slot, which is always met.
	/// </summary>
	private static bool HaveItem(int itemId, int count)
	{
		if (itemId < 1)
		{
			return true;
		}
		return Game.ItemsMgr.ItemOwnCount(itemId) >= count;
	}

	/// <summary>
	/// Frame behind a special attribute icon, by the icon's quality (1 white .. 5 gold).
	/// </summary>
	public string ShowQualityAttBgSpr(int quality)
	{
		switch (quality)
		{
			case 2:
				return "FJ-tongyong_lv";
			case 3:
				return "FJ-tongyong_lan";
			case 4:
				return "FJ-tongyong_zi";
			case 5:
				return "FJ-tongyong_jin";
			default:
				return "FJ-tongyong_bai";
		}
	}

	/// <summary>
	/// Background of an item icon, by the item's quality (1 .. 6).
	/// </summary>
	public string ShowQualityItemBackgroundSpr(int quality)
	{
		if (quality < 1 || quality > 6)
		{
			quality = 1;
		}
		return "DJ-ditu0" + quality;
	}

	#endregion

	#region pieces and free copies

	/// <summary>
	/// True when the item is the piece of some carrier kind.
	/// </summary>
	public static bool IsCVPiece(int itemId)
	{
		ExlData data = ExlDataMgr.CVData;
		for (int i = 0; i < data.GetRowCount(); i++)
		{
			ExlRow row = data.GetRowByIndex(i);
			if (row != null && (int)row.GetRowField(ExlField_CVData.CVPieceID) == itemId)
			{
				return true;
			}
		}
		return false;
	}

	public void CVPieceListInit(PBAllBags bags)
	{
		_CVPieceList.Clear();
		if (bags == null)
		{
			return;
		}
		foreach (PBItem item in bags.items)
		{
			if (item.num > 0 && IsCVPiece(item.item_id))
			{
				_CVPieceList[item.item_id] = item.num;
			}
		}
	}

	public void CVPieceListUpdate(S2CItemUpdate info)
	{
		if (!IsCVPiece(info.item_id))
		{
			return;
		}
		if (info.num > 0)
		{
			_CVPieceList[info.item_id] = info.num;
		}
		else
		{
			_CVPieceList.Remove(info.item_id);
		}
		Game.S2CCVPieceUpdate();
	}

	/// <summary>
	/// key: carrier info id, value: free copies received.
	/// </summary>
	public void CVReceiveInit(List<PBIntKeyValue> list)
	{
		_CVReceiveList.Clear();
		foreach (PBIntKeyValue kv in list)
		{
			_CVReceiveList[kv.key] = kv.value;
		}
	}

	public void CVReceiveUpdate(PBIntKeyValue info)
	{
		_CVReceiveList[info.key] = info.value;
		Game.S2CCVReveice(info.key);
	}

	public int GetCVReceiveCount(int infoId)
	{
		int count;
		return _CVReceiveList.TryGetValue(infoId, out count) ? count : 0;
	}

	#endregion

	#region gold carrier and carriers on sale

	public void SetBuyAndUpTime(S2CQualityInfo info)
	{
		_GoldCvStrctInfo.BuyEndTime = info.buyTime;
		_GoldCvStrctInfo.UpGradeEndTime = info.upTime;
		_GoldCvStrctInfo.IsBuy = info.isBuy;
		_GoldCvStrctInfo.BuyType = info.buyType;
		_GoldCvStrctInfo.UpdataCount = info.upCount;
		Game.S2CCVBuyAndUpTime();
	}

	public void CVShowBuyInit(List<S2CAirCraftShowBuy> list)
	{
		_CVShowBuyList.Clear();
		_CVShowBuyList.AddRange(list);
		Game.S2CCVShowBuy();
	}

	/// <summary>
	/// Replaces the entry of the same carrier kind, or adds it.
	/// </summary>
	public void CVShowBuyUpdate(S2CAirCraftShowBuy info)
	{
		for (int i = 0; i < _CVShowBuyList.Count; i++)
		{
			if (_CVShowBuyList[i].airCraftInfoId == info.airCraftInfoId)
			{
				_CVShowBuyList[i] = info;
				Game.S2CCVShowBuy();
				return;
			}
		}
		_CVShowBuyList.Add(info);
		Game.S2CCVShowBuy();
	}

	/// <summary>
	/// The carrier on sale now: the first whose buy time is still set, else the first entry, else
	/// null.
	/// </summary>
	public S2CAirCraftShowBuy GetCVShowBuyInfo()
	{
		for (int i = 0; i < _CVShowBuyList.Count; i++)
		{
			if (_CVShowBuyList[i].buyTime > 0)
			{
				return _CVShowBuyList[i];
			}
		}
		return _CVShowBuyList.Count > 0 ? _CVShowBuyList[0] : null;
	}

	#endregion

	#region commander skills

	/// <summary>
	/// key: skill id, value: level.
	/// </summary>
	public void HeroSkillLists(List<PBIntKeyValue> list)
	{
		_HeroSkillList.Clear();
		foreach (PBIntKeyValue kv in list)
		{
			_HeroSkillList[kv.key] = kv.value;
		}
	}

	public void HeroSkillUp(PBIntKeyValue info)
	{
		_HeroSkillList[info.key] = info.value;
	}

	public void HeroSkillReset()
	{
		_HeroSkillList.Clear();
	}

	#endregion
}
