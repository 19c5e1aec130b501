using UnityEngine;

/// <summary>
/// The recipe screen of the forge: it lists the EquipmentMake recipes (RecipeGrid); picking a
/// recipe (an EquipmentMake row, whose id is also the equipment's) shows what it needs
/// (MaterialItemList reads LineRow); the list's Craft button, on only while all four materials
/// are there, hands the recipe to EquipmentMgr and opens the forge (EquipmentComBinUI), which
/// takes it.
/// </summary>
public class EquipMentMakingUI : ComponentBase
{
	public GameObject MaterialParent;
	public UITexture EquipIcon;
	public UILabel EquipNameLabel;
	public UIGrid RecipeGrid;

	/// <summary>
	/// The recipe row picked, read by the material list.
	/// </summary>
	public static ExlRow LineRow;
	private int _EquipId;

	void Start()
	{
		GameObject prefab = GameAssetCache.LoadPrefab(GameAssetCache.EquipMentMakingListUI, false, true, true) as GameObject;
		for (int i = 0; i < ExlDataMgr.EquipmentMake.GetRowCount(); i++)
		{
			NGUITools.AddChild(RecipeGrid.gameObject, prefab).GetComponent<EquipMentMakingItemListUI>().Init(this, (int)ExlDataMgr.EquipmentMake.GetRowByIndex(i).GetRowField(0));
		}
		RecipeGrid.Reposition();
	}

	public void SelectRecipe(int equipId)
	{
		ExlRow row = ExlDataMgr.EquipmentMake.GetRowById(equipId);
		if (row == null)
		{
			return;
		}
		_EquipId = equipId;
		LineRow = row;
		EquipIcon.mainTexture = GameAssetCache.LoadTexture(ExlField_EquipMent.GetRes(equipId), true, true, true, true, true);
		EquipNameLabel.text = ExlField_EquipMent.GetName(equipId);
		NGUITools.ClearChildren(MaterialParent.transform, false);
		// The list reads LineRow as it wakes, so LineRow is set first.
		GameObject prefab = GameAssetCache.LoadPrefab("Prefabs/EquipMentUI/EquipMaterialItemList", false, true, true) as GameObject;
		EventDelegate.Add(NGUITools.AddChild(MaterialParent, prefab).GetComponent<MaterialItemList>().CraftBtn.onClick, ClickCraft);
	}

	public void ClickCraft()
	{
		if (LineRow == null)
		{
			return;
		}
		// The forge takes the recipe as it is enabled, and a forge made by this opening was enabled
		// once already: it is enabled again once the recipe is handed over.
		GameObject forge = WorldUIMain.Instance.OpenCommonUIPanelBase(GameAssetCache.EquipMentComBinUIStr).gameObject;
		forge.SetActive(false);
		Game.EquipmentMgr.EquipInfoID = _EquipId;
		Game.EquipmentMgr.LineRow = LineRow;
		Game.EquipmentMgr.IconRes = ExlField_EquipMent.GetRes(_EquipId);
		forge.SetActive(true);
	}

	public void ClickClose()
	{
		WorldUIMain.Instance.CloseWindowsBase();
	}
}
