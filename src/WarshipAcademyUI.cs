using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The warship lab: a sliding row of the ship classes it unlocks (Unlock rows that open a ship),
/// each greyed until unlocked; the class slid to the centre shows its weapons in the weapon panel.
/// The cards read their screen place only once IfStartSetSlider is set, after the layout settled.
/// </summary>
public class WarshipAcademyUI : ComponentBase
{
	public UIGrid ShipGrid;
	public ShipFactoryWarShipUnLock WeaponPanel;
	public GameObject LockTipObj;

	[HideInInspector]
	public bool IfStartSetSlider = false;

	private net_pb.S2CBuildingInfo _Info;
	private List<WarshipSkillList> _Items = new List<WarshipSkillList>();
	private ExlRow _CurShipLine;

	public void Init(net_pb.S2CBuildingInfo info)
	{
		_Info = info;
		CommonUITitle title = gameObject.GetComponentInChildren<CommonUITitle>();
		if (title != null && info != null)
		{
			title.Init(info);
		}
		List<ExlRow> ships = new List<ExlRow>();
		ExlData data = ExlDataMgr.Unlock;
		for (int i = 0; i < data.GetRowCount(); i++)
		{
			ExlRow row = data.GetRowByIndex(i);
			if (row != null && int.Parse(row.GetRowField(ExlField_Unlock.UnlockType).ToString()) == (int)ResultType.RESULT_UNLOCK_SHIP)
			{
				ships.Add(row);
			}
		}
		GameObject shipItemPrefab = GameAssetCache.LoadPrefab(GameAssetCache.WarshipSkillListPath, false, true, true) as GameObject;
		_Items = CloneInner<WarshipSkillList>(ShipGrid, ships.Count, shipItemPrefab);
		for (int i = 0; i < ships.Count; i++)
		{
			_Items[i].InitList(this, ships[i]);
		}
		ShipGrid.Reposition();
		IfStartSetSlider = false;
		Invoke("StartInitSlider", 0.1f);
	}

	void StartInitSlider()
	{
		IfStartSetSlider = true;
	}

	/// <summary>
	/// The ship class in the centre: its weapons show, with the lock tip while it is locked.
	/// </summary>
	public void SetSlider(ExlRow shipLine, bool unlock)
	{
		if (LockTipObj != null)
		{
			LockTipObj.SetActive(!unlock);
		}
		if (shipLine == null || shipLine == _CurShipLine)
		{
			return;
		}
		_CurShipLine = shipLine;
		WeaponPanel.SetWeaponValue(shipLine);
	}

	public void ClickClose()
	{
		WorldUIMain.Instance.CloseLastUIPanel();
	}
}
