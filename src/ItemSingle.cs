using UnityEngine;

/// <summary>
/// A window about one item used for an action (e.g. item 150 to track a player): the item's
/// picture, name and how many the player has, a text about the action, and the use button, which
/// hands data to onUse.
/// </summary>
public class ItemSingle : ComponentBase
{
	public UITexture Icon;
	public UILabel NameLabel;
	public UILabel CountLabel;
	public UILabel TextLabel;
	public UILabel BtnLabel;

	private int _ItemId;
	private MessageCase.OnOK _OnUse;
	private object _Data;

	/// <summary>
	/// type is the kind of action (0 use); btnName names the use button.
	/// </summary>
	public void InitItemSingle(int itemId, MessageCase.OnOK onUse, object data, string text, int type, string btnName)
	{
		_ItemId = itemId;
		_OnUse = onUse;
		_Data = data;
		TextLabel.text = text;
		BtnLabel.text = btnName;
		ExlRow row = ExlDataMgr.Item.GetRowById(itemId);
		if (row != null)
		{
			NameLabel.text = ExlDataMgr.GetTranslation(row.GetRowField(ExlField_Item.ItemName).ToString());
			Icon.mainTexture = GameAssetCache.LoadTexture(row.GetRowField(ExlField_Item.Res).ToString(), true, true, true, true, true);
		}
		int count = 0;
		foreach (net_pb.PBItem item in Game.ItemsMgr.ItemAllList)
		{
			if (item.item_id == itemId)
			{
				count = item.num;
			}
		}
		CountLabel.text = count.ToString();
	}

	public void OnUse()
	{
		if (_OnUse != null)
		{
			_OnUse(_Data);
		}
	}

	public void Close()
	{
		WorldUIMain.Instance.CloseUIWindow();
	}
}
