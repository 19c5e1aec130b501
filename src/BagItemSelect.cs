/// <summary>
/// Item types (ItemType column of the Item table) that the bag treats apart.
/// </summary>
public enum BagItemSelect
{
	/// <summary>A chest; with Arg1 1 its contents are listed from the Chest table.</summary>
	RewardChest = 40,
}
