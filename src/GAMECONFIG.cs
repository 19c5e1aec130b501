/// <summary>
/// GameConfig row ids named by the harbour view. SHIP_NUM_RATIO's Arg1 holds 21 comma-separated
/// ratios, one per command base level: how many ships one icon in the harbour stands for.
/// </summary>
public enum GAMECONFIG
{
	SHIP_NUM_RATIO = 170,
}
