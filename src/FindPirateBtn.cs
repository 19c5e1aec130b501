using UnityEngine;

/// <summary>
/// The pirate finder button of the world's top bar: it opens the wanted pirate list
/// (PirateFindUI). A guide can point its finger and effect at it.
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

	public void ShowFingerAndEffect()
	{
		Finger.SetActive(true);
		Effect.SetActive(true);
	}

	public void HideFingerAndEffect()
	{
		Finger.SetActive(false);
		Effect.SetActive(false);
	}
}
