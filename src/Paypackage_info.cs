/*
 * Fills one reward slot in the pay screens: icon, quality frame, name, count and an optional
 * overlay label, all looked up from the item table by item id. The three InitItemList forms differ
 * only in where the id and count come from, either an "id:count" string or a PBReward. The id is
 * kept for OnClick, which opens a description tip. It is reset when the slot is disabled, so a
 * pooled slot without fresh data ignores clicks.
 */
using UnityEngine;
using net_pb;
using System;

public class Paypackage_info : MonoBehaviour
{
    public UITexture IconSpr;
    public UISprite IconQuaSpr;
    public UILabel Goldpackage_DescLabel;
    public UILabel GoldPackage_Count;
    public GameObject fangkuang;
    public UILabel ItemNameLab;
    private int itemID;

    private void OnDisable()
    {
        itemID = 0;
    }

    /// <summary>
    /// Only a string with exactly two colon-separated parts is parsed, so "1001:5" sets id 1001 and
    /// count 5. Any other shape leaves the previous id, which is 0 after a disable, and a count of
    /// 0. Non-numeric parts make int.Parse throw.
    /// </summary>
    public void InitItemList(string itemStr)
    {
        string[] sArry = itemStr.Split(':');
        int itemCount = 0;
        if (sArry.Length == 2)
        {
            itemID = int.Parse(sArry[0]);
            itemCount = int.Parse(sArry[1]);
        }
        string iconName = ExlField_Item.GetItemRes(itemID);
        IconSpr.mainTexture = GameAssetCache.LoadTexture(iconName,true,true,true,true,true);
        // When the item's type state is true, the count goes into the name and the count label
        // reads x1. Otherwise the name gets 0 and the label shows the count, for example x5.
        if (ExlField_Item.GetItemTypeState(itemID))
        {
            Goldpackage_DescLabel.text = ExlField_Item.GetItemName(itemID, itemCount);
            GoldPackage_Count.text = string.Format("x{0}", ("1").ToString());
        }
        else
        {
            Goldpackage_DescLabel.text = ExlField_Item.GetItemName(itemID, 0);
            GoldPackage_Count.text = string.Format("x{0}", (itemCount).ToString());
        }

        string ItemShowNum =ExlField_Item.GetItemShowNum(itemID);
        // A value of -1 hides the overlay label. Otherwise the label is placed by the item's
        // format, numeric text goes through GameCoinUtil.ToQianFenHaoString, and other text is
        // shown unchanged.
        if (ItemShowNum == "-1")
        {
            ItemNameLab.gameObject.SetActive(false);
        }
        else
        {
            int _ItemNameNum = -1;
            SetItemNameLabPosition(ExlField_Item.GetItemFormat(itemID));
            ItemNameLab.gameObject.SetActive(true);
            if (int.TryParse(ItemShowNum, out _ItemNameNum))
            {
                ItemNameLab.text = GameCoinUtil.ToQianFenHaoString(_ItemNameNum);
            }
            else
            {
                ItemNameLab.text = ItemShowNum;
            }
        }
        SetBgIcon(ExlField_Item.GetItemQua(itemID));
    }

