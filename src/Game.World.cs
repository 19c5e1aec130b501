using System;
using System.Collections.Generic;
using net_pb;
using UnityEngine;

/// <summary>
/// The world map's part of the hub: its managers (pirates, wonders, the player's marches, world
/// bosses, bookmarks), the state WorldUIMain reads, and the raisers the world handlers of
/// GameProcessMsg call.
/// </summary>
public partial class Game
{
	#region World managers

	public static PirateMgr PirateMgr = new PirateMgr();
	public static MiracleMgr MiracleMgr = new MiracleMgr();
	public static MyMarchListMgr MyMarchListMgr = new MyMarchListMgr();
	public static WorldBossMgr WorldBossMgr = new WorldBossMgr();
	public static BookMarkMgr BookMarkMgr = new BookMarkMgr();

	/// <summary>
	/// Shared by the screens that show heads (the wonder's holder, titles, players) and by the ones
	/// the server can hide (HideOrShowMgr).
	/// </summary>
	public static HeadImageDownAndLoadMgr HeadImageDownAndLoadMgr = new HeadImageDownAndLoadMgr();
	public static HideOrShowMgr HideOrShowMgr = new HideOrShowMgr();

	/// <summary>
	/// The time-limited buffers (the city shield the world's attack and scout ask about) and the
	/// freshman guide the main screen reports its moments to.
	/// </summary>
	public static BufferMgr BufferMgr = new BufferMgr();
	public static FreshmanGuideMgr FreshmanGuideMgr = new FreshmanGuideMgr();

	#endregion

	#region Main screen state

	/// <summary>
	/// The view the main scene opens on; WorldUIMain starts from it.
	/// </summary>
	public ESceneType SceneType = ESceneType.ECity;

	/// <summary>
	/// Set once the main screen has drawn for the first time after entering the game.
	/// </summary>
	public bool EnterGameState = false;

	/// <summary>
	/// The player's setting for the battle report tips of the main screen.
	/// </summary>
	public bool IsShowBattaleTip = true;

	/// <summary>
	/// True while the main scene (city and world, hosted by WorldUIMain) is loaded.
	/// </summary>
	public bool IsCityScene
	{
		get { return WorldUIMain.Instance != null; }
	}

	/// <summary>
	/// True while the player's attribute screen was opened from the alliance (it then goes back
	/// there); the title and item screens that open it from elsewhere clear it.
	/// </summary>
	public bool IsAllianceToAttr = false;

	public event Action<int> WorldMianRadioBtnStateEvt;

	/// <summary>
	/// The main screen's panel stack changed; count is the number of full panels still open.
	/// </summary>
	public static void LocalWorldMianRadioBtnState(int count)
	{
		if (Instance.WorldMianRadioBtnStateEvt != null)
		{
			Instance.WorldMianRadioBtnStateEvt(count);
		}
	}

	/// <summary>
	/// Something the guide may wait for happened (a panel opened or closed, a guide moment): the
	/// guide screen checks its next step.
	/// </summary>
	public static void C2CGuide()
	{
		if (Instance.Guide != null)
		{
			Instance.Guide();
		}
	}

	/// <summary>
	/// A pop-up window of the main screen opened (true) or closed (false).
	/// </summary>
	public static void C2CShowWindowEffect(bool show)
	{
		if (Instance.ShowWindowEffect != null)
		{
			Instance.ShowWindowEffect(show);
		}
	}

	#endregion

	#region World lands

	public event Action<S2CRsses> WorldLandResDataEvt;
	public event Action<S2CRsses> WorldMarchDataEvt;
	public event Action<long> WorldKingIDEvt;
	public event Action<S2CTeleport> WorldTeleportEvt;
	public event Action<PBPoint> TeleportHomeEvt;
	public event Action WorldCityPointChangeEvt;
	public event Action<S2CTower> TowerChangeEvt;

