/*
 * Shows one reward item as a cell. Init takes an item id and amount, sets the icon, quality
 * background and an xN count, and records name and description for the click tooltip. It also
 * positions or hides the RewardCount overlay according to the item's show-number config.
 * SetIsActive switches between normal colours and a blackened, greyed look, and Init always
 * applies the normal look. Clicking the cell opens a description tip anchored to it.
 */
using UnityEngine;

public class PayActivityItemList : MonoBehaviour
{
    public UITexture ItemIcon;
    public UISprite ItemQuaSpr;
    public UISprite ItemKuangSpr;
    public UILabel CountLab;
    //数量
    public UILabel RewardCount;
    /// <summary>
    /// Kept from Init for OnClick; both stay null if the cell is clicked before Init.
    /// </summary>
    private string nameStr;
    private string desStr;


    public void Init(int itemid, int num)
    {
        if (ItemIcon != null)
        {
            ItemIcon.mainTexture = GameAssetCache.LoadTexture((string)ExlField_Item.GetItemRes(itemid));
        }


        if (ItemQuaSpr != null)
        {
            int quality = ExlField_Item.GetItemQua(itemid);
            ItemQuaSpr.spriteName = GameAssetCache.GetQualityTipBg(quality);
        }
        if (CountLab != null)
        {
            int itemType = ExlField_Item.GetItemType(itemid);

            // Items of these types always show x1, whatever num is passed.
            if (itemType == (int)ItemTypeID.ETypeItem_JianZhu || itemType == (int)ItemTypeID.ETypeItem_Science || itemType == (int)ItemTypeID.ETypeItem_QiPao || itemType == (int)ItemTypeID.ETypeItem_Zhuangshi ||
                itemType == (int)ItemTypeID.ETypeItem_QiChuan || itemType == (int)ItemTypeID.ETypeItem_QiChuanQianye || itemType == (int)ItemTypeID.ETypeItem_ZhuangshiZiti || itemType == (int)ItemTypeID.ETypeItem_ZhuangshiLun
                || itemType == (int)ItemTypeID.ETypeItem_ChangeName)
            {
                CountLab.text = "x" + 1;
            }
            else
            {
                CountLab.text = "x" + num;
            }
        }


        SetIsActive(true);

        nameStr = (string)ExlField_Item.GetItemName(itemid);
        desStr = (string)ExlField_Item.GetItemDes(itemid);

        // When GetItemTypeState is true, a show value of "-1" hides the overlay. Any other value
        // leaves RewardCount as it was, with no change of text or position.
        if (ExlField_Item.GetItemTypeState(itemid))
        {
            string ItemShowidStr_ = ExlField_Item.GetItemShowNum(itemid);

            if (ItemShowidStr_ == "-1")
            {
                RewardCount.gameObject.SetActive(false);
            }
        }
        else
        {
            // "-1" hides the overlay and ends Init early; by then the name, description and
            // colours are already set.
            string ItemShowidStr = ExlField_Item.GetItemShowNum(itemid);
            if (ItemShowidStr == "-1")
            {
                RewardCount.gameObject.SetActive(false);
                return;
            }

            // Values without a percent sign are treated as translation keys, and values with one
            // are shown as written. Translation happens before parsing, so a key that translates
            // to digits is still formatted as a number.
            if (!ItemShowidStr.Contains("%"))
            {
                ItemShowidStr = ExlDataMgr.GetTranslation(ItemShowidStr);
            }
            
            int countDisplay = -1;

            SetRewardCountPosition(ExlField_Item.GetItemFormat(itemid));

            RewardCount.gameObject.SetActive(true);

            // Integer values go through GameCoinUtil.ToQianFenHaoString; anything else, such as a
            // percentage, is shown as text.
            if (int.TryParse(ItemShowidStr, out countDisplay))
            {
                RewardCount.text = GameCoinUtil.ToQianFenHaoString(countDisplay);
            }
            else
            {
                RewardCount.text = ItemShowidStr;
            }
        }
    }

