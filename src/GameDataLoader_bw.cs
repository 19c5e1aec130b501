using UnityEngine;

/// <summary>
/// Loads the config tables ("Data/&lt;name&gt;") as ExlDataAssets: from the data bundle when one has
/// been set with SetDataAB, otherwise from Resources as a TextAsset.
/// </summary>
public class GameDataLoader_bw : Singleton<GameDataLoader_bw>
{
	/// <summary>
	/// Set to 2 by the language switch and the update check before the update object reloads the
	/// data.
	/// </summary>
	public int flag;

	AssetBundle _DataAB;

	public void SetDataAB(AssetBundle dataAB)
	{
		_DataAB = dataAB;
	}

	/// <summary>
	/// Returns null when there is no table of this name.
	/// </summary>
	public object Load(string name)
	{
		TextAsset textAsset;
		if (_DataAB != null)
		{
			// Assets in the data bundle are named by file name, without the "Data/" folder.
			textAsset = _DataAB.LoadAsset(name.Substring(name.LastIndexOf('/') + 1)) as TextAsset;
		}
		else
		{
			textAsset = Resources.Load(name) as TextAsset;
		}

		if (textAsset == null)
			return null;
		return new ExlDataAsset(textAsset);
	}

	/// <summary>
	/// Releases the data bundle once the tables are read out of it; later loads read Resources.
	/// </summary>
	public void UnloadDataBundle()
	{
		if (_DataAB != null)
		{
			_DataAB.Unload(false);
			_DataAB = null;
		}
	}
}
