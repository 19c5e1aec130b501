/// <summary>
/// State of a world boss: the server's PBWorldBoss.state (0 while the boss is up, 1 once it is
/// killed or its time is over), and UnStart for a boss of the WorldBoss table that the client
/// shows before its start hour, which the server never sends.
/// </summary>
public enum BossState
{
	UnStart = -1,
	BossState_open = 0,
}
