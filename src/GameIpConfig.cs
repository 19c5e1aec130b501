/// <summary>
/// Where the client connects, read from the settings file ClientConfig/GameIpConfig (key=value
/// lines under Resources). LocalServerIp/LocalPort is the first server of the login (version
/// check, server list); LoginServerIp/LoginServerPort is the game server, which S2C_LOGIN_SERVER
/// overwrites with the address the first server names. Both point at this machine.
/// </summary>
public class GameIpConfig
{
	public const string ConfigPath = "ClientConfig/GameIpConfig";

	private static GameConfig _Config = new GameConfig(ConfigPath, true);

	public static string LocalServerIp = _Config.GetString("LocalServerIp", "127.0.0.1");
	public static int LocalPort = _Config.GetInteger("LocalPort", 19001);

	public static string LoginServerIp = _Config.GetString("LoginServerIp", "127.0.0.1");
	public static ushort LoginServerPort = (ushort)_Config.GetInteger("LoginServerPort", 19001);
}
