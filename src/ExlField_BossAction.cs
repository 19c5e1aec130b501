public class ExlField_BossAction
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.BossAction is null they
    /// all stay 0.
    /// </summary>
    public static readonly int AlterDispear;
    public static readonly int Animation;
    public static readonly int BossID;
    public static readonly int ChangeMaterial;
    public static readonly int Effect;
    public static readonly int State;

    static ExlField_BossAction()
    {
        ExlData exlData = ExlDataMgr.BossAction;
        if(exlData != null)
        {
            exlData.GetFieldByName("AlterDispear", out AlterDispear);
            exlData.GetFieldByName("Animation", out Animation);
            exlData.GetFieldByName("BossID", out BossID);
            exlData.GetFieldByName("ChangeMaterial", out ChangeMaterial);
            exlData.GetFieldByName("Effect", out Effect);
            exlData.GetFieldByName("State", out State);
        }
    }

    /// <summary>
    /// The row for a boss in one animation state, or null.
    /// </summary>
    static ExlRow GetActionRow(int bossId, AnimationEnum state)
    {
        ExlData data = ExlDataMgr.BossAction;
        for (int i = 0; i < data.GetRowCount(); i++)
        {
            ExlRow row = data.GetRowByIndex(i);
            if ((int)row.GetRowField(BossID) == bossId && (int)row.GetRowField(State) == (int)state)
                return row;
        }
        return null;
    }

    public static string GetBossAnimation(int bossId, AnimationEnum state)
    {
        ExlRow row = GetActionRow(bossId, state);
        if (row == null)
            return string.Empty;
        return row.GetRowField(Animation).ToString();
    }

    public static string GetBossEffect(int bossId, AnimationEnum state)
    {
        ExlRow row = GetActionRow(bossId, state);
        if (row == null)
            return string.Empty;
        return row.GetRowField(Effect).ToString();
    }

    public static string GetAlterDispear(int bossId, AnimationEnum state)
    {
        ExlRow row = GetActionRow(bossId, state);
        if (row == null)
            return string.Empty;
        return row.GetRowField(AlterDispear).ToString();
    }

    /// <summary>
    /// The material the boss changes to when hit critically (its Crit row); 0 when there is none.
    /// </summary>
    public static int GetChangeMaterialWhenCrit(int bossId)
    {
        ExlRow row = GetActionRow(bossId, AnimationEnum.Crit);
        if (row == null)
            return 0;
        return (int)row.GetRowField(ChangeMaterial);
    }
}
