/// <summary>
/// The client's build settings, read once from the settings file ClientConfig/GamePlayerConfig
/// (key=value lines under Resources). The static fields are the values the code reads by name; any
/// other setting is read with GetInteger.
/// </summary>
public class GamePlayerConfig
{
    public const string ConfigPath = "ClientConfig/GamePlayerConfig";

    /// <summary>
    /// Values of ClientEnvironment: which log servers the client reports to.
    /// </summary>
    public enum EClientEnvironment
    {
        EDevelop = 0,
        ETest = 1,
        EProduction = 2,
    }

    private static GameConfig _Config = new GameConfig(ConfigPath, true);

    /// <summary>
    /// Version sent to the server with C2SCheckVersion.
    /// </summary>
    public static string ClientVersion = _Config.GetString("ClientVersion", string.Empty);

    /// <summary>
    /// Scene the loading screen opens after entering the game.
    /// </summary>
    public static string CitySceneName = _Config.GetString("CitySceneName", string.Empty);

    /// <summary>
    /// 1 plays the start animation for a new player; 0 skips it.
    /// </summary>
    public static int Guide = _Config.GetInteger("Guide", 0);

    /// <summary>
    /// Store platform; 0 and -1 buy with test data through the server.
    /// </summary>
    public static int Platform = _Config.GetInteger("Platform", 1);

    /// <summary>
    /// Deal type of the pay table rows this client sells.
    /// </summary>
    public static int ClientChannel = _Config.GetInteger("ClientChannel", 0);

    /// <summary>
    /// An EClientEnvironment value (also compared with ClientEnvironmentType).
    /// </summary>
    public static int ClientEnvironment = _Config.GetInteger("ClientEnvironment", (int)EClientEnvironment.EDevelop);

    /// <summary>
    /// 1 prints GameDebug output.
    /// </summary>
    public static int MyDebug = _Config.GetInteger("MyDebug", 0);

    /// <summary>
    /// Any integer setting of the file, 0 when it is missing (TestLogin 0 logs in automatically).
    /// </summary>
    public int GetInteger(string key)
    {
        return _Config.GetInteger(key, 0);
    }
}
