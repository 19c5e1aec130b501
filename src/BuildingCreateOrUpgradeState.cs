/// <summary>
/// Why a building panel is opened: ENormal for a plot that is not built yet (its requirement
/// window), EUpgrade for the next level of a built one.
/// </summary>
public enum BuildingCreateOrUpgradeState
{
	ENormal = 0,
	EUpgrade = 1,
}
