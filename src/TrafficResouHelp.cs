/// <summary>
/// The window that sends resources to an ally (Prefabs/DockArti/TrafficResouHelp): it holds the
/// resource help panel (MarketplaceHelp) and opens it on the ally chosen.
/// </summary>
public class TrafficResouHelp : ComponentBase
{
    public MarketplaceHelp MarketHelp;

    public void InitMarket(long userId, long roleId, bool fromMarketplace)
    {
        MarketHelp.InitMarket(userId, roleId);
    }
}
