using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The texts of the start-up screens (resource update, data download, connecting), which show
/// before the game's text tables are loaded. Init picks the player's language and reads its texts
/// from Resources "Data/&lt;language&gt;/GameTexts" (one "Key\tText" a line, the language in lower
/// case as the language folders are named); a text the file does not have keeps the built-in
/// English one.
/// </summary>
public class GameTexts : Singleton<GameTexts>
{
	private static Dictionary<string, string> _Texts = new Dictionary<string, string>();

	/// <summary>True once Init has run; the login tips rotate only after it.</summary>
	public static bool InitedTranslation;

	/// <summary>True when a texts file exists for the language Init picked.</summary>
	public bool IsExistsLanguage;

	/// <summary>
	/// language empty: the one saved in PlayerPrefs "SystemLanguage" (Global stores the system's
	/// language there first), and English when none is saved.
	/// </summary>
	public void Init(string language)
	{
		if (string.IsNullOrEmpty(language))
		{
			language = Global.checkLanguage(PlayerPrefs.GetString("SystemLanguage"));
		}
		_Texts.Clear();
		TextAsset asset = Resources.Load("Data/" + language.ToLower() + "/GameTexts") as TextAsset;
		IsExistsLanguage = asset != null;
		if (asset != null)
		{
			string[] lines = asset.text.Replace("\r", "").Split('\n');
			for (int i = 0; i < lines.Length; i++)
			{
				int tab = lines[i].IndexOf('\t');
				if (tab <= 0)
				{
					continue;
				}
				_Texts[lines[i].Substring(0, tab)] = lines[i].Substring(tab + 1);
			}
		}
		InitedTranslation = true;
	}

	private static string Get(string key, string english)
	{
		string text;
		if (_Texts.TryGetValue(key, out text))
		{
			return text;
		}
		return english;
	}

	public static string ConnectServer { get { return Get("ConnectServer", "Connecting to the server..."); } }
	public static string ConnectFails { get { return Get("ConnectFails", "Connection failed. Please check your network."); } }
	public static string InitGame { get { return Get("InitGame", "Initializing the game..."); } }
	public static string InitialResource1 { get { return Get("InitialResource1", "Preparing resources..."); } }
	public static string InitialResource2 { get { return Get("InitialResource2", "Loading resources..."); } }
	public static string UpdateClient { get { return Get("UpdateClient", "Updating the client..."); } }
	public static string UpdateClientFails { get { return Get("UpdateClientFails", "Client update failed."); } }
	public static string BulidInstall { get { return Get("BulidInstall", "Please install the new version."); } }
	public static string UpdateResource1 { get { return Get("UpdateResource1", "Checking for resource updates..."); } }
	public static string UpdateResource2 { get { return Get("UpdateResource2", "Downloading resources"); } }
	public static string UpdateResourceFails { get { return Get("UpdateResourceFails", "Resource update failed."); } }
	public static string UpdateResourceFails1 { get { return Get("UpdateResourceFails1", "Could not read the resource list."); } }
	public static string UpdateResourceFails2 { get { return Get("UpdateResourceFails2", "Could not download the resource list."); } }
	public static string OverDocument { get { return Get("OverDocument", "Resources downloaded"); } }
	public static string ResourceDocument { get { return Get("ResourceDocument", "Unpacking resources..."); } }
	public static string GameData { get { return Get("GameData", "Updating game data..."); } }
	public static string GameDataFails { get { return Get("GameDataFails", "Game data update failed."); } }
	public static string GoGame { get { return Get("GoGame", "Entering the game..."); } }
}
