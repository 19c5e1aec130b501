using System;
using System.Collections.Generic;
using net_pb;

/// <summary>
/// The city's part of the hub: the managers of the buildings, queues, fleet, troops and resources,
/// and the raisers that GameProcessMsg's city, queue, dock and troop handlers call once the data is
/// stored on those managers.
/// </summary>
public partial class Game
{
	#region City managers

	public static CityMgr CityMgr = new CityMgr();
	public static QueueTimeMgr QueTimeMgr = new QueueTimeMgr();
	public static DockMgr DockMgr = new DockMgr();
	public static BarrackMgr BarrackMgr = new BarrackMgr();
	public static HospitalMgr HospitalMgr = new HospitalMgr();
	public static ArmTowerMgr ArmTowerMgr = new ArmTowerMgr();
	public static LevelUpRewardManger LevelUpRewardManger = new LevelUpRewardManger();
	public static ClientControlMgr ClientControlMgr = new ClientControlMgr();
	public static DayCountMgr DayCountMgr = new DayCountMgr();
	public static LocalResMgr LocalResMgr = new LocalResMgr();
	public static VIPMgr VIPMgr = new VIPMgr();
	public static RoleBoostsBufferMgr RoleBoostsBufferMgr = new RoleBoostsBufferMgr();

	#endregion

	#region City

	public event Action RadarUnLockEvt;

	/// <summary>
	/// The main city data (CityMgr.MainCityInfo) was replaced or one of its buildings changed.
	/// </summary>
	public static void MonitorMainCityData()
	{
		if (Instance.MainCityDataEvt != null)
		{
			Instance.MainCityDataEvt();
		}
	}

	/// <summary>
	/// A resource building's collect time changed; building is the stored entry.
	/// </summary>
	public static void S2CResUpdate(S2CBuildingInfo building)
	{
		if (Instance.ResUpdateEvt != null)
		{
			Instance.ResUpdateEvt(building);
		}
	}

	public static void OnRadarUnLockEvt()
	{
		if (Instance.RadarUnLockEvt != null)
		{
			Instance.RadarUnLockEvt();
		}
	}

	#endregion

	#region Queues

	public event Action FinishTimeUpdate;

	/// <summary>
	/// The login's role data: the time the item-bought second build queue stays open
	/// (RoleDataType.PURIFYTIME) goes to the queue manager.
	/// </summary>
	public void BuildingQueueItem(List<PBRoleData> datas)
	{
		foreach (PBRoleData data in datas)
		{
			if (data.type == (int)RoleDataType.PURIFYTIME)
			{
				QueTimeMgr.ItemTime = data.value;
			}
		}
	}

	public static void S2CQueueTimeUpdate(PBQueueTimeInfo info)
	{
		if (Instance.QueueTimeUpdate != null)
		{
			Instance.QueueTimeUpdate(info);
		}
	}

	public static void S2CQueueTimeFinish(QueueTimeType type)
	{
		if (Instance.QueueTimeFinish != null)
		{
			Instance.QueueTimeFinish(type);
		}
	}

	public static void S2CQueueTimeFinshInMgr(QueueTimeType type, int index, PBQueueTimeInfo info)
	{
		if (Instance.QueueTimeFinshInMgr != null)
		{
			Instance.QueueTimeFinshInMgr(type, index, info);
		}
	}

	/// <summary>
	/// A build queue entered the free-finish window (QueueTimeMgr.FinishQueueTimeList grew).
	/// </summary>
	public static void OnFinishTimeUpdateEvt()
	{
		if (Instance.FinishTimeUpdate != null)
		{
			Instance.FinishTimeUpdate();
		}
	}

	/// <summary>
	/// The queues changed, so the ship factories re-check whether they can build.
	/// </summary>
	public static void ShipFactory()
	{
		if (Instance.ShipFactoryEvt != null)
		{
			Instance.ShipFactoryEvt();
		}
	}

	#endregion

	#region Resources

	public event Action RefresGoldUpdate;
	public event Action RefresChipUpdate;

