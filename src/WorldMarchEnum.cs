/// <summary>
/// March types of a march request (C2SMarchInfo.marchType) and of the marches the server reports
/// (PBMarchInfo.marchType).
/// </summary>
public enum WorldMarchEnum
{
	/// <summary>Attack a player's city or a building on the map.</summary>
	Attack = 1,
	/// <summary>Occupy a tile or collect a resource.</summary>
	Occupy = 2,
	/// <summary>Join a rally.</summary>
	JoinRally = 5,
	/// <summary>Attack a pirate camp.</summary>
	PVEAttack = 6,
	/// <summary>Attack a world boss.</summary>
	WorldBossAttack = 7,
	/// <summary>Guard the wonder for its holding alliance.</summary>
	WonderDefend = 8,
	/// <summary>Carry resources to an ally.</summary>
	ResourceHelp = 10,
	/// <summary>Scout a tile.</summary>
	Scout = 11,
	/// <summary>Attack the wonder.</summary>
	WonderAttack = 15,
	/// <summary>Carry a donation to the alliance tower.</summary>
	Donate = 26,
	/// <summary>Repair the alliance tower.</summary>
	AllicanceTowerRepair = 27,
}
