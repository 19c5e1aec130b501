using System;
using UnityEngine;
using net_pb;

/// <summary>
/// One row of a building's upgrade requirements: the required building, item, resource or a free
/// build queue, with what the role has, a tick or a cross, and for a resource the button to get
/// more; or a plain reward line.
/// </summary>
public class CityBUildingRequireItemMgr : MonoBehaviour
{
	public UILabel NameLabel;
	public UILabel NumLabel;
	public UISprite StateSprite;
	public UITexture Icon;
	public GameObject GetMoreBtn;
	public UISprite BgSprite;

	private const string OkSprite = "TY-shengjitiaojia_lv";
	private const string NoSprite = "TY-shengjitiaojia_hong";
	private Color Green = new Color(155f / 255f, 1, 124f / 255f);
	private Color Red = new Color(1, 83f / 255f, 83f / 255f);

	/// <summary>
	/// The row's requirement is met (a reward line counts as met).
	/// </summary>
	[HideInInspector]
	public bool Satisfy;

	/// <summary>
	/// The item window (resource box) GetMoreBtn opens on a resource row.
	/// </summary>
	private ItemBox _MoreBox;

	/// <summary>
	/// The building type must be at least at level.
	/// </summary>
	public void InitBuildingRequire(int buildingType, int level)
	{
		Icon.mainTexture = GameAssetCache.LoadTexture(ExlField_Building.GetBuildingIcon(buildingType), true, true, true, true, true);
		NameLabel.text = ExlField_Building.GetBuildingName(buildingType) + " " + ExlDataMgr.GetText(2000173) + level;
		NumLabel.text = string.Empty;
		SetSatisfy(CityBuildNeedChecker.CheckNeedBuilding(buildingType, level), false);
	}

	/// <summary>
	/// num of an item; type says what the item stands for (RallyBook for a plain item), skin picks
	/// no other look yet.
	/// </summary>
	public void InitItemRequire(int itemId, int num, ResourceType type, int skin)
	{
		Icon.mainTexture = GameAssetCache.LoadTexture(ExlField_Item.GetItemRes(itemId), true, true, true, true, true);
		NameLabel.text = ExlField_Item.GetItemName(itemId);
		int have = Game.ItemsMgr.ItemOwnCount(itemId);
		NumLabel.text = GameCoinUtil.ToQianFenHaoString(have) + "/" + GameCoinUtil.ToQianFenHaoString(num);
		SetSatisfy(have >= num, false);
	}

	/// <summary>
	/// num of one of the three upgrade resources.
	/// </summary>
	public void InitResoureceRequire(ResourceType type, int num)
	{
		Icon.mainTexture = GameAssetCache.LoadTexture(GetResIcon(type), true, true, true, true, true);
		long have = CityBuildNeedChecker.GetLocalRes(type);
		NameLabel.text = string.Empty;
		NumLabel.text = GameCoinUtil.ToQianFenHaoString(have) + "/" + GameCoinUtil.ToQianFenHaoString(num);
		_MoreBox = type == ResourceType.EWood ? ItemBox.ResourcesWood : (type == ResourceType.EStone ? ItemBox.ResourcesStone : ItemBox.ResourcesSilver);
		SetSatisfy(have >= num, true);
	}

	/// <summary>
	/// GetMoreBtn: the item window of the row's resource, as the store's resource buttons open it.
	/// </summary>
	public void ClickGetMore()
	{
		((ItemCommon)WorldUIMain.Instance.OpenUIWindowBase("Prefabs/Items/ItemCommon", 0)).InitItemResources(_MoreBox);
	}

	/// <summary>
	/// Every build queue is busy: the row shows when the first one ends. info is that queue, or
	/// null to take the first-ending queue of queueType.
	/// </summary>
	public void InitQueueTimeRequire(PBQueueTimeInfo info, int queueType)
	{
		if (info == null)
		{
			info = CityTimeInfoControl.NumSortTime(Game.QueTimeMgr.GetBuildingTimeInfo((QueueTimeType)queueType));
		}
		Icon.mainTexture = GameAssetCache.LoadTexture("Textures/CommonIcons/TY-jinzhi", true, true, true, true, true);
		NameLabel.text = string.Empty;
		long left = 0;
		if (info != null)
		{
			left = info.endTime - Game.GetServerTimeSeconds() / 1000;
		}
		NumLabel.text = DateTimeExtend.ToSmartTimeFormatString(left);
		SetSatisfy(false, false);
	}

	/// <summary>
	/// A reward line (type 1 power, 2 experience) with its text.
	/// </summary>
	public void InitReward(int type, string str)
	{
		NameLabel.text = str;
		NameLabel.color = Color.white;
		NumLabel.text = string.Empty;
		StateSprite.gameObject.SetActive(false);
		GetMoreBtn.SetActive(false);
		Satisfy = true;
	}

	/// <summary>
	/// Rows alternate their background by index.
	/// </summary>
	public void SetBgTitle(int index)
	{
		if (BgSprite != null)
		{
			BgSprite.gameObject.SetActive(index % 2 == 0);
		}
	}

	/// <summary>
	/// EWood is electricity, EStone oil and ESilver uranium.
	/// </summary>
	public static string GetResIcon(ResourceType type)
	{
		switch (type)
		{
			case ResourceType.EWood:
				return "Textures/Item/ICON-DJ-dianli";
			case ResourceType.EStone:
				return "Textures/Item/ICON-DJ-shiyou";
			default:
				return "Textures/Item/ICON-DJ-you";
		}
	}

	private void SetSatisfy(bool satisfy, bool canGetMore)
	{
		Satisfy = satisfy;
		StateSprite.gameObject.SetActive(true);
		StateSprite.spriteName = satisfy ? OkSprite : NoSprite;
		NameLabel.color = satisfy ? Green : Red;
		GetMoreBtn.SetActive(!satisfy && canGetMore);
	}
}
