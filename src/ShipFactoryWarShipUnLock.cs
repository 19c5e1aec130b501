using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The weapon panel of a ship class: one WarshipWeapon for each ShipWeapon row of the ship shown
/// (CurrShipLine, a Ship row). Intance is the panel last enabled; a weapon that unlocks asks it to
/// redraw.
/// </summary>
public class ShipFactoryWarShipUnLock : MonoBehaviour
{
	public UIGrid WeaponGrid;
	public WarshipWeapon WeaponPrefab;
	public UILabel ShipNameLabel;

	private static ShipFactoryWarShipUnLock _Intance;
	public static ShipFactoryWarShipUnLock Intance
	{
		get { return _Intance; }
	}

	[HideInInspector]
	public ExlRow CurrShipLine;

	void Awake()
	{
		_Intance = this;
	}

	void OnEnable()
	{
		_Intance = this;
	}

	void OnDestroy()
	{
		if (_Intance == this)
		{
			_Intance = null;
		}
	}

	public void SetWeaponValue(ExlRow shipLine)
	{
		CurrShipLine = shipLine;
		if (shipLine == null)
		{
			return;
		}
		int shipId = (int)shipLine.GetRowField(ExlField_Ship.ShipId);
		if (ShipNameLabel != null)
		{
			ShipNameLabel.text = ExlField_Ship.GetShipName(shipId);
		}
		List<ExlRow> weapons = new List<ExlRow>();
		ExlData data = ExlDataMgr.ShipWeapon;
		for (int i = 0; i < data.GetRowCount(); i++)
		{
			ExlRow row = data.GetRowByIndex(i);
			if (row != null && (int)row.GetRowField(ExlField_ShipWeapon.ShipID) == shipId)
			{
				weapons.Add(row);
			}
		}
		Transform root = WeaponGrid.transform;
		for (int i = 0; i < weapons.Count; i++)
		{
			GameObject go;
			if (i < root.childCount)
			{
				go = root.GetChild(i).gameObject;
				go.SetActive(true);
			}
			else
			{
				go = NGUITools.AddChild(WeaponGrid.gameObject, WeaponPrefab.gameObject);
			}
			go.GetComponent<WarshipWeapon>().InitWeapon(weapons[i], shipLine);
		}
		for (int i = weapons.Count; i < root.childCount; i++)
		{
			root.GetChild(i).gameObject.SetActive(false);
		}
		WeaponGrid.Reposition();
	}
}
