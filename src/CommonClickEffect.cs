using UnityEngine;

/// <summary>
/// The tap effect of the guide screen: wherever the player clicks, the effect
/// (Cartoon/XinshouYinDao/GH_dianji) plays again at the clicked object.
/// </summary>
public class CommonClickEffect : MonoBehaviour
{
	private static CommonClickEffect _Instance;

	private Camera _Camera;
	private GameObject _Effect;
	private GameObject _LastClick;

	/// <summary>
	/// Puts the effect under parent once; uiCamera is the camera the clicks land through.
	/// </summary>
	public static void InitCommonClickEffect(GameObject parent, Camera uiCamera)
	{
		if (_Instance == null)
		{
			GameObject go = new GameObject("CommonClickEffect");
			go.transform.parent = parent.transform;
			go.layer = parent.layer;
			_Instance = go.AddComponent<CommonClickEffect>();
			GameObject prefab = GameAssetCache.LoadPrefab(GameAssetCache.CommonClickEffectDeatilPath, false, true, true) as GameObject;
			if (prefab != null)
			{
				_Instance._Effect = NGUITools.AddChild(go, prefab);
				_Instance._Effect.SetActive(false);
			}
		}
		_Instance._Camera = uiCamera;
	}

	void OnDestroy()
	{
		if (_Instance == this)
		{
			_Instance = null;
		}
	}

	void Update()
	{
		GameObject clicked = UICamera.lastClickObject;
		if (clicked == null || clicked == _LastClick || _Effect == null)
		{
			return;
		}
		_LastClick = clicked;
		_Effect.transform.position = clicked.transform.position;
		_Effect.SetActive(false);
		_Effect.SetActive(true);
	}
}
