public class ExlField_EquipMentMaking
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.EquipmentMake is null they
    /// all stay 0.
    /// </summary>
    public static readonly int NeedSilver;
    public static readonly int OriginalTime;

    static ExlField_EquipMentMaking()
    {
        ExlData exlData = ExlDataMgr.EquipmentMake;
        if(exlData != null)
        {
            exlData.GetFieldByName("NeedSilver", out NeedSilver);
            exlData.GetFieldByName("OriginalTime", out OriginalTime);
        }
    }
}
