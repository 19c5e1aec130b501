using UnityEngine;

/// <summary>
/// The world map's touch on a tile: World puts it on every tile object (and on its boss model), and
/// a click on the tile selects it (its action buttons come up over it).
/// </summary>
public class WorldLandTouch : MonoBehaviour
{
	/// <summary>
	/// The tile this touch selects when it is not on the tile object itself (the boss model).
	/// </summary>
	[HideInInspector]
	public WorldLandObj Land;

	public void OnClick()
	{
		if (World.Instance != null)
		{
			World.Instance.OnClickLandObj(Land != null ? Land : GetComponent<WorldLandObj>());
		}
	}
}
