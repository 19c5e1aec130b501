/// <summary>
/// Addresses of the log servers for each client environment, read from the settings file
/// ClientConfig/GameHttpUrlConfig (key=value lines under Resources). SdkforWin.InitBaseInfo picks the
/// pair for GamePlayerConfig.ClientEnvironment; SDKManager posts purchases to PayVerifyUrl.
/// </summary>
public class GameHttpUrlConfig
{
    public const string ConfigPath = "ClientConfig/GameHttpUrlConfig";

    private static GameConfig _Config = new GameConfig(ConfigPath, true);

    public static string LogUrlDevelop = _Config.GetString("LogUrlDevelop", string.Empty);
    public static string LogPlayerUrlDevelop = _Config.GetString("LogPlayerUrlDevelop", string.Empty);
    public static string LogUrlTest = _Config.GetString("LogUrlTest", string.Empty);
    public static string LogPlayerUrlTest = _Config.GetString("LogPlayerUrlTest", string.Empty);
    public static string LogUrl = _Config.GetString("LogUrl", string.Empty);
    public static string LogPlayerUrl = _Config.GetString("LogPlayerUrl", string.Empty);

    /// <summary>
    /// Where SDKManager.Post sends a purchase for verification.
    /// </summary>
    public static string PayVerifyUrl = _Config.GetString("PayVerifyUrl", string.Empty);
}
