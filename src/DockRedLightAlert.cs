using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The alert window of the main screen's red light: the pirate fleets and the enemy marches
/// coming at the player's city.
/// </summary>
public class DockRedLightAlert : ComponentBase
{
	public UILabel PirateLabel;
	public UILabel MarchLabel;

	public void InitDockRedLightAlert()
	{
		List<PirateAnimationData> pirates = Game.PirateMgr.GetPirateAttackList();
		int marches = 0;
		foreach (net_pb.S2CWatchInfo item in Game.MyMarchListMgr.WatchTowerInfoList)
		{
			if (item.type == 1 && item.hint != null && item.hint.target != null && item.hint.target.intent == 1)
			{
				marches++;
			}
		}
		PirateLabel.text = pirates.Count.ToString();
		MarchLabel.text = marches.ToString();
	}

	public void Close()
	{
		WorldUIMain.Instance.CloseWindowsBase(this);
	}
}
