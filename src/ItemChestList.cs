using UnityEngine;

/// <summary>
/// One line of a chest's contents (Prefabs/Items/ItemChestList): icon, quality, name and count of
/// an item the chest gives.
/// </summary>
public class ItemChestList : MonoBehaviour
{
    public UITexture Icon;
    public UISprite QualityBg;
    public UILabel NameLab;
    public UILabel CountLab;

    public void InitLevelUpRewardUIList(int itemId, int itemNum)
    {
        Icon.mainTexture = GameAssetCache.LoadTexture(ExlField_Item.GetItemRes(itemId));
        QualityBg.spriteName = GameAssetCache.GetQualityTipBg(ExlField_Item.GetItemQua(itemId));
        ExlField_Item.GetSaleItemName(NameLab, CountLab, itemId, itemNum);
    }
}
