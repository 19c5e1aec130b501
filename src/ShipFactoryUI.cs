using System.Collections.Generic;
using UnityEngine;
using net_pb;

/// <summary>
/// A shipyard's panel (buildings 31, 32 and 33, one per ship class): the ships of its class the
/// role has at home, one BarracksBonuses row a rank (name and count), and the shipyard's upgrade
/// list. It refreshes when the troop counts change.
/// </summary>
public class ShipFactoryUI : ComponentBase
{
	public UILabel TitleLabel;
	public GameObject ShipGrid;
	public GameObject UpgradePanel;

	private S2CBuildingInfo _Info;
	private int _ShipType;
	private GameObject _RowPrefab;
	private BuildingUpItemList _UpgradeList;

	/// <summary>
	/// The ship ids shown, in row order.
	/// </summary>
	[HideInInspector]
	public List<int> ShipIds = new List<int>();

	void Awake()
	{
		Singleton<Game>.Instance.BarracksTroopAddUpdate += OnTroopUpdate;
	}

	void OnDestroy()
	{
		Singleton<Game>.Instance.BarracksTroopAddUpdate -= OnTroopUpdate;
	}

	/// <summary>
	/// Building 31 builds class 1 (BB), 32 class 2 (CC), 33 class 3 (DD).
	/// </summary>
	public void Init(S2CBuildingInfo info)
	{
		_Info = info;
		_ShipType = info.type - (int)BuildingType.BattleshipFactory + (int)SHIP_TYPE.MOTHERSHIP;
		TitleLabel.text = ExlField_Building.GetBuildingName(info.type) + " " + ExlDataMgr.GetText(2000173) + info.level;
		ShowShips();
		_UpgradeList = CityBuildingUIMgr.ShowUpgradePanel(UpgradePanel, _UpgradeList, info, BuildingCreateOrUpgradeState.EUpgrade);
	}

	private void ShowShips()
	{
		ShipIds = ExlField_Ship.GetIdByType(_ShipType);
		if (_RowPrefab == null)
		{
			_RowPrefab = (GameObject)GameAssetCache.LoadPrefab(GameAssetCache.BarracksBonusesPath, false);
		}
		List<BarracksBonuses> rows = CloneInner<BarracksBonuses>(ShipGrid.transform, ShipIds.Count, _RowPrefab);
		for (int i = 0; i < rows.Count; i++)
		{
			rows[i].Des.text = ExlField_Ship.GetShipName(ShipIds[i]);
			rows[i].Num.text = GameCoinUtil.ToQianFenHaoString(Game.BarrackMgr.GetTroopCount(ShipIds[i]));
		}
	}

	void OnTroopUpdate(S2CTroopInfo info)
	{
		if (_Info != null)
		{
			ShowShips();
		}
	}

	public void ClickClose()
	{
		WorldUIMain.Instance.CloseLastUIPanel();
	}
}
