/// <summary>
/// PBHavePlaneInfo.opt, what the airfield's plane is doing: Null when it is idle; any other value
/// means a plane is out on a task or being repaired.
/// </summary>
public enum PlaneShowType
{
	Null = 0,
}
