using UnityEngine;
using net_pb;

/// <summary>
/// The storehouse's panel (building 7): what its level protects (Info_1 of its StorehouseUP row)
/// and its upgrade list.
/// </summary>
public class StoreHouseUI : ComponentBase
{
	public UILabel TitleLabel;
	public UILabel ProtectLabel;
	public GameObject UpgradePanel;

	private BuildingUpItemList _UpgradeList;

	public void InitStoreHouse(S2CBuildingInfo info)
	{
		TitleLabel.text = ExlField_Building.GetBuildingName(info.type) + " " + ExlDataMgr.GetText(2000173) + info.level;
		ExlRow row = ExlDataMgr.StoreHouseUP.GetRowById(info.level);
		ProtectLabel.text = row == null ? string.Empty : ExlDataMgr.GetTranslation(row.GetRowField(ExlField_StorehouseUP.Info_1).ToString());
		_UpgradeList = CityBuildingUIMgr.ShowUpgradePanel(UpgradePanel, _UpgradeList, info, BuildingCreateOrUpgradeState.EUpgrade);
	}
}
