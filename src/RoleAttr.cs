/// <summary>
/// Role data keys (Game.RoleData) of the city's unlock flags: RA_ENERGY_CRYSTAL the arm tower's
/// (124, its energy shows once it is set), RA_BLACK_ITEM the store building's black market (126).
/// </summary>
public enum RoleAttr
{
	RA_ENERGY_CRYSTAL = 124,
	RA_BLACK_ITEM = 126,
}
