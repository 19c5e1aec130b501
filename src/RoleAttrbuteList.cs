using UnityEngine;

/// <summary>
/// One row of the role screen's lists: a statistic of the Stats table with the player's counter
/// (RoleData of its StatsID) or rank, a boost of the Boosts table with its total value, or one
/// resource building's level row with its output. Odd and even rows get different backgrounds.
/// </summary>
public class RoleAttrbuteList : MonoBehaviour
{
	public enum AttListType
	{
		STATS = 0,
		BOOSTS = 1,
	}

	public UILabel NameLabel;
	public UILabel ValueLabel;
	public UISprite BgSprite;

	/// <summary>
	/// Ranks from this one on show as "10000+", as on the power screen.
	/// </summary>
	private const int MaxShownRank = 9999;

	public void InitRoleAttrbuteList(ExlRow row, int index, int type = (int)AttListType.STATS)
	{
		if (row == null)
		{
			return;
		}
		SetBg(index);
		if (type == (int)AttListType.BOOSTS)
		{
			int boostId = (int)row.GetRowField(0);
			NameLabel.text = ExlField_RoleBoosts.GetBoostsName(boostId);
			int value = Game.RoleBoostsBufferMgr.BoostsBufferOnceTotalValue(boostId);
			ValueLabel.text = FormatBoost(value, ExlField_RoleBoosts.GetValueType(boostId));
		}
		else
		{
			NameLabel.text = ExlDataMgr.GetTranslation(row.GetRowField(ExlField_RoleStats.StatsName).ToString());
			int statsId = int.Parse(row.GetRowField(ExlField_RoleStats.StatsID).ToString());
			long value = 0;
			Singleton<Game>.Instance.RoleData.TryGetValue(statsId, out value);
			ValueLabel.text = GameCoinUtil.ToQianFenHaoString(value);
		}
	}

	/// <summary>
	/// A rank row: rank is from 0 (shown plus one); without a rank, or past the shown ranks, it
	/// reads "10000+".
	/// </summary>
	public void InitUserRanking(ExlRow row, int index, int rank, bool hasRank)
	{
		if (row == null)
		{
			return;
		}
		SetBg(index);
		NameLabel.text = ExlDataMgr.GetTranslation(row.GetRowField(ExlField_RoleStats.StatsName).ToString());
		if (!hasRank || rank < 0 || rank >= MaxShownRank)
		{
			ValueLabel.text = "10000+";
		}
		else
		{
			ValueLabel.text = (rank + 1).ToString();
		}
	}

	/// <summary>
	/// A resource building of the role screen's base tab: desc and its number, and the output its
	/// level gives (BoostsNum_1 of the upgrade table ExlField_BuildingUpgradeCommon was set up for).
	/// </summary>
	public void IntiRolePlayer(ExlRow row, int index, string desc)
	{
		if (row == null)
		{
			return;
		}
		SetBg(index);
		NameLabel.text = desc + " " + index;
		ValueLabel.text = "+" + GameCoinUtil.ToQianFenHaoString((int)row.GetRowField(ExlField_BuildingUpgradeCommon.BoostsNum_1));
	}

	/// <summary>
	/// A ratio (value type 1) is kept in hundredths of a percent: 1250 reads "12.5%".
	/// </summary>
	private string FormatBoost(int value, int valueType)
	{
		if (valueType == 1)
		{
			return (value / 100f).ToString("0.##") + "%";
		}
		return GameCoinUtil.ToQianFenHaoString(value);
	}

	private void SetBg(int index)
	{
		if (BgSprite != null)
		{
			BgSprite.alpha = index % 2 == 0 ? 1f : 0.5f;
		}
	}
}
