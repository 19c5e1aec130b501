using UnityEngine;

/// <summary>
/// A see-through full-screen blocker (Prefabs/CommonPrefab/BackPanel) that WorldUIMain puts up
/// while a panel or window tweens open or closed, so a click cannot land in between. Open and Close
/// do not count: one Close takes it down whatever number of Opens came before.
/// </summary>
public class BackPanel : MonoBehaviour
{
	private static BackPanel _Instance;

	public static void Open()
	{
		if (_Instance == null)
		{
			GameObject prefab = GameAssetCache.LoadPrefab(GameAssetCache.BackPanelPath, false, true, true) as GameObject;
			if (prefab == null)
			{
				return;
			}
			Camera uiCamera = NGUITools.FindCameraForLayer(LayerMask.NameToLayer("MyUI"));
			GameObject go = uiCamera != null ? NGUITools.AddChild(uiCamera.gameObject, prefab) : (GameObject)Object.Instantiate(prefab);
			_Instance = go.GetComponent<BackPanel>();
			if (_Instance == null)
			{
				_Instance = go.AddComponent<BackPanel>();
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
