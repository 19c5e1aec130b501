namespace BattleWarShip.SDK
{
    /// <summary>
    /// Called by SDKManager when the Facebook SDK is ready.
    /// </summary>
    public delegate void OnFaceBookInit();
}
