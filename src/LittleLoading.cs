using UnityEngine;

/// <summary>
/// The small waiting mark (Prefabs/CommonPrefab/LittleLoading) shown over the UI while a request
/// is out; its full-screen collider keeps the player from clicking meanwhile. One instance is kept
/// under the camera of the "MyUI" layer and made again after a scene change destroyed it.
/// </summary>
public class LittleLoading : MonoBehaviour
{
	private static LittleLoading _Instance;

	/// <summary>RealTime.time at which it closes by itself; negative for never.</summary>
	private float _CloseTime = -1f;

	/// <summary>
	/// Shows the mark for up to time seconds (real time), or until Close when time is negative. A
	/// second Open while it is up sets the new limit.
	/// </summary>
	public static void Open(float time = 10f)
	{
		if (_Instance == null)
		{
			GameObject prefab = GameAssetCache.LoadPrefab(GameAssetCache.littleprefabStr, false, true, true) as GameObject;
			if (prefab == null)
			{
				return;
			}
			Camera uiCamera = NGUITools.FindCameraForLayer(LayerMask.NameToLayer("MyUI"));
			GameObject go = uiCamera != null ? NGUITools.AddChild(uiCamera.gameObject, prefab) : (GameObject)Object.Instantiate(prefab);
			_Instance = go.GetComponent<LittleLoading>();
			if (_Instance == null)
			{
				_Instance = go.AddComponent<LittleLoading>();
			}
		}
		_Instance._CloseTime = time < 0f ? -1f : RealTime.time + time;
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

	void Update()
	{
		if (_CloseTime >= 0f && RealTime.time >= _CloseTime)
		{
			_CloseTime = -1f;
			gameObject.SetActive(false);
		}
	}
}
