using UnityEngine;

/// <summary>
/// The recommended quest of the city screen: the quest it recommends (RecommonedID, an
/// EmpireQuest row) and the finger pointing at it, which the main screen hides while panels are
/// open and shows again when they close.
/// </summary>
public class AjustQuest : MonoBehaviour
{
	public static AjustQuest Instance;

	public int RecommonedID;

	/// <summary>
	/// The plot the quest last led to (GotoBuilding); null before it has led anywhere.
	/// </summary>
	[HideInInspector]
	public CityBuildingMgr TargetMgr;
	public GameObject Finger;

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

	public void ShowThisFinger()
	{
		CancelInvoke("ShowFinger");
		Finger.SetActive(true);
	}

	/// <summary>
	/// Hides the finger; it comes back after delay seconds when delay is above 0.
	/// </summary>
	public void HideThisFinger(float delay)
	{
		Finger.SetActive(false);
		CancelInvoke("ShowFinger");
		if (delay > 0f)
		{
			Invoke("ShowFinger", delay);
		}
	}

	private void ShowFinger()
	{
		Finger.SetActive(true);
	}

	public void CloseQuestFinger()
	{
		CancelInvoke("ShowFinger");
		Finger.SetActive(false);
	}

	/// <summary>
	/// True while the quest finger is showing.
	/// </summary>
	public bool HaveGuideFinger()
	{
		return Finger != null && Finger.activeSelf;
	}

	/// <summary>
	/// Points the finger at the screen object a daily task names (its Referralguide when that is
	/// not a building type); nothing happens when no such object is up.
	/// </summary>
	public void GotoGuideForActiveDaily(string target)
	{
		GameObject targetObj = GameObject.Find(target);
		if (targetObj == null)
		{
			return;
		}
		CancelInvoke("ShowFinger");
		Finger.transform.position = targetObj.transform.position;
		Finger.SetActive(true);
	}

	/// <summary>
	/// Moves the city to the first building of this type (type 0: an empty land, where one can be
	/// built); nothing happens when the city has none.
	/// </summary>
	public void GotoBuilding(int buildingType)
	{
		foreach (net_pb.S2CBuildingInfo building in Game.CityMgr.MainCityInfo.building_info)
		{
			if (building.type == buildingType)
			{
				TargetMgr = CityMainManager.Instance != null ? CityMainManager.Instance.GetBuildingById(building.id) : null;
				Game.CityMgr.GoToBuilding(building.id);
				return;
			}
		}
	}

	/// <summary>
	/// Leads to where a quest is done: the building its Referralguide names; a quest without one
	/// only becomes the recommended quest.
	/// </summary>
	public void Guide(int questId)
	{
		RecommonedID = questId;
		int buildingType = 0;
		int.TryParse(ExlField_EmpireQuest.GetReferralguide(questId), out buildingType);
		if (buildingType > 0)
		{
			GotoBuilding(buildingType);
		}
	}

	/// <summary>
	/// Takes the quest the player works on now as the recommended quest.
	/// </summary>
	public void ShowQuest()
	{
		RecommonedID = Game.QuestMgr.GetRecommonedQuestId();
	}
}
