using UnityEngine;

/// <summary>
/// The detail pop-up of the equipment in the forge: its picture, name, level and quality. A tap on
/// close destroys it.
/// </summary>
public class EquipMentInforMation : MonoBehaviour
{
	public UITexture Icon;
	public UILabel NameLabel;
	public UILabel LevelLabel;
	public UISprite QualityBg;

	public void InitEquipMentInforMation(int equipId, int level, int quality)
	{
		Icon.mainTexture = GameAssetCache.LoadTexture(ExlField_EquipMent.GetRes(equipId), true, true, true, true, true);
		NameLabel.text = ExlField_EquipMent.GetName(equipId);
		LevelLabel.text = ExlDataMgr.GetText(2000173) + level;
		QualityBg.spriteName = Game.CVMgr.ShowQualityItemBackgroundSpr(quality);
	}

	public void ClickClose()
	{
		Destroy(gameObject);
	}
}
