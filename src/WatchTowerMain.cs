using UnityEngine;
using net_pb;

/// <summary>
/// The radar's panel (building 4): how many enemy marches it watches now, and its upgrade list.
/// </summary>
public class WatchTowerMain : ComponentBase
{
	public UILabel TitleLabel;
	public UILabel WatchNumLabel;
	public GameObject UpgradePanel;

	private BuildingUpItemList _UpgradeList;

	public void Init(S2CBuildingInfo info)
	{
		TitleLabel.text = ExlField_Building.GetBuildingName(info.type) + " " + ExlDataMgr.GetText(2000173) + info.level;
		WatchNumLabel.text = Game.MyMarchListMgr.WatchTowerInfoList.Count.ToString();
		_UpgradeList = CityBuildingUIMgr.ShowUpgradePanel(UpgradePanel, _UpgradeList, info, BuildingCreateOrUpgradeState.EUpgrade);
	}
}
