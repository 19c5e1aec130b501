using System;
using System.Collections.Generic;
using net_pb;

/// <summary>
/// The social part of the hub: the chat, friend, emoticon and alliance managers, the chat ban,
/// and the raisers that GameProcessMsg's chat, friend and alliance handlers (and those managers)
/// call once the data is stored.
/// </summary>
public partial class Game
{
	#region Social managers

	public static ChatMgr ChatMgr = new ChatMgr();
	public static FriendMgr FriendMgr = new FriendMgr();
	public static ExpressionMgr ExpressionMgr = new ExpressionMgr();

	/// <summary>
	/// The stack of open windows that the back key (Escape, Android's back button) closes.
	/// </summary>
	public static AndroidBackBtnMgr AndroidBackBtnMgr = new AndroidBackBtnMgr();

	#endregion

	#region Chat

	public event Action<PBChatMessage> ChatUpdateEvt;
	public event Action<int> ChatRecordUpdateEvt;
	public event Action ChatRoomUpdateEvt;
	public event Action<S2CChaterInfo> ChaterInfoEvt;
	public event Action<int> ChangeMessageNumEvt;
	public event Action ChangeOnlineNumEvt;

	/// <summary>
	/// A chat message arrived and is stored (ChatMgr for world, alliance and room messages,
	/// FriendMgr for private ones).
	/// </summary>
	public static void S2CChatUpdate(PBChatMessage message)
	{
		if (Instance.ChatUpdateEvt != null)
		{
			Instance.ChatUpdateEvt(message);
		}
	}

	/// <summary>
	/// The history of one chat channel (ChatMgr.WORLD, ALLIANCE, ROOM or FRIEND) was replaced.
	/// </summary>
	public static void S2CChatRecordUpdate(int type)
	{
		if (Instance.ChatRecordUpdateEvt != null)
		{
			Instance.ChatRecordUpdateEvt(type);
		}
	}

	/// <summary>
	/// The chat rooms or their members changed (ChatMgr.RoomList holds them).
	/// </summary>
	public static void S2CChatRoomUpdate()
	{
		if (Instance.ChatRoomUpdateEvt != null)
		{
			Instance.ChatRoomUpdateEvt();
		}
	}

	public static void S2CChaterResp(S2CChaterInfo info)
	{
		if (Instance.ChaterInfoEvt != null)
		{
			Instance.ChaterInfoEvt(info);
		}
	}

	/// <summary>
	/// The number of unread private messages changed; count is ChatMgr.ContactChatCount.
	/// </summary>
	public static void C2CChangeMessageNum(int count)
	{
		if (Instance.ChangeMessageNumEvt != null)
		{
			Instance.ChangeMessageNumEvt(count);
		}
	}

	/// <summary>
	/// The friend list was replaced: the screens recount the friends online.
	/// </summary>
	public static void C2CChangeOnlineNum()
	{
		if (Instance.ChangeOnlineNumEvt != null)
		{
			Instance.ChangeOnlineNumEvt();
		}
	}

	/// <summary>
	/// The translation of a chat or mail text that Chating asked for.
	/// </summary>
	public static void S2CTranslationText(S2CTranslateText text)
	{
		if (Instance.OnS2CTranslationTextEvent != null)
		{
			Instance.OnS2CTranslationTextEvent(text);
		}
	}

	#endregion

	#region Chat ban

	public event Action<int> RoleInfoGagEvt;

	/// <summary>
	/// True while the player may not talk: the next talking time (server seconds) is still ahead.
	/// </summary>
	public bool IsGag
	{
		get { return ClientRoleInfo.next_talking_time > GetServerTimeSeconds() / 1000; }
	}

	/// <summary>
	/// Stores the time (server seconds) from which the player may talk again; 0 lifts the ban.
	/// The chat shows or hides its gag panel.
	/// </summary>
	public void RoleInfoGagUpdate(int nextTalkingTime)
	{
		ClientRoleInfo.next_talking_time = nextTalkingTime;
		if (RoleInfoGagEvt != null)
		{
			RoleInfoGagEvt(nextTalkingTime);
		}
	}

	#endregion

	#region Friends

