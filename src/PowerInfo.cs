/*
 * Fills the grid with one attribute-list entry for each RoleStats row at index 11 to 14 whose
 * If_Show_1 field is 1, then lets the table lay them out.
 */
using UnityEngine;

public class PowerInfo : ComponentBase
{
	public GameObject Grid;

	public void Init()
	{
		NGUITools.ClearChildren(Grid.transform);
		GameObject original = (GameObject)GameAssetCache.LoadPrefab("Prefabs/RoleAttrbutePrefab/HeroRoleAttrbuteList");
		// Numbering counts only the rows that are shown, so if row 12 is hidden, row 13 gets
		// number 2.
		int num = 1;
		for (int i = 11; i <= 14; i++)
		{
			ExlRow rowByIndex = ExlDataMgr.RoleStats.GetRowByIndex(i);
			if (rowByIndex != null && (int)rowByIndex.GetRowField(ExlField_RoleStats.If_Show_1) == 1)
			{
				GameObject gameObject = NGUITools.AddChild(Grid, original);
				RoleAttrbuteList component = gameObject.GetComponent<RoleAttrbuteList>();
				component.InitRoleAttrbuteList(rowByIndex, num);
				num++;
			}
		}
		Grid.gameObject.GetComponent<UITable>().RepositionLate();
	}

	public void CLoseBtn()
	{
		WorldUIMain.Instance.CloseUIWindow(WindowID.ShowPower);
	}
}