	/// <summary>
	/// The buildings of the lands around the point the map asked for.
	/// </summary>
	public static void S2CWorldLandResData(S2CRsses rsses)
	{
		if (Instance.WorldLandResDataEvt != null)
		{
			Instance.WorldLandResDataEvt(rsses);
		}
	}

	/// <summary>
	/// The marches moving around the point the map asked for.
	/// </summary>
	public static void S2CWorldMarchData(S2CRsses rsses)
	{
		if (Instance.WorldMarchDataEvt != null)
		{
			Instance.WorldMarchDataEvt(rsses);
		}
	}

	/// <summary>
	/// The role of the server's king (the map names it in gold).
	/// </summary>
	public static void S2CWorldKingID(long roleId)
	{
		if (Instance.WorldKingIDEvt != null)
		{
			Instance.WorldKingIDEvt(roleId);
		}
	}

	/// <summary>
	/// The full info of the tile the player selected (a city or a resource).
	/// </summary>
	public static void S2CWorldLandBuildingInfo(PBRss rss)
	{
		if (Instance.S2CWorldLandBuildingInfoEvt != null)
		{
			Instance.S2CWorldLandBuildingInfoEvt(rss);
		}
	}

	/// <summary>
	/// A building on the map changed (or appeared).
	/// </summary>
	public static void S2CLandResChange(PBRss rss)
	{
		if (Instance.S2CLandResChangeEvt != null)
		{
			Instance.S2CLandResChangeEvt(rss);
		}
	}

	/// <summary>
	/// A city moved to another tile.
	/// </summary>
	public static void S2CTeleport(S2CTeleport teleport)
	{
		if (Instance.WorldTeleportEvt != null)
		{
			Instance.WorldTeleportEvt(teleport);
		}
	}

	/// <summary>
	/// The player's city went back home (the end of a cross-server war): its point there.
	/// </summary>
	public static void S2CTeleportHome(PBPoint point)
	{
		Instance.ClientRoleInfo.point = point;
		if (Instance.TeleportHomeEvt != null)
		{
			Instance.TeleportHomeEvt(point);
		}
	}

	/// <summary>
	/// The player's city point changed (ClientRoleInfo.point holds the new one).
	/// </summary>
	public static void WorldCityPointChange()
	{
		if (Instance.WorldCityPointChangeEvt != null)
		{
			Instance.WorldCityPointChangeEvt();
		}
	}

	public static void S2CTowerChange(S2CTower tower)
	{
		if (Instance.TowerChangeEvt != null)
		{
			Instance.TowerChangeEvt(tower);
		}
	}

	/// <summary>
	/// The wonder's info, for the wonder the player selected.
	/// </summary>
	public static void S2CShowWonderInfo(S2CWonderInfo info)
	{
		if (info.wonder != null)
		{
			MiracleMgr.UpDateMiracle(info.wonder);
		}
		if (Instance.OnS2CShowWonderInfoEvt != null)
		{
			Instance.OnS2CShowWonderInfoEvt(info);
		}
	}

	public static void S2CWONDER_SEE_SCORE(PBIntKeyValue score)
	{
		if (Instance.S2CWONDER_SEE_SCORE_Event != null)
		{
			Instance.S2CWONDER_SEE_SCORE_Event(score);
		}
	}

	#endregion

	#region Marches

	public event Action PlayerMarchInitEvt;
	public event Action<PBMarchInfo> GetRallyTroopsEvt;
	public event Action<int> RefreshMaxRallyCountEvt;

	/// <summary>
	/// The player's marches were all sent (MyMarchListMgr holds them).
	/// </summary>
	public static void S2CPlayerMarchInit()
	{
		if (World.Instance != null)
		{
			foreach (PBMarchInfo march in MyMarchListMgr.MyBattleMarchInfoList.Values)
			{
				World.Instance.UpdateMarch(march);
			}
		}
		if (Instance.PlayerMarchInitEvt != null)
		{
			Instance.PlayerMarchInitEvt();
		}
	}

