/// <summary>
/// A tile position on the world map in unit coordinates (the map's staggered rows: x is the column,
/// y the half-row), or a pixel position converted to one. World converts between these and the
/// server's land coordinates (PBPoint).
/// </summary>
public class WorldUnit
{
	public int x;
	public int y;

	public WorldUnit()
	{
	}

	public WorldUnit(int x, int y)
	{
		this.x = x;
		this.y = y;
	}
}
