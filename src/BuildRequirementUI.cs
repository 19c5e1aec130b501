using UnityEngine;
using net_pb;

/// <summary>
/// The requirement window of a building that is not up yet: its name and what its level needs,
/// in the same list as an upgrade (BuildingUpItemList).
/// </summary>
public class BuildRequirementUI : ComponentBase
{
	public UILabel TitleLabel;
	public GameObject RequirementPanel;

	private BuildingUpItemList _RequireList;

	public void Init(S2CBuildingInfo info, BuildingCreateOrUpgradeState state, BuildingInfo building)
	{
		TitleLabel.text = building.BuildingName;
		_RequireList = CityBuildingUIMgr.ShowUpgradePanel(RequirementPanel, _RequireList, info, state);
	}
}