	public event Action<long> OnlineUpdateEvt;
	public event Action FriendYaoqingUpdateEvt;
	public event Action FriendBeiyaoqingUpdateEvt;
	public event Action<S2CFriendInfo> FriendUpdateEvt;
	public event Action<long> FriendDeleteEvt;
	public event Action<S2CPlayerInfoList> SearchFriendEvt;
	public event Action<S2CFriendBlock> FriendBlockAddEvt;
	public event Action<long> FriendBlockDeleteEvt;
	public event Action<PBLongStringKeyValue> FriendChangeNameNoticeEvt;
	public event Action<PBLongIntKeyValue> FriendChangePowerNoticeEvt;

	/// <summary>
	/// A friend came online or went offline (FriendMgr.FriendList holds the flag).
	/// </summary>
	public static void S2COnlineUpdate(long roleId)
	{
		if (Instance.OnlineUpdateEvt != null)
		{
			Instance.OnlineUpdateEvt(roleId);
		}
	}

	/// <summary>
	/// The invitations the player sent changed (FriendMgr.YaoqingList).
	/// </summary>
	public static void S2CFriendYaoqingUpdate()
	{
		if (Instance.FriendYaoqingUpdateEvt != null)
		{
			Instance.FriendYaoqingUpdateEvt();
		}
	}

	/// <summary>
	/// The invitations the player received changed (FriendMgr.BeiyaoqingList).
	/// </summary>
	public static void S2CFriendBeiyaoaoqingUpdate()
	{
		if (Instance.FriendBeiyaoqingUpdateEvt != null)
		{
			Instance.FriendBeiyaoqingUpdateEvt();
		}
	}

	/// <summary>
	/// A new friend was added to FriendMgr.FriendList.
	/// </summary>
	public static void S2CFriendUpdate(S2CFriendInfo friend)
	{
		if (Instance.FriendUpdateEvt != null)
		{
			Instance.FriendUpdateEvt(friend);
		}
	}

	public static void S2CFriendDelete(long roleId)
	{
		if (Instance.FriendDeleteEvt != null)
		{
			Instance.FriendDeleteEvt(roleId);
		}
	}

	/// <summary>
	/// The players found by a search by name.
	/// </summary>
	public static void S2CSearchFriend(S2CPlayerInfoList players)
	{
		if (Instance.SearchFriendEvt != null)
		{
			Instance.SearchFriendEvt(players);
		}
	}

	public static void S2CFriendBlockAdd(S2CFriendBlock block)
	{
		if (Instance.FriendBlockAddEvt != null)
		{
			Instance.FriendBlockAddEvt(block);
		}
	}

	public static void S2CFriendBlockDelete(long roleId)
	{
		if (Instance.FriendBlockDeleteEvt != null)
		{
			Instance.FriendBlockDeleteEvt(roleId);
		}
	}

	public static void S2CFriendChangeNameNotice(PBLongStringKeyValue info)
	{
		if (Instance.FriendChangeNameNoticeEvt != null)
		{
			Instance.FriendChangeNameNoticeEvt(info);
		}
	}

	public static void S2CFriendChangePowerNotice(PBLongIntKeyValue info)
	{
		if (Instance.FriendChangePowerNoticeEvt != null)
		{
			Instance.FriendChangePowerNoticeEvt(info);
		}
	}

	#endregion

	#region Alliance

	public event Action AllianceListUpdateEvt;
	public event Action AllianceApplianceCountEvt;
	public event Action AllianceHelpUpdateEvt;
	public event Action AllianceChangeRecruitEvt;
	public event Action<int> AllianceStoreItemBuyEvt;
	public event Action AllianceNewGiftEvt;
	public event Action AllianceGiftExpLevelEvt;
	public event Action<S2COtherForceTowerAttr> JudgeKickOutFromTowerEvt;
	public event Action<List<PBAllianceEvent>> AllianceEventEvt;
	public event Action<S2CDefendWarshipFormation> DefendWarshipFormationEvt;
	public event Action<S2CAllianceOperate> AllianceNoInPlayerOptEvt;
	public event Action<List<PBAlliance>> AllianceBlockListEvt;
	public event Action<List<PBPlayerInfo>> AllianceBlockPlayerEvt;
	public event Action<List<PBAlliance>> AllianceInvitedMyApplyEvt;
	public event Action<List<PBAlliance>> AllianceMyApplyEvt;
	public event Action<long> AllianceApplySuccessEvt;
	public event Action AllianceApplyListEvt;
	public event Action AllianceSentListEvt;
	public event Action<S2CAllianceOperate> AllianceOptRespEvt;
	public event Action<PBAllianceComment> AllianceCommentAddEvt;
	public event Action<List<PBAllianceComment>> AllianceCommentListEvt;
	public event Action<PBAllianceComment> AlliancePostCommentEvt;
	public event Action GetPlayerInfoEvt;
	public event Action<S2CAllianceMemberList> OtherAllianceMemberInfoEvt;
	public event Action SearchPlayerListEvt;
	public event Action SearchAllianceListEvt;

