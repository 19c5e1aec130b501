/// <summary>
/// Timed queue kinds, as the server's PBQueueTimeInfo.type carries them. The code compares
/// info.type with these values after an (int) cast, and also with the bare numbers: 1 is the
/// building upgrade queue (its args hold the building id and, at [3], the build slot), 2 research,
/// 7, 11 and 12 the three ship-build queues (ClientControlMgr picks them by ship id modulo 3), 9 the
/// aircraft queue of building 9 and 10 the dock's repair (healing) queue of building 2.
/// </summary>
public enum QueueTimeType
{
	QUEUE_BUILDING = 1,
	/// <summary>Same queue as QUEUE_BUILDING; QueueTimeMgr uses this name.</summary>
	BUILDING_QUEUE = 1,
	QUEUE_SCIENCE = 2,
	/// <summary>Aircraft quality forging.</summary>
	QUEUE_FORGING = 3,
	/// <summary>Equipment strengthening; blocks a second upgrade while it runs.</summary>
	QUEUE_EQUIPSTRENGTH = 4,
	/// <summary>Material factory; its args hold the slot at [2].</summary>
	MATERIAL_FACTORY_QUEUE = 5,
	QUEUE_BBSHIP = 7,
	QUEUE_QUESTDAILY = 8,
	/// <summary>Aircraft making in the aircraft factory (building 9); args[1] is the chip item.</summary>
	EQUIPSHIPS = 9,
	QUEUE_HEALING = 10,
	/// <summary>Same queue as QUEUE_HEALING; QueueTimeMgr uses this name.</summary>
	HEALING_QUEUE = 10,
	QUEUE_CCSHIP = 11,
	QUEUE_DDSHIP = 12,
	QUEUE_ALLIANCE = 13,
	QUEUE_VIP = 14,
}
