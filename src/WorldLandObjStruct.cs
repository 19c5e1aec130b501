/// <summary>
/// The base picture of a water type (a WorldLand row): texture path, anchor offsets and rotation flag.
/// </summary>
public class WorldLandObjStruct
{
	public string res;
	public int x;
	public int y;
	public int ro;
}
