using System;
using System.Collections.Generic;
using net_pb;

/// <summary>
/// The pay part of the hub: the pay manager (packages, charge activities, month cards and the
/// promotions), and the raisers through which it and the pay handlers of GameProcessMsg tell the
/// pay screens and the store SDK glue (SdkforWin).
/// </summary>
public partial class Game
{
	#region Managers

	public static PayMgr PayMsg = new PayMgr();

	#endregion

	#region The player

	/// <summary>
	/// The server the player entered (S2CEnterGame's server_id); promotions are listed only for
	/// the servers their table row names.
	/// </summary>
	public int CurrentServerId = 0;

	/// <summary>
	/// Set while a reward window was opened by a level-up; claiming a pay reward clears it.
	/// </summary>
	public bool IsOpenByLevelUp = false;

	#endregion

	#region Events the pay screens listen to

	public event Action<S2CGotPayChestList> PayChestByLevelEvt;
	public event Action<S2CGotChargeReward> PayRewardRespEvt;
	public event Action<int> PromotionEvt;

	#endregion

	#region Purchases

	/// <summary>
	/// The server's answer to C2S_CHARGE_CHECK: key the pay id, value 1 when the purchase is
	/// refused.
	/// </summary>
	public static void S2CPayCheck(PBIntKeyValue info)
	{
		if (Instance.S2CPayCheckEvent != null)
		{
			Instance.S2CPayCheckEvent(info);
		}
	}

	/// <summary>
	/// The through-cargo the server gave for the purchase being started; SdkforWin hands it to
	/// the store with the goods id.
	/// </summary>
	public static void ThroughArgDelete(string throughArg)
	{
		if (Instance.S2CThroughArgEvent != null)
		{
			Instance.S2CThroughArgEvent(throughArg);
		}
	}

	/// <summary>
	/// Purchase counts by pay id (arg1 the pay id, arg2 the total count, arg3 today's count).
	/// </summary>
	public static void S2CchargeUpdateDelete(PBArg3List charges)
	{
		if (Instance.S2CchargeUpdateEvent != null)
		{
			Instance.S2CchargeUpdateEvent(charges);
		}
	}

	/// <summary>
	/// Raised once SdkforWin has stored new purchase counts, so the listed packages rebuild.
	/// </summary>
	public static void S2CchargeUpdateAfterDelete()
	{
		if (Instance.S2CchargeUpdateAfterEvent != null)
		{
			Instance.S2CchargeUpdateAfterEvent();
		}
	}

	public static void S2CsetRewardCNDSingle(PBIntKeyValue info)
	{
		if (Instance.OnsetRewardCNDSingle != null)
		{
			Instance.OnsetRewardCNDSingle(info);
		}
	}

	public static void S2CsetRewardCNDALL(List<PBIntKeyValue> infos)
	{
		if (Instance.OnsetRewardCNDALL != null)
		{
			Instance.OnsetRewardCNDALL(infos);
		}
	}

	/// <summary>
	/// The server granted the rewards of a paid purchase (after PayRewardUI showed them).
	/// </summary>
	public static void S2CPayRewardResp(S2CGotChargeReward reward)
	{
		if (Instance.PayRewardRespEvt != null)
		{
			Instance.PayRewardRespEvt(reward);
		}
	}

	/// <summary>
	/// The chests that the player's charge level reached (after PayLevelUI showed each).
	/// </summary>
	public static void S2CPayChestByLevelResp(S2CGotPayChestList chests)
	{
		if (Instance.PayChestByLevelEvt != null)
		{
			Instance.PayChestByLevelEvt(chests);
		}
	}

	public static void OnFullScreenDelete(int payId)
	{
		if (Instance.FullScreenEvt != null)
		{
			Instance.FullScreenEvt(payId);
		}
	}

	#endregion

	#region Charge activities and month cards

	/// <summary>
	/// PayMgr stored the server's charge activities (S2CPayRewards).
	/// </summary>
	public static void S2COnPayReward()
	{
		if (Instance.OnPayRewardEvt != null)
		{
			Instance.OnPayRewardEvt();
		}
	}

	/// <summary>
	/// PayMgr rebuilt the month cards left to buy.
	/// </summary>
	public static void S2CMonthReward()
	{
		if (Instance.OnS2CMonthRewardEvt != null)
		{
			Instance.OnS2CMonthRewardEvt();
		}
	}

	/// <summary>
	/// The countdown of the charge activity with this id ran out.
	/// </summary>
	public static void UpdatePayActivityEvent(int payId)
	{
		if (Instance.OnUpdatePayActivityEvt != null)
		{
			Instance.OnUpdatePayActivityEvt(payId);
		}
	}

	#endregion

	#region Promotions

	/// <summary>
	/// The promotion activity the server runs now (S2C_PROMOTION).
	/// </summary>
	public int PromotionId = 0;

	public static void S2CPromotion(int activityId)
	{
		Instance.PromotionId = activityId;
		if (Instance.PromotionEvt != null)
		{
			Instance.PromotionEvt(activityId);
		}
	}

	/// <summary>
	/// PayMgr's list of promotions changed (added, replaced or removed).
	/// </summary>
	public static void PromotePayNew()
	{
		if (Instance.OnPromoteEvt != null)
		{
			Instance.OnPromoteEvt();
		}
	}

	/// <summary>
	/// One promotion's progress or reward states changed.
	/// </summary>
	public static void PromotePayUpdate(S2CPromotePay promotePay)
	{
		if (Instance.OnPromotePayEvt != null)
		{
			Instance.OnPromotePayEvt(promotePay);
		}
	}

	/// <summary>
	/// A promotion's read or has-reward flag changed: the red dots refresh.
	/// </summary>
	public static void HaveRewardUpdate()
	{
		if (Instance.HaveRewardUpdateEvt != null)
		{
			Instance.HaveRewardUpdateEvt();
		}
	}

	public static void PromotePaySelfCostRank(int myRank)
	{
		if (Instance.OnPromotePaySelfCostRankEvt != null)
		{
			Instance.OnPromotePaySelfCostRankEvt(myRank);
		}
	}

	/// <summary>
	/// PayMgr stored the cost ranking (PayMgr.CostRank).
	/// </summary>
	public static void PromotePayCostRankList()
	{
		if (Instance.OnPromotePayCostRankListEvt != null)
		{
			Instance.OnPromotePayCostRankListEvt();
		}
	}

	#endregion
}
