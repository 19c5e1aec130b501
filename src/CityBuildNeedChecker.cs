using System.Collections.Generic;

/// <summary>
/// Checks a building's next level against what the role has: the required building, item and the
/// three resources of the upgrade row, and a free build queue; and prices in gold what is missing.
/// </summary>
public class CityBuildNeedChecker
{
	/// <summary>
	/// Every requirement is met: the upgrade can start.
	/// </summary>
	public const int STATE_CAN_UPGRADE = 0;
	/// <summary>
	/// Only resources, items or a free build queue are missing: gold can pay for them.
	/// </summary>
	public const int STATE_NEED_GOLD = 1;
	/// <summary>
	/// The required building is below its level: no upgrade.
	/// </summary>
	public const int STATE_LOCKED = 2;

	/// <summary>
	/// The upgrade state of nextLine (a row of a building upgrade table). tableName names that table
	/// when its columns still have to be resolved; null keeps the columns the caller resolved.
	/// </summary>
	public static int CheckBuildUpState(ExlRow nextLine, string tableName)
	{
		if (nextLine == null)
		{
			return STATE_LOCKED;
		}
		if (!string.IsNullOrEmpty(tableName))
		{
			ExlField_BuildingUpgradeCommon.Init(tableName);
		}
		int needBuilding = (int)nextLine.GetRowField(ExlField_BuildingUpgradeCommon.NeedBuilding);
		if (needBuilding != -1 && !CheckNeedBuilding(needBuilding, (int)nextLine.GetRowField(ExlField_BuildingUpgradeCommon.NeedBuildingLv)))
		{
			return STATE_LOCKED;
		}
		int state = STATE_CAN_UPGRADE;
		int needItem = (int)nextLine.GetRowField(ExlField_BuildingUpgradeCommon.NeedItem);
		if (needItem != -1 && GetNeedItemGold(needItem, (int)nextLine.GetRowField(ExlField_BuildingUpgradeCommon.NeedItemNum)) > 0)
		{
			state = STATE_NEED_GOLD;
		}
		if (!CheckNeedRes(ResourceType.EWood, (int)nextLine.GetRowField(ExlField_BuildingUpgradeCommon.NeedNum_1))
			|| !CheckNeedRes(ResourceType.EStone, (int)nextLine.GetRowField(ExlField_BuildingUpgradeCommon.NeedNum_2))
			|| !CheckNeedRes(ResourceType.ESilver, (int)nextLine.GetRowField(ExlField_BuildingUpgradeCommon.NeedNum_3)))
		{
			state = STATE_NEED_GOLD;
		}
		if (!HaveFreeBuildQueue())
		{
			state = STATE_NEED_GOLD;
		}
		return state;
	}

	/// <summary>
	/// True when the building type is at least at level.
	/// </summary>
	public static bool CheckNeedBuilding(int buildingType, int level)
	{
		return Game.CityMgr.BuildLevel((BuildingType)buildingType) >= level;
	}

	/// <summary>
	/// True when the Unlock row (a ship weapon research) is unlocked.
	/// </summary>
	public static bool CheckNeedUnlock(int unlockId)
	{
		return Game.WarshipAcademyMgr.UnlockShipWeaponList.Contains(unlockId);
	}

	public static bool CheckNeedRes(ResourceType type, int num)
	{
		return GetLocalRes(type) >= num;
	}

	/// <summary>
	/// What the role holds of an upgrade resource: EWood is NeedNum_1 (electricity), EStone
	/// NeedNum_2 (oil), ESilver NeedNum_3 (uranium).
	/// </summary>
	public static long GetLocalRes(ResourceType type)
	{
		switch (type)
		{
			case ResourceType.EWood:
				return Game.LocalResMgr.GetLocalWood();
			case ResourceType.EStone:
				return Game.LocalResMgr.GetLocalStone();
			case ResourceType.ESilver:
				return Game.LocalResMgr.GetLocalSilver();
		}
		return 0;
	}

	/// <summary>
	/// Gold for the items the role lacks: the missing count times the item's Cost.
	/// </summary>
	public static int GetNeedItemGold(int itemId, int num)
	{
		int lack = num - Game.ItemsMgr.ItemOwnCount(itemId);
		if (lack <= 0)
		{
			return 0;
		}
		return lack * ExlField_Item.GetItemCost(itemId);
	}

	/// <summary>
	/// Gold for the resource the role lacks, at the InstantCost resource rate.
	/// </summary>
	public static int GetNeedResGold(ResourceType type, int num)
	{
		return ExlField_ItemInstantCost.GetCostGold(CostTypes.SILVER, num - GetLocalRes(type));
	}

	/// <summary>
	/// Gold to free a build queue for info's building when every queue is busy: the time left of
	/// the queue that ends first, at the InstantCost time rate. nextLine is the row of the level to
	/// build; the wait does not depend on it.
	/// </summary>
	public static int GetNeedQueueTimeGold(net_pb.S2CBuildingInfo info, ExlRow nextLine)
	{
		if (HaveFreeBuildQueue())
		{
			return 0;
		}
		List<net_pb.PBQueueTimeInfo> queues = Game.QueTimeMgr.GetBuildingTimeInfo(QueueTimeType.QUEUE_BUILDING);
		net_pb.PBQueueTimeInfo first = CityTimeInfoControl.NumSortTime(queues);
		if (first == null)
		{
			return 0;
		}
		return ExlField_ItemInstantCost.GetCostGold(CostTypes.TIME, first.endTime - Game.GetServerTimeSeconds() / 1000);
	}

	/// <summary>
	/// One build queue is always open; the second one while the item time (role data PURIFYTIME)
	/// lasts.
	/// </summary>
	public static bool HaveFreeBuildQueue()
	{
		int slots = 1;
		if (Game.QueTimeMgr.ItemTime > Game.GetServerTimeSeconds() / 1000)
		{
			slots = 2;
		}
		return Game.QueTimeMgr.GetBuildingTimeInfo(QueueTimeType.QUEUE_BUILDING).Count < slots;
	}
}
