using net_pb;

/// <summary>
/// The titles a title entry is about: the player's own, the king's, and another player's
/// attributes.
/// </summary>
public interface IMiracleName
{
}
