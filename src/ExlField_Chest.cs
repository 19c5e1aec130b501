public class ExlField_Chest
{
    /// <summary>
    /// Column indexes of a chest's twenty reward slots: slot i (from 0) is in columns GetItem_(i+1)
    /// and GetNum_(i+1). Resolved once in the static constructor; if ExlDataMgr.Chest is null they
    /// all stay 0.
    /// </summary>
    public static readonly int[] GetItem = new int[20];
    public static readonly int[] GetNum = new int[20];

    static ExlField_Chest()
    {
        ExlData exlData = ExlDataMgr.Chest;
        if(exlData != null)
        {
            for (int i = 0; i < GetItem.Length; i++)
            {
                exlData.GetFieldByName("GetItem_" + (i + 1), out GetItem[i]);
                exlData.GetFieldByName("GetNum_" + (i + 1), out GetNum[i]);
            }
        }
    }
}
