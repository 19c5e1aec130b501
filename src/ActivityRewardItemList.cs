using UnityEngine;

/// <summary>
/// One reward row of the event and cross-server reward lists: icon, name and count. A row of an
/// item (isGift false, with its item id) shows the item's description when clicked; an alliance
/// gift row shows nothing more.
/// </summary>
public class ActivityRewardItemList : MonoBehaviour
{
	public UITexture Icon;
	public UILabel NameLabel;
	public UILabel CountLabel;

	private int ItemId;
	private bool IsGift = true;

	public void Init(string icon, string name, string count, int itemId = 0, bool isGift = true)
	{
		ItemId = itemId;
		IsGift = isGift;
		Icon.mainTexture = GameAssetCache.LoadTexture(icon, true, true, true, true, true);
		NameLabel.text = name;
		CountLabel.text = count;
	}

	/// <summary>
	/// A reward as the server gives it (type, arg1, arg2); only an item (type 7) keeps its id for
	/// the tip.
	/// </summary>
	public void InitById(int type, int itemId, int count)
	{
		net_pb.PBReward reward = new net_pb.PBReward();
		reward.type = type;
		reward.arg1 = itemId;
		reward.arg2 = count;
		Init(RewardTools.GetRewardIconPath(reward), RewardTools.GetRewardNameLab(reward), GameCoinUtil.ToQianFenHaoString(count), type == 7 ? itemId : 0, false);
	}

	void OnClick()
	{
		if (IsGift || ItemId == 0)
		{
			return;
		}
		ExlRow row = ExlDataMgr.Item.GetRowById(ItemId);
		if (row == null)
		{
			return;
		}
		string des = ExlDataMgr.GetTranslation(row.GetRowField(ExlField_Item.ItemDescription).ToString());
		if (des == "0")
		{
			des = string.Empty;
		}
		DesTipMgr.OnenTip(NameLabel.text, des, gameObject, new Vector3(0, 100, 0), true);
	}
}
