using UnityEngine;

/// <summary>
/// The tip window of the main screen's light: what the watch tower sees coming at the player's
/// city (red), or that allies are helping it (green).
/// </summary>
public class DockRedLightTip : ComponentBase
{
	public UILabel TipLabel;
	public GameObject RedIcon;
	public GameObject GreenIcon;

	public void InitDockRedLightTip()
	{
		RedIcon.SetActive(true);
		GreenIcon.SetActive(false);
		TipLabel.text = Game.MyMarchListMgr.WatchTowerInfoList.Count.ToString();
	}

	public void InitGreenLightTip()
	{
		RedIcon.SetActive(false);
		GreenIcon.SetActive(true);
		TipLabel.text = Game.MyMarchListMgr.WatchTowerInfoList.Count.ToString();
	}

	public void Close()
	{
		WorldUIMain.Instance.CloseWindowsBase(this);
	}
}
