using System.Collections.Generic;
using UnityEngine;
using net_pb;

/// <summary>
/// The aircraft factory screen, with three tabs: the planes owned (a tap opens the plane window),
/// the chips held (a tap opens the making window) and the plane materials (a tap opens the combine
/// window). The tabs redraw when planes or items change. CB is the open screen, which the tiles
/// and windows report to.
/// </summary>
public class AirPlaneUI : ComponentBase
{
	public GameObject[] Buttons;
	public GameObject PlanePanel;
	public GameObject ChipPanel;
	public GameObject MaterialPanel;
	public UIGrid PlaneGrid;
	public UIGrid ChipGrid;
	public UIGrid MaterialGrid;
	public AirItemList PlaneItemPrefab;
	public AirChipItemList ChipItemPrefab;
	public AirMaterialList MaterialItemPrefab;
	public GameObject EmptyObj;

	/// <summary>
	/// The factory screen now open, or null.
	/// </summary>
	public static AirPlaneUI CB;

	/// <summary>
	/// The materials the material tab shows.
	/// </summary>
	[HideInInspector]
	public List<PBItem> CheckItemIs = new List<PBItem>();
	/// <summary>
	/// The material made by the last combine, lit in the material tab.
	/// </summary>
	[HideInInspector]
	public int AirCombleId = 0;
	/// <summary>
	/// The chip whose plane is being made; QueueTimeMgr clears it when the making queue ends.
	/// </summary>
	[HideInInspector]
	public int cancelChipItem = 0;

	private S2CBuildingInfo _Info;
	/// <summary>
	/// 0 planes, 1 chips, 2 materials.
	/// </summary>
	private int _State = 0;
	private List<AirMaterialList> _MaterialItems = new List<AirMaterialList>();

	void Awake()
	{
		CB = this;
	}

	void OnEnable()
	{
		CB = this;
		Game.Instance.AirItemAdd += AirItemAdd;
		Game.Instance.AirItemDelete += AirItemDelete;
		Game.Instance.ItemUpdate += ItemUpdate;
	}

	void OnDisable()
	{
		Game.Instance.AirItemAdd -= AirItemAdd;
		Game.Instance.AirItemDelete -= AirItemDelete;
		Game.Instance.ItemUpdate -= ItemUpdate;
	}

	void OnDestroy()
	{
		if (CB == this)
		{
			CB = null;
		}
	}

	public void Init(S2CBuildingInfo info)
	{
		_Info = info;
		CommonUITitle title = gameObject.GetComponentInChildren<CommonUITitle>();
		if (title != null && info != null)
		{
			title.Init(info);
		}
		ClickPlaneBtn();
	}

	public void OpenChipPanel()
	{
		ClickChipBtn();
	}

	public void ClickPlaneBtn()
	{
		_State = 0;
		SetTab();
		ShowPlanes();
	}

	public void ClickChipBtn()
	{
		_State = 1;
		SetTab();
		ShowChips();
	}

	public void ClickMaterialBtn()
	{
		_State = 2;
		SetTab();
		ShowMaterials();
	}

	private void SetTab()
	{
		PlanePanel.SetActive(_State == 0);
		ChipPanel.SetActive(_State == 1);
		MaterialPanel.SetActive(_State == 2);
		for (int i = 0; i < Buttons.Length; i++)
		{
			UIRadioButton radio = Buttons[i].GetComponent<UIRadioButton>();
			if (radio != null)
			{
				radio.Set(i == _State);
			}
		}
	}

	private void Refresh()
	{
		if (_State == 0)
		{
			ShowPlanes();
		}
		else if (_State == 1)
		{
			ShowChips();
		}
		else
		{
			ShowMaterials();
		}
	}

	private void ShowPlanes()
	{
		List<PBItem> planes = Game.AirPlaneMgr.ShowAirByType((int)AirMengType.Plane, (int)AirPlaneSortType.Quality);
		List<AirItemList> items = CloneInner<AirItemList>(PlaneGrid, planes.Count, PlaneItemPrefab);
		for (int i = 0; i < planes.Count; i++)
		{
			PBItem plane = planes[i];
			ExlRow row = ExlDataMgr.AirPlane.GetRowById(plane.plane.plane_id);
			if (row == null)
			{
				items[i].gameObject.SetActive(false);
				continue;
			}
			items[i].Init(plane, plane.plane, row, Game.CVMgr.IsPlaneOnCV(plane.plane.produce_id));
		}
		PlaneGrid.Reposition();
		SetEmpty(planes.Count == 0);
	}

	private void ShowChips()
	{
		List<PBItem> chips = Game.AirPlaneMgr.ShowAirByType((int)AirMengType.Chip, (int)AirPlaneSortType.Quality);
		List<AirChipItemList> items = CloneInner<AirChipItemList>(ChipGrid, chips.Count, ChipItemPrefab);
		for (int i = 0; i < chips.Count; i++)
		{
			ExlRow row = ExlDataMgr.AirPlaneMake.GetRowById(chips[i].item_id);
			items[i].Init(chips[i], row, chips[i].item_id);
		}
		ChipGrid.Reposition();
		SetEmpty(chips.Count == 0);
	}

	private void ShowMaterials()
	{
		CheckItemIs = Game.AirPlaneMgr.ShowAirByType((int)AirMengType.Material, (int)AirPlaneSortType.Quality);
		_MaterialItems = CloneInner<AirMaterialList>(MaterialGrid, CheckItemIs.Count, MaterialItemPrefab);
		for (int i = 0; i < CheckItemIs.Count; i++)
		{
			ExlRow row = ExlDataMgr.Material.GetRowById(CheckItemIs[i].item_id);
			_MaterialItems[i].Init(CheckItemIs[i], row);
		}
		MaterialGrid.Reposition();
		SetEmpty(CheckItemIs.Count == 0);
	}

	private void SetEmpty(bool empty)
	{
		if (EmptyObj != null)
		{
			EmptyObj.SetActive(empty);
		}
	}

	/// <summary>
	/// Opens the combine window of a material tile.
	/// </summary>
	public void ShowMaterial(ExlRow materialRow, PBItem item)
	{
		if (materialRow == null || item == null)
		{
			return;
		}
		ComponentBase com = WorldUIMain.Instance.OpenUIWindowBase("Prefabs/Factory/AirMaterialInfo", 0);
		AirMaterialInfo info = com as AirMaterialInfo;
		if (info != null)
		{
			info.Init(this, materialRow, item.item_id, item.num);
		}
	}

	/// <summary>
	/// After a combine: the material tab redraws and lights the material made.
	/// </summary>
	public void PlayEffect()
	{
		if (_State != 2)
		{
			ClickMaterialBtn();
		}
		else
		{
			ShowMaterials();
		}
		for (int i = 0; i < _MaterialItems.Count; i++)
		{
			_MaterialItems[i].ShowEffect();
		}
	}

	private void AirItemAdd(PBItem item)
	{
		Refresh();
	}

	private void AirItemDelete(int itemId)
	{
		Refresh();
	}

	private void ItemUpdate(int itemId)
	{
		if (_State != 0)
		{
			Refresh();
		}
	}

	public void ClickClose()
	{
		WorldUIMain.Instance.CloseLastUIPanel();
	}
}
