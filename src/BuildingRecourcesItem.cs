using UnityEngine;

/// <summary>
/// One resource cost of a building panel: its icon and the amount, red while the role has less.
/// </summary>
public class BuildingRecourcesItem : MonoBehaviour
{
	public UITexture Icon;
	public UILabel NumLabel;

	public void InitResoureceRequire(ResourceType type, int num)
	{
		Icon.mainTexture = GameAssetCache.LoadTexture(CityBUildingRequireItemMgr.GetResIcon(type), true, true, true, true, true);
		NumLabel.text = GameCoinUtil.ToQianFenHaoString(num);
		NumLabel.color = CityBuildNeedChecker.CheckNeedRes(type, num) ? Color.white : Color.red;
	}
}