	/// <summary>
	/// The player's alliance was set or changed (AlliancesMgr.AllianceInfo holds it).
	/// </summary>
	public static void S2CAllianceJoinOrCreate()
	{
		if (Instance.AllianceJoinOrCreate != null)
		{
			Instance.AllianceJoinOrCreate();
		}
	}

	/// <summary>
	/// The player is no longer in an alliance.
	/// </summary>
	public static void S2CAllianceLeave()
	{
		if (Instance.AllianceLeave != null)
		{
			Instance.AllianceLeave();
		}
	}

	/// <summary>
	/// The alliance's member list or a member changed.
	/// </summary>
	public static void S2CAllianceChangeMember()
	{
		if (Instance.AllianceChangeMember != null)
		{
			Instance.AllianceChangeMember();
		}
	}

	/// <summary>
	/// The alliance's symbol or colour changed.
	/// </summary>
	public static void S2CAllianceChangeSymbolSuccess()
	{
		if (Instance.AllianceChangeSymbolSuccess != null)
		{
			Instance.AllianceChangeSymbolSuccess();
		}
	}

	/// <summary>
	/// The lists the alliance screen asked for arrived (members, helps, gifts, tower stores).
	/// </summary>
	public static void S2CGetMemebersLater()
	{
		if (Instance.S2CGetMemebersLaterEvent != null)
		{
			Instance.S2CGetMemebersLaterEvent();
		}
	}

	public static void S2CGetHelpsLater()
	{
		if (Instance.S2CGetHelpsLaterEvent != null)
		{
			Instance.S2CGetHelpsLaterEvent();
		}
	}

	public static void S2CGetGiftsLater()
	{
		if (Instance.S2CGetGiftsLaterEvent != null)
		{
			Instance.S2CGetGiftsLaterEvent();
		}
	}

	public static void S2CGetTowerResLater()
	{
		if (Instance.S2CGetTowerResLaterEvent != null)
		{
			Instance.S2CGetTowerResLaterEvent();
		}
	}

	/// <summary>
	/// The alliances listed (AlliancesMgr.AllianceList).
	/// </summary>
	public static void S2CAllianceListUpdate()
	{
		if (Instance.AllianceListUpdateEvt != null)
		{
			Instance.AllianceListUpdateEvt();
		}
	}

	/// <summary>
	/// The number of applications waiting (AlliancesMgr.ApplianceCount).
	/// </summary>
	public static void S2CAllianceApplianceCount()
	{
		if (Instance.AllianceApplianceCountEvt != null)
		{
			Instance.AllianceApplianceCountEvt();
		}
	}

	/// <summary>
	/// The help requests changed (AlliancesMgr.AllianceInfo.helps).
	/// </summary>
	public static void S2CAllianceHelpUpdate()
	{
		if (Instance.AllianceHelpUpdateEvt != null)
		{
			Instance.AllianceHelpUpdateEvt();
		}
	}

	/// <summary>
	/// The research panel arrived (AlliancesMgr.TechInfo, SelfDonate, DonateRecordList).
	/// </summary>
	public static void S2CAllianceTech()
	{
		if (Instance.S2CAllianceTechEvent != null)
		{
			Instance.S2CAllianceTechEvent();
		}
	}

	public static void S2CAllianceTechUpdate(PBAllianceScienceInfo info)
	{
		if (Instance.S2CAllianceTechUpdateEvent != null)
		{
			Instance.S2CAllianceTechUpdateEvent(info);
		}
	}

