namespace BattleWarShip.SDK
{
    /// <summary>
    /// Called by SDKManager when a Facebook login failed.
    /// </summary>
    public delegate void OnFaceBookLoginFailed();
}
