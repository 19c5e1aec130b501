/// <summary>
/// What a building upgrade asks for. EWood, EStone and ESilver are the three resource amounts of an
/// upgrade row, in the order of its NeedNum_1, NeedNum_2 and NeedNum_3 columns; RallyBook is the
/// required item.
/// </summary>
public enum ResourceType
{
	EWood = 1,
	EStone = 2,
	ESilver = 3,
	RallyBook = 4,
}
