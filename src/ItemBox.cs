/// <summary>
/// Rows of the ItemBox table that the code opens by name: the item window (ItemCommon) lists the
/// items of one box. ShipExp is the item type (ItemType column) of the carrier experience items
/// that the carrier box lists.
/// </summary>
public enum ItemBox
{
	/// <summary>Oil items (the resource tabs' first box).</summary>
	ResourcesStone = 12,
	/// <summary>Electricity items.</summary>
	ResourcesWood = 13,
	/// <summary>Uranium items.</summary>
	ResourcesSilver = 16,
	/// <summary>Items used on a march (protection and speed).</summary>
	HotelTime = 20,
	/// <summary>The carrier experience box, opened from the carrier screens.</summary>
	HeroExp = 25,
	/// <summary>The same box as HeroExp, under the name the item window uses.</summary>
	CVExp = 25,
	/// <summary>Item type of the carrier experience items.</summary>
	ShipExp = 26,
	/// <summary>First of the battle boxes (BattleWin to Arena), bought and used at once.</summary>
	BattleWin = 31,
	/// <summary>Last of the battle boxes.</summary>
	Arena = 35,
}
