/// <summary>
/// Where a battle replay was opened from (BattleRecordMgr.SetWonderRes).
/// </summary>
public enum BattlePosition
{
	None,
	wonderBattleAndHisTroy,
}
