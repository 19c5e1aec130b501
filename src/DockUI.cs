using System.Collections.Generic;
using UnityEngine;
using net_pb;

/// <summary>
/// The dock's panel (building 2): the role's formations with their state and ships, the wounded
/// ships waiting for repair, and the dock's upgrade list. It refreshes when the server changes the
/// formations or the wounded.
/// </summary>
public class DockUI : ComponentBase
{
	/// <summary>
	/// True until the dock has been opened once; reinforcement results are ignored before.
	/// </summary>
	public static bool IsFristInDock = true;
	/// <summary>
	/// True while the dock is open and takes reinforcement lists.
	/// </summary>
	public static bool ISAccepSupports;
	/// <summary>
	/// The city is still in its first peace time (S2C_IS_FIRST_PEACE_TIME).
	/// </summary>
	public static bool IsFristPeaceTime;

	public UILabel TitleLabel;
	public GameObject FormationPanel;
	public GameObject FormationGrid;
	public GameObject RepairPanel;
	public GameObject RepairGrid;
	public GameObject UpgradePanel;

	private bool _OpenRepair;
	private BuildingUpItemList _UpgradeList;

	/// <summary>
	/// One text per formation row and per wounded ship row, as shown.
	/// </summary>
	[HideInInspector]
	public List<string> FormationTexts = new List<string>();
	[HideInInspector]
	public List<string> RepairTexts = new List<string>();

	void Awake()
	{
		Singleton<Game>.Instance.OneFormation += OnFormation;
		Singleton<Game>.Instance.AllFormation += OnAllFormation;
		Singleton<Game>.Instance.OneFormationState += OnFormationState;
		Singleton<Game>.Instance.S2CWoundEvt += OnWound;
	}

	void OnDestroy()
	{
		Singleton<Game>.Instance.OneFormation -= OnFormation;
		Singleton<Game>.Instance.AllFormation -= OnAllFormation;
		Singleton<Game>.Instance.OneFormationState -= OnFormationState;
		Singleton<Game>.Instance.S2CWoundEvt -= OnWound;
		ISAccepSupports = false;
	}

	/// <summary>
	/// Asks the next Init to show the repair list instead of the formations.
	/// </summary>
	public void StartOpenRepair()
	{
		_OpenRepair = true;
	}

	public void Init(S2CBuildingInfo info)
	{
		IsFristInDock = false;
		ISAccepSupports = true;
		TitleLabel.text = ExlField_Building.GetBuildingName(info.type) + " " + ExlDataMgr.GetText(2000173) + info.level;
		ShowFormations();
		ShowRepair();
		FormationPanel.SetActive(!_OpenRepair);
		RepairPanel.SetActive(_OpenRepair);
		_UpgradeList = CityBuildingUIMgr.ShowUpgradePanel(UpgradePanel, _UpgradeList, info, BuildingCreateOrUpgradeState.EUpgrade);
	}

	/// <summary>
	/// Shows the wounded ships.
	/// </summary>
	public void OpenRepair()
	{
		_OpenRepair = false;
		ShowRepair();
		FormationPanel.SetActive(false);
		RepairPanel.SetActive(true);
	}

	/// <summary>
	/// One row per formation: its number, its state and its ships ("name x num").
	/// </summary>
	private void ShowFormations()
	{
		FormationTexts.Clear();
		NGUITools.DestroyChildren(FormationGrid.transform);
		List<S2CWarShipFormation> formations = Game.DockMgr.WarShipFormation;
		for (int i = 0; i < formations.Count; i++)
		{
			S2CWarShipFormation formation = formations[i];
			string text = string.Format(ExlDataMgr.GetText(6052), formation.formationId);
			foreach (S2CGridWarShip ship in formation.ship)
			{
				if (ship.num > 0)
				{
					text += " " + ExlField_Ship.GetShipName(ship.warShipId) + " x" + ship.num;
				}
			}
			FormationTexts.Add(text);
			UILabel row = CityBuildingUIMgr.AddLabelRow(FormationGrid, text, i);
			UILabel state = CityBuildingUIMgr.AddLabelRow(row.gameObject, string.Empty, 0);
			state.transform.localPosition = new Vector3(200f, 0f, 0f);
			Game.DockMgr.GetState(formation.state, formation.formationId, state);
		}
	}

	/// <summary>
	/// One row per wounded ship ("name x count").
	/// </summary>
	private void ShowRepair()
	{
		RepairTexts.Clear();
		NGUITools.DestroyChildren(RepairGrid.transform);
		List<S2CTroopInfo> wounded = Game.HospitalMgr.WoundTroopInfo;
		for (int i = 0; i < wounded.Count; i++)
		{
			string text = ExlField_Ship.GetShipName(wounded[i].id) + " x" + wounded[i].count;
			RepairTexts.Add(text);
			CityBuildingUIMgr.AddLabelRow(RepairGrid, text, i);
		}
	}

	void OnFormation(S2CWarShipFormation info)
	{
		ShowFormations();
	}

	void OnAllFormation(S2CRoleWarShipFormation info)
	{
		ShowFormations();
	}

	void OnFormationState(PBIntKeyValue info)
	{
		ShowFormations();
	}

	void OnWound()
	{
		ShowRepair();
	}

	public void ClickClose()
	{
		WorldUIMain.Instance.CloseLastUIPanel();
	}
}
