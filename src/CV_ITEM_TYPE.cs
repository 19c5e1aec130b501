/// <summary>
/// How a carrier is obtained, the BuyWay column of the CVData table: 1 for gold and 2 for a payment
/// (the two the store lists), 3 and 4 the timed gold offers shown in the harbour, 5 for rare metal.
/// </summary>
public enum CV_ITEM_TYPE
{
	Crystal = 2,
	GoldTimeSell = 3,
	GoldTimeSell1 = 4,
	XiJin = 5,
}
