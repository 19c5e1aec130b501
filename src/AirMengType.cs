/// <summary>
/// The three stocks of the aircraft factory that AirPlaneMgr.ShowAirByType lists.
/// </summary>
public enum AirMengType
{
	Plane = 1,
	Material = 2,
	Chip = 3,
}
