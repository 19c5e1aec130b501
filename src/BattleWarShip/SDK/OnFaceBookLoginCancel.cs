namespace BattleWarShip.SDK
{
    /// <summary>
    /// Called by SDKManager when the player cancelled a Facebook login.
    /// </summary>
    public delegate void OnFaceBookLoginCancel();
}
