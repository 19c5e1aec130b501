using System.Collections.Generic;
using net_pb;

/// <summary>
/// The rankings the server sends: the board of players and of alliances (rank type -> value), the
/// detail of one board, and the player's own rank on each statistic (stats id -> rank from 0), which
/// the role and power screens show.
/// </summary>
public class RankingMgr
{
	/// <summary>
	/// The player's rank by statistic id (rank 0 is the first place).
	/// </summary>
	public Dictionary<int, int> userRanking = new Dictionary<int, int>();

	public Dictionary<int, int> UserRankList = new Dictionary<int, int>();
	public Dictionary<int, int> AllianceRankList = new Dictionary<int, int>();

	public S2CRankingDetail RankingDetail;

	/// <summary>
	/// Set when the ranking screen is opened from the More screen.
	/// </summary>
	public bool IsOpenRank = false;

	public void InitUserRank(List<PBIntKeyValue> rankings)
	{
		UserRankList.Clear();
		foreach (PBIntKeyValue ranking in rankings)
		{
			UserRankList[ranking.key] = ranking.value;
		}
	}

	public void InitAllianceRank(List<PBIntKeyValue> rankings)
	{
		AllianceRankList.Clear();
		foreach (PBIntKeyValue ranking in rankings)
		{
			AllianceRankList[ranking.key] = ranking.value;
		}
	}

	public void InitRankingDetail(S2CRankingDetail detail)
	{
		RankingDetail = detail;
	}

	/// <summary>
	/// Reply to C2SSendUserRanking: stored, then the screens waiting for it are told.
	/// </summary>
	public void InitUserRanking(List<PBIntKeyValue> ranks)
	{
		userRanking.Clear();
		foreach (PBIntKeyValue rank in ranks)
		{
			userRanking[rank.key] = rank.value;
		}
		Game.S2CUserRanking();
	}
}
