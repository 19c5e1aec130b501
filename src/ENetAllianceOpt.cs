/// <summary>
/// The alliance operations the server answers with S2CAllianceOperate (its opt_type).
/// </summary>
public enum ENetAllianceOpt
{
	/// <summary>The player applied to join an alliance.</summary>
	ApplyJoin = 1,
	/// <summary>An application the player made was accepted.</summary>
	ApplyThreeSucess = 2,
}
