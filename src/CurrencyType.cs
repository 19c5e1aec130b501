/// <summary>
/// Currencies of the store's promotions (currency column of SaleRandom). Currencies up to gold are
/// paid in the game; 100 is a pack bought through the platform.
/// </summary>
public enum CurrencyType
{
	gold = 1,
}