	public static void S2CAllianceSelfDonateUpdate(PBAllianceScienceDonate info)
	{
		if (Instance.S2CAllianceSelfDonateUpdateEvent != null)
		{
			Instance.S2CAllianceSelfDonateUpdateEvent(info);
		}
	}

	public static void S2CAllianceAllDonateUpdate(S2CAllianceScienceNoticDonate info)
	{
		if (Instance.S2CAllianceAllDonateUpdateEvent != null)
		{
			Instance.S2CAllianceAllDonateUpdateEvent(info);
		}
	}

	/// <summary>
	/// The donation ranking (AlliancesMgr.DonateRankList).
	/// </summary>
	public static void S2CAllianceDonateRank()
	{
		if (Instance.S2CAllianceDonateRankEvent != null)
		{
			Instance.S2CAllianceDonateRankEvent();
		}
	}

	/// <summary>
	/// The hall of war's counts changed (AlliancesMgr.AllianceWarCount).
	/// </summary>
	public static void S2CAllianceWarCountUpdate()
	{
		if (Instance.AllianceWarCountUpdate != null)
		{
			Instance.AllianceWarCountUpdate();
		}
	}

	/// <summary>
	/// Another alliance's info, asked for from a ranking or the map.
	/// </summary>
	public static void S2COtherAllianceInfo(PBAlliance info)
	{
		if (Instance.OtherAllianceInfo != null)
		{
			Instance.OtherAllianceInfo(info);
		}
	}

	public static void S2CAllianceChangeRecruitSuccess()
	{
		if (Instance.AllianceChangeRecruitEvt != null)
		{
			Instance.AllianceChangeRecruitEvt();
		}
	}

	public static void S2CAllianceStoreItemBuy(int id)
	{
		if (Instance.AllianceStoreItemBuyEvt != null)
		{
			Instance.AllianceStoreItemBuyEvt(id);
		}
	}

	public static void S2CAllianceNoticeNewGift()
	{
		if (Instance.AllianceNewGiftEvt != null)
		{
			Instance.AllianceNewGiftEvt();
		}
	}

	public static void S2CAllianceGiftExpLevelChange()
	{
		if (Instance.AllianceGiftExpLevelEvt != null)
		{
			Instance.AllianceGiftExpLevelEvt();
		}
	}

	public static void S2COnJudgeKickOutFromTower(S2COtherForceTowerAttr info)
	{
		if (Instance.JudgeKickOutFromTowerEvt != null)
		{
			Instance.JudgeKickOutFromTowerEvt(info);
		}
	}

	/// <summary>
	/// The alliance's event log (stored on AlliancesMgr.EventList).
	/// </summary>
	public static void S2CGetAllianceEvent(List<PBAllianceEvent> events)
	{
		AlliancesMgr.EventList = events;
		if (Instance.AllianceEventEvt != null)
		{
			Instance.AllianceEventEvt(events);
		}
	}

	/// <summary>
	/// The alliance's rallies and defences, for the hall of war.
	/// </summary>
	public static void S2CHallWarAllianceMarches(S2CAllianceMarches marches)
	{
		if (Instance.HallWarAllianceMarches != null)
		{
			Instance.HallWarAllianceMarches(marches);
		}
	}

	public static void S2CDefendWarshipFormation(S2CDefendWarshipFormation info)
	{
		if (Instance.DefendWarshipFormationEvt != null)
		{
			Instance.DefendWarshipFormationEvt(info);
		}
	}

	public static void S2CAllianceNoInPlayerOpt(S2CAllianceOperate info)
	{
		if (Instance.AllianceNoInPlayerOptEvt != null)
		{
			Instance.AllianceNoInPlayerOptEvt(info);
		}
	}

	public static void S2CAllianceBlockListResp(List<PBAlliance> list)
	{
		if (Instance.AllianceBlockListEvt != null)
		{
			Instance.AllianceBlockListEvt(list);
		}
	}

	public static void S2CAllianceBlockPlayerResp(List<PBPlayerInfo> list)
	{
		if (Instance.AllianceBlockPlayerEvt != null)
		{
			Instance.AllianceBlockPlayerEvt(list);
		}
	}

