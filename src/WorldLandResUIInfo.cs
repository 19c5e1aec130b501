using net_pb;
using UnityEngine;

/// <summary>
/// The info window of a tile that is not a city: the building or resource on it (name, level,
/// holder) or the bare tile, with its position.
/// </summary>
public class WorldLandResUIInfo : ComponentBase
{
	public UILabel NameLabel;
	public UILabel LevelLabel;
	public UILabel OwnerLabel;
	public UILabel PosLabel;

	private WorldLandData _Land;

	public void Init(WorldLandData land)
	{
		_Land = land;
		PBRss res = land.res;
		WorldUnit point = World.TransformUnitToLand(land.xIndex, land.yIndex);
		PosLabel.text = "(" + point.x + "," + point.y + ")";
		if (res == null)
		{
			NameLabel.text = ExlDataMgr.GetText(1064);
			LevelLabel.text = string.Empty;
			OwnerLabel.text = string.Empty;
			return;
		}
		NameLabel.text = ExlField_WorldBuilding.GetBuildingNameByType(res.type);
		LevelLabel.text = ExlDataMgr.GetText(2147) + res.level;
		if (res.roleId > 0)
		{
			OwnerLabel.text = string.IsNullOrEmpty(res.allianceTag) ? res.roleName : "(" + res.allianceTag + ")" + res.roleName;
		}
		else
		{
			OwnerLabel.text = string.Empty;
		}
	}

	public void Close()
	{
		WorldUIMain.Instance.CloseUIWindow();
	}
}
