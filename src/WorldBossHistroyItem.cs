using UnityEngine;

/// <summary>
/// One row of three columns in the world boss history and the cross-server ranking: a header row,
/// a ranking row (rank, who, points) or a boss history row (boss, killer, time). Rows alternate a
/// stripe; the player's own row is highlighted, and ranks 1 to 3 show a medal.
/// </summary>
public class WorldBossHistroyItem : MonoBehaviour
{
	public GameObject Back;
	public UISprite RankSpr;
	public UILabel Dec1;
	public UILabel Dec2;
	public UILabel Dec3;

	private Color TitleColor = new Color(94.0f / 255.0f, 131.0f / 255.0f, 141.0f / 255.0f, 1);
	private Color NormalColor = Color.white;
	private Color MineColor = new Color(253 / 255.0f, 149 / 255.0f, 48 / 255.0f, 1);

	/// <summary>
	/// A ranking row of the list; index -1 is the header. isMine colors the row as the player's,
	/// showBack keeps its stripe on whatever the index.
	/// </summary>
	public void InitCrossWorldHistroyItem(string rank, string who, string value, int index, bool isMine, bool showBack)
	{
		SetText(rank, who, value);
		if (index == -1)
		{
			SetColor(TitleColor);
			Dec1.gameObject.SetActive(true);
			RankSpr.gameObject.SetActive(false);
			Back.SetActive(true);
			return;
		}
		SetColor(isMine ? MineColor : NormalColor);
		Back.SetActive(showBack || index % 2 == 1);
		SetRankSpr(index + 1);
	}

	/// <summary>
	/// One of the fixed rows under the list (the player and the ranks just above).
	/// </summary>
	public void InitCrossWorldItem(string rank, string who, string value)
	{
		SetText(rank, who, value);
		SetColor(NormalColor);
		Back.SetActive(false);
	}

	/// <summary>
	/// A boss history row; index -1 is the header.
	/// </summary>
	public void InitWorldBossHistroyItem(string name, string killer, string time, int index)
	{
		SetText(name, killer, time);
		RankSpr.gameObject.SetActive(false);
		Dec1.gameObject.SetActive(true);
		SetColor(index == -1 ? TitleColor : NormalColor);
		Back.SetActive(index == -1 || index % 2 == 1);
	}

	/// <summary>
	/// Ranks 1 to 3 show their medal in place of the number.
	/// </summary>
	public void SetRankSpr(int rank)
	{
		if (rank >= 1 && rank <= 3)
		{
			Dec1.gameObject.SetActive(false);
			RankSpr.gameObject.SetActive(true);
			RankSpr.spriteName = "PHB-No" + rank;
		}
		else
		{
			Dec1.gameObject.SetActive(true);
			RankSpr.gameObject.SetActive(false);
		}
	}

	private void SetText(string dec1, string dec2, string dec3)
	{
		Dec1.text = dec1;
		Dec2.text = dec2;
		Dec3.text = dec3;
	}

	private void SetColor(Color color)
	{
		Dec1.color = color;
		Dec2.color = color;
		Dec3.color = color;
	}
}
