using UnityEngine;

/// <summary>
/// The scout window of a tile (x, y in units): its position and the target's level when known.
/// </summary>
public class WorldScoutUI : ComponentBase
{
	public UILabel TitleLabel;
	public UILabel PosLabel;
	public UILabel LevelLabel;

	public void Init(string title, int x, int y, int level, bool isPlayer, long roleId)
	{
		TitleLabel.text = title;
		WorldUnit point = World.TransformUnitToLand(x, y);
		PosLabel.text = "(" + point.x + "," + point.y + ")";
		LevelLabel.text = level >= 0 ? ExlDataMgr.GetText(2147) + level : string.Empty;
	}
}
