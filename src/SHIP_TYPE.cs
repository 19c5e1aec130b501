/// <summary>
/// Ship classes, the ShipType column of the Ship table: 1 the battleships (BB, built in building
/// 31, queue 7), 2 the cruisers (CC, building 32, queue 11), 3 the destroyers (DD, building 33,
/// queue 12).
/// </summary>
public enum SHIP_TYPE
{
	MOTHERSHIP = 1,
	MISSILE = 2,
	WARSHIP = 3,
}
