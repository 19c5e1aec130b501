using UnityEngine;
using net_pb;

/// <summary>
/// The shipyard's panel (building 23): its name, level and upgrade list.
/// </summary>
public class DockyardUI : ComponentBase
{
	public UILabel TitleLabel;
	public GameObject UpgradePanel;

	private BuildingUpItemList _UpgradeList;

	public void Init(S2CBuildingInfo info)
	{
		TitleLabel.text = ExlField_Building.GetBuildingName(info.type) + " " + ExlDataMgr.GetText(2000173) + info.level;
		_UpgradeList = CityBuildingUIMgr.ShowUpgradePanel(UpgradePanel, _UpgradeList, info, BuildingCreateOrUpgradeState.EUpgrade);
	}

	public void ClickClose()
	{
		WorldUIMain.Instance.CloseLastUIPanel();
	}
}
