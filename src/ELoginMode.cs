/// <summary>
/// How the player logged in (Game.LoginMode); the number is the account type the server uses.
/// </summary>
public enum ELoginMode
{
    EDevice = 1,
}
