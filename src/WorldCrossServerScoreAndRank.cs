using UnityEngine;

/// <summary>
/// The rank tag ("T3-12") or cross-server score shown over a city; World pools them.
/// </summary>
public class WorldCrossServerScoreAndRank : MonoBehaviour
{
	public UILabel RankLabel;
	public UILabel ScoreLabel;
	public GameObject Content;

	public void InitRank(string rank)
	{
		RankLabel.text = rank;
		RankLabel.gameObject.SetActive(!string.IsNullOrEmpty(rank));
	}

	public void InitScroe(string score)
	{
		ScoreLabel.text = score;
		ScoreLabel.gameObject.SetActive(!string.IsNullOrEmpty(score));
	}

	/// <summary>
	/// Puts the tag above the city picture of this height.
	/// </summary>
	public void InitScoreHeight(int height)
	{
		Content.transform.localPosition = new Vector3(0f, height / 2f + 20f, -310f);
	}
}
