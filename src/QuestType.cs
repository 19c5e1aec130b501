/// <summary>
/// Empire quest types (EmpireQuest table, column EmpireQuestType).
/// </summary>
public class QuestType
{
	/// <summary>Defeat a pirate of the quest's kind (Arg1: pirate id).</summary>
	public const int QuestType_Territory_Build_1020 = 1020;
	/// <summary>Defeat a pirate squad (Arg1: pirate id).</summary>
	public const int QuestType_Mission_Defeat_1026 = 1026;
}
