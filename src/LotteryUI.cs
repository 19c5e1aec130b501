using UnityEngine;

/// <summary>
/// The wishing turntable screen (Prefabs/Lottery/LotteryUI), opened from the More screen and from
/// the lottery building: its prize table and its chests show once the server has sent them
/// (LotteryMgr).
/// </summary>
public class LotteryUI : ComponentBase
{
	public GameObject TablePanel;
	public GameObject ChestPanel;

	public void InitLottery()
	{
		TablePanel.SetActive(Game.LotteryMgr.LotteryList != null);
		ChestPanel.SetActive(Game.LotteryMgr.BoxList != null);
	}
}
