/// <summary>
/// Text table rows that the code fills with values of its own: the world boss notification (with
/// the boss name) and the tip for clicking a world boss whose level the player does not meet.
/// </summary>
public enum TextForMatType
{
	TEXT_TYPE_WORLD_BOSS = 318,
	TEXT_TYPE_ClickWorldBossLevelNull = 319,
}
