using UnityEngine;

/// <summary>
/// One buff of the alliance tower (a row of the AllianceBuff table): its icon, name and
/// description, greyed until the alliance's gift level reaches the level the buff needs.
/// </summary>
public class AllianceTowerList : MonoBehaviour
{
    public UITexture Icon;
    public UILabel NameLab;
    public UILabel DesLab;
    public UILabel NeedLevelLab;

    private Color Gray = new Color(142f / 255f, 142f / 255f, 142f / 255f, 1);

    public void InitTowerBuff(ExlRow row)
    {
        NameLab.text = ExlDataMgr.GetTranslation(row.GetRowField(ExlField_AllianceBuff.BuffName).ToString());
        DesLab.text = ExlDataMgr.GetTranslation(row.GetRowField(ExlField_AllianceBuff.BuffDes).ToString());
        Icon.mainTexture = GameAssetCache.LoadTexture(row.GetRowField(ExlField_AllianceBuff.Icon).ToString(), true, true, true);
        int needLevel = (int)row.GetRowField(ExlField_AllianceBuff.NeedLevel);
        bool unlocked = Game.AlliancesMgr.AllianceState && Game.AlliancesMgr.AllianceInfo.gift_level >= needLevel;
        NeedLevelLab.gameObject.SetActive(!unlocked);
        NeedLevelLab.text = string.Format(ExlDataMgr.GetText(2147) + "{0}", needLevel);
        Color color = unlocked ? Color.white : Gray;
        NameLab.color = color;
        DesLab.color = color;
        Icon.color = color;
    }
}
