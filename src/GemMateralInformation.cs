/*
 * Init fills every label from its arguments and the game's tables each time it is called, while
 * ClickClose leaves closing to WorldUIMain.
 */
using UnityEngine;

/// <summary>
/// The detail window of a forge material: its picture, quality, name, description and how many are
/// held.
/// </summary>
public class GemMateralInformation : ComponentBase
{
	public UILabel TitleLabel;
	public UITexture Icon;
	public UISprite QualityBg;
	public UILabel NameLabel;
	public UILabel DesLabel;
	public UILabel HaveLabel;

	public void Init(int materialId, string title, string name, string des, int quality)
	{
		TitleLabel.text = title;
		ExlRow row = ExlDataMgr.Material.GetRowById(materialId);
		// With no Material row for the id, the icon keeps whatever texture it showed before.
		if (row != null)
		{
			Icon.mainTexture = GameAssetCache.LoadTexture(row.GetRowField(ExlField_EquipMaterial.Res).ToString(), true, true, true, true, true);
		}
		QualityBg.spriteName = Game.CVMgr.ShowQualityItemBackgroundSpr(quality);
		// A null name or description leaves the label empty instead of looking up a translation.
		NameLabel.text = name != null ? ExlDataMgr.GetTranslation(name) : string.Empty;
		DesLabel.text = des != null ? ExlDataMgr.GetTranslation(des) : string.Empty;
		// The count is what the player owns now, read at Init time.
		HaveLabel.text = GameCoinUtil.ToQianFenHaoString(Game.ItemsMgr.ItemOwnCount(materialId));
	}

	public void ClickClose()
	{
		WorldUIMain.Instance.CloseUIWindow();
	}
}
