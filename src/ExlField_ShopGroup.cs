public class ExlField_ShopGroup
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.ShopGroup is null they all
    /// stay 0.
    /// </summary>
    public static readonly int GroupName;
    public static readonly int ID;
    public static readonly int ItemGroup;
    public static readonly int ShowOrder;
    public static readonly int UnlockLevel;

    static ExlField_ShopGroup()
    {
        ExlData exlData = ExlDataMgr.ShopGroup;
        if(exlData != null)
        {
            exlData.GetFieldByName("GroupName", out GroupName);
            exlData.GetFieldByName("ID", out ID);
            exlData.GetFieldByName("ItemGroup", out ItemGroup);
            exlData.GetFieldByName("ShowOrder", out ShowOrder);
            exlData.GetFieldByName("UnlockLevel", out UnlockLevel);
        }
    }

    public static int GetItemGroup(int id)
    {
        ExlRow row = ExlDataMgr.ShopGroup.GetRowById(id);
        if (row == null)
            return 0;
        return (int)row.GetRowField(ItemGroup);
    }

    /// <summary>
    /// A shop tab is open once the CV base reaches its UnlockLevel; a tab with no row is closed.
    /// </summary>
    public static bool IfUnlockByID(int id)
    {
        ExlRow row = ExlDataMgr.ShopGroup.GetRowById(id);
        if (row == null)
            return false;
        return Game.CityMgr.BuildLevel(BuildingType.CVBase) >= (int)row.GetRowField(UnlockLevel);
    }
}
