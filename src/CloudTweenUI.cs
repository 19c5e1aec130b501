using UnityEngine;

/// <summary>
/// The clouds that cover the switch between the city and the world map: they close, the view is
/// zoomed out and switched under them (WorldUIMain's cloud animation), and they open.
/// </summary>
public class CloudTweenUI : MonoBehaviour
{
	/// <summary>
	/// Seconds the clouds take to close over the view.
	/// </summary>
	public float CloseTime = 0.4f;

	public static void CloudTweenBegin()
	{
		GameObject prefab = GameAssetCache.LoadPrefab(GameAssetCache.CloudTweenPath, false, true, true) as GameObject;
		GameObject go = NGUITools.AddChild(WorldUIMain.Instance.CenterCityUI, prefab);
		CloudTweenUI clouds = go.GetComponent<CloudTweenUI>();
		if (clouds == null)
		{
			clouds = go.AddComponent<CloudTweenUI>();
		}
		clouds.Invoke("Closed", clouds.CloseTime);
	}

	/// <summary>
	/// The clouds cover the view: the main screen switches under them, and they go.
	/// </summary>
	private void Closed()
	{
		WorldUIMain.Instance.SendMessage("PlayCloudAnimationClose", SendMessageOptions.DontRequireReceiver);
		Destroy(gameObject, 1f);
	}
}
