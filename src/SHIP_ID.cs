/// <summary>
/// Ship ids of the Ship table by class and rank. The id modulo 3 gives the class (1 BB, 2 CC, 0 DD),
/// as ClientControlMgr reads it, and each rank adds 3: rank n of class c is 3 * (n - 1) + c.
/// </summary>
public enum SHIP_ID
{
	MOTHERSHIP_LEVEL_1 = 1,
	MISSILE_LEVEL_1 = 2,
	WARSHIP_LEVEL_1 = 3,
	MOTHERSHIP_LEVEL_2 = 4,
	MISSILE_LEVEL_2 = 5,
	WARSHIP_LEVEL_2 = 6,
	MOTHERSHIP_LEVEL_3 = 7,
	MISSILE_LEVEL_3 = 8,
	WARSHIP_LEVEL_3 = 9,
	MOTHERSHIP_LEVEL_4 = 10,
	MISSILE_LEVEL_4 = 11,
	WARSHIP_LEVEL_4 = 12,
	MOTHERSHIP_LEVEL_5 = 13,
	MISSILE_LEVEL_5 = 14,
	WARSHIP_LEVEL_5 = 15,
}
