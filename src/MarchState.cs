/// <summary>
/// March states (PBMarchInfo.state, WorldMarchMgr.marchState) of a march going to a fight: the
/// march items (95, 96) are used only on these.
/// </summary>
public enum MarchState
{
	/// <summary>On its way to the target.</summary>
	MarchStateGoToBattle = 1,
	/// <summary>At the target, fighting.</summary>
	MarchStateNearBattle = 7,
	/// <summary>A rally gathering before it sets out.</summary>
	MarchStateBattleReady = 9,
}