    //设置数量坐标
    private void SetRewardCountPosition(int position)
    {
        // Positions 0 to 8 place the count at the centre or at one of eight spots offset by 30
        // horizontally and 25 vertically. The pivot is set on the side nearest the edge, so text
        // grows inward. Any other value leaves pivot and position unchanged.
        switch (position)
        {
            case 0://// 正中间
                RewardCount.pivot = UIWidget.Pivot.Center;
                RewardCount.gameObject.transform.localPosition = new Vector3(0 , 0, 0);
                break;
            case 1:////正上方
                RewardCount.pivot = UIWidget.Pivot.Center;
                RewardCount.gameObject.transform.localPosition = new Vector3(0, 25, 0);
              break;
            case 2:////右上
                RewardCount.pivot = UIWidget.Pivot.Right;
                RewardCount.gameObject.transform.localPosition = new Vector3(30, 25, 0);
              break;
            case 3:///右边
                RewardCount.pivot = UIWidget.Pivot.Right;
                RewardCount.gameObject.transform.localPosition = new Vector3(30, 0, 0);
              break;
            case 4:////右下
                RewardCount.pivot = UIWidget.Pivot.Right;
                RewardCount.gameObject.transform.localPosition = new Vector3(30, -25, 0);
              break;
            case 5:///正下
                RewardCount.pivot = UIWidget.Pivot.Center;
                RewardCount.gameObject.transform.localPosition = new Vector3(0, -25, 0);
              break;
            case 6:////左下
                RewardCount.pivot = UIWidget.Pivot.Left;
                RewardCount.gameObject.transform.localPosition = new Vector3(-30, -25, 0);
              break;
            case 7:////左
                RewardCount.pivot = UIWidget.Pivot.Left;
                RewardCount.gameObject.transform.localPosition = new Vector3(-30, 0, 0);
              break;
            case 8:////左上
                RewardCount.pivot = UIWidget.Pivot.Left;
                RewardCount.gameObject.transform.localPosition = new Vector3(-30, 25, 0);
              break;
            default:
              break;

        }
    }

    /// <summary>
    /// 活动奖励是否已经领取,领取ok设置灰色
    /// </summary>
    public void SetIsActive(bool active)
    {
        // Inactive blackens the icon, quality and frame sprites and greys the count; active
        // restores white and the count's own colour.
        if (!active)
        {
            if (ItemIcon != null)
            {
                ItemIcon.color = new Color(0, 0, 0);
            }

            if (ItemQuaSpr != null)
            {
                ItemQuaSpr.color = new Color(0, 0, 0);
            }

            if (ItemKuangSpr != null)
            {
                ItemKuangSpr.color = new Color(0, 0, 0);
            }

            if (CountLab != null)
            {
                CountLab.color = new Color(144 / 255f, 144 / 255f, 144 / 255f);
            }
        }
        else
        {
            if (ItemIcon != null)
            {
                ItemIcon.color = new Color(1, 1, 1);
            }

            if (ItemQuaSpr != null)
            {
                ItemQuaSpr.color = new Color(1, 1, 1);
            }

            if (ItemKuangSpr != null)
            {
                ItemKuangSpr.color = new Color(1, 1, 1);
            }

            if (CountLab != null)
            {
                CountLab.color = new Color(1, 192 / 255f, 0);
            }
        }
    }

    private void OnClick()
    {
        // With no description, the name becomes the tip body under an empty title, and false is
        // passed as the last argument. A null desStr takes the other branch.
        if (desStr == string.Empty)
        {
            DesTipMgr.OnenTip(string.Empty, nameStr, gameObject, new Vector3(50, -50, 0), false);
        }
        else
        {
            DesTipMgr.OnenTip(nameStr, desStr, gameObject, new Vector3(50, -50, 0));
        }
    }
}
