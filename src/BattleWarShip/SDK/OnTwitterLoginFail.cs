using TwitterKit.Unity;

namespace BattleWarShip.SDK
{
    /// <summary>
    /// Called by SDKManager when a Twitter login failed, with the error.
    /// </summary>
    public delegate void OnTwitterLoginFail(ApiError error);
}
