/// <summary>
/// Resolves the AllianceGift column indexes once and looks up a gift's icon path and translated
/// name by gift id, giving an empty string when the gift has no row.
/// </summary>
public class ExlField_AllianceGift
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.AllianceGift is null they
    /// all stay 0.
    /// </summary>
    public static readonly int GiftID;
    public static readonly int Icon;
    public static readonly int Name;
    public static readonly int QualityID;

    static ExlField_AllianceGift()
    {
        ExlData exlData = ExlDataMgr.AllianceGift;
        if(exlData != null)
        {
            exlData.GetFieldByName("GiftID", out GiftID);
            exlData.GetFieldByName("Icon", out Icon);
            exlData.GetFieldByName("Name", out Name);
            exlData.GetFieldByName("QualityID", out QualityID);
        }
    }

    public static string GetGiftIcon(int giftId)
    {
        ExlRow row = ExlDataMgr.AllianceGift.GetRowById(giftId);
        if (row == null)
            return string.Empty;
        return row.GetRowField(Icon).ToString();
    }

    public static string GetGiftName(int giftId)
    {
        ExlRow row = ExlDataMgr.AllianceGift.GetRowById(giftId);
        if (row == null)
            return string.Empty;
        // The Name cell goes through ExlDataMgr.GetTranslation rather than being shown as stored,
        // while a missing row returns an empty string without any translation.
        return ExlDataMgr.GetTranslation(row.GetRowField(Name).ToString());
    }
}
