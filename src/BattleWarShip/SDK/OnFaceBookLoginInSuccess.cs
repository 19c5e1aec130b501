namespace BattleWarShip.SDK
{
    /// <summary>
    /// Called by SDKManager when a Facebook login succeeded, with the account's token and user id.
    /// </summary>
    public delegate void OnFaceBookLoginInSuccess(string accountToken, string userId);
}
