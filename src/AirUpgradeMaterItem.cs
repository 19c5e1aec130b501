/*
 * One material slot of the upgrade panel: InitAirUpgradeMaterItem shows the material's icon and
 * quality frame and its held/needed text, green when enough is held and red when not. It also
 * publishes Times and Exp, which AirUpgrade reads to work out affordable rounds and the experience
 * preview. Pressing the icon opens a tips popup for the stored MaterialId, and releasing it closes
 * the tip.
 */
using UnityEngine;


/// <summary>
/// 飞机升级材料item/// 
/// </summary>
public class AirUpgradeMaterItem : MonoBehaviour
{
    public UITexture MaterIcon;
    public UILabel MaterNum;
    public UISprite QualityStr;

    [HideInInspector]
     public int Times;  // 可以升级次数和
    [HideInInspector]
    public int Exp;    // 增加的修为
    int MaterialId;
    Color Green = new Color(61f / 255f, 219 / 255f, 41 / 255f);
    Color Red = new Color(194f / 255f, 14f / 255f, 16f / 255f);

    public void InitAirUpgradeMaterItem(int materialId, int needNum)
    {
        this.MaterialId = materialId;
        MaterIcon.mainTexture = GameAssetCache.LoadTexture(ExlField_Material.GetRes(materialId));
        int HaveMater = Game.AirPlaneMgr.GetAirMaterialNum(materialId);
        // Exp is per round: the material's experience times the needed count.
        Exp = ExlField_Material.GetExp(materialId) * needNum;
        MaterNum.text = HaveMater + "/" + needNum;
        // Integer division, e.g. 7 held against a need of 3 gives 2 rounds.
        Times = HaveMater / needNum;
        if (HaveMater >= needNum)
        {
            MaterNum.color = Green;
        }
        else
        {
            MaterNum.color = Red;
        }

        // The quality frame comes from the item table, while the icon and experience come from the
        // material table.
        ExlRow row = ExlDataMgr.Item.GetRowById(MaterialId);
        if (row != null)
        {
            int itemqual = row.GetRowField(ExlField_Item.ItemQuality);
            QualityStr.spriteName = Game.AirPlaneMgr.ShowQualBackgroundSpr(itemqual);
        }
    }


    public void ClickIconDown()
    {
        ExlRow row = ExlDataMgr.Material.GetRowById(MaterialId);
        // With no material row, nothing is shown and the guide steps below are skipped.
        if (row == null) return;
        string name = ExlDataMgr.GetTranslation(row.GetRowField(ExlField_Material.Name).ToString());
        string meterial = ExlDataMgr.GetTranslation(row.GetRowField(ExlField_Material.GetWay).ToString());
        string GetMeterial = ExlDataMgr.GetTranslation(row.GetRowField(ExlField_Material.GetWay_2).ToString());
        string PirateStar = row.GetRowField(ExlField_Material.GuidePirate).ToString();
        AirTipsUI.AddAirTips(MaterialId);
        Game.C2CGuide();
        AirInfoUI.HideWeakGuide();
    }

    public void ClickIconUp() {
        DesTipMgr.CloseTip();
    }

    public int GetMaterialId() {
        return MaterialId;
    }

}
