using UnityEngine;

/// <summary>
/// One material slot of the gold carrier upgrade: the caller sets NeedItemNum, then InitItem shows
/// the item with the held and needed counts. An item with no Item row hides the slot.
/// </summary>
public class CvComItem : NeedItemUI
{
	[HideInInspector]
	public int NeedItemNum;

	public void InitItem(int itemId)
	{
		ExlRow row = ExlDataMgr.Item.GetRowById(itemId);
		if (row == null)
		{
			if (gameObject.activeSelf)
				gameObject.SetActive(false);
			return;
		}
		if (!gameObject.activeSelf)
			gameObject.SetActive(true);
		InitItemInfo(row, NeedItemNum);
	}
}
