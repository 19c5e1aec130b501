/// <summary>
/// Building types named by their server constant. BUILDING_TYPE_SHI_JUN_CHANG is the command base
/// (BuildingType.CVBase), whose level (1 to 21) picks how many ships one harbour icon stands for.
/// </summary>
public enum BUILDING_TYPE
{
	BUILDING_TYPE_SHI_JUN_CHANG = 1,
}
