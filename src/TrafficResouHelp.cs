/// <summary>
/// The window that sends resources to an ally (Prefabs/DockArti/TrafficResouHelp): it holds the
/// resource help panel (MarketplaceHelp) and opens it on the ally chosen.
/// </summary>
public class TrafficResouHelp : ComponentBase
{
    public MarketplaceHelp MarketHelp;

    private bool _FromMarketplace;

    /// <summary>True when the window was opened from the marketplace's member list.</summary>
    public bool FromMarketplace
    {
        get { return _FromMarketplace; }
    }

    public void InitMarket(long userId, long roleId, bool fromMarketplace)
    {
        _FromMarketplace = fromMarketplace;
        MarketHelp.InitMarket(userId, roleId);
    }
}
