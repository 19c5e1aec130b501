public class ExlField_BuildingUpgradeCommon
{
    /// <summary>
    /// Column indexes of the building upgrade tables, which all share these columns. Unlike the
    /// other ExlField classes they are resolved by Init for the table named by a Building row's
    /// Upgrade cell, each time a table is about to be read; a column the table lacks gets -1.
    /// </summary>
    public static int Boosts_1;
    public static int Boosts_2;
    public static int Boosts_3;
    public static int BoostsNum_1;
    public static int BoostsNum_2;
    public static int BoostsNum_3;
    public static int Info_1;
    public static int Info_2;
    public static int Info_3;
    public static int Level;
    public static int NeedBuilding;
    public static int NeedBuildingLv;
    public static int NeedItem;
    public static int NeedItemNum;
    public static int NeedNum_1;
    public static int NeedNum_2;
    public static int NeedNum_3;
    public static int Power;
    public static int UnlockSkill_1;
    public static int UnlockSkill_2;
    public static int UnlockSkill_3;

    public static void Init(string tableName)
    {
        ExlData exlData = ExlDataMgr.GetDataByName(tableName);
        if(exlData != null)
        {
            exlData.GetFieldByName("Boosts_1", out Boosts_1);
            exlData.GetFieldByName("Boosts_2", out Boosts_2);
            exlData.GetFieldByName("Boosts_3", out Boosts_3);
            exlData.GetFieldByName("BoostsNum_1", out BoostsNum_1);
            exlData.GetFieldByName("BoostsNum_2", out BoostsNum_2);
            exlData.GetFieldByName("BoostsNum_3", out BoostsNum_3);
            exlData.GetFieldByName("Info_1", out Info_1);
            exlData.GetFieldByName("Info_2", out Info_2);
            exlData.GetFieldByName("Info_3", out Info_3);
            exlData.GetFieldByName("Level", out Level);
            exlData.GetFieldByName("NeedBuilding", out NeedBuilding);
            exlData.GetFieldByName("NeedBuildingLv", out NeedBuildingLv);
            exlData.GetFieldByName("NeedItem", out NeedItem);
            exlData.GetFieldByName("NeedItemNum", out NeedItemNum);
            exlData.GetFieldByName("NeedNum_1", out NeedNum_1);
            exlData.GetFieldByName("NeedNum_2", out NeedNum_2);
            exlData.GetFieldByName("NeedNum_3", out NeedNum_3);
            exlData.GetFieldByName("Power", out Power);
            exlData.GetFieldByName("UnlockSkill_1", out UnlockSkill_1);
            exlData.GetFieldByName("UnlockSkill_2", out UnlockSkill_2);
            exlData.GetFieldByName("UnlockSkill_3", out UnlockSkill_3);
        }
    }
}
