/// <summary>
/// Holds no state or behaviour beyond a parameterless constructor.
/// </summary>
public class WallsMgr
{
	public WallsMgr()
	{		
	}
}
