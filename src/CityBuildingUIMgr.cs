using UnityEngine;

/// <summary>
/// Building rules the city's plots share with their panels, and the parts every building panel
/// shows: the upgrade list of the building and plain text rows.
/// </summary>
public class CityBuildingUIMgr
{
	/// <summary>
	/// True when the building can start its next level now: it is unlocked and built, its upgrade
	/// table has a next row, and every requirement of that row is met (the upgrade hint shows then).
	/// </summary>
	public static bool UpgradeState(net_pb.S2CBuildingInfo info)
	{
		if (info == null || info.unlock == 0 || info.is_empty)
		{
			return false;
		}
		ExlRow building = ExlDataMgr.Building.GetRowById(info.type);
		if (building == null)
		{
			return false;
		}
		string tableName = (string)building.GetRowField(ExlField_Building.Upgrade);
		// "0": a building with no levels to reach (the lottery, the arm tower, the store).
		if (tableName == "0")
		{
			return false;
		}
		ExlData data = ExlDataMgr.GetDataByName(tableName);
		if (data == null)
		{
			return false;
		}
		ExlRow nextLine = data.GetRowById(info.level + 1);
		if (nextLine == null)
		{
			return false;
		}
		return CityBuildNeedChecker.CheckBuildUpState(nextLine, tableName) == CityBuildNeedChecker.STATE_CAN_UPGRADE;
	}

	/// <summary>
	/// The upgrade list (Prefabs/CityUI/BuildingUpItemList) of a building panel, under parent: made
	/// on first use, then filled again for info.
	/// </summary>
	public static BuildingUpItemList ShowUpgradePanel(GameObject parent, BuildingUpItemList panel, net_pb.S2CBuildingInfo info, BuildingCreateOrUpgradeState state)
	{
		if (panel == null)
		{
			GameObject prefab = (GameObject)GameAssetCache.LoadPrefab(GameAssetCache.CityBuildingUpList, false);
			panel = NGUITools.AddChild(parent, prefab).GetComponent<BuildingUpItemList>();
		}
		panel.Init(info, state);
		return panel;
	}

	/// <summary>
	/// A text row under parent (a list of a building panel), y rows down.
	/// </summary>
	public static UILabel AddLabelRow(GameObject parent, string text, int y)
	{
		GameObject row = new GameObject(string.Format("{0:d3}", y));
		row.transform.parent = parent.transform;
		row.transform.localPosition = new Vector3(0f, -40f * y, 0f);
		row.transform.localScale = Vector3.one;
		row.layer = parent.layer;
		UILabel label = row.AddComponent<UILabel>();
		label.text = text;
		return label;
	}
}
