using System.Collections.Generic;
using UnityEngine;
using net_pb;

/// <summary>
/// The list of what can stand on an empty plot: the building types that stand on the city's other
/// plots of the same space type (CitySpace SpaceType), one name row each.
/// </summary>
public class CityBuildingListUIMgr : ComponentBase
{
	public GameObject BuildingGrid;

	private int _SpaceType;

	/// <summary>
	/// The building types listed, in row order.
	/// </summary>
	[HideInInspector]
	public List<int> BuildingTypes = new List<int>();

	public void Initial(int spaceType, int landId)
	{
		_SpaceType = spaceType;
		BuildingTypes.Clear();
		NGUITools.DestroyChildren(BuildingGrid.transform);
		if (Game.CityMgr.MainCityInfo == null)
		{
			return;
		}
		foreach (S2CBuildingInfo building in Game.CityMgr.MainCityInfo.building_info)
		{
			if (building.is_empty || building.type == 0 || BuildingTypes.Contains(building.type))
			{
				continue;
			}
			ExlRow space = ExlDataMgr.CitySpace.GetRowById(building.id);
			if (space != null && (int)space.GetRowField(ExlField_CitySpace.SpaceType) == spaceType)
			{
				BuildingTypes.Add(building.type);
			}
		}
		for (int i = 0; i < BuildingTypes.Count; i++)
		{
			CityBuildingUIMgr.AddLabelRow(BuildingGrid, ExlField_Building.GetBuildingName(BuildingTypes[i]), i);
		}
	}
}
