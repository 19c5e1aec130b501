using UnityEngine;

/// <summary>
/// One line of a recipe's needs in the making screen: the silver cost, a material held, or a
/// material missing (greyed).
/// </summary>
public class EquipMentItemUI : MonoBehaviour
{
	public UITexture Icon;
	public UILabel NameLabel;
	public UILabel NumLabel;
	public Color HaveColor = Color.white;
	public Color LackColor = Color.gray;

	public void InitSilver(string needSilver)
	{
		Icon.mainTexture = GameAssetCache.LoadTexture("Textures/Item/ICON-DJ-yinbi", true, true, true, true, true);
		NameLabel.text = string.Empty;
		NumLabel.text = GameCoinUtil.ToQianFenHaoString(long.Parse(needSilver));
		NumLabel.color = long.Parse(needSilver) > Game.LocalResMgr.GetLocalSilver() ? LackColor : HaveColor;
	}

	/// <summary>
	/// A material the player holds.
	/// </summary>
	public void Init(ExlRow materialRow)
	{
		SetMaterial(materialRow);
		Icon.color = HaveColor;
		NameLabel.color = HaveColor;
	}

	/// <summary>
	/// A material the recipe needs and the player lacks.
	/// </summary>
	public void InitMaterial(ExlRow materialRow)
	{
		SetMaterial(materialRow);
		Icon.color = LackColor;
		NameLabel.color = LackColor;
	}

	private void SetMaterial(ExlRow materialRow)
	{
		Icon.mainTexture = GameAssetCache.LoadTexture(materialRow.GetRowField(ExlField_EquipMaterial.Res).ToString(), true, true, true, true, true);
		NameLabel.text = ExlDataMgr.GetTranslation(materialRow.GetRowField(ExlField_EquipMaterial.Name).ToString());
		NumLabel.text = string.Empty;
	}
}