	/// <summary>
	/// One of the player's marches changed (MyMarchListMgr holds it).
	/// </summary>
	public static void S2CPlayerMarchChange(PBMarchInfo march)
	{
		if (Instance.S2CPlayerMarchChangeEvt != null)
		{
			Instance.S2CPlayerMarchChangeEvt(march);
		}
	}

	public static void S2CWonderMarchs(S2CMarches marches)
	{
		if (Instance.OnS2CWonderMarchsEvt != null)
		{
			Instance.OnS2CWonderMarchsEvt(marches);
		}
	}

	public static void S2CGetRallyTroops(PBMarchInfo march)
	{
		if (Instance.GetRallyTroopsEvt != null)
		{
			Instance.GetRallyTroopsEvt(march);
		}
	}

	public static void S2CMaxRallyCount(int x, int y, int rallyId, int count, int rallyType)
	{
		if (Instance.S2CMaxRallyCountEvt != null)
		{
			Instance.S2CMaxRallyCountEvt(x, y, rallyId, count, rallyType);
		}
	}

	public static void S2CRefreshMaxRallyCount(int count)
	{
		if (Instance.RefreshMaxRallyCountEvt != null)
		{
			Instance.RefreshMaxRallyCountEvt(count);
		}
	}

	/// <summary>
	/// A battle of the player ended: the main screen shows its report tip.
	/// </summary>
	public static void S2CFightScriptIDSuccess(PBArg3 info)
	{
		if (Instance.S2CFightScriptID != null)
		{
			Instance.S2CFightScriptID(info);
		}
	}

	#endregion

	#region Watch tower and tracking

	public event Action WathTowerInfoTriggerEvt;

	/// <summary>
	/// A watch-tower hint arrived or changed (MyMarchListMgr holds it).
	/// </summary>
	public static void S2CUpdateWatchTowerInfoList(S2CWatchInfo info)
	{
		if (Instance.OnUpdateWatchTowerInfoListEvt != null)
		{
			Instance.OnUpdateWatchTowerInfoListEvt(info);
		}
	}

	/// <summary>
	/// The whole watch-tower list came again (MyMarchListMgr holds it).
	/// </summary>
	public static void S2COnReloadWatchTower()
	{
		if (Instance.OnReloadWatchTowerEvt != null)
		{
			Instance.OnReloadWatchTowerEvt();
		}
	}

	public static void S2CWatchTowerInfoRemove(S2CWatchInfo info)
	{
		if (Instance.OnWatchTowerInfoRmEvt != null)
		{
			Instance.OnWatchTowerInfoRmEvt(info);
		}
	}

	/// <summary>
	/// The watch-tower list changed: the screens that show its count refresh.
	/// </summary>
	public static void OnWathTowerInfoTriggerSt()
	{
		if (Instance.WathTowerInfoTriggerEvt != null)
		{
			Instance.WathTowerInfoTriggerEvt();
		}
	}

	public static void S2CAddTrackingPositon(S2CTrackLocal track)
	{
		if (Instance.OnAddTrackingPositonEvt != null)
		{
			Instance.OnAddTrackingPositonEvt(track);
		}
	}

	#endregion

	#region Pirates

	public event Action<PBRewardList> PirateCityRewardsEvt;

	public static void S2CWantedPirateUpdate()
	{
		if (Instance.WantedPirateUpdateEve != null)
		{
			Instance.WantedPirateUpdateEve();
		}
	}

	/// <summary>
	/// Pirates attack the player's city, or an attack ended (PirateMgr holds the list).
	/// </summary>
	public static void S2CPirateAttack()
	{
		if (Instance.PirateAttackEve != null)
		{
			Instance.PirateAttackEve();
		}
	}

	public static void S2C_PIRATE_CITY_REWARDS(PBRewardList rewards)
	{
		if (Instance.PirateCityRewardsEvt != null)
		{
			Instance.PirateCityRewardsEvt(rewards);
		}
	}

	#endregion

	#region Bookmarks

	public event Action BookMarkUpdateEvt;

