/// <summary>
/// The states of a march (PBMarchInfo.state), as WorldMarchMgr draws them: the moving ones travel
/// between two points, the others stand at their target.
/// </summary>
public enum WorldArmyStateEnum
{
	/// <summary>Repairing the alliance tower.</summary>
	Repairing = 12,
}
