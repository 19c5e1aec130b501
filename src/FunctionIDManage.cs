/// <summary>
/// Ids of the recommended quests (EmpireQuest rows) that open a weak guide inside a pop-up window
/// (Tanchuang), so a window can tell whether the quest the player follows is about it.
/// </summary>
public class FunctionIDManage
{
	public enum TanchuangWeakGuide
	{
		/// <summary>Level up a plane.</summary>
		AirshipUp = 5001,
		/// <summary>Raise a plane's quality.</summary>
		AirshipQuality = 5002,
	}
}
