using System;
using System.Collections.Generic;
using net_pb;
using UnityEngine;

/// <summary>
/// One row of the hall of war: a rally of the alliance (type 0) or an attack on one of its
/// members (type 1). It shows who leads it, its target, how many joined and a countdown to the end
/// of its gathering or to its arrival; a rally that is still gathering can be joined. Opening the
/// row lists the troops in it.
/// </summary>
public class WarItemList : MonoBehaviour
{
	public UILabel NameLab;
	public UILabel TargetLab;
	public UILabel TroopNumLab;
	public UILabel TimeLab;
	public UISlider TimeSlider;
	public GameObject JoinBtn;
	public GameObject TroopTable;

	private PBMarchInfo march;
	private int type;
	private List<PBMarchInfo> rallyTroops = new List<PBMarchInfo>();
	private List<HallRallyItemList> troopRows = new List<HallRallyItemList>();
	private bool isOpen = false;
	private float countDown = 0f;

	public int Type
	{
		get { return type; }
	}

	/// <summary>
	/// Fills the row from a march of the hall of war; troops are the troops of the same kind
	/// (rally_troops or defend_troops), of which this march's are the ones with its rallyId.
	/// </summary>
	public void InitHallOfWarList(PBMarchInfo march, int type, List<PBMarchInfo> troops, S2CAllianceMarches marches)
	{
		this.march = march;
		this.type = type;
		rallyTroops.Clear();
		long shipNum = 0;
		foreach (PBIntKeyValue kv in march.troop)
		{
			shipNum += kv.value;
		}
		foreach (PBMarchInfo troop in troops)
		{
			if (troop.rallyId == march.rallyId && troop.marchId != march.marchId)
			{
				rallyTroops.Add(troop);
				foreach (PBIntKeyValue kv in troop.troop)
				{
					shipNum += kv.value;
				}
			}
		}

		if (string.IsNullOrEmpty(march.originAllianceTag))
		{
			NameLab.text = march.heroName;
		}
		else
		{
			NameLab.text = "(" + march.originAllianceTag + ")" + march.heroName;
		}
		if (march.target != null)
		{
			WorldUnit target = World.TransformLandToViewUnit(march.target.x, march.target.y);
			TargetLab.text = "X:" + target.x + "  Y:" + target.y;
		}
		else
		{
			TargetLab.text = string.Empty;
		}
		TroopNumLab.text = (rallyTroops.Count + 1) + "  " + GameCoinUtil.ToQianFenHaoString(shipNum);

		countDown = 0f;
		RefreshTime();
		if (isOpen)
		{
			ShowTroops();
		}
	}

	/// <summary>
	/// Seconds left of the gathering (a rally) or of the way to the target (an attack).
	/// </summary>
	public long GetLeftTime()
	{
		if (march == null)
		{
			return 0;
		}
		long left = march.targetTime - Game.GetServerTimeSeconds() / 1000;
		return left > 0 ? left : 0;
	}

	/// <summary>
	/// A rally can be joined while it gathers, by a player who is neither its leader nor in it yet.
	/// </summary>
	public bool CanJoin()
	{
		if (march == null || type != 0 || GetLeftTime() <= 0)
		{
			return false;
		}
		long selfId = Singleton<Game>.Instance.ClientRoleInfo.role_id;
		if (march.roleId == selfId)
		{
			return false;
		}
		foreach (PBMarchInfo troop in rallyTroops)
		{
			if (troop.roleId == selfId)
			{
				return false;
			}
		}
		foreach (KeyValuePair<int, PBMarchInfo> mine in Game.MyMarchListMgr.MyBattleMarchInfoList)
		{
			if (mine.Value.rallyId == march.rallyId)
			{
				return false;
			}
		}
		return true;
	}

	void Update()
	{
		if (march == null)
		{
			return;
		}
		countDown -= RealTime.deltaTime;
		if (countDown <= 0f)
		{
			RefreshTime();
		}
	}

	/// <summary>
	/// Runs once a second: the countdown, its bar, and the join button that goes when it ends.
	/// </summary>
	void RefreshTime()
	{
		countDown = 1f;
		long left = GetLeftTime();
		TimeLab.text = DateTimeExtend.ToHourMinuteSecondString(left);
		long total = march.targetTime - march.startTime;
		if (total > 0)
		{
			TimeSlider.value = 1f - (float)left / (float)total;
		}
		else
		{
			TimeSlider.value = 1f;
		}
		JoinBtn.SetActive(CanJoin());
	}

	/// <summary>
	/// Joins the rally with the player's first fleet: the march goes to the leader's city.
	/// </summary>
	public void ClickJoin()
	{
		if (!CanJoin())
		{
			return;
		}
		PBPoint gather = march.origin != null ? march.origin : march.target;
		WorldUnit unit = World.TransformLandToUnit(gather.x, gather.y);
		List<S2CWarShipFormation> formations = Game.DockMgr.WarShipFormation;
		int useFormation = formations.Count > 0 ? 1 : 0;
		int formationId = formations.Count > 0 ? formations[0].formationId : 0;
		GameSendMsg.C2SMarch(WorldMarchEnum.JoinRally, unit.x, unit.y, march.roleId, 0, useFormation, formationId, null, 0, march.rallyId);
		LittleLoading.Open(3);
		JoinBtn.SetActive(false);
	}

	/// <summary>
	/// Opens or closes the list of the troops in the rally.
	/// </summary>
	public void ClickOpen()
	{
		isOpen = !isOpen;
		TroopTable.SetActive(isOpen);
		if (isOpen)
		{
			ShowTroops();
		}
	}

	void ShowTroops()
	{
		for (int i = 0; i < troopRows.Count; i++)
		{
			troopRows[i].gameObject.SetActive(false);
		}
		GameObject prefab = GameAssetCache.LoadPrefab("Prefabs/DockArti/HallRallyItemList", false) as GameObject;
		for (int i = 0; i < rallyTroops.Count; i++)
		{
			HallRallyItemList row;
			if (i < troopRows.Count)
			{
				row = troopRows[i];
				row.gameObject.SetActive(true);
			}
			else
			{
				row = NGUITools.AddChild(TroopTable, prefab).GetComponent<HallRallyItemList>();
				troopRows.Add(row);
			}
			row.InitSupportedMarch(rallyTroops[i]);
		}
		UITable table = TroopTable.GetComponent<UITable>();
		if (table != null)
		{
			table.Reposition();
		}
	}
}
