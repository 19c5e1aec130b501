/// <summary>
/// Today's pirate of one camp: its level and variant (num), and the stronghold level and day it
/// was picked for (a pick only holds while both still match).
/// </summary>
public class PirateSaveInfo
{
	public int Level;
	public int num;
	public int StrongholdLevel;
	public int DayTime;
}
