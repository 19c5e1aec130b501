using UnityEngine;

/// <summary>
/// Root of the main scene's two views: the 2D city with its water, and the world map (with the
/// two world foreground layers obj_f1 and obj_f2). WorldUIMain switches between them. The world
/// map's World component lives on MyWorldSceneMainObj; it is added there when the scene does not
/// carry it.
/// </summary>
public class WorldInit : MonoBehaviour
{
	public static WorldInit Instance;

	public GameObject My2DCitySceneMainObj;
	public GameObject MyCityWaterObj;
	public GameObject MyWorldSceneMainObj;
	public GameObject obj_f1;
	public GameObject obj_f2;
	public WorldUpdateWaterControl WorldUpdateWaterControl;

	void Awake()
	{
		Instance = this;
		if (MyWorldSceneMainObj != null && MyWorldSceneMainObj.GetComponent<World>() == null)
		{
			MyWorldSceneMainObj.AddComponent<World>();
		}
		if (WorldUpdateWaterControl == null && MyWorldSceneMainObj != null)
		{
			WorldUpdateWaterControl = MyWorldSceneMainObj.AddComponent<WorldUpdateWaterControl>();
		}
	}

	void OnDestroy()
	{
		if (Instance == this)
		{
			Instance = null;
		}
	}
}
