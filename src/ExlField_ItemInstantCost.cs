using System;

public class ExlField_ItemInstantCost
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.ItemInstantCost is null
    /// they all stay 0.
    /// </summary>
    public static readonly int Rate;

    static ExlField_ItemInstantCost()
    {
        ExlData exlData = ExlDataMgr.ItemInstantCost;
        if(exlData != null)
        {
            exlData.GetFieldByName("Rate", out Rate);
        }
    }

    /// <summary>
    /// Gold to buy an amount of a cost type at once: the amount times the type's Rate (gold per
    /// unit), rounded up. Rows are keyed by the CostTypes value; an amount of 0 or less costs 0.
    /// </summary>
    public static int GetCostGold(CostTypes type, long amount)
    {
        if (amount <= 0)
            return 0;
        ExlRow row = ExlDataMgr.ItemInstantCost.GetRowById((int)type);
        if (row == null)
            return 0;
        // In float, as the table holds the rate: widened to double, a rate of 0.1 is 0.1000000015
        // and 100 seconds would cost 11 gold instead of 10.
        return (int)Math.Ceiling(amount * (float)row.GetRowField(Rate));
    }
}
