public class ExlField_GameConfig
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.GameConfig is null they
    /// all stay 0.
    /// </summary>
    public static readonly int Arg1;
    public static readonly int Arg2;
    public static readonly int Arg3;
    public static readonly int Arg4;

    static ExlField_GameConfig()
    {
        ExlData exlData = ExlDataMgr.GameConfig;
        if(exlData != null)
        {
            exlData.GetFieldByName("Arg1", out Arg1);
            exlData.GetFieldByName("Arg2", out Arg2);
            exlData.GetFieldByName("Arg3", out Arg3);
            exlData.GetFieldByName("Arg4", out Arg4);
        }
    }

    /// <summary>
    /// Arg1 of a config row as text; null when the row is missing.
    /// </summary>
    public static string GetArg1(int id)
    {
        ExlRow row = ExlDataMgr.GameConfig.GetRowById(id);
        if (row == null)
            return null;
        return row.GetRowField(Arg1).ToString();
    }

    /// <summary>
    /// Arg2 of a config row as text; null when the row is missing.
    /// </summary>
    public static string GetArg2(int id)
    {
        ExlRow row = ExlDataMgr.GameConfig.GetRowById(id);
        if (row == null)
            return null;
        return row.GetRowField(Arg2).ToString();
    }

    /// <summary>
    /// Arg3 of a config row as text; null when the row is missing.
    /// </summary>
    public static string GetArg3(int id)
    {
        ExlRow row = ExlDataMgr.GameConfig.GetRowById(id);
        if (row == null)
            return null;
        return row.GetRowField(Arg3).ToString();
    }

    /// <summary>
    /// Arg4 of a config row as text; null when the row is missing.
    /// </summary>
    public static string GetArg4(int id)
    {
        ExlRow row = ExlDataMgr.GameConfig.GetRowById(id);
        if (row == null)
            return null;
        return row.GetRowField(Arg4).ToString();
    }

    /// <summary>
    /// Config rows whose Arg1 lists quest ids, comma-separated: quests the client never finishes
    /// by itself, and quests it pushes with state 2.
    /// </summary>
    const int NotAutoFinishQuestId = 105;
    const int NotInFinishQuestId = 106;

    static bool ListHas(int configId, int id)
    {
        string list = GetArg1(configId);
        if (string.IsNullOrEmpty(list))
            return false;
        string[] ids = list.Split(',');
        for (int i = 0; i < ids.Length; i++)
        {
            if (ids[i] == id.ToString())
                return true;
        }
        return false;
    }

    public static bool IsNotAutoFinishQuest(int id)
    {
        return ListHas(NotAutoFinishQuestId, id);
    }

    public static bool IsNotInFinishQuest(int id)
    {
        return ListHas(NotInFinishQuestId, id);
    }

    /// <summary>
    /// The CV base levels at which each wanted-pirate slot unlocks: Arg2 of the PirateWanted row,
    /// comma-separated, one per slot in order.
    /// </summary>
    static string[] WantedPirateLevels()
    {
        string list = GetArg2((int)GameConfigType.PirateWanted);
        if (string.IsNullOrEmpty(list))
            return new string[0];
        return list.Split(',');
    }

    /// <summary>
    /// How many slots are open at this CV base level.
    /// </summary>
    public static int GetWantedPirateCount(int level)
    {
        string[] levels = WantedPirateLevels();
        int count = 0;
        for (int i = 0; i < levels.Length; i++)
        {
            if (int.Parse(levels[i]) <= level)
                count++;
        }
        return count;
    }

    /// <summary>
    /// The CV base level that opens slot index (0 for the first slot); 0 past the last slot.
    /// </summary>
    public static int UnlockWantedPirateNeedLV(int index)
    {
        string[] levels = WantedPirateLevels();
        if (index < 0 || index >= levels.Length)
            return 0;
        return int.Parse(levels[index]);
    }
}
