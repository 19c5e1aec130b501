using net_pb;

/// <summary>
/// The wishing turntable: the last table of prizes and the last chest list the server sent.
/// </summary>
public class LotteryMgr
{
	private S2CTunTables _LotteryList;
	private S2CTurnChests _BoxList;

	public S2CTunTables LotteryList
	{
		get { return _LotteryList; }
	}

	public S2CTurnChests BoxList
	{
		get { return _BoxList; }
	}

	public void InitLotteryList(S2CTunTables info)
	{
		_LotteryList = info;
	}

	public void InitBoxList(S2CTurnChests info)
	{
		_BoxList = info;
	}
}
