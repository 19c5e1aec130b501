using net_pb;

/// <summary>
/// The titles a title entry is about: the player's own, the king's, and another player's
/// attributes.
/// </summary>
public interface IMiracleName
{
	S2COtherAttbrInfo OtherInfo { get; set; }
	PBTitle MiracleNameInfo { get; set; }
	PBTitle MiracleKingInfo { get; set; }
	long MiracleSingleTime { get; set; }
}
