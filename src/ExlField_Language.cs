public class ExlField_Language
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.Language is null they all
    /// stay 0.
    /// </summary>
    public static readonly int IconRes;
    public static readonly int LanguageName;
    public static readonly int SystemName;

    static ExlField_Language()
    {
        ExlData exlData = ExlDataMgr.Language;
        if(exlData != null)
        {
            exlData.GetFieldByName("IconRes", out IconRes);
            exlData.GetFieldByName("LanguageName", out LanguageName);
            exlData.GetFieldByName("SystemName", out SystemName);
        }
    }

    /// <summary>
    /// The icon of a language, found by the system language name the settings store (SystemName,
    /// as Global.checkLanguage gives it); empty when there is none.
    /// </summary>
    public static string getResByLanguageName(string languageName)
    {
        ExlData data = ExlDataMgr.Language;
        for (int i = 0; i < data.GetRowCount(); i++)
        {
            ExlRow row = data.GetRowByIndex(i);
            if (row.GetRowField(SystemName).ToString() == languageName)
                return row.GetRowField(IconRes).ToString();
        }
        return string.Empty;
    }
}
