using UnityEngine;

/// <summary>
/// One recipe in the list of the recipe screen (EquipMentMakingUI), named after its equipment; a
/// tap picks it there.
/// </summary>
public class EquipMentMakingItemListUI : MonoBehaviour
{
	public UILabel NameLabel;

	private EquipMentMakingUI _Making;
	private int _EquipId;

	public void Init(EquipMentMakingUI making, int equipId)
	{
		_Making = making;
		_EquipId = equipId;
		NameLabel.text = ExlField_EquipMent.GetName(equipId);
	}

	public void ClickRecipe()
	{
		_Making.SelectRecipe(_EquipId);
	}
}
