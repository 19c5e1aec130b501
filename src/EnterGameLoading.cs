using UnityEngine;

/// <summary>
/// The full-screen mask (Prefabs/CommonPrefab/EnterGameLoading) put over the main scene while the
/// game is entered: the guide screen opens it when it wakes, and the after-enter-game data closes
/// it once every manager is filled.
/// </summary>
public class EnterGameLoading : MonoBehaviour
{
	private static EnterGameLoading _Instance;

	public static void Open()
	{
		if (_Instance == null)
		{
			GameObject prefab = GameAssetCache.LoadPrefab(GameAssetCache.EnterLoadingPrefabStr, false, true, true) as GameObject;
			if (prefab == null)
			{
				return;
			}
			Camera uiCamera = NGUITools.FindCameraForLayer(LayerMask.NameToLayer("MyUI"));
			GameObject go = uiCamera != null ? NGUITools.AddChild(uiCamera.gameObject, prefab) : (GameObject)Object.Instantiate(prefab);
			_Instance = go.GetComponent<EnterGameLoading>();
			if (_Instance == null)
			{
				_Instance = go.AddComponent<EnterGameLoading>();
			}
		}
		if (!_Instance.gameObject.activeSelf)
		{
			_Instance.gameObject.SetActive(true);
		}
	}

	public static void Close()
	{
		if (_Instance != null && _Instance.gameObject.activeSelf)
		{
			_Instance.gameObject.SetActive(false);
		}
	}
}
