/// <summary>
/// The states of a march (PBMarchInfo.state), as WorldMarchMgr draws them: the moving ones travel
/// between two points, the others stand at their target.
/// </summary>
public enum WorldArmyStateEnum
{
	/// <summary>Marching to the target.</summary>
	Marching = 1,
	/// <summary>Scouting.</summary>
	Scouting = 2,
	/// <summary>Carrying resources to an ally.</summary>
	Trading = 3,
	/// <summary>Encamped at the target.</summary>
	Encamped = 4,
	/// <summary>Collecting or occupying at the target.</summary>
	Occupying = 5,
	/// <summary>Going home.</summary>
	Returning = 6,
	/// <summary>Fighting at the target.</summary>
	Fighting = 7,
	/// <summary>Going to reinforce an ally.</summary>
	Reinforcing = 8,
	/// <summary>A rally on its way.</summary>
	Rallying = 9,
	/// <summary>Standing at the wonder.</summary>
	AtWonder = 10,
	/// <summary>Going to join a rally.</summary>
	JoiningRally = 11,
	/// <summary>Repairing the alliance tower.</summary>
	Repairing = 12,
}
