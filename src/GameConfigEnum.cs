/// <summary>
/// GameConfig row ids named by the city handlers. tower_opne_pirate_level_Num's Arg1 is a
/// '|'-separated list of base levels at which the pirate level window is reset.
/// </summary>
public enum GameConfigEnum
{
	tower_opne_pirate_level_Num = 171,
}
