using net_pb;
using UnityEngine;

/// <summary>
/// One bookmark in the bookmark list (WorldCollectUI): its name and land point; a tap closes the
/// list and moves the map there.
/// </summary>
public class WorldCollectItemUI : MonoBehaviour
{
	public UILabel NameLabel;
	public UILabel PosLabel;

	private S2CBookMarkInfo _Info;

	public void Init(S2CBookMarkInfo info)
	{
		_Info = info;
		NameLabel.text = info.name;
		PosLabel.text = "(" + info.x + "," + info.y + ")";
	}

	public void OnGoto()
	{
		WorldUIMain.Instance.CloseUIWindow();
		WorldUnit unit = World.TransformLandToUnit(_Info.x, _Info.y);
		WorldUIMain.Instance.GotoPositionByUnit(unit.x, unit.y);
	}
}
