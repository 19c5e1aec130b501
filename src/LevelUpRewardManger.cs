using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The reward of the command base's last level-up: the building and level reached and the items
/// of its LevelupReward row, shown in the level-up reward panel.
/// </summary>
public class LevelUpRewardManger
{
	public int RewardBuildingId;
	public int RewardLevel;

	/// <summary>
	/// Item ids of the reward (Show_1 and Show_2 of the LevelupReward row; -1 cells left out).
	/// </summary>
	public List<int> RewardItems = new List<int>();

	private GameObject _RewardPanel;

	/// <summary>
	/// The upgrade panel lists the row of the level before the upgrade as what the upgrade gives,
	/// so reaching level reads the row of level - 1.
	/// </summary>
	public void OpenRewardPanel(int buildingId, int level)
	{
		RewardBuildingId = buildingId;
		RewardLevel = level;
		RewardItems.Clear();
		ExlRow row = ExlDataMgr.LevelupReward.GetRowById(level - 1);
		if (row != null)
		{
			int item1 = (int)row.GetRowField(ExlField_LevelupReward.Show_1);
			if (item1 != -1)
			{
				RewardItems.Add(item1);
			}
			int item2 = (int)row.GetRowField(ExlField_LevelupReward.Show_2);
			if (item2 != -1)
			{
				RewardItems.Add(item2);
			}
		}
		if (WorldUIMain.Instance == null || WorldUIMain.Instance.CenterCityUI == null)
		{
			return;
		}
		if (_RewardPanel == null)
		{
			GameObject prefab = (GameObject)GameAssetCache.LoadPrefab(GameAssetCache.LevelUpRewardUIPath, false, true, true);
			_RewardPanel = NGUITools.AddChild(WorldUIMain.Instance.CenterCityUI, prefab);
		}
		_RewardPanel.SetActive(true);
	}
}
