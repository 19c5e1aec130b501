using UnityEngine;

/// <summary>
/// The carrier a guide's special step shows: the picture its Param_2 names.
/// </summary>
public class GuideShowAC : MonoBehaviour
{
	public UITexture ACTexture;

	public void Init(string res)
	{
		if (ACTexture != null && res != "0" && res != string.Empty)
		{
			ACTexture.mainTexture = GameAssetCache.LoadTexture(res);
		}
	}
}
