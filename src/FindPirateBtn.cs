using UnityEngine;

/// <summary>
/// The pirate finder button of the world's top bar: it opens the wanted pirate list
/// (PirateFindUI).
/// </summary>
public class FindPirateBtn : MonoBehaviour
{
	public GameObject Finger;
	public GameObject Effect;

	public void OnClick()
	{
		HideFingerAndEffect();
		ComponentBase comp = WorldUIMain.Instance.OpenWindowsBase(GameAssetCache.PirateFindUIPath, false);
		PirateFindUI findUI = comp as PirateFindUI;
		if (findUI != null)
		{
			findUI.InitPirateFindUI();
		}
	}

	public void HideFingerAndEffect()
	{
		Finger.SetActive(false);
		Effect.SetActive(false);
	}
}
