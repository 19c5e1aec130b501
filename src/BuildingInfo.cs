/// <summary>
/// A building as a panel names it: its type and display name.
/// </summary>
public class BuildingInfo
{
	public string BuildingName;
	public int BuildingType;
}
