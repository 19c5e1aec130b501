using UnityEngine;

/// <summary>
/// The rank wings over a city of the top players (rank 1-100): the rank number, placed above the
/// city picture of the given height.
/// </summary>
public class CrossServerWing : MonoBehaviour
{
	public UILabel RankLabel;

	public void SetRank(int rank, int height)
	{
		if (RankLabel != null)
		{
			RankLabel.text = rank.ToString();
		}
		transform.localPosition = new Vector3(0f, height / 2f, -310f);
	}
}
