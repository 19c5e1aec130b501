using UnityEngine;

/// <summary>
/// The world map's touch on a tile: World puts it on every tile object, and a click on the tile
/// selects it (its action buttons come up over it).
/// </summary>
public class WorldLandTouch : MonoBehaviour
{
	public void OnClick()
	{
		if (World.Instance != null)
		{
			World.Instance.OnClickLandObj(GetComponent<WorldLandObj>());
		}
	}
}
