using UnityEngine;

/// <summary>
/// Confirms sending a scout to a tile (x, y in units): the target's level when known, and for a
/// player (roleId) the player's city.
/// </summary>
public class WorldScoutUI : ComponentBase
{
	public UILabel TitleLabel;
	public UILabel PosLabel;
	public UILabel LevelLabel;

	private int _X;
	private int _Y;
	private long _RoleId;

	public void Init(string title, int x, int y, int level, bool isPlayer, long roleId)
	{
		_X = x;
		_Y = y;
		_RoleId = isPlayer || roleId > 0 ? roleId : 0;
		TitleLabel.text = title;
		WorldUnit point = World.TransformUnitToLand(x, y);
		PosLabel.text = "(" + point.x + "," + point.y + ")";
		LevelLabel.text = level >= 0 ? ExlDataMgr.GetText(2147) + level : string.Empty;
	}

	public void OnScout()
	{
		GameSendMsg.C2SMarch(WorldMarchEnum.Scout, _X, _Y, _RoleId, 0, 0, 0, null);
		LittleLoading.Open(3);
		WorldUIMain.Instance.CloseWindowsBase(this);
	}

	public void Close()
	{
		WorldUIMain.Instance.CloseWindowsBase(this);
	}
}
