using UnityEngine;

/// <summary>
/// A store line of two item rows (Prefabs/Items/ItemTwoList). ItemId holds the item of each slot,
/// 0 for a free one; the store fills the left slot, then the right.
/// </summary>
public class ItemInfoGroup : MonoBehaviour
{
    public ItemInfo LeftItem;
    public ItemInfo RightItem;

    [HideInInspector]
    public int[] ItemId = new int[2];

    private ItemInfo[] _Iteminfo;

    /// <summary>The two rows, left then right.</summary>
    public ItemInfo[] Iteminfo
    {
        get
        {
            if (_Iteminfo == null)
            {
                _Iteminfo = new ItemInfo[] { LeftItem, RightItem };
            }
            return _Iteminfo;
        }
    }

    /// <summary>
    /// Puts the item in the first free slot and draws it as a row of the screen the line is in:
    /// its button calls that screen's ClickBuyItem or ClickUseItem.
    /// </summary>
    public void InitItemInfo(int itemId, int itemStyle)
    {
        int slot = ItemId[0] == 0 ? 0 : 1;
        ItemId[slot] = itemId;
        ItemInfo info = Iteminfo[slot];
        if (!info.gameObject.activeSelf)
        {
            info.gameObject.SetActive(true);
        }
        ComponentBase screen = GetComponentInParent<ComponentBase>();
        if (screen != null)
        {
            info.FunctionSendMessage = screen.gameObject;
            info.ItemUIObj = screen.gameObject;
        }
        info.InitItemList(itemId, itemStyle);
    }
}
