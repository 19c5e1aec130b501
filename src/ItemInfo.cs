using UnityEngine;

/// <summary>
/// One item row of the store and the item window (Prefabs/Items/ItemList): icon, quality, name,
/// description, owned count, and one button that buys (gold price shown) or uses the item. The
/// button sends FunctionName with the item id to FunctionSendMessage, the screen that handles it.
/// </summary>
public class ItemInfo : MonoBehaviour
{
    public UITexture Icon;
    public UISprite QualityBg;
    public UILabel NameLab;
    public UILabel DesLab;
    public UILabel OwnNumLab;
    public UILabel PriceLab;
    public GameObject ActionBtn;
    public GameObject PriceObj;
    public GameObject UseObj;
    public GameObject NewFlag;

    /// <summary>The screen that gets the button's message.</summary>
    [HideInInspector]
    public GameObject FunctionSendMessage;

    /// <summary>The screen the row belongs to; a bought or used item's effect shows on it.</summary>
    [HideInInspector]
    public GameObject ItemUIObj;

    /// <summary>ClickBuyItem or ClickUseItem: the screen's method the button calls.</summary>
    [HideInInspector]
    public string FunctionName = string.Empty;

    /// <summary>Position of the row for the guide.</summary>
    [HideInInspector]
    public int Index;

    private int _ItemId;
    private int _ItemStyle;
    private int _ItemExt;

    public int ItemId
    {
        get { return _ItemId; }
    }

    /// <summary>
    /// 0 a store row (it buys, or uses once the player owns the item), 1 an owned item, 2 an
    /// item for sale.
    /// </summary>
    public int ItemStyle
    {
        get { return _ItemStyle; }
    }

    /// <summary>The caller's extra value, handed back when the row is drawn again.</summary>
    public int ItemExt
    {
        get { return _ItemExt; }
    }

    /// <summary>
    /// Draws the row for the item. A store row (style 0) takes its button from the owned count:
    /// use when the player has some, buy otherwise.
    /// </summary>
    public void InitItemList(int itemId, int itemStyle, int ext = 0)
    {
        _ItemId = itemId;
        _ItemStyle = itemStyle;
        _ItemExt = ext;

        int ownCount = Game.ItemsMgr.ItemOwnCount(itemId);
        if (itemStyle == 0)
        {
            FunctionName = ownCount > 0 ? "ClickUseItem" : "ClickBuyItem";
        }

        Icon.mainTexture = GameAssetCache.LoadTexture(ExlField_Item.GetItemRes(itemId));
        QualityBg.spriteName = GameAssetCache.GetQualityTipBg(ExlField_Item.GetItemQua(itemId));
        NameLab.text = ExlField_Item.GetItemName(itemId);
        string des = ExlField_Item.GetItemDes(itemId);
        // The description may hold the owned count as {0}; a text without it is shown as it is.
        try
        {
            des = string.Format(des, GameCoinUtil.ToQianFenHaoString(ownCount));
        }
        catch (System.FormatException)
        {
        }
        DesLab.text = des;
        OwnNumLab.text = GameCoinUtil.ToQianFenHaoString(ownCount);

        bool buy = FunctionName == "ClickBuyItem";
        PriceObj.SetActive(buy);
        UseObj.SetActive(!buy);
        if (buy)
        {
            PriceLab.text = GameCoinUtil.ToQianFenHaoString(ExlField_Item.GetItemCost(itemId));
        }
        NewFlag.SetActive(IsNew(itemId));

        UIEventListener.Get(ActionBtn).onClick = ClickAction;
    }

    private bool IsNew(int itemId)
    {
        foreach (net_pb.PBItem item in Game.ItemsMgr.ItemAllList)
        {
            if (item.item_id == itemId)
            {
                return item.is_new;
            }
        }
        return false;
    }

    /// <summary>
    /// Remembers the item and the row for the effect of the answer, keeps the gold price where
    /// the item window's buy confirmation reads it, and sends the screen its message.
    /// </summary>
    private void ClickAction(GameObject obj)
    {
        if (FunctionSendMessage == null || string.IsNullOrEmpty(FunctionName))
        {
            return;
        }
        Game.ItemsMgr.UpdataItem = new UpdataItem();
        Game.ItemsMgr.UpdataItem.ItemID = _ItemId;
        Game.ItemsMgr.UpdataItem.ItemParent = ItemUIObj != null ? ItemUIObj : FunctionSendMessage;
        Game.ItemsMgr.UpdataItem.ItemPos = gameObject;
        // 宝箱: a chest shows what it gave instead of the item's effect.
        Game.ItemsMgr.UpdataItem.TreasureChests = ExlField_Item.GetItemGroup(_ItemId) == 5;
        ItemCommon.GoldCost = ExlField_Item.GetItemCost(_ItemId);
        FunctionSendMessage.SendMessage(FunctionName, _ItemId);
    }
}
