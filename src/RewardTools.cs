/*
 * Static helpers that turn a PBReward into an icon path, a name, a count or "name:amount" text by
 * reward.type. Types 1 to 6, 8 and 9 use arg1 as the amount. Type 7 is an item: arg1 is the item
 * id and arg2 the count, except for item types 101 to 106, 108, 109 and 111, which count as one.
 * GetRewardIconPathByArgs and GetRewardName instead branch on the item table's ItemType, 38 for
 * Material and 39 for Gem.
 */
using System.Collections.Generic;
using net_pb;

public class RewardTools
{
	public static string GetRewardIconPath(PBReward reward)
	{
		switch (reward.type)
		{
		case 1:
			return "Textures/CommonIcons/ANicom-jinbi";
		case 6:
			return "Textures/CommonIcons/TY-liangshi-da";
		case 8:
			return "Textures/CommonIcons/HeroXP";
		case 7:
		{
			// The icon for an item reward is the resource of item arg1.
			string itemRes = ExlField_Item.GetItemRes((int)reward.arg1);
			return itemRes;
		}
		case 9:
			return "Textures/AllianceIcon/LM-rongyudian";
		case 5:
			return "Textures/CommonIcons/TY-tiekuang-da";
		case 2:
			return "Textures/Item/ICON-DJ-you";
		case 4:
			return "Textures/Item/ICON-DJ-shiyou";
		case 3:
			return "Textures/Item/ICON-DJ-dianli";
		default:
			return string.Empty;
		}
	}

	public static string GetRewardIconPathByArgs(PBReward reward, out string name)
	{
		// The name stays empty unless the item type is 38 or 39; a missing item row gives type 0
		// and takes the default branch.
		name = string.Empty;
		ExlRow rowById = ExlDataMgr.Item.GetRowById((int)reward.arg1);
		int num = 0;
		if (rowById != null)
		{
			num = (int)rowById.GetRowField(ExlField_Item.ItemType);
		}
		switch (num)
		{
		case 38:
			name = ExlDataMgr.GetTranslation(ExlDataMgr.Material.GetRowById((int)reward.arg1).GetRowField(ExlField_Material.Name).ToString());
			return ExlDataMgr.Material.GetRowById((int)reward.arg1).GetRowField(ExlField_Material.Res) as string;
		case 39:
			// Unlike the material branch, the gem name is not passed through GetTranslation.
			name = ExlDataMgr.Gem.GetRowById((int)reward.arg1).GetRowField(ExlField_EquipGem.Name).ToString();
			return ExlDataMgr.Gem.GetRowById((int)reward.arg1).GetRowField(ExlField_EquipGem.Res) as string;
		default:
			return string.Empty;
		}
	}

	public static string GetRewardName(PBReward reward)
	{
		// Unlike GetRewardIconPathByArgs, this reads the item row without a null check.
		switch ((int)ExlDataMgr.Item.GetRowById((int)reward.arg1).GetRowField(ExlField_Item.ItemType))
		{
		case 38:
			return ExlDataMgr.GetTranslation(ExlDataMgr.Material.GetRowById((int)reward.arg1).GetRowField(ExlField_Material.Name) as string);
		case 39:
			return ExlDataMgr.Gem.GetRowById((int)reward.arg1).GetRowField(ExlField_EquipGem.Name) as string;
		default:
			return string.Empty;
		}
	}

	public static long GetRewardCount(PBReward reward)
	{
		switch (reward.type)
		{
		case 1:
		case 2:
		case 3:
		case 4:
		case 5:
		case 6:
		case 8:
		case 9:
			return reward.arg1;
		case 7:
		{
			int itemType = ExlField_Item.GetItemType((int)reward.arg1);
			// For example, an item of type 105 with arg2 of 3 is counted as 1.
			if (itemType == 101 || itemType == 102 || itemType == 103 || itemType == 104 || itemType == 105 || itemType == 106 || itemType == 108 || itemType == 109 || itemType == 111)
			{
				return 1L;
			}
			return reward.arg2;
		}
		default:
			return 0L;
		}
	}

	public static string GetRewardNameLab(PBReward reward)
	{
		switch (reward.type)
		{
		case 1:
			return ExlDataMgr.GetText(1081);
		case 6:
			return ExlDataMgr.GetText(13);
		case 8:
			return ExlDataMgr.GetText(1124);
		case 7:
		{
			int itemType = ExlField_Item.GetItemType((int)reward.arg1);
			if (itemType == 101 || itemType == 102 || itemType == 103 || itemType == 104 || itemType == 105 || itemType == 106 || itemType == 108 || itemType == 109 || itemType == 111)
			{
				// For these item types, arg2 is passed to GetItemName instead of being used as a
				// count.
				return ExlField_Item.GetItemName((int)reward.arg1, reward.arg2);
			}
			return ExlDataMgr.GetTranslation(ExlDataMgr.Item.GetField((int)reward.arg1, ExlField_Item.ItemName).ToString());
		}
		case 9:
			return ExlDataMgr.GetText(1125);
		case 5:
			return ExlDataMgr.GetText(12);
		case 2:
			return ExlDataMgr.GetText(14);
		case 4:
			return ExlDataMgr.GetText(10);
		case 3:
			return ExlDataMgr.GetText(11);
		default:
			return string.Empty;
		}
	}

	public static string GetRewardText(PBReward reward)
	{
		switch (reward.type)
		{
		case 1:
			// The amount is formatted by GameCoinUtil and appended after a colon.
			return ExlDataMgr.GetText(1081) + ":" + GameCoinUtil.ToQianFenHaoString(reward.arg1);
		case 6:
			return ExlDataMgr.GetText(13) + ":" + GameCoinUtil.ToQianFenHaoString(reward.arg1);
		case 8:
			return ExlDataMgr.GetText(1124) + ":" + GameCoinUtil.ToQianFenHaoString(reward.arg1);
		case 7:
		{
			int itemType = ExlField_Item.GetItemType((int)reward.arg1);
			if (itemType == 101 || itemType == 102 || itemType == 103 || itemType == 104 || itemType == 105 || itemType == 106 || itemType == 108 || itemType == 109 || itemType == 111)
			{
				// The fixed ":1" matches what GetRewardCount returns for these item types.
				return ExlField_Item.GetItemName((int)reward.arg1, reward.arg2) + ":1";
			}
			return ExlDataMgr.GetTranslation(ExlDataMgr.Item.GetField((int)reward.arg1, ExlField_Item.ItemName).ToString()) + ":" + GameCoinUtil.ToQianFenHaoString(reward.arg2);
		}
		case 9:
			return ExlDataMgr.GetText(1125) + ":" + GameCoinUtil.ToQianFenHaoString(reward.arg1);
		case 5:
			return ExlDataMgr.GetText(12) + ":" + GameCoinUtil.ToQianFenHaoString(reward.arg1);
		case 2:
			return ExlDataMgr.GetText(14) + ":" + GameCoinUtil.ToQianFenHaoString(reward.arg1);
		case 4:
			return ExlDataMgr.GetText(10) + ":" + GameCoinUtil.ToQianFenHaoString(reward.arg1);
		case 3:
			return ExlDataMgr.GetText(11) + ":" + GameCoinUtil.ToQianFenHaoString(reward.arg1);
		default:
			return string.Empty;
		}
	}

	public static string RewardInfoText(List<PBReward> rewardList)
	{
		string text = string.Empty;
		foreach (PBReward reward in rewardList)
		{
			// Every entry, the last included, is followed by three spaces; an empty list gives an
			// empty string.
			text = text + GetRewardText(reward) + "   ";
		}
		return text;
	}
}
