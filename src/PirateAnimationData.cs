using net_pb;

/// <summary>
/// One pirate fleet sailing at the player's city, as the server announced it.
/// </summary>
public class PirateAnimationData
{
	public S2CPirate Info;
}