    /// <summary>
    /// Fills the slot exactly as the one-argument form does for the same string.
    /// </summary>
    public void InitItemList(string itemStr,int depth)
    {
        string[] sArry = itemStr.Split(':');
        int itemCount = 0;
        if (sArry.Length == 2)
        {
            itemID = int.Parse(sArry[0]);
            itemCount = int.Parse(sArry[1]);
        }
        string iconName = ExlField_Item.GetItemRes(itemID);
        IconSpr.mainTexture = GameAssetCache.LoadTexture(iconName, true, true, true, true, true);
        if (ExlField_Item.GetItemTypeState(itemID))
        {
            Goldpackage_DescLabel.text = ExlField_Item.GetItemName(itemID, itemCount);
            GoldPackage_Count.text = string.Format("x{0}", ("1").ToString());
        }
        else
        {
            Goldpackage_DescLabel.text = ExlField_Item.GetItemName(itemID, 0);
            GoldPackage_Count.text = string.Format("x{0}", (itemCount).ToString());
        }
        Vector3 bg = fangkuang.transform.localPosition;
        Vector3 bg1 = GoldPackage_Count.transform.localPosition;
        string ItemShowNum = ExlField_Item.GetItemShowNum(itemID);
        if (ItemShowNum == "-1")
        {
            ItemNameLab.gameObject.SetActive(false);
        }
        else
        {
            int _ItemNameNum = -1;
            SetItemNameLabPosition(ExlField_Item.GetItemFormat(itemID));
            ItemNameLab.gameObject.SetActive(true);
            if (int.TryParse(ItemShowNum, out _ItemNameNum))
            {
                ItemNameLab.text = GameCoinUtil.ToQianFenHaoString(_ItemNameNum);
            }
            else
            {
                ItemNameLab.text = ItemShowNum;
            }
        }
        SetBgIcon(ExlField_Item.GetItemQua(itemID));
    }
    /// <summary>
    /// Takes the icon path from RewardTools and the id and count from arg1 and arg2, then follows
    /// the same naming and label rules as the string form.
    /// </summary>
    public void InitItemList(PBReward reward)
    {

        string iconName = RewardTools.GetRewardIconPath(reward).ToString();
        IconSpr.mainTexture = GameAssetCache.LoadTexture(iconName, true, true, true, true, true);
        // The item id is kept in the field so OnClick shows this item.
        itemID = (int)reward.arg1;
        int itemCount = reward.arg2;
        if (ExlField_Item.GetItemTypeState(itemID))
        {
            Goldpackage_DescLabel.text = ExlField_Item.GetItemName(itemID, itemCount);
            GoldPackage_Count.text = string.Format("x{0}", ("1").ToString());
        }
        else
        {
            Goldpackage_DescLabel.text = ExlField_Item.GetItemName(itemID, 0);
            GoldPackage_Count.text = string.Format("x{0}", (itemCount).ToString());
        }

       
        string ItemShowNum = ExlField_Item.GetItemShowNum(itemID);
        if (ItemShowNum == "-1")
        {
            ItemNameLab.gameObject.SetActive(false);
        }
        else
        {
            int _ItemNameNum = -1;
            SetItemNameLabPosition(ExlField_Item.GetItemFormat(itemID));
            ItemNameLab.gameObject.SetActive(true);
            if (int.TryParse(ItemShowNum, out _ItemNameNum))
            {
                ItemNameLab.text = GameCoinUtil.ToQianFenHaoString(_ItemNameNum);
            }
            else
            {
                ItemNameLab.text = ItemShowNum;
            }
        }
        SetBgIcon(ExlField_Item.GetItemQua(itemID));
    }

    /// <summary>
    /// Quality -1 hides the frame, and any other value picks its sprite. A prefab without the frame
    /// sprite is left alone.
    /// </summary>
    private void SetBgIcon(int pinzhi)
    {
        if (IconQuaSpr == null)
        {
            return;
        }
        if (pinzhi == -1)
        {
            IconQuaSpr.gameObject.SetActive(false);
        }
        else
        {
            IconQuaSpr.gameObject.SetActive(true);
            IconQuaSpr.spriteName = GameAssetCache.GetQualityBgItem(pinzhi); 
        }
    }
    /// <summary>
    /// Turns the slot into the gold chest display with text 2915 and no count; itemID is not
    /// changed.
    /// </summary>
    public void showfaerie()
    {
        IconSpr.mainTexture = GameAssetCache.LoadTexture("Textures/Item/GoldChest",true,true,true,true,true);
        Goldpackage_DescLabel.text = ExlDataMgr.GetText(2915);
        GoldPackage_Count.text = string.Empty;
    }

