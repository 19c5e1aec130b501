using UnityEngine;
using net_pb;

/// <summary>
/// The bottom of a building's upgrade panel: the building's name and level, the upgrade button and
/// the gold button that pays for what is missing, with its price. A tap asks the server to start
/// the next level (GameSendMsg.C2SBuildingUpgrade); the panel then waits for the queue update.
/// </summary>
public class CommonBuildingUpUIMgr : MonoBehaviour
{
	public UILabel NameLabel;
	public UILabel LevelLabel;
	public UILabel GoldLabel;
	public GameObject UpgradeBtn;
	public GameObject GoldUpgradeBtn;
	public GameObject MaxLevelObj;

	private S2CBuildingInfo _Info;
	private int _Flag = CityBuildNeedChecker.STATE_LOCKED;
	private int _Gold;

	public int Flag
	{
		get { return _Flag; }
	}

	public int Gold
	{
		get { return _Gold; }
	}

	void Awake()
	{
		UIEventListener.Get(UpgradeBtn).onClick = OnClickUpgrade;
		UIEventListener.Get(GoldUpgradeBtn).onClick = OnClickGoldUpgrade;
	}

	/// <summary>
	/// flag is CityBuildNeedChecker's state of the next level, gold the price of what is missing;
	/// a building not up yet (ENormal) and an upgrade (EUpgrade) both start with the same request.
	/// </summary>
	public void Init(S2CBuildingInfo info, BuildingCreateOrUpgradeState state, int flag, int gold)
	{
		_Info = info;
		_Gold = gold;
		SetName(info);
		MaxLevelObj.SetActive(false);
		GoldLabel.text = GameCoinUtil.ToQianFenHaoString(gold);
		SetActiveState(flag);
	}

	/// <summary>
	/// The building is at its last level: no buttons, the max mark instead.
	/// </summary>
	public void InitByBuildingMaxLev(S2CBuildingInfo info)
	{
		_Info = info;
		_Flag = CityBuildNeedChecker.STATE_LOCKED;
		SetName(info);
		MaxLevelObj.SetActive(true);
		UpgradeBtn.SetActive(false);
		GoldUpgradeBtn.SetActive(false);
	}

	/// <summary>
	/// The upgrade button shows while every requirement is met, the gold button while only things
	/// gold can buy are missing; a locked level shows neither.
	/// </summary>
	public void SetActiveState(int flag)
	{
		_Flag = flag;
		UpgradeBtn.SetActive(flag == CityBuildNeedChecker.STATE_CAN_UPGRADE);
		GoldUpgradeBtn.SetActive(flag != CityBuildNeedChecker.STATE_LOCKED);
	}

	private void SetName(S2CBuildingInfo info)
	{
		NameLabel.text = ExlField_Building.GetBuildingName(info.type);
		LevelLabel.text = ExlDataMgr.GetText(2000173) + info.level;
	}

	void OnClickUpgrade(GameObject go)
	{
		if (_Info == null || _Flag != CityBuildNeedChecker.STATE_CAN_UPGRADE)
		{
			return;
		}
		SendUpgrade(0);
	}

	/// <summary>
	/// Pays gold for the missing resources, items or queue time; nothing is sent while the role has
	/// less gold than the price.
	/// </summary>
	void OnClickGoldUpgrade(GameObject go)
	{
		if (_Info == null || _Flag == CityBuildNeedChecker.STATE_LOCKED)
		{
			return;
		}
		if (Game.Instance.ClientRoleInfo.gold < _Gold)
		{
			return;
		}
		SendUpgrade(1);
	}

	/// <summary>
	/// The panel's upgrade buttons stay blocked until the city data comes back (BuildingUpItemList
	/// lets them go on MainCityDataEvt).
	/// </summary>
	private void SendUpgrade(int useGold)
	{
		if (BuildingUpItemList.CB != null)
		{
			if (!BuildingUpItemList.CB.CanClickUpgradeBtn)
			{
				return;
			}
			BuildingUpItemList.CB.CanClickUpgradeBtn = false;
		}
		GameSendMsg.C2SBuildingUpgrade(_Info.id, useGold);
		LittleLoading.Open(5f);
	}
}
