using System.Collections.Generic;
using System.Text;

/// <summary>
/// The ranking screen (Prefabs/Ranking/RankingPanel) opened from the More screen: the boards of
/// players and of alliances the server sent (RankingMgr), one "board: value" line each.
/// </summary>
public class RankingUI : ComponentBase
{
	public UILabel UserRankLabel;
	public UILabel AllianceRankLabel;

	public void Init()
	{
		UserRankLabel.text = RankText(Game.RankingMgr.UserRankList);
		AllianceRankLabel.text = RankText(Game.RankingMgr.AllianceRankList);
	}

	private string RankText(Dictionary<int, int> ranks)
	{
		StringBuilder text = new StringBuilder();
		foreach (KeyValuePair<int, int> rank in ranks)
		{
			if (text.Length > 0)
			{
				text.Append('\n');
			}
			text.Append(rank.Key).Append(": ").Append(GameCoinUtil.ToQianFenHaoString(rank.Value));
		}
		return text.ToString();
	}
}
