public class ExlField_Item
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.Item is null they all stay
    /// 0.
    /// </summary>
    public static readonly int Arg1;
    public static readonly int Cost;
    public static readonly int Format;
    public static readonly int IFSell;
    public static readonly int ItemDescription;
    public static readonly int ItemGroup;
    public static readonly int ItemID;
    public static readonly int ItemName;
    public static readonly int ItemQuality;
    public static readonly int ItemType;
    public static readonly int QuickUse;
    public static readonly int Rank;
    public static readonly int Res;
    public static readonly int SellLimite;
    public static readonly int SellTime;
    public static readonly int ShowNum;
    public static readonly int TypeState;

    static ExlField_Item()
    {
        ExlData exlData = ExlDataMgr.Item;
        if(exlData != null)
        {
            exlData.GetFieldByName("Arg1", out Arg1);
            exlData.GetFieldByName("Cost", out Cost);
            exlData.GetFieldByName("Format", out Format);
            exlData.GetFieldByName("IFSell", out IFSell);
            exlData.GetFieldByName("ItemDescription", out ItemDescription);
            exlData.GetFieldByName("ItemGroup", out ItemGroup);
            exlData.GetFieldByName("ItemID", out ItemID);
            exlData.GetFieldByName("ItemName", out ItemName);
            exlData.GetFieldByName("ItemQuality", out ItemQuality);
            exlData.GetFieldByName("ItemType", out ItemType);
            exlData.GetFieldByName("QuickUse", out QuickUse);
            exlData.GetFieldByName("Rank", out Rank);
            exlData.GetFieldByName("Res", out Res);
            exlData.GetFieldByName("SellLimite", out SellLimite);
            exlData.GetFieldByName("SellTime", out SellTime);
            exlData.GetFieldByName("ShowNum", out ShowNum);
            exlData.GetFieldByName("TypeState", out TypeState);
        }
    }

    public static int GetItemArg1(int id)
    {
        ExlRow row = ExlDataMgr.Item.GetRowById(id);
        if (row == null)
            return 0;
        return int.Parse(row.GetRowField(Arg1).ToString());
    }

    /// <summary>
    /// Gold price of one item.
    /// </summary>
    public static int GetItemCost(int id)
    {
        ExlRow row = ExlDataMgr.Item.GetRowById(id);
        if (row == null)
            return 0;
        return (int)row.GetRowField(Cost);
    }

    public static string GetItemDes(int id)
    {
        ExlRow row = ExlDataMgr.Item.GetRowById(id);
        if (row == null)
            return string.Empty;
        return ExlDataMgr.GetTranslation(row.GetRowField(ItemDescription).ToString());
    }

    /// <summary>
    /// Where the corner number sits on the icon (0 center, 1 to 8 around it).
    /// </summary>
    public static int GetItemFormat(int id)
    {
        ExlRow row = ExlDataMgr.Item.GetRowById(id);
        if (row == null)
            return 0;
        return (int)row.GetRowField(Format);
    }

    public static int GetItemGroup(int id)
    {
        ExlRow row = ExlDataMgr.Item.GetRowById(id);
        if (row == null)
            return 0;
        return (int)row.GetRowField(ItemGroup);
    }

    /// <summary>
    /// The translated name; with a count above 0 the count is put in front of it, as "1,000 name".
    /// </summary>
    public static string GetItemName(int id, int count = 0)
    {
        ExlRow row = ExlDataMgr.Item.GetRowById(id);
        if (row == null)
            return string.Empty;
        string name = ExlDataMgr.GetTranslation(row.GetRowField(ItemName).ToString());
        if (count > 0)
            return GameCoinUtil.ToQianFenHaoString(count) + " " + name;
        return name;
    }

    public static int GetItemQua(int id)
    {
        ExlRow row = ExlDataMgr.Item.GetRowById(id);
        if (row == null)
            return 0;
        return (int)row.GetRowField(ItemQuality);
    }

    public static int GetItemRank(int id)
    {
        return GetRankById(id);
    }

    public static string GetItemRes(int id)
    {
        ExlRow row = ExlDataMgr.Item.GetRowById(id);
        if (row == null)
            return string.Empty;
        return row.GetRowField(Res).ToString();
    }

    /// <summary>
    /// The corner number text; "-1" means none.
    /// </summary>
    public static string GetItemShowNum(int id)
    {
        ExlRow row = ExlDataMgr.Item.GetRowById(id);
        if (row == null)
            return "-1";
        return row.GetRowField(ShowNum).ToString();
    }

    public static int GetItemType(int id)
    {
        ExlRow row = ExlDataMgr.Item.GetRowById(id);
        if (row == null)
            return 0;
        return (int)row.GetRowField(ItemType);
    }

    /// <summary>
    /// True for items whose count is shown in the name instead of as xN (TypeState 1).
    /// </summary>
    public static bool GetItemTypeState(int id)
    {
        ExlRow row = ExlDataMgr.Item.GetRowById(id);
        if (row == null)
            return false;
        return (int)row.GetRowField(TypeState) == 1;
    }

    /// <summary>
    /// True for items that can be used straight from where they are shown (QuickUse 1).
    /// </summary>
    public static bool GetQuickUseById(int id)
    {
        ExlRow row = ExlDataMgr.Item.GetRowById(id);
        if (row == null)
            return false;
        return (int)row.GetRowField(QuickUse) == 1;
    }

    /// <summary>
    /// The item's sort rank; 0 when there is no row.
    /// </summary>
    public static int GetRankById(long id)
    {
        ExlRow row = ExlDataMgr.Item.GetRowById((int)id);
        if (row == null)
            return 0;
        return (int)row.GetRowField(Rank);
    }

    /// <summary>
    /// Fills a goods cell's name and count labels the way the pay package cells do: items whose
    /// count belongs in the name (GetItemTypeState) show "count name" and x1, the others the plain
    /// name and xcount.
    /// </summary>
    public static void GetSaleItemName(UILabel nameLabel, UILabel countLabel, int id, int count)
    {
        if (GetItemTypeState(id))
        {
            nameLabel.text = GetItemName(id, count);
            countLabel.text = string.Format("x{0}", 1);
        }
        else
        {
            nameLabel.text = GetItemName(id, 0);
            countLabel.text = string.Format("x{0}", count);
        }
    }
}
