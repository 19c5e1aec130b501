/// <summary>
/// How the player logged in (Game.LoginMode); the numbers are the account types the server uses
/// (4 and 5 are the bind types of AccountUIPanel).
/// </summary>
public enum ELoginMode
{
    EDevice = 1,
    EFacebook = 4,
    ETwitter = 5,
}
