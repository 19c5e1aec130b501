using System;
using net_pb;

/// <summary>
/// The carrier, aircraft factory, equipment and academy part of the hub: the managers that keep
/// their server state, and the raisers through which the managers and the handlers of
/// GameProcessMsg tell the screens.
/// </summary>
public partial class Game
{
	#region Managers

	public static CVMgr CVMgr = new CVMgr();
	public static AirPlaneMgr AirPlaneMgr = new AirPlaneMgr();
	public static EquipmentMgr EquipmentMgr = new EquipmentMgr();
	public static WarshipAcademyMgr WarshipAcademyMgr = new WarshipAcademyMgr();
	public static AcademyMgr AcademyMgr = new AcademyMgr();

	/// <summary>
	/// Set when a carrier level-up box has been shown since the flag was last cleared.
	/// </summary>
	public static bool CVUped = false;

	#endregion

	#region Events the carrier, factory and academy screens listen to

	public event Action HeroLevelUpdate;

	#endregion

	#region Carriers

	public static void S2CGetCV(S2CAirCraftCarrier info)
	{
		if (Instance.S2CGetCVEvent != null)
		{
			Instance.S2CGetCVEvent(info);
		}
	}

	/// <summary>
	/// A carrier was added or sold; the argument is its info id.
	/// </summary>
	public static void CVAddDelete(int cvInfoId)
	{
		if (Instance.CVAddDeleteEvent != null)
		{
			Instance.CVAddDeleteEvent(cvInfoId);
		}
	}

	public static void S2CCVInfoUpdate(S2CAirCraftCarrier info)
	{
		if (Instance.S2CCVInfoUpdateEvent != null)
		{
			Instance.S2CCVInfoUpdateEvent(info);
		}
	}

	/// <summary>
	/// A carrier was bought or upgraded (S2C add or update), after CVMgr stored it.
	/// </summary>
	public static void S2CCVBuyAndUp(S2CAirCraftCarrier info)
	{
		if (Instance.S2CCVBuyAndUpEvt != null)
		{
			Instance.S2CCVBuyAndUpEvt(info);
		}
	}

	public static void S2CCVBuyAndUpTime()
	{
		if (Instance.S2CCVBuyAndUpTimeEvt != null)
		{
			Instance.S2CCVBuyAndUpTimeEvt();
		}
	}

	public static void S2CCVShowBuy()
	{
		if (Instance.S2CCVShowBuyEvt != null)
		{
			Instance.S2CCVShowBuyEvt();
		}
	}

	public static void S2CCVPieceUpdate()
	{
		if (Instance.S2CCVPieceUpdateEvent != null)
		{
			Instance.S2CCVPieceUpdateEvent();
		}
	}

	/// <summary>
	/// The free copies received of a carrier kind changed; the argument is its info id.
	/// </summary>
	public static void S2CCVReveice(int cvInfoId)
	{
		if (Instance.S2CCVReveiceEvent != null)
		{
			Instance.S2CCVReveiceEvent(cvInfoId);
		}
	}

	#endregion

	#region Planes

	/// <summary>
	/// The airfield's plane state (stored on ClientRoleInfo.planeInfo by the handler) changed.
	/// </summary>
	public static void S2CGetPlane(PBHavePlaneInfo info)
	{
		if (Instance.GetPlane != null)
		{
			Instance.GetPlane();
		}
	}

	public static void S2CAirItemAdd(PBItem item)
	{
		if (Instance.AirItemAdd != null)
		{
			Instance.AirItemAdd(item);
		}
	}

	public static void S2CAirItemDelete(int itemId)
	{
		if (Instance.AirItemDelete != null)
		{
			Instance.AirItemDelete(itemId);
		}
	}

	public static void S2CAirOnACChanged(PBPlaneInfo info)
	{
		if (Instance.AirOnACChanged != null)
		{
			Instance.AirOnACChanged(info);
		}
	}

	#endregion

	#region Equipment

	public static void S2CEquipmentAdd(PBItem equip)
	{
		if (Instance.EquipmentAdd != null)
		{
			Instance.EquipmentAdd(equip);
		}
	}

	public static void S2CEquipmentUpdate(PBItem equip)
	{
		if (Instance.EquipmentUpdate != null)
		{
			Instance.EquipmentUpdate(equip);
		}
	}

	public static void S2CEquipmentDelete(int equipId)
	{
		if (Instance.EquipmentDelete != null)
		{
			Instance.EquipmentDelete(equipId);
		}
	}

	#endregion

	#region Hero and academy

	/// <summary>
	/// The commander's level (stored on ClientRoleInfo.level by the handler) changed.
	/// </summary>
	public static void S2CHeroLevelUpdate()
	{
		if (Instance.HeroLevelUpdate != null)
		{
			Instance.HeroLevelUpdate();
		}
	}

	/// <summary>
	/// The commander's experience (stored on ClientRoleInfo.experience by the handler) changed.
	/// </summary>
	public static void S2CHeroExpUpdate()
	{
		if (Instance.HeroExpUpdate != null)
		{
			Instance.HeroExpUpdate();
		}
	}

	/// <summary>
	/// An academy skill changed level (or its research was accepted); the argument is its id.
	/// </summary>
	public static void S2CAcademySkillUpdate(int skillId)
	{
		if (Instance.AcademySkillUpdate != null)
		{
			Instance.AcademySkillUpdate(skillId);
		}
	}

	/// <summary>
	/// WarshipAcademyMgr stored a new unlock; the argument is the Unlock id.
	/// </summary>
	public static void S2CUnlockOk(int unlockId)
	{
		if (Instance.UnlockOK != null)
		{
			Instance.UnlockOK(unlockId);
		}
	}

	/// <summary>
	/// Turns the screens' special effects (highlights of what can be done now) on or off.
	/// </summary>
	public static void C2CShowEffect(bool show)
	{
		if (Instance.ShowEffect != null)
		{
			Instance.ShowEffect(show);
		}
	}

	#endregion
}
