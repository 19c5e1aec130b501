using TwitterKit.Unity;

namespace BattleWarShip.SDK
{
    /// <summary>
    /// Called by SDKManager when a Twitter login succeeded, with the session it made.
    /// </summary>
    public delegate void OnTwitterLoginSuccess(TwitterSession session);
}
