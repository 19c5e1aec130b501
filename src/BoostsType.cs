/// <summary>
/// Boost ids (rows of the Boosts table) that RoleBoostsBufferMgr treats apart: the output of every
/// resource, and the city buff that scales it (in ten-thousandths).
/// </summary>
public enum BoostsType
{
	RESOURCE_OUTPUT = 7,
	RESOURCE_OUTPUT_CITY = 54,
}
