/// <summary>
/// Building types as the server names them in S2CBuildingInfo.type: main_city the command base (1),
/// shipyard the dock (2, DockUP rows), tower the radar (4).
/// </summary>
public enum B_TYPE
{
	main_city = 1,
	shipyard = 2,
	tower = 4,
}