	/// <summary>
	/// A resource amount of the role changed; type is S2CResourceChange.type.
	/// </summary>
	public static void OnResourceUpdateEvent(int type)
	{
		if (Instance.OnResourceUpdate != null)
		{
			Instance.OnResourceUpdate(type);
		}
	}

	public static void S2CRefresGoldUpdate()
	{
		if (Instance.RefresGoldUpdate != null)
		{
			Instance.RefresGoldUpdate();
		}
	}

	public static void S2CRefresChipUpdate()
	{
		if (Instance.RefresChipUpdate != null)
		{
			Instance.RefresChipUpdate();
		}
	}

	#endregion

	#region Fleet

	public event Action<S2CRoleWarShipFormation> AllFormation;
	public event Action<PBIntKeyValue> OneFormationState;
	public event Action GetSupportArmy;
	public event Action GetAlertFormation;
	public event Action GetGoAllOut;
	public event Action GetAutoDefence;
	public event Action ReinforcesArmyUpdate;
	public event Action<int> FristPeaceTime;

	public static void S2CAllFormation(S2CRoleWarShipFormation info)
	{
		if (Instance.AllFormation != null)
		{
			Instance.AllFormation(info);
		}
	}

	public static void S2COneFormation(S2CWarShipFormation info)
	{
		if (Instance.OneFormation != null)
		{
			Instance.OneFormation(info);
		}
	}

	public static void S2COneFormationState(PBIntKeyValue info)
	{
		if (Instance.OneFormationState != null)
		{
			Instance.OneFormationState(info);
		}
	}

	public static void S2CGetSupportArmy()
	{
		if (Instance.GetSupportArmy != null)
		{
			Instance.GetSupportArmy();
		}
	}

	public static void S2CGetAlertFormation()
	{
		if (Instance.GetAlertFormation != null)
		{
			Instance.GetAlertFormation();
		}
	}

	public static void S2CGetGoAllOut()
	{
		if (Instance.GetGoAllOut != null)
		{
			Instance.GetGoAllOut();
		}
	}

	public static void S2CGetAutoDefence()
	{
		if (Instance.GetAutoDefence != null)
		{
			Instance.GetAutoDefence();
		}
	}

	public static void S2CGetPrepareFormation()
	{
		if (Instance.GetPrepareFormation != null)
		{
			Instance.GetPrepareFormation();
		}
	}

	/// <summary>
	/// The reinforcements at the player's city (DockMgr.TroopsListList) changed.
	/// </summary>
	public static void GetAllReinforcesArmy()
	{
		if (Instance.ReinforcesArmyUpdate != null)
		{
			Instance.ReinforcesArmyUpdate();
		}
	}

	/// <summary>
	/// The server says whether the city is still in its first peace time (1) or not; the dock
	/// screens read it from DockUI.IsFristPeaceTime.
	/// </summary>
	public static void S2CIsFristPeaceTime(int value)
	{
		DockUI.IsFristPeaceTime = value == 1;
		if (Instance.FristPeaceTime != null)
		{
			Instance.FristPeaceTime(value);
		}
	}

	#endregion

	#region Troops

	public static void S2CBarracksTroopAdd(S2CTroopInfo info)
	{
		if (Instance.BarracksTroopAddUpdate != null)
		{
			Instance.BarracksTroopAddUpdate(info);
		}
	}

	public static void S2CDeliverShip(S2CTroopInfo info)
	{
		if (Instance.S2CDeliverShipEvent != null)
		{
			Instance.S2CDeliverShipEvent(info);
		}
	}

	public static void S2CWound()
	{
		if (Instance.S2CWoundEvt != null)
		{
			Instance.S2CWoundEvt();
		}
	}

	public static void S2CWeaponDebris()
	{
		if (Instance.OnS2CWeaponDebrisEvent != null)
		{
			Instance.OnS2CWeaponDebrisEvent();
		}
	}

	public static void UpdateArmTower()
	{
		if (Instance.UpdateArmTowerEvent != null)
		{
			Instance.UpdateArmTowerEvent();
		}
	}

	#endregion
}