	/// <summary>
	/// The bookmarks changed (BookMarkMgr holds them).
	/// </summary>
	public static void S2CBookMarkUpdate()
	{
		if (Instance.BookMarkUpdateEvt != null)
		{
			Instance.BookMarkUpdateEvt();
		}
	}

	#endregion

	#region Wonders

	/// <summary>
	/// The title list (MiracleMgr holds it).
	/// </summary>
	public static void S2CGetTitleInfo(S2CTitles titles)
	{
		if (Instance.GetTitleInfo != null)
		{
			Instance.GetTitleInfo(titles);
		}
	}

	public static void S2CMiracleChangeState(PBRss wonder)
	{
		if (Instance.OnS2CMiracleChangeStateEvt != null)
		{
			Instance.OnS2CMiracleChangeStateEvt(wonder);
		}
	}

	public static void S2CMiracleVideoList()
	{
		if (Instance.OnS2CMiracleVideoListEvt != null)
		{
			Instance.OnS2CMiracleVideoListEvt();
		}
	}

	#endregion

	#region World boss

	public event Action<PBWorldBossCD> S2CUpdateWorldBossCDEve;
	public event Action<S2CBossPoint> S2CWorldBossPointEve;
	public event Action<S2CCommonRanking> S2CWorldBossRankingEve;
	public event Action<PBAllWorldBoss> S2CWorldBossHistroyEve;
	public event Action<int> S2CWorldBossCritEve;

	/// <summary>
	/// The last boss point, damage ranking and history the server sent, for the boss screens.
	/// </summary>
	public static S2CBossPoint WorldBossPointInfo;
	public static S2CCommonRanking WorldBossRankingInfo;
	public static PBAllWorldBoss WorldBossHistroyInfo;

	/// <summary>
	/// The list of world boss events changed (WorldBossMgr holds it).
	/// </summary>
	public static void S2CAllWorldBossActivity()
	{
		if (Instance.S2CAllWorldBossActivityEve != null)
		{
			Instance.S2CAllWorldBossActivityEve();
		}
	}

	public static void S2CUpdateWorldBossActivity(PBWorldBoss boss)
	{
		if (Instance.S2CUpdateWorldBossActivityEve != null)
		{
			Instance.S2CUpdateWorldBossActivityEve(boss);
		}
	}

	public static void S2CUpdateWorldBossCD(PBWorldBossCD cd)
	{
		if (Instance.S2CUpdateWorldBossCDEve != null)
		{
			Instance.S2CUpdateWorldBossCDEve(cd);
		}
	}

	/// <summary>
	/// Where a world boss stands on the map.
	/// </summary>
	public static void S2CWorldBossPoint(S2CBossPoint point)
	{
		WorldBossPointInfo = point;
		if (Instance.S2CWorldBossPointEve != null)
		{
			Instance.S2CWorldBossPointEve(point);
		}
	}

	/// <summary>
	/// The damage ranking of a world boss.
	/// </summary>
	public static void S2CWorldBossRanking(S2CCommonRanking ranking)
	{
		WorldBossRankingInfo = ranking;
		if (Instance.S2CWorldBossRankingEve != null)
		{
			Instance.S2CWorldBossRankingEve(ranking);
		}
	}

	/// <summary>
	/// The past world boss events (who killed each).
	/// </summary>
	public static void S2CWorldBossHistroy(PBAllWorldBoss history)
	{
		WorldBossHistroyInfo = history;
		if (Instance.S2CWorldBossHistroyEve != null)
		{
			Instance.S2CWorldBossHistroyEve(history);
		}
	}

	/// <summary>
	/// A critical hit on the world boss: the boss on the map plays its hit animation.
	/// </summary>
	public static void S2CWorldBossCrit(int bossId)
	{
		if (World.Instance != null)
		{
			World.Instance.PlayBossAnimation(bossId, AnimationEnum.Crit);
		}
		if (Instance.S2CWorldBossCritEve != null)
		{
			Instance.S2CWorldBossCritEve(bossId);
		}
	}

	#endregion
}
