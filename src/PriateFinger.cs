using UnityEngine;

/// <summary>
/// The guide's finger on the world map (Prefabs/FreshmanGuide/PriateFinger): it points at the
/// pirate, the resource tile or the player's city the guide has moved the map to, under the main
/// screen's centre.
/// </summary>
public class PriateFinger : MonoBehaviour
{
	private static PriateFinger _Instance;

	/// <summary>
	/// Shows the finger; atCenter puts it in the middle of the screen (where the map was moved to),
	/// otherwise it stays where SetPosition put it.
	/// </summary>
	public static void OpenPirateFinger(bool atCenter)
	{
		if (_Instance == null)
		{
			GameObject prefab = GameAssetCache.LoadPrefab(GameAssetCache.GuidePirateFingerPath, false, true, true) as GameObject;
			if (prefab == null || WorldUIMain.Instance == null)
			{
				return;
			}
			GameObject go = NGUITools.AddChild(WorldUIMain.Instance.CenterCityUI, prefab);
			_Instance = go.GetComponent<PriateFinger>();
			if (_Instance == null)
			{
				_Instance = go.AddComponent<PriateFinger>();
			}
		}
		if (atCenter)
		{
			_Instance.transform.localPosition = Vector3.zero;
		}
		_Instance.gameObject.SetActive(true);
	}

	public static void SetPosition(Vector3 position)
	{
		if (_Instance != null)
		{
			_Instance.transform.localPosition = position;
		}
	}

	public static void ClosePirateFinger()
	{
		if (_Instance != null && _Instance.gameObject.activeSelf)
		{
			_Instance.gameObject.SetActive(false);
		}
	}
}
