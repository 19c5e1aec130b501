using net_pb;
using UnityEngine;

/// <summary>
/// The info window of the great wonder: its holder (alliance and player), its state and the time
/// to its next opening.
/// </summary>
public class WorldLandWonderUI : ComponentBase
{
	public UILabel NameLabel;
	public UILabel HolderLabel;
	public UILabel StateLabel;
	public UILabel TimeLabel;

	private PBRss _Wonder;

	public void Init(S2CWonderInfo info)
	{
		_Wonder = info.wonder;
		if (_Wonder == null)
		{
			return;
		}
		NameLabel.text = ExlField_WorldBuilding.GetBuildingNameByType(_Wonder.type);
		if (_Wonder.allianceId == 0)
		{
			HolderLabel.text = string.Empty;
		}
		else
		{
			HolderLabel.text = "(" + _Wonder.allianceTag + ")" + _Wonder.allianceName + " " + _Wonder.roleName;
		}
		StateLabel.text = _Wonder.state == 3 ? ExlDataMgr.GetText(2000184) : (_Wonder.state == 7 ? ExlDataMgr.GetText(2000185) : ExlDataMgr.GetText(2000183));
		UpdateTime();
	}

	void Update()
	{
		UpdateTime();
	}

	private void UpdateTime()
	{
		if (_Wonder == null)
		{
			return;
		}
		int left = (int)(_Wonder.wonderNextOpenTime - Game.GetServerTimeSeconds() / 1000);
		TimeLabel.text = left > 0 ? left.ToDayHourMinuteSecondString() : string.Empty;
	}

	public void Close()
	{
		WorldUIMain.Instance.CloseUIWindow();
	}
}
