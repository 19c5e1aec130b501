/// <summary>
/// What a CityOutControl in the harbour shows (its SetRes type): 1 a carrier (CVData row), 2 a ship
/// (Ship row).
/// </summary>
public enum CIYT_ITEM_TYPE
{
	CV = 1,
	SHIP = 2,
}
