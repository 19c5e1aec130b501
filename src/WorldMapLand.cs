/// <summary>
/// The terrain of one world tile that is not open sea, from the map file: its unit position, its
/// land type (1 land, 2-3 deep sea and walls, 4 wonder, 11 pirate camp, 12-25 forest, 41-52 deep
/// sea rims...) and its water type (the WorldLand row drawn under it).
/// </summary>
public class WorldMapLand
{
	public int xIndex;
	public int yIndex;
	public byte landType;
	public byte waterType;
}
