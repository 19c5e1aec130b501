/// <summary>
/// What an instant purchase pays for with gold; each value is the id of its row in the
/// InstantCost table (ExlField_ItemInstantCost.GetCostGold).
/// </summary>
public enum CostTypes
{
    TIME = 1,
    SILVER = 2,
}
