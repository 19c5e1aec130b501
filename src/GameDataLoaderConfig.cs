/// <summary>
/// Where the client takes its data and resources from, read from the settings file
/// ClientConfig/GameDataLoaderConfig (key=value lines under Resources).
/// ResLoaderFlag/DataLoaderFlag 1: resources and config tables are local (Resources.Load), so no
/// bundle download and no hot update runs; 0: they come from downloaded asset bundles.
/// IfContainLanguage 1: the language can be switched. GetLoginServer: which of the two hosts
/// S2C_LOGIN_SERVER names (0 the first, otherwise the second).
/// </summary>
public class GameDataLoaderConfig
{
	public const string ConfigPath = "ClientConfig/GameDataLoaderConfig";

	private static GameConfig _Config = new GameConfig(ConfigPath, true);

	public static int ResLoaderFlag = _Config.GetInteger("ResLoaderFlag", 1);
	public static int DataLoaderFlag = _Config.GetInteger("DataLoaderFlag", 1);
	public static int IfContainLanguage = _Config.GetInteger("IfContainLanguage", 1);
	public static int GetLoginServer = _Config.GetInteger("GetLoginServer", 0);
}
