/// <summary>
/// Role data keys (Game.RoleData) that the queue manager reads: PURIFYTIME is the time, in
/// seconds, until which the second build queue bought with an item stays open.
/// </summary>
public enum RoleDataType
{
	PURIFYTIME = 127,
}
