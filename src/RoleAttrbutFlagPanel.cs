/*
 * Builds the country flag picker. InitFlag places the Flag rows into row objects of RowLength
 * items and keeps the items in itemList. The selection callback clears every other item and
 * remembers the chosen code, and OnClickOk sends the change request. The panel closes when Game
 * raises OnChangeCountryFlagEvent with a non-empty code.
 */
using System.Collections.Generic;
using UnityEngine;

public class RoleAttrbutFlagPanel : ComponentBase
{
	public GameObject ListTable;

	private RoleAttrbutFlagItem[] itemList;

	public int RowLength = 4;

	private int x = -234;

	private int y = 15;

	private string curChooseCode = string.Empty;

	private int index = 10;

	private void OnEnable()
	{
		Singleton<Game>.Instance.OnChangeCountryFlagEvent += changeCountryCode;
	}

	private void OnDisable()
	{
		Singleton<Game>.Instance.OnChangeCountryFlagEvent -= changeCountryCode;
	}

	private void changeCountryCode(string newCountryCode)
	{
		if (!string.IsNullOrEmpty(newCountryCode))
		{
			CloseBtn();
		}
	}

	public void InitFlag()
	{
		NGUITools.ClearChildren(ListTable.transform, deleteNow: false);
		Object obj = GameAssetCache.LoadPrefab("Prefabs/RoleAttrbutePrefab/RoleAttrbutFlagRowLine");
		GameObject gameObject = GameAssetCache.LoadPrefab("Prefabs/RoleAttrbutePrefab/RoleAttrbutFlagItem") as GameObject;
		GameObject obj2 = obj as GameObject;
		List<ExlRow> list = new List<ExlRow>();
		// The array is sized to the full row count, so null rows leave empty slots at the end,
		// which setChooseCountryCode skips.
		itemList = new RoleAttrbutFlagItem[ExlDataMgr.Flag.GetRowCount()];
		for (int i = 0; i < ExlDataMgr.Flag.GetRowCount(); i++)
		{
			ExlRow rowByIndex = ExlDataMgr.Flag.GetRowByIndex(i);
			if (rowByIndex != null)
			{
				list.Add(ExlDataMgr.Flag.GetRowByIndex(i));
			}
		}
		int num = 0;
		// Ceiling division; for example, 10 flags with RowLength 4 give 3 rows holding 4, 4 and 2
		// items.
		int num2 = ((list.Count % RowLength != 0) ? (list.Count / RowLength + 1) : (list.Count / RowLength));
		for (int j = 0; j < num2; j++)
		{
			GameObject gameObject2 = NGUITools.AddChild(ListTable.gameObject, obj2);
			SetRowName(gameObject2);
			// x and y are reset for each row, so every row's first item starts at -234, 15.
			x = -234;
			y = 15;
			for (int k = 0; k < RowLength; k++)
			{
				if (list.Count != 0 && list[0] != null)
				{
					GameObject gameObject3 = NGUITools.AddChild(gameObject2, gameObject);
					RoleAttrbutFlagItem component = gameObject3.GetComponent<RoleAttrbutFlagItem>();
					component.Init(list[0], setChooseCountryCode);
					itemList[num] = component;
					SetPostion(component.gameObject);
					list.RemoveAt(0);
					num++;
				}
			}
		}
		// The table is repositioned 0.2 seconds later through Invoke, not right away.
		Invoke("RefreshTable", 0.2f);
	}

	private void RefreshTable()
	{
		ListTable.GetComponent<UITable>().Reposition();
	}

	private GameObject SetPostion(GameObject obj)
	{
		obj.transform.localPosition = new Vector3(x, y);
		// A step of 136 places the four items of a row at x = -234, -98, 38 and 174.
		x += 136;
		return obj;
	}

	private void SetRowName(GameObject obj)
	{
		// index is never reset, so row names keep counting up across InitFlag calls (row10, row11
		// and so on).
		obj.name = "row" + index;
		index++;
	}

	private void setChooseCountryCode(string code)
	{
		curChooseCode = code;
		for (int i = 0; i < itemList.Length; i++)
		{
			// The clicked item is skipped here; it selects itself in OnClick after this callback
			// runs.
			if (!(itemList[i] == null) && itemList[i].CurContryCode != code)
			{
				itemList[i].setChoose(isActive: false);
			}
		}
	}

	public void OnClickOk()
	{
		// The preselected current flag does not set curChooseCode, so nothing is sent until the
		// player clicks a flag.
		if (!string.IsNullOrEmpty(curChooseCode))
		{
			LittleLoading.Open(20f);
			GameSendMsg.C2SChangeCountryFlag(curChooseCode);
		}
	}

	public void CloseBtn()
	{
		WorldUIMain.Instance.CloseWindowsBase(null);
	}
}