    /// <summary>
    /// Places the overlay label on a 3×3 grid around the icon centre, at ±18 horizontally and ±15
    /// vertically. 0 is the centre and 1 is above it, then positions run clockwise from 2 at top
    /// right through 8 at top left. Right-side spots use a right pivot and left-side spots a left
    /// pivot, so the text grows inward. Other values keep the previous placement.
    /// </summary>
    private void SetItemNameLabPosition(int position)
    {
        switch (position)
        {
            case 0:
                this.ItemNameLab.pivot = UIWidget.Pivot.Center;
                this.ItemNameLab.gameObject.transform.localPosition = new Vector3(0, 0, 0);
                break;
            case 1:
                this.ItemNameLab.pivot = UIWidget.Pivot.Center;
                this.ItemNameLab.gameObject.transform.localPosition = new Vector3(0, 15, 0);
                break;
            case 2:
                this.ItemNameLab.pivot =UIWidget.Pivot.Right;
                this.ItemNameLab.gameObject.transform.localPosition = new Vector3(18, 15, 0);
                break;
            case 3:
                this.ItemNameLab.pivot = UIWidget.Pivot.Right;
                this.ItemNameLab.gameObject.transform.localPosition = new Vector3(18, 0, 0);
                break;
            case 4:
                this.ItemNameLab.pivot = UIWidget.Pivot.Right;
                this.ItemNameLab.gameObject.transform.localPosition = new Vector3(18, -15, 0);
                break;
            case 5:
                this.ItemNameLab.pivot = UIWidget.Pivot.Center;
                this.ItemNameLab.gameObject.transform.localPosition = new Vector3(0, -15, 0);
                break;
            case 6:
                this.ItemNameLab.pivot = UIWidget.Pivot.Left;
                this.ItemNameLab.gameObject.transform.localPosition = new Vector3(-18, -15, 0);
                break;
            case 7:
                this.ItemNameLab.pivot =UIWidget.Pivot.Left;
                this.ItemNameLab.gameObject.transform.localPosition = new Vector3(-18, 0, 0);
                break;
            case 8:
                this.ItemNameLab.pivot = UIWidget.Pivot.Left;
                this.ItemNameLab.gameObject.transform.localPosition = new Vector3(-18, 15, 0);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// An id of 0, which is set on disable, means the slot has no data, so the click is ignored.
    /// </summary>
    void OnClick()
    {
        if (itemID==0)
        {
            return;
        }
        string itemdes=string.Empty;
        string des=string.Empty;

        var item = ExlDataMgr.Item.GetRowById(this.itemID);
        if (item != null)
        {
            // The description is formatted with the owned count. A failing format, such as a
            // placeholder the argument list cannot fill, is caught and logged and leaves itemdes
            // empty.
            try
            {
                itemdes = string.Format(ExlDataMgr.GetTranslation(item.GetRowField(ExlField_Item.ItemDescription).ToString()), GameCoinUtil.ToQianFenHaoString(Game.ItemsMgr.ItemOwnCount(this.itemID)));
            }
            catch
            {
                GameDebug.Log("有异常了     ItemId: " + itemID, "MyDebug=");
            }

            // des keeps the unformatted text, with "0" meaning no description.
            des = (string)ExlDataMgr.GetTranslation(item.GetRowField(ExlField_Item.ItemDescription).ToString());
            if (des=="0")
            {
                des = string.Empty;
            }
        }
        // With no description, the tip has no title and shows the formatted text, or the overlay
        // label text when the formatted text is "0". Otherwise the overlay label becomes the
        // title, and the body is the formatted text, falling back to des if formatting failed,
        // placed higher at 123.
        if (des == string.Empty)
        {
            if (itemdes != "0")
            {
                DesTipMgr.OnenTip(string.Empty, itemdes, base.gameObject, new Vector3(0, 20, 0), false, true);
            }
            else {
                DesTipMgr.OnenTip(string.Empty, this.ItemNameLab.text, base.gameObject, new Vector3(0, 20, 0), false, true);
            }
        }
        else
        {
            DesTipMgr.OnenTip(this.ItemNameLab.text, (itemdes != string.Empty) ? itemdes : des, base.gameObject, new Vector3(0,123, 0),true,true);
        }
    }
}
