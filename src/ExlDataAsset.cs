using UnityEngine;

/// <summary>
/// A table file as GameDataLoader_bw hands it out: the TextAsset parsed into an ExlData.
/// </summary>
public class ExlDataAsset
{
	ExlData _Data;

	public ExlDataAsset(TextAsset textAsset)
	{
		_Data = new ExlData(textAsset.text);
	}

	public ExlData GetExlData()
	{
		return _Data;
	}
}
