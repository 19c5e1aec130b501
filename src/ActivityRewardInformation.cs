using System.Collections.Generic;
using UnityEngine;
using net_pb;

/// <summary>
/// The window of all ranking rewards: for each ranking range a title row, then a row for each of
/// its rewards. It shows an event's rank rewards as the server sent them, the cross-server war's
/// rewards of one zone from the MeleeRank table, or a pay cost ranking's from the CostRank table.
/// </summary>
public class ActivityRewardInformation : ComponentBase
{
	public UILabel Title;
	public UITable Table;

	private GameObject TitlePrefab;
	private GameObject RewardPrefab;
	private List<ActivityHistroyitemTitle> TitleList = new List<ActivityHistroyitemTitle>();
	private List<ActivityRewardItemList> RewardList = new List<ActivityRewardItemList>();

	/// <summary>
	/// Rows are named by a running number so the table keeps them in the order they were added.
	/// </summary>
	private int RowIndex;

	void Awake()
	{
		TitlePrefab = GameAssetCache.LoadPrefab("Prefabs/Activity/ActivityHistroyitemTitle", false, true, true) as GameObject;
		RewardPrefab = GameAssetCache.LoadPrefab("Prefabs/Activity/ActivityRewardList", false, true, true) as GameObject;
	}

	/// <summary>
	/// eventObject is the event's Object (3 for an alliance event, whose ranges rank alliances).
	/// </summary>
	public void InitEventRewardInformation(int eventObject, List<S2CEventRankReward> rankRewards)
	{
		SetAllFree();
		Title.text = ExlDataMgr.GetText(eventObject == 3 ? 3404 : 3403);
		if (rankRewards != null)
		{
			for (int i = 0; i < rankRewards.Count; i++)
			{
				AddTitle(rankRewards[i].ranking_range);
				if (rankRewards[i].reward_gift != -1)
				{
					int giftId = GetGiftId(rankRewards[i].reward_gift);
					AddReward().Init(ExlField_AllianceGift.GetGiftIcon(giftId), ExlField_AllianceGift.GetGiftName(giftId), "1");
				}
				for (int j = 0; j < rankRewards[i].rewards.Count; j++)
				{
					PBReward reward = rankRewards[i].rewards[j];
					AddReward().InitById(reward.type, (int)reward.arg1, reward.arg2);
				}
			}
		}
		Table.Reposition();
	}

	/// <summary>
	/// The MeleeRank rows of this zone (Tier), each with up to three item rewards.
	/// </summary>
	public void InitCrossServerReward(int zone)
	{
		SetAllFree();
		Title.text = ExlDataMgr.GetText(2703);
		for (int i = 0; i < ExlDataMgr.MeleeRank.GetRowCount(); i++)
		{
			ExlRow row = ExlDataMgr.MeleeRank.GetRowByIndex(i);
			if (row == null || (int)row.GetRowField(ExlField_MeleeRank.Tier) != zone)
			{
				continue;
			}
			AddTitle(row.GetRowField(ExlField_MeleeRank.RankingRange).ToString());
			AddItemReward((int)row.GetRowField(ExlField_MeleeRank.RewardID_1), (int)row.GetRowField(ExlField_MeleeRank.RewardNUM_1));
			AddItemReward((int)row.GetRowField(ExlField_MeleeRank.RewardID_2), (int)row.GetRowField(ExlField_MeleeRank.RewardNUM_2));
			AddItemReward((int)row.GetRowField(ExlField_MeleeRank.RewardID_3), (int)row.GetRowField(ExlField_MeleeRank.RewardNUM_3));
		}
		Table.Reposition();
	}

	/// <summary>
	/// The rank ranges of a pay cost ranking: CostRank rows whose Goal is "from,to", each with up to
	/// three item rewards.
	/// </summary>
	public void InitPayactivityCostRank(List<ExlRow> rankRows)
	{
		SetAllFree();
		Title.text = ExlDataMgr.GetText(3403);
		for (int i = 0; i < rankRows.Count; i++)
		{
			ExlRow row = rankRows[i];
			AddTitle(row.GetRowField(ExlField_CostRank.Goal).ToString());
			AddItemReward((int)row.GetRowField(ExlField_CostRank.RewardID_1), (int)row.GetRowField(ExlField_CostRank.RewardNUM_1));
			AddItemReward((int)row.GetRowField(ExlField_CostRank.RewardID_2), (int)row.GetRowField(ExlField_CostRank.RewardNUM_2));
			AddItemReward((int)row.GetRowField(ExlField_CostRank.RewardID_3), (int)row.GetRowField(ExlField_CostRank.RewardNUM_3));
		}
		Table.Reposition();
	}

	public void Close()
	{
		WorldUIMain.Instance.CloseWindowsBase(null);
	}

	private void AddItemReward(int itemId, int count)
	{
		if (itemId <= 0)
		{
			return;
		}
		AddReward().InitById(7, itemId, count);
	}

	/// <summary>
	/// A range "low,high" shows as "Rank low-high", or "Rank low" when both ends are the same.
	/// </summary>
	private void AddTitle(string range)
	{
		string[] ends = range.Split(',');
		string text = ends[0];
		if (ends.Length == 2 && ends[0] != ends[1])
		{
			text = ends[0] + "-" + ends[1];
		}
		ActivityHistroyitemTitle row = null;
		for (int i = 0; i < TitleList.Count; i++)
		{
			if (!TitleList[i].gameObject.activeSelf)
			{
				row = TitleList[i];
				row.gameObject.SetActive(true);
				break;
			}
		}
		if (row == null)
		{
			row = NGUITools.AddChild(Table.gameObject, TitlePrefab).GetComponent<ActivityHistroyitemTitle>();
			TitleList.Add(row);
		}
		row.gameObject.name = "Row" + (1000 + RowIndex);
		RowIndex++;
		row.title.text = ExlDataMgr.GetText(2000038) + " " + text;
		row.times.text = string.Empty;
	}

	private ActivityRewardItemList AddReward()
	{
		ActivityRewardItemList row = null;
		for (int i = 0; i < RewardList.Count; i++)
		{
			if (!RewardList[i].gameObject.activeSelf)
			{
				row = RewardList[i];
				row.gameObject.SetActive(true);
				break;
			}
		}
		if (row == null)
		{
			row = NGUITools.AddChild(Table.gameObject, RewardPrefab).GetComponent<ActivityRewardItemList>();
			RewardList.Add(row);
		}
		row.gameObject.name = "Row" + (1000 + RowIndex);
		RowIndex++;
		return row;
	}

	private void SetAllFree()
	{
		RowIndex = 0;
		for (int i = 0; i < TitleList.Count; i++)
		{
			TitleList[i].gameObject.SetActive(false);
		}
		for (int i = 0; i < RewardList.Count; i++)
		{
			RewardList[i].gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// The AllianceGift row of a gift quality, as the event detail finds it.
	/// </summary>
	private int GetGiftId(int quality)
	{
		for (int i = 0; i < ExlDataMgr.AllianceGift.GetRowCount(); i++)
		{
			ExlRow row = ExlDataMgr.AllianceGift.GetRowByIndex(i);
			if (row != null && (int)row.GetRowField(ExlField_AllianceGift.QualityID) == quality)
			{
				return (int)row.GetRowField(ExlField_AllianceGift.GiftID);
			}
		}
		return 0;
	}
}
