/*
 * Fills one reward cell with an item's icon, quality background, tinted name and count, and opens
 * a description tip when clicked. SetData reads icon, name and tint level from the material table,
 * while the background, SetItemID and the click tip read the item table. Both lookups key on the
 * stored ItemId. OnDisable resets that id to zero, so a hidden cell ignores clicks until it is
 * filled again.
 */
using UnityEngine;

public class MailRewardItem : MonoBehaviour
{
    public UITexture _Icon;

    public UISprite BgIcon;

    public UILabel _Name;

    public UILabel _Count;

    /// <summary>
    /// Zero means no item: SetQuality and OnClick do nothing while it is zero.
    /// </summary>
    private int ItemId;

    private void OnDisable()
    {
        ItemId = 0;
    }

    public void SetData(int itemId, int count)
    {
        ItemId = itemId;
        // SetQuality runs before the material lookup, so the background is set even when the row
        // is missing. In that case the icon, name and count keep whatever they showed before.
        SetQuality();
        ExlRow rowById = ExlDataMgr.Material.GetRowById(itemId);
        if (rowById != null)
        {
            string rowField = rowById.GetRowField(ExlField_Material.Res).ToString();
            SetIcon(rowField);
            string name = ExlDataMgr.GetTranslation(rowById.GetRowField(ExlField_Material.Name).ToString());
            // The material level only picks the name tint in SetName. The background quality comes
            // separately from the item table.
            int pinzhi = int.Parse(rowById.GetRowField(ExlField_Material.MaterialLevel).ToString());
            SetName(name, pinzhi);
            SetCount(count);
        }
    }

    public void SetItemID(int id)
    {
        ItemId = id;
        string itemRes = ExlField_Item.GetItemRes(id);
        SetIcon(itemRes);
        SetQuality();
    }

    public void SetIcon(string name)
    {
        if (!(_Icon == null))
        {
            _Icon.mainTexture = GameAssetCache.LoadTexture(name, true, true, true, true, true);
        }
    }

    private void SetQuality()
    {
        if (ItemId != 0)
        {
            int itemQua = ExlField_Item.GetItemQua(ItemId);
            SetBgIcon(itemQua);
        }
    }

    public void SetBgIcon(int pinzhi)
    {
        if (!(BgIcon == null))
        {
            // -1 hides the background instead of choosing a sprite. Any other value is passed to
            // GameAssetCache.GetQualityBgItem for a sprite name.
            if (pinzhi == -1)
            {
                BgIcon.gameObject.SetActive(false);
                return;
            }
            BgIcon.gameObject.SetActive(true);
            BgIcon.spriteName = GameAssetCache.GetQualityBgItem(pinzhi);
        }
    }

    public void SetName(string name, int qua)
    {
        if (!(_Name == null))
        {
            _Name.text = name;
            // Only levels 1 to 5 set a tint. Any other value leaves the label's current color
            // unchanged.
            switch (qua)
            {
                case 1:
                    _Name.color = Color.white;
                    break;
                case 2:
                    _Name.color = new Color(155f / 255f, 1f, 124f / 255f, 1f);
                    break;
                case 3:
                    _Name.color = new Color(123f / 255f, 207f / 255f, 1f, 1f);
                    break;
                case 4:
                    _Name.color = new Color(1f, 122f / 255f, 228f / 255f, 1f);
                    break;
                case 5:
                    _Name.color = new Color(1f, 231f / 255f, 69f / 255f, 1f);
                    break;
            }
        }
    }

    public void SetCount(int count)
    {
        if (!(_Count == null))
        {
            // A count of 3 shows as "x3".
            _Count.text = "x" + count;
        }
    }

    private void OnClick()
    {
        if (ItemId == 0)
        {
            return;
        }
        // The raw translated text counts "0" as no text.
        string formattedDescription = string.Empty;
        string rawDescription = string.Empty;
        // The description comes from the item table, even when the name was set from the material
        // table.
        ExlRow rowById = ExlDataMgr.Item.GetRowById(ItemId);
        if (rowById != null)
        {
            try
            {
                // The owned count is passed as format argument {0}. A bad format string lands in
                // the catch, and formattedDescription stays as it was.
                formattedDescription = string.Format(ExlDataMgr.GetTranslation(rowById.GetRowField(ExlField_Item.ItemDescription).ToString()), GameCoinUtil.ToQianFenHaoString(Game.ItemsMgr.ItemOwnCount(ItemId)));
            }
            catch
            {
                GameDebug.Log("有异常了     ItemId: " + ItemId, "MyDebug=");
            }
            rawDescription = ExlDataMgr.GetTranslation(rowById.GetRowField(ExlField_Item.ItemDescription).ToString());
            if (rawDescription == "0")
            {
                rawDescription = string.Empty;
            }
        }
        // Without a raw description, the tip has no title, and its body is the formatted text. If
        // that text is "0", the item name is shown instead. If the row was missing, both strings
        // stay empty and the tip body is empty.
        if (rawDescription == string.Empty)
        {
            if (formattedDescription != "0")
            {
                DesTipMgr.OnenTip(string.Empty, formattedDescription, base.gameObject, new Vector3(0f, 20f, 0f), isCHname: false);
            }
            else
            {
                DesTipMgr.OnenTip(string.Empty, _Name.text, base.gameObject, new Vector3(0f, 20f, 0f), isCHname: false);
            }
        }
        else
        {
            // With a raw description, the item name becomes the title. The body is the formatted
            // text, or the raw text when formatting failed and left it empty.
            DesTipMgr.OnenTip(_Name.text, (formattedDescription != string.Empty) ? formattedDescription : rawDescription, base.gameObject, new Vector3(0f, 123f, 0f));
        }
    }
}
