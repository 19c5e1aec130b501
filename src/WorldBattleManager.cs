using UnityEngine;

/// <summary>
/// The battle panels of the main screen (the marches and fights under way): shown on the world
/// map and in the city only while the player has marches out.
/// </summary>
public class WorldBattleManager : MonoBehaviour
{
	public static WorldBattleManager Instance;

	public GameObject CityWorldPanel;

	void Awake()
	{
		Instance = this;
	}

	void OnDestroy()
	{
		if (Instance == this)
		{
			Instance = null;
		}
	}

	public void ShowCityWorldPanelActive()
	{
		CityWorldPanel.SetActive(Game.MyMarchListMgr.MyBattleMarchInfoList.Count > 0);
	}
}
