using UnityEngine;

/// <summary>
/// One line of what a building's next level gives: a title, the gain and its icon.
/// </summary>
public class BuildingRewardItem : MonoBehaviour
{
	public UILabel TitleLabel;
	public UILabel ValueLabel;
	public UITexture Icon;
	public UISprite BgSprite;

	/// <summary>
	/// Rows alternate their background by index.
	/// </summary>
	public void InitReward(string title, string str, string resPath, int index)
	{
		TitleLabel.text = title;
		ValueLabel.text = str;
		if (!string.IsNullOrEmpty(resPath) && resPath != "0" && resPath != "-1")
		{
			Icon.mainTexture = GameAssetCache.LoadTexture(resPath, true, true, true, true, true);
		}
		if (BgSprite != null)
		{
			BgSprite.gameObject.SetActive(index % 2 == 0);
		}
	}
}
