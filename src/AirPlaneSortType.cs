/// <summary>
/// Orders for AirPlaneMgr.ShowAirByType: Null keeps the order the items arrived in.
/// </summary>
public enum AirPlaneSortType
{
	Null = 0,
	Quality = 1,
	Level = 2,
}
