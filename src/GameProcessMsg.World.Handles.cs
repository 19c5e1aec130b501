/// <summary>
/// The S2C codes whose handlers are in GameProcessMsg.World.cs.
/// </summary>
public partial class GameProcessMsg
{
	/// <summary>
	/// Runs fourth in the constructor, after InitQuestTroopLoginHandles and before
	/// InitCarrierAccountHandles. Its assignments therefore replace any earlier one for the same
	/// code and can be replaced by the last call. Two pairs of codes here share a handler, so each
	/// of those handlers receives messages of either code.
	/// </summary>
	partial void InitWorldHandles()
	{
		// S2C_ERROR_CODE has one slot, so every error answer reaches S2CErrorCode whatever request
		// caused it. Kick and ping also have single handlers.
		_MsgHandles[S2C_ActionEnumEnum.S2C_ERROR_CODE] = new GameProcessHandler(S2CErrorCode);
		_MsgHandles[S2C_ActionEnumEnum.S2C_KICK] = new GameProcessHandler(S2CKickRole);
		_MsgHandles[S2C_ActionEnumEnum.S2C_PING_ALIVE] = new GameProcessHandler(S2CGamePing);
		// DeviceCodeGameLogin sends C2S_LOGIN, and S2C_LOGIN is the code of the same name on this
		// side. Two of these three login handlers carry the _bw suffix, as GetMainCityInfo_bw
		// below does.
		_MsgHandles[S2C_ActionEnumEnum.S2C_LOGIN] = new GameProcessHandler(LoginGameServer_bw);
		_MsgHandles[S2C_ActionEnumEnum.S2C_LOGIN_SERVER] = new GameProcessHandler(GetServerIpPort);
		_MsgHandles[S2C_ActionEnumEnum.S2C_SESSION_CREATED] = new GameProcessHandler(CreateSessionSuccessProcessMsg_bw);
		_MsgHandles[S2C_ActionEnumEnum.S2C_DATA_COUNT_RESP] = new GameProcessHandler(S2CRoleDataUpdate);
		_MsgHandles[S2C_ActionEnumEnum.S2C_BOOST_RESP] = new GameProcessHandler(S2CBoostResp);
		_MsgHandles[S2C_ActionEnumEnum.S2C_AVATAR_CHANGE_RESP] = new GameProcessHandler(S2CHeadChange);
		_MsgHandles[S2C_ActionEnumEnum.S2C_MAIN_CITY_INFO] = new GameProcessHandler(GetMainCityInfo_bw);
		_MsgHandles[S2C_ActionEnumEnum.S2C_BUILDING_INFO] = new GameProcessHandler(S2CGetBuildingInfo);
		// Resource codes and handler names don't match word for word: S2C_URANIUM_RESP goes to
		// S2CSilverUpdate, S2C_ELECTRIC_RESP to S2CWoodUpdate and S2C_OIL_RESP to S2CStoneUpdate.
		// Trace a resource by its code, not by the handler's name.
		_MsgHandles[S2C_ActionEnumEnum.S2C_GOLD_RESP] = new GameProcessHandler(S2CGoldUpdate);
		_MsgHandles[S2C_ActionEnumEnum.S2C_URANIUM_RESP] = new GameProcessHandler(S2CSilverUpdate);
		_MsgHandles[S2C_ActionEnumEnum.S2C_ELECTRIC_RESP] = new GameProcessHandler(S2CWoodUpdate);
		_MsgHandles[S2C_ActionEnumEnum.S2C_OIL_RESP] = new GameProcessHandler(S2CStoneUpdate);
		_MsgHandles[S2C_ActionEnumEnum.S2C_LOYALTY_RESP] = new GameProcessHandler(S2CLoyaltyUpdate);
		_MsgHandles[S2C_ActionEnumEnum.S2C_CHIP_RESP] = new GameProcessHandler(S2CChipRespUpdate);
		// These are the watch tower and tracking codes. C2SAddTracking sends C2S_TRACK_LOCAL,
		// whose name matches S2C_TRACK_LOCAL_RESP.
		_MsgHandles[S2C_ActionEnumEnum.S2C_WATCH_RESP] = new GameProcessHandler(S2CUpdateWatchTowerInfo);
		_MsgHandles[S2C_ActionEnumEnum.S2C_TRACK_LOCAL_RESP] = new GameProcessHandler(S2CAddTrackingPosition);
		_MsgHandles[S2C_ActionEnumEnum.S2C_WATCH_HINT_REMOVE] = new GameProcessHandler(S2CWatchTowerInfoRemove);
		// The fight script arrives whole or by id, on two codes with two handlers. C2SShowFight
		// sends C2S_FIGHT_SCRIPT with an index.
		_MsgHandles[S2C_ActionEnumEnum.S2C_FIGHT_SCRIPT] = new GameProcessHandler(S2CFightScript);
		_MsgHandles[S2C_ActionEnumEnum.S2C_FIGHT_SCRIPT_ID] = new GameProcessHandler(S2CFightScriptID);
		// C2SLoadWorldRsses sends the request whose answer name matches this code.
		// C2SShowWorldRssInfo sends its own request with a PBPoint.
		_MsgHandles[S2C_ActionEnumEnum.S2C_LOAD_WORLD_RSSES] = new GameProcessHandler(S2CWorldLandReses);
		// Both the resource-info and the city-info codes go to S2CWorldLandCityInfo. That handler
		// gets the bodies of both codes, so a change to it affects both.
		_MsgHandles[S2C_ActionEnumEnum.S2C_SHOW_WORLD_RSS_INFO] = new GameProcessHandler(S2CWorldLandCityInfo);
		_MsgHandles[S2C_ActionEnumEnum.S2C_SHOW_WORLD_CITY_INFO] = new GameProcessHandler(S2CWorldLandCityInfo);
		_MsgHandles[S2C_ActionEnumEnum.S2C_RSS_CHANGED] = new GameProcessHandler(S2CWorldLandUpdate);
		_MsgHandles[S2C_ActionEnumEnum.S2C_REMOVE_RSS] = new GameProcessHandler(S2CWorldLandRemove);
		_MsgHandles[S2C_ActionEnumEnum.S2C_TELEPORT] = new GameProcessHandler(S2CTeleport);
		_MsgHandles[S2C_ActionEnumEnum.S2C_SHOW_WONDER] = new GameProcessHandler(S2CShowWonderInfo);
		// S2C_CHANGE_KING and S2C_KING_ID both go to S2CWorldKingID. GetKingID sends C2S_KING_ID
		// with a server id.
		_MsgHandles[S2C_ActionEnumEnum.S2C_CHANGE_KING] = new GameProcessHandler(S2CWorldKingID);
		// C2SGetRangePirates sends C2S_GET_RANGE_PIRATES with a land point, and that name matches
		// this code.
		_MsgHandles[S2C_ActionEnumEnum.S2C_GET_RANGE_PIRATES] = new GameProcessHandler(GetPirates);
		_MsgHandles[S2C_ActionEnumEnum.S2C_CITY_POINT_CHANGE] = new GameProcessHandler(S2CWorldCityPointChang);
		// World marches, player marches with their change code, and wonder marches each have their
		// own slots.
		_MsgHandles[S2C_ActionEnumEnum.S2C_LOAD_WORLD_MARCH] = new GameProcessHandler(S2CWorldMarches);
		_MsgHandles[S2C_ActionEnumEnum.S2C_KING_ID] = new GameProcessHandler(S2CWorldKingID);
		_MsgHandles[S2C_ActionEnumEnum.S2C_TELEPORT_HOME] = new GameProcessHandler(S2CTeleportHome);
		// Wonder war codes: the march, the war, its video list (requested by
		// C2S_GET_WONDER_WAR_VIDEOS with a wonder id), the small wonders and the occupy record.
		_MsgHandles[S2C_ActionEnumEnum.S2C_WONDER_WAR_MARCH] = new GameProcessHandler(S2CMiracleWarMarch);
		_MsgHandles[S2C_ActionEnumEnum.S2C_WONDER_WAR] = new GameProcessHandler(S2CMiracleWar);
		_MsgHandles[S2C_ActionEnumEnum.S2C_GET_WONDER_WAR_VIDEOS] = new GameProcessHandler(S2CMiracleVideosList);
		_MsgHandles[S2C_ActionEnumEnum.S2C_TOWER_CHAGE] = new GameProcessHandler(S2CPowerChange);
		_MsgHandles[S2C_ActionEnumEnum.S2C_MINWONDER_INFOS] = new GameProcessHandler(S2CMinMiracleList);
		_MsgHandles[S2C_ActionEnumEnum.S2C_MINWONDER_CLOSE] = new GameProcessHandler(S2CMinMiracleClose);
		_MsgHandles[S2C_ActionEnumEnum.S2C_GET_WONDER_OCCUPY_RECORD] = new GameProcessHandler(S2CMiracleOccpyRecord);
		_MsgHandles[S2C_ActionEnumEnum.S2C_PLAYER_MARCHES] = new GameProcessHandler(S2CPlayerMarchs);
		_MsgHandles[S2C_ActionEnumEnum.S2C_PLAYER_MARCHE_CHANGE] = new GameProcessHandler(S2CPlayerMarchChange);
		// Besides the begin and end of a city attack, the max rally count has a set code and a
		// refresh code, each with its own handler.
		_MsgHandles[S2C_ActionEnumEnum.S2C_CITY_BEGIN_ATTACK] = new GameProcessHandler(S2CCityWarBegin);
		_MsgHandles[S2C_ActionEnumEnum.S2C_CITY_END_ATTACK] = new GameProcessHandler(S2CCityWarEnd);
		_MsgHandles[S2C_ActionEnumEnum.S2C_PLAYER_MAX_RALLY] = new GameProcessHandler(S2CMaxRallyCount);
		_MsgHandles[S2C_ActionEnumEnum.S2C_REFRESH_PLAYER_MAX_RALLY] = new GameProcessHandler(S2CRefreshMaxRallyCount);
		_MsgHandles[S2C_ActionEnumEnum.S2C_WONDER_MARCHES] = new GameProcessHandler(S2CWonderMarchs);
		_MsgHandles[S2C_ActionEnumEnum.S2C_GET_RALLY_TROOPS] = new GameProcessHandler(S2CGetRallyTroops);
		_MsgHandles[S2C_ActionEnumEnum.S2C_GET_RALLY_ORIGIN] = new GameProcessHandler(S2CGetRallyOrign);
		// Ranking list, ranking detail and a single user's ranking. C2SSendUserRanking sends
		// C2S_USER_RANKING with a role id.
		_MsgHandles[S2C_ActionEnumEnum.S2C_RANKING] = new GameProcessHandler(S2CRanking);
		_MsgHandles[S2C_ActionEnumEnum.S2C_RANKING_DETAIL] = new GameProcessHandler(S2CRankingDetail);
		_MsgHandles[S2C_ActionEnumEnum.S2C_USER_RANKING] = new GameProcessHandler(S2CUserRanking);
		// Player and alliance search answers have separate handlers.
		_MsgHandles[S2C_ActionEnumEnum.S2C_SEEK_PLAYER_INFO_RESP] = new GameProcessHandler(S2CSearchPlayerInfo);
		_MsgHandles[S2C_ActionEnumEnum.S2C_SEEK_ALLIANCE] = new GameProcessHandler(S2CSearchAllianceList);
		// S2C_ROLE_CREATE_RSS shares its name with the C2S_ROLE_CREATE_RSS code that
		// FindResForGuide sends with an empty body.
		_MsgHandles[S2C_ActionEnumEnum.S2C_ROLE_CREATE_RSS] = new GameProcessHandler(GetARes);
		// Pirate cooldowns come for all camps, for one camp, or as a finished cooldown, and each
		// case has its own handler. C2SPirateStateCDs asks with a list of points.
		_MsgHandles[S2C_ActionEnumEnum.S2C_PIRATE_ATTACK] = new GameProcessHandler(PirateAttack);
		_MsgHandles[S2C_ActionEnumEnum.S2C_GET_ALL_PIRATE_CD] = new GameProcessHandler(AllPirateCD);
		_MsgHandles[S2C_ActionEnumEnum.S2C_GET_PIRATE_CD] = new GameProcessHandler(OnePirateCD);
		_MsgHandles[S2C_ActionEnumEnum.S2C_PIRATE_FINISH_CD] = new GameProcessHandler(OnePirateCDEnd);
		// A single wanted slot update and the full wanted list come on separate codes.
		// C2SWantedPirate sets a slot.
		_MsgHandles[S2C_ActionEnumEnum.S2C_PIRATE_WANTED_UPDATE] = new GameProcessHandler(WantedPirateUpdate);
		_MsgHandles[S2C_ActionEnumEnum.S2C_PIRATE_WANTED_ALL] = new GameProcessHandler(WantedPirateAll);
		// There are eight world boss codes with eight handlers. C2SWorldBossRanking and
		// C2SWorldBossRecords send the ranking and records requests.
		_MsgHandles[S2C_ActionEnumEnum.S2C_ALL_WORLD_BOSS] = new GameProcessHandler(AllWorldBoss);
		_MsgHandles[S2C_ActionEnumEnum.S2C_UPDATE_WORLD_BOSS] = new GameProcessHandler(UpdateWorldBoss);
		_MsgHandles[S2C_ActionEnumEnum.S2C_WORLD_BOSS_POINT] = new GameProcessHandler(WorldBossPoint);
		_MsgHandles[S2C_ActionEnumEnum.S2C_WORLD_BOSS_RANKING] = new GameProcessHandler(WorldBossRanking);
		_MsgHandles[S2C_ActionEnumEnum.S2C_WORLD_BOSS_RECORDS] = new GameProcessHandler(WorldBossHistroy);
		_MsgHandles[S2C_ActionEnumEnum.S2C_ALL_WORLD_BOSS_CD] = new GameProcessHandler(AllWorldBossCD);
		_MsgHandles[S2C_ActionEnumEnum.S2C_UPDATE_WORLD_BOSS_CD] = new GameProcessHandler(UpdateOneWorldBossCD);
		_MsgHandles[S2C_ActionEnumEnum.S2C_WORLD_BOSS_CRIT] = new GameProcessHandler(WorldBossCrit);
		// The newer version code goes to S2C_CheckGetServerLst, not to S2CVerSion, which
		// InitQuestTroopLoginHandles gives to the older S2C_CHECK_VERSION.
		_MsgHandles[S2C_ActionEnumEnum.S2C_CHECK_VERSION_NEW] = new GameProcessHandler(S2C_CheckGetServerLst);
	}
}
