using UnityEngine;
using net_pb;

/// <summary>
/// The alliance dock's panel (building 3, also opened from the base's reward box): the support the
/// alliance sent to the city (DockMgr's reinforcements and rally helpers) and the upgrade list.
/// </summary>
public class DockArtiUI : ComponentBase
{
	public UILabel TitleLabel;
	public UILabel SupportNumLabel;
	public GameObject UpgradePanel;

	private S2CBuildingInfo _Info;
	private BuildingUpItemList _UpgradeList;

	void Awake()
	{
		Singleton<Game>.Instance.ReinforcesArmyUpdate += ShowSupport;
		Singleton<Game>.Instance.GetSupportArmy += ShowSupport;
	}

	void OnDestroy()
	{
		Singleton<Game>.Instance.ReinforcesArmyUpdate -= ShowSupport;
		Singleton<Game>.Instance.GetSupportArmy -= ShowSupport;
	}

	public void Init(S2CBuildingInfo info)
	{
		_Info = info;
		TitleLabel.text = ExlField_Building.GetBuildingName(info.type) + " " + ExlDataMgr.GetText(2000173) + info.level;
		ShowSupport();
		_UpgradeList = CityBuildingUIMgr.ShowUpgradePanel(UpgradePanel, _UpgradeList, info, BuildingCreateOrUpgradeState.EUpgrade);
	}

	/// <summary>
	/// The ships the allies keep in the city.
	/// </summary>
	private void ShowSupport()
	{
		SupportNumLabel.text = GameCoinUtil.ToQianFenHaoString(Game.DockMgr.GetAllReinforcesArmy());
	}
}
