/// <summary>
/// The two ways the item window (ItemCommon) is opened: the plain item list, or the resource item
/// list with its resource tabs.
/// </summary>
public enum ItemCommonType
{
	ItemCommonPanel = 0,
	/// <summary>资源物品: opened through InitItemResources.</summary>
	ItemResourceCommonPanel = 1,
}
