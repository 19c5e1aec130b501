using System;
using System.Collections.Generic;
using net_pb;
using UnityEngine;

/// <summary>
/// The store's, the bag's and the mail's part of the hub: their managers, and the raisers that
/// GameProcessMsg's handlers and those managers call once the data is stored.
/// </summary>
public partial class Game
{
	#region Store, bag and mail managers

	public static StoreMgr StoreMgr = new StoreMgr();
	public static ItemMgr ItemsMgr = new ItemMgr();
	public static MailMgr MailMgr = new MailMgr();

	/// <summary>
	/// The player's alliance: the marketplace lists its members.
	/// </summary>
	public static AlliancesMgr AlliancesMgr = new AlliancesMgr();

	#endregion

	#region Store

	/// <summary>
	/// The black market's goods were replaced (StoreMgr.BlackMarketItemList holds them).
	/// </summary>
	public static void S2CInitBlackItems()
	{
		if (Instance.InitBlackItemsEve != null)
		{
			Instance.InitBlackItemsEve();
		}
	}

	/// <summary>
	/// One black market slot (info.key, from 1) now sells info.value.
	/// </summary>
	public static void S2CUpdateBlackItem(PBIntKeyValue info)
	{
		if (Instance.UpdateBlackItemEve != null)
		{
			Instance.UpdateBlackItemEve(info);
		}
	}

	/// <summary>
	/// The store's promotion changed (StoreMgr.InitPromotion stored its row).
	/// </summary>
	public static void S2CShopPromotion(int id)
	{
		if (Instance.S2CShopPromotionEvent != null)
		{
			Instance.S2CShopPromotionEvent(id);
		}
	}

	/// <summary>
	/// Reply to C2SMarketHelpTime: the march time to the ally in seconds.
	/// </summary>
	public static void S2CMarketHelpTime(int time)
	{
		if (Instance.MarketHelpTime != null)
		{
			Instance.MarketHelpTime(time);
		}
	}

	/// <summary>
	/// Shows a message box with one button.
	/// </summary>
	public static void S2CErrorBox(string text)
	{
		MessageCase caseMessage = new MessageCase();
		caseMessage.ShowSingleBtn(text, null);
	}

	#endregion

	#region Bag

	public event Action<int> ItemUseSuccess;

	/// <summary>
	/// The bag as the server sends it on entering the game: replaces ItemsMgr's items and groups.
	/// </summary>
	public void BackPackStaple(PBAllBags bags)
	{
		ItemsMgr.ClearItemAllList();
		if (bags != null)
		{
			ItemsMgr.InitItem(bags);
			AirPlaneMgr.InitAirItem(bags);
		}
		ItemsMgr.InitItemGroup();
	}

	/// <summary>
	/// An item's count changed on the server (ItemsMgr holds the new count).
	/// </summary>
	public static void S2CItemUpdate(int itemId)
	{
		if (Instance.ItemUpdate != null)
		{
			Instance.ItemUpdate(itemId);
		}
	}

	/// <summary>
	/// An item changed on the client only (its new mark was cleared): the screens redraw it as for
	/// a server update.
	/// </summary>
	public static void C2CItemUpdate(int itemId)
	{
		S2CItemUpdate(itemId);
	}

	public static void S2CItemUseSuccess(int itemId)
	{
		if (Instance.ItemUseSuccess != null)
		{
			Instance.ItemUseSuccess(itemId);
		}
	}

	public static void S2CItemBuySuccess(int itemId)
	{
		if (Instance.ItemBuySuccess != null)
		{
			Instance.ItemBuySuccess(itemId);
		}
	}

	/// <summary>
	/// Shows a resource tab as chosen (state 0) or not (state 1): the tab's radio button, and the
	/// count background and resource icon beside it when given.
	/// </summary>
	public void ChangResItemRadioButton(int state, GameObject btn, UISprite numBg, UISprite resSpr)
	{
		bool chosen = state == 0;
		if (btn != null)
		{
			UIRadioButton radio = btn.GetComponent<UIRadioButton>();
			if (radio != null)
			{
				radio.Set(chosen);
			}
		}
		if (numBg != null)
		{
			numBg.color = chosen ? Color.white : Color.gray;
		}
		if (resSpr != null)
		{
			resSpr.color = chosen ? Color.white : Color.gray;
		}
	}

	#endregion

	#region Mail

	public event Action GroupDeleteResp;

	/// <summary>
	/// A group's mails arrived (MailMgr.S2CMailList stored them).
	/// </summary>
	public static void S2CMailList()
	{
		if (Instance.MailList != null)
		{
			Instance.MailList();
		}
	}

	public static void S2CMailListLoadMore(S2CGroupMail mails)
	{
		if (Instance.MailListLoadMore != null)
		{
			Instance.MailListLoadMore(mails);
		}
	}

	public static void S2CMailNew(S2CMaillInfo mail)
	{
		if (Instance.MailNewEvent != null)
		{
			Instance.MailNewEvent(mail);
		}
	}

	public static void S2CMailSend(S2CMaillInfo mail)
	{
		if (Instance.MailSend != null)
		{
			Instance.MailSend(mail);
		}
	}

	public static void S2CMailOpen(S2CMaillInfo mail)
	{
		if (Instance.MailOpen != null)
		{
			Instance.MailOpen(mail);
		}
	}

	public static void S2CMailSelectOpen(int groupId, long argId)
	{
		if (Instance.MailSelectOpen != null)
		{
			Instance.MailSelectOpen(groupId, argId);
		}
	}

	public static void S2CMailDeleteOnce(PBLongs ids)
	{
		if (Instance.MailDeleteOnce != null)
		{
			Instance.MailDeleteOnce(ids);
		}
	}

	/// <summary>
	/// The mail or unread counts of the groups changed (MailMgr holds them).
	/// </summary>
	public static void MailInGroupCount()
	{
		if (Instance.MailInGroupCountEvent != null)
		{
			Instance.MailInGroupCountEvent();
		}
	}

	/// <summary>
	/// Whole groups were deleted (MailMgr.S2CMailGroupDeleteUpdate dropped them).
	/// </summary>
	public static void S2CGroupDeleteResp()
	{
		if (Instance.GroupDeleteResp != null)
		{
			Instance.GroupDeleteResp();
		}
	}

	/// <summary>
	/// The open mail's reward was delivered: MailMgr marks it taken, then the rows redraw.
	/// </summary>
	public static void S2CGetReward()
	{
		MailMgr.DeliverRewardSuccess();
		MailGetReward();
	}

	public static void MailGetReward()
	{
		if (Instance.MailGetRewardSuc != null)
		{
			Instance.MailGetRewardSuc();
		}
	}

	public static void S2CGetRewardAll(List<PBReward> rewards)
	{
		if (Instance.S2CGetRewardAllEvent != null)
		{
			Instance.S2CGetRewardAllEvent(rewards);
		}
	}

	#endregion
}
