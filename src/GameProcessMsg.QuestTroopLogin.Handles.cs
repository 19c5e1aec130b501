/// <summary>
/// The S2C codes whose handlers are in GameProcessMsg.QuestTroopLogin.cs.
/// </summary>
public partial class GameProcessMsg
{
	/// <summary>
	/// Runs third of the five Init calls in the GameProcessMsg constructor, after _MsgHandles has
	/// been sized to S2C_ActionEnumEnum.MAX, so every code used here must be below MAX or
	/// construction throws IndexOutOfRangeException. Each line overwrites its slot, so if
	/// InitWorldHandles or InitCarrierAccountHandles, which run later, assign the same code, their
	/// handler is the one that stays.
	/// </summary>
	partial void InitQuestTroopLoginHandles()
	{
		// The plain and the activity server-time codes have separate slots and separate handlers.
		// Their requests go out through C2SGetServerTime and C2SActivityGetServerTime, each
		// carrying the client's time as a long.
		_MsgHandles[S2C_ActionEnumEnum.S2C_GET_SERVER_TIME_SERVER] = new GameProcessHandler(S2CGetServerTime);
		_MsgHandles[S2C_ActionEnumEnum.S2C_GET_ACT_SERVER_TIME_SERVER] = new GameProcessHandler(S2CActivityGetServerTime);
		// S2C_CHECK_VERSION is routed here to S2CVerSion, while S2C_CHECK_VERSION_NEW is given
		// S2C_CheckGetServerLst in InitWorldHandles, so the two version codes reach different
		// methods.
		_MsgHandles[S2C_ActionEnumEnum.S2C_CHECK_VERSION] = new GameProcessHandler(S2CVerSion);
		_MsgHandles[S2C_ActionEnumEnum.S2C_ENTER_GAME] = new GameProcessHandler(S2CEnterGame);
		_MsgHandles[S2C_ActionEnumEnum.S2C_LOGOUT_RESP] = new GameProcessHandler(S2CLoginOut);
		_MsgHandles[S2C_ActionEnumEnum.S2C_AFTER_ENTER_GAME] = new GameProcessHandler(S2CAfterEnterGame);
		// There are three failure codes for tokens, auth and account binding, each with its own
		// handler; S2C_INVALID_AUTH goes to S2CFBAuthFail.
		_MsgHandles[S2C_ActionEnumEnum.S2C_INVALID_TOKEN] = new GameProcessHandler(S2CInvalidToken);
		_MsgHandles[S2C_ActionEnumEnum.S2C_INVALID_AUTH] = new GameProcessHandler(S2CFBAuthFail);
		_MsgHandles[S2C_ActionEnumEnum.S2C_ACC_BIND_ERR_CODE] = new GameProcessHandler(S2CAccountBindErrcode);
		// Three boost codes go to three handlers: limited boosts, limited boosts by type and
		// boosts by type. The plain S2C_BOOST_RESP is registered in InitWorldHandles instead.
		_MsgHandles[S2C_ActionEnumEnum.S2C_LIMIT_BOOSTS_RESP] = new GameProcessHandler(S2CBufferUpdate);
		_MsgHandles[S2C_ActionEnumEnum.S2C_TYPE_LIMIT_BOOSTS_RESP] = new GameProcessHandler(S2CTypeBufferUpdate);
		_MsgHandles[S2C_ActionEnumEnum.S2C_TYPE_BOOSTS_RESP] = new GameProcessHandler(S2CTypeBoostUpdate);
		_MsgHandles[S2C_ActionEnumEnum.S2C_DELIVER_SHIP_CHANGE] = new GameProcessHandler(S2CDeliverShipUpdae);
		// Five time-queue codes (info, delete, update, reload and the fake delete) each get their
		// own handler. A change to one queue message touches only its own method.
		_MsgHandles[S2C_ActionEnumEnum.S2C_TIME_QUEUE_INFO] = new GameProcessHandler(S2CQueueTimeList);
		_MsgHandles[S2C_ActionEnumEnum.S2C_TIME_QUEUE_DELETE] = new GameProcessHandler(S2CQueueTimeDelete);
		_MsgHandles[S2C_ActionEnumEnum.S2C_TIME_QUEUE_UPDATE] = new GameProcessHandler(S2CQueueTimeUpdate);
		_MsgHandles[S2C_ActionEnumEnum.S2C_RELOAD_TIME_QUEUE] = new GameProcessHandler(S2CReloadQueueTimeInfo);
		_MsgHandles[S2C_ActionEnumEnum.S2C_TIME_QUEUE_DELETE_FAKE] = new GameProcessHandler(S2CQueueTimeDeleteFack);
		// Name change and the name check come back on separate codes. C2SChangeName sends the
		// change request.
		_MsgHandles[S2C_ActionEnumEnum.S2C_CHANGE_NAME_RESP] = new GameProcessHandler(S2CChangeName);
		_MsgHandles[S2C_ActionEnumEnum.S2C_CHANGE_NAME_CHECK_RESP] = new GameProcessHandler(S2CCheckName);
		// Main and daily missions each have an info code and a response code. Refresh, reward and
		// the main-mission requirement each have a handler of their own on the following lines.
		_MsgHandles[S2C_ActionEnumEnum.S2C_MAIN_MISSION_INFO] = new GameProcessHandler(S2CMainMissionInfo);
		_MsgHandles[S2C_ActionEnumEnum.S2C_MAIN_MISSION_RESP] = new GameProcessHandler(S2CMainMissionResp);
		_MsgHandles[S2C_ActionEnumEnum.S2C_DAILY_MISSION_INFO] = new GameProcessHandler(S2CDailyMissionInfo);
		_MsgHandles[S2C_ActionEnumEnum.S2C_DAILY_MISSION_RESP] = new GameProcessHandler(S2CDailyMissionResp);
		_MsgHandles[S2C_ActionEnumEnum.S2C_DAILY_MISSION_REFRESH_RESP] = new GameProcessHandler(S2CRefreshMission);
		_MsgHandles[S2C_ActionEnumEnum.S2C_MISSION_REWARD_RESP] = new GameProcessHandler(S2CQuestReward);
		_MsgHandles[S2C_ActionEnumEnum.S2C_MAIN_MISSION_REQUIRE_RESP] = new GameProcessHandler(S2CUpdateQuestProgress);
		// These are the item update, mall purchase and item use answers. C2SItemBuy sends
		// C2S_BUY_MALL and C2SItemUSe sends C2S_ITEM_USE, the request codes whose names these
		// match.
		_MsgHandles[S2C_ActionEnumEnum.S2C_ITEM_UPDATE_RESP] = new GameProcessHandler(S2CItemUpdate);
		_MsgHandles[S2C_ActionEnumEnum.S2C_BUY_MALL_RESP] = new GameProcessHandler(S2CItemBuySuccess);
		_MsgHandles[S2C_ActionEnumEnum.S2C_ITEM_USE_RESP] = new GameProcessHandler(S2CItemUseSuccess);
		_MsgHandles[S2C_ActionEnumEnum.S2C_GET_REWARD] = new GameProcessHandler(S2CetReward);
		_MsgHandles[S2C_ActionEnumEnum.S2C_RELOAD_TRACK] = new GameProcessHandler(S2CReloadTarckInfo);
		// The online-reward info and deliver codes; C2SOnlineRewardEnd and C2SOnlineRewardDeliver
		// send the two requests with empty bodies.
		_MsgHandles[S2C_ActionEnumEnum.S2C_ONLINE_REWARD_INFO] = new GameProcessHandler(S2COnlineRewardInfo);
		_MsgHandles[S2C_ActionEnumEnum.S2C_ONLINE_REWARD_DELIVER_RESP] = new GameProcessHandler(S2COnlineRewardDeliverResp);
		// Five troop codes go to five handlers. Only S2C_TROOP_TRAINED's handler has no S2C
		// prefix, so search by code rather than by handler name.
		_MsgHandles[S2C_ActionEnumEnum.S2C_TROOP] = new GameProcessHandler(S2CTroopAllUpdate);
		_MsgHandles[S2C_ActionEnumEnum.S2C_TROOP_INFO] = new GameProcessHandler(S2CBarrackTroopUpdate);
		_MsgHandles[S2C_ActionEnumEnum.S2C_TROOP_REALCOUNT] = new GameProcessHandler(S2CTroopRealCount);
		_MsgHandles[S2C_ActionEnumEnum.S2C_TROOP_TRAINED] = new GameProcessHandler(TroopTrained);
		_MsgHandles[S2C_ActionEnumEnum.S2C_TROOP_INFOS] = new GameProcessHandler(S2CTroop6Update);
		// Two wish responses and two wish info codes, with four handlers.
		_MsgHandles[S2C_ActionEnumEnum.S2C_WISH_RESP] = new GameProcessHandler(S2CWishResp);
		_MsgHandles[S2C_ActionEnumEnum.S2C_WISH_BOX_RESP] = new GameProcessHandler(S2CWishBoxResp);
		_MsgHandles[S2C_ActionEnumEnum.S2C_WISH_TUNTABLE_INFO] = new GameProcessHandler(S2CWishTurnTableInfo);
		_MsgHandles[S2C_ActionEnumEnum.S2C_WISH_BOX_INFO] = new GameProcessHandler(S2CWishBoxInfo);
		_MsgHandles[S2C_ActionEnumEnum.S2C_ALLIANCE_NOTICE_POINT_ZONE] = new GameProcessHandler(S2CAlliancePointZone);
		// Reinforcement, defence, rally and attack-state codes go to Get* and Init* methods rather
		// than S2C* ones. S2C_UPDATE_ALL_RALLY and S2C_UPDATE_RALLY have separate handlers.
		_MsgHandles[S2C_ActionEnumEnum.S2C_REINFORCEMENTS] = new GameProcessHandler(GetSupportArmy);
		_MsgHandles[S2C_ActionEnumEnum.S2C_DEFEND_UPDATE] = new GameProcessHandler(GetAlertFormationID);
		_MsgHandles[S2C_ActionEnumEnum.S2C_GET_PREPARE] = new GameProcessHandler(GetAlertPrepare);
		_MsgHandles[S2C_ActionEnumEnum.S2C_CHANGE_ALL_OUT] = new GameProcessHandler(InitGoAllOut);
		_MsgHandles[S2C_ActionEnumEnum.S2C_CHANGE_AUTO_DEFNED] = new GameProcessHandler(InitAutoDefence);
		_MsgHandles[S2C_ActionEnumEnum.S2C_UPDATE_ALL_RALLY] = new GameProcessHandler(GetAllRallyHelpers);
		_MsgHandles[S2C_ActionEnumEnum.S2C_UPDATE_RALLY] = new GameProcessHandler(GetRallyHelpers);
		_MsgHandles[S2C_ActionEnumEnum.S2C_CHANGE_IS_ATTACK] = new GameProcessHandler(InitSomeOneAttackMe);
		// The formation update, unlock and state codes each have their own handler.
		_MsgHandles[S2C_ActionEnumEnum.S2C_FORMATION_UPDATE] = new GameProcessHandler(FormationUpdate);
		_MsgHandles[S2C_ActionEnumEnum.S2C_FORMATION_UNLOCK] = new GameProcessHandler(UnlockFormation);
		_MsgHandles[S2C_ActionEnumEnum.S2C_FORMATION_UPDATE_STATE] = new GameProcessHandler(FormationState);
		// The plural and singular black-market codes have separate handlers.
		// C2SRefreshBlackItemsByTime sends C2S_BLACK_MARKET_GOODS, the request code of the same
		// name.
		_MsgHandles[S2C_ActionEnumEnum.S2C_BLACK_MARKET_GOODS] = new GameProcessHandler(InitBlackMarketGoods);
		_MsgHandles[S2C_ActionEnumEnum.S2C_BLACK_MARKET_GOOD] = new GameProcessHandler(UpdateBlackMarket);
		_MsgHandles[S2C_ActionEnumEnum.S2C_IS_FIRST_PEACE_TIME] = new GameProcessHandler(InitIsFristPeaceTime);
		// Continuous-login reward info and claim. C2SGetLoginReward sends
		// C2S_CONTINUE_REWARD_REWARD with the reward id.
		_MsgHandles[S2C_ActionEnumEnum.S2C_CONTINUE_REWARD_INFO] = new GameProcessHandler(S2CLoginReward);
		_MsgHandles[S2C_ActionEnumEnum.S2C_CONTINUE_REWARD_REWARD] = new GameProcessHandler(S2CGetLoginRewardResp);
		// All three ANIMATE codes go to S2CGetActiveDaily* handlers. C2SActiveDailyBox sends
		// C2S_ANIMATE_RECEIVE with a box id.
		_MsgHandles[S2C_ActionEnumEnum.S2C_ANIMATE_PANE] = new GameProcessHandler(S2CGetActiveDaily);
		_MsgHandles[S2C_ActionEnumEnum.S2C_ANIMATE_RECEIVE] = new GameProcessHandler(S2CGetActiveDailyReward);
		_MsgHandles[S2C_ActionEnumEnum.S2C_ANIMATE_SINGLE] = new GameProcessHandler(S2CGetActiveDailyScore);
		// The epic mission list and its update; GetTaskReward sends the reward request with an
		// empty body.
		_MsgHandles[S2C_ActionEnumEnum.S2C_EPIC_MISSIONS] = new GameProcessHandler(S2CAllTask);
		_MsgHandles[S2C_ActionEnumEnum.S2C_EPIC_MISSIONS_UP] = new GameProcessHandler(S2CTaskUpdate);
		_MsgHandles[S2C_ActionEnumEnum.S2C_UNIVERSE_WAR_UNLOCK_ID] = new GameProcessHandler(S2CUniverseWarUnlockID);
		_MsgHandles[S2C_ActionEnumEnum.S2C_CRITICIZE] = new GameProcessHandler(S2CComment);
	}
}
