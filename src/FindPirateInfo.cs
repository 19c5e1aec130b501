/// <summary>
/// Plain data for one wanted-pirate slot, handed to Game.PirateMgr's search.
/// </summary>
public class FindPirateInfo
{
    public WorldUnit unit;
    public int Index;
    public int PirateFindId;
    public int FindPirateLevel;
    public int num;
    public int count;
    public int OldCount;
    public bool Geted;
}
