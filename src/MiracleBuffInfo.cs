/*
 * Shows a buff entry. Init picks one of two icons and text templates by isHaveUnder, formats
 * proportionStr into slot 0 and att into slots 1 and 2. Closing destroys the entry's GameObject.
 */
using UnityEngine;

public class MiracleBuffInfo : MonoBehaviour
{

	public UITexture BuffIcon; 
	public UILabel BuffInfoLabel;

	public void Init(bool isHaveUnder, string att, string proportionStr)
	{
		if (isHaveUnder)
		{
			BuffIcon.mainTexture = GameAssetCache.LoadTexture("Textures/TitleIcons/QJ-Fleetweak", true, true, true, true, true);
			BuffInfoLabel.text = string.Format(ExlDataMgr.GetText(2000356), proportionStr, att, att);
		}
		else
		{
			BuffIcon.mainTexture = GameAssetCache.LoadTexture("Textures/TitleIcons/QJ-Fleetcomplete", true, true, true, true, true);
			BuffInfoLabel.text = string.Format(ExlDataMgr.GetText(2000355), proportionStr, att, att);
		}

	}

	public void OnClickClose()
	{
		Destroy(gameObject);
	}

}