	public static void S2CAllianceGetInvitedMyApplyResp(List<PBAlliance> list)
	{
		if (Instance.AllianceInvitedMyApplyEvt != null)
		{
			Instance.AllianceInvitedMyApplyEvt(list);
		}
	}

	public static void S2CAllianceGetMyApplyResp(List<PBAlliance> list)
	{
		if (Instance.AllianceMyApplyEvt != null)
		{
			Instance.AllianceMyApplyEvt(list);
		}
	}

	public static void S2CAllianceApplySuccess(long allianceId)
	{
		if (Instance.AllianceApplySuccessEvt != null)
		{
			Instance.AllianceApplySuccessEvt(allianceId);
		}
	}

	/// <summary>
	/// The applicants changed (AlliancesMgr.ApplicantsInvites).
	/// </summary>
	public static void S2CAllianceApplyListResp()
	{
		if (Instance.AllianceApplyListEvt != null)
		{
			Instance.AllianceApplyListEvt();
		}
	}

	/// <summary>
	/// The players the alliance invited (AlliancesMgr.SentInvites).
	/// </summary>
	public static void S2CAllianceSentListResp()
	{
		if (Instance.AllianceSentListEvt != null)
		{
			Instance.AllianceSentListEvt();
		}
	}

	public static void S2CAllianceOptResp(S2CAllianceOperate info)
	{
		if (Instance.AllianceOptRespEvt != null)
		{
			Instance.AllianceOptRespEvt(info);
		}
	}

	public static void S2CAllianceReinforceMax(S2CPlayerMaxReinforces info)
	{
		if (Instance.AllianceReinforceMax != null)
		{
			Instance.AllianceReinforceMax(info);
		}
	}

	public static void S2CACommentAddResp(PBAllianceComment comment)
	{
		if (Instance.AllianceCommentAddEvt != null)
		{
			Instance.AllianceCommentAddEvt(comment);
		}
	}

	public static void S2CAllianceCommentResp(List<PBAllianceComment> comments)
	{
		if (Instance.AllianceCommentListEvt != null)
		{
			Instance.AllianceCommentListEvt(comments);
		}
	}

	public static void S2CAlliancePostCommentSuccess(PBAllianceComment comment)
	{
		if (Instance.AlliancePostCommentEvt != null)
		{
			Instance.AlliancePostCommentEvt(comment);
		}
	}

	/// <summary>
	/// The players a search found (AlliancesMgr.SendInvites).
	/// </summary>
	public static void S2CGetPlayerInfo()
	{
		if (Instance.GetPlayerInfoEvt != null)
		{
			Instance.GetPlayerInfoEvt();
		}
	}

	public static void S2COtherAllianceMemberInfo(S2CAllianceMemberList members)
	{
		if (Instance.OtherAllianceMemberInfoEvt != null)
		{
			Instance.OtherAllianceMemberInfoEvt(members);
		}
	}

	public static void S2CSearchPlayerList()
	{
		if (Instance.SearchPlayerListEvt != null)
		{
			Instance.SearchPlayerListEvt();
		}
	}

	public static void S2CSearchAllianceList()
	{
		if (Instance.SearchAllianceListEvt != null)
		{
			Instance.SearchAllianceListEvt();
		}
	}

	#endregion

	#region Reinforcements

	public event Action EmbassySendAllEvt;
	public event Action<int> EmbassySendOneEvt;
	public event Action<List<PBMarchInfo>> EmbassyReinforcesEvt;

	/// <summary>
	/// All reinforcements in the player's city were sent home.
	/// </summary>
	public static void S2CEmbassySendAllSuccess()
	{
		if (Instance.EmbassySendAllEvt != null)
		{
			Instance.EmbassySendAllEvt();
		}
	}

	public static void S2CEmbassySendOneSuccess(int marchId)
	{
		if (Instance.EmbassySendOneEvt != null)
		{
			Instance.EmbassySendOneEvt(marchId);
		}
	}

	/// <summary>
	/// The reinforcements in the player's city.
	/// </summary>
	public static void S2CEmbassyReinforcesSuccess(List<PBMarchInfo> marches)
	{
		if (Instance.EmbassyReinforcesEvt != null)
		{
			Instance.EmbassyReinforcesEvt(marches);
		}
	}

	#endregion
}
