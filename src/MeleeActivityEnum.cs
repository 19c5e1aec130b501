/// <summary>
/// Phases of the weekly cross-server war as CrossServerMgr works them out from the MeleeWorldOpen
/// schedule: Closed before any schedule is read, Unshow before the Show hour (or on a server that
/// takes no part), show from Show to Start, Start while the war runs, End from the war's end to
/// the end of its EndShow hours.
/// </summary>
public enum MeleeActivityEnum
{
	Closed = 0,
	Unshow = 1,
	show = 2,
	Start = 3,
	End = 4,
}
