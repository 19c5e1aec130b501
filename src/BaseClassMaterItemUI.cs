/*
 * Shows one material slot needed for a carrier's quality upgrade. Init reads the item id and count
 * for slot 1, 2 or 3 of a quality row, looks up that item's row and passes both to the inherited
 * InitItemInfo. The GameObject is hidden when the quality row, the item id or the item row is
 * missing, and shown otherwise.
 */
using UnityEngine;

public class BaseClassMaterItemUI : NeedItemUI
{
    private int _ItemId;
    private int _ItemCount;

    public void Init(ExlRow row, int itemIndex)
    {
        if (row == null)
        {
            if (gameObject.activeSelf)
                gameObject.SetActive(false);
            return;
        }
        GetNeedItemInfo(row, itemIndex);
        // An id below 1 marks an empty slot in the quality row, so the slot is hidden rather than
        // filled with a blank item.
        if (_ItemId < 1)
        {
            if (gameObject.activeSelf)
                gameObject.SetActive(false);
            return;
        }
        ExlRow itemRow = ExlDataMgr.Item.GetRowById(_ItemId);
        if (itemRow == null)
        {
            if (gameObject.activeSelf)
                gameObject.SetActive(false);
            return;
        }
        InitItemInfo(itemRow, _ItemCount);
        if (!gameObject.activeSelf)
            gameObject.SetActive(true);
    }

    /// <summary>
    /// 需要材料的获取
    /// </summary>
    /// <param name="row"></param>
    /// <param name="itemIndex"></param>
    private void GetNeedItemInfo(ExlRow row, int itemIndex)
    {
        // For any index other than 1, 2 or 3 the two fields are not touched, so Init then works
        // with the id and count from the previous call.
        if (itemIndex == 1)
        {
            _ItemId = (int)row.GetRowField(ExlField_CVQualityNew.NeedItemID_1);
            _ItemCount = (int)row.GetRowField(ExlField_CVQualityNew.NeedItemNUM_1);
        }
        else if (itemIndex == 2)
        {
            _ItemId = (int)row.GetRowField(ExlField_CVQualityNew.NeedItemID_2);
            _ItemCount = (int)row.GetRowField(ExlField_CVQualityNew.NeedItemNUM_2);
        }
        else if (itemIndex == 3)
        {
            _ItemId = (int)row.GetRowField(ExlField_CVQualityNew.NeedItemID_3);
            _ItemCount = (int)row.GetRowField(ExlField_CVQualityNew.NeedItemNUM_3);
        }
    }
}
