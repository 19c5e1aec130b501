/// <summary>
/// The state of the player's gold carrier offer, kept by CVMgr from S2CQualityInfo. The times are
/// the seconds left until the buy or upgrade window closes, counted from the server clock each time
/// they are read, so a screen that reads them later gets the time left then.
/// </summary>
public class GoldCvStrctInfo
{
	/// <summary>
	/// Server times (milliseconds) at which the windows close.
	/// </summary>
	public long BuyEndTime;
	public long UpGradeEndTime;
	/// <summary>
	/// True while the carrier can still be bought; false once owned, when only the upgrade is sold.
	/// </summary>
	public bool IsBuy;
	/// <summary>
	/// 1 prices the upgrade in gold plus materials; any other value sells it in the store.
	/// </summary>
	public int BuyType;
	/// <summary>
	/// Upgrades bought so far.
	/// </summary>
	public int UpdataCount;

	public long GoldBuyTime
	{
		get { return SecondsLeft(BuyEndTime); }
	}

	public long GoldUpGradeTime
	{
		get { return SecondsLeft(UpGradeEndTime); }
	}

	private static long SecondsLeft(long endTime)
	{
		if (endTime <= 0)
		{
			return 0;
		}
		long left = (endTime - Game.GetServerTimeSeconds()) / 1000;
		return left > 0 ? left : 0;
	}
}
