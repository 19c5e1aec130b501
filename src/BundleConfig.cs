/*
 * Loads the client bundle settings when a BundleConfig is constructed and stores them in static
 * fields, so the paths and server URLs only hold their configured values after the constructor has
 * run.
 */
using UnityEngine;

public class BundleConfig
{
	public static int MINI_CLIENT;

	public static string LOCAL_RESOURCE_PATH = string.Empty;

	public const string DataMd5FileName = "dataMD5.ab";

	public const string TextDataMd5FileName = "textdataMD5.ab";

	public const string ResMd5FileName = "resMD5.ab";

	public const string ResDependName = "ResDepend.ab";

	public const string DependFileName = "bundleDepend.ab";

	public const string DataFileName = "data.ab";

	public static string STEAMASSET_PATH = string.Empty;

	public static string ServerVersionUrl = string.Empty;

	public static string ServerLevelUrl = string.Empty;

	public BundleConfig()
	{
		GameConfig gameConfig = new GameConfig("ClientConfig/BundleConfig", true);
		LOCAL_RESOURCE_PATH = gameConfig.GetString("android_cache_path", string.Empty);
		STEAMASSET_PATH = "jar:file://" + Application.dataPath + gameConfig.GetString("android_bundle_url", string.Empty);
		ServerVersionUrl = gameConfig.GetString("android_update_server", string.Empty);
		ServerLevelUrl = gameConfig.GetString("android_levelupdate_server", string.Empty);
		// Replaces the cache path read above with the persistent data folder plus a trailing
		// slash.
		LOCAL_RESOURCE_PATH = Application.persistentDataPath + "/";
		GUIDebugger.AddDebugString("LOCAL_RESOURCE_PATH = " + LOCAL_RESOURCE_PATH);
		MINI_CLIENT = gameConfig.GetInteger("isMiniClient", 0);
	}
}
