/*
 * Holds the Resources-relative paths of the game's prefabs, textures, sounds and other assets as
 * string constants, plus small lookups that turn a numeric quality or type into a colour, a bare
 * name or an icon path, and static loaders that fetch assets by those paths. Each loader checks
 * its own static dictionary keyed by the exact path string. When
 * GameDataLoaderConfig.ResLoaderFlag is 0 and a matching .ab file exists under
 * BundleConfig.LOCAL_RESOURCE_PATH, it asks AssetBundleLoadMgr next, and otherwise falls back to
 * Resources.Load. Texture and audio loaders first try a copy in the current language folder.
 * Prefab and atlas misses, and texture misses when addToDownload is set, go to AddToDownLoadList,
 * which lowercases the name and hands it to an Update_Assetbundle component, instantiating one
 * from a prefab if none is found.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Every member shown is static or const, so callers reach them as GameAssetCache.Name and need no
/// Singleton instance for them. Const strings are compile-time values that C# copies into each
/// referencing assembly, so an edited value reaches code in another assembly only after that
/// assembly is rebuilt.
/// </summary>
public class GameAssetCache : Singleton<GameAssetCache>
{

    /// <summary>
    /// Asset paths in this class are relative to a Resources folder, use '/' separators and carry
    /// no file extension, the form Resources.Load takes. Passed to LoadPrefab, this one is first
    /// looked for on disk as BundleConfig.LOCAL_RESOURCE_PATH + "Prefabs/DesTips/DesTitleTip.ab"
    /// before Resources is tried.
    /// </summary>
    public const string DesTitleTipStr = "Prefabs/DesTips/DesTitleTip";
    /// <summary>
    /// Contains no '/', unlike the asset paths around it; LoadTexture and LoadAudioClip skip their
    /// language-folder step for any path without '/'.
    /// </summary>
    public const string ScreenEffectTagLayerName = "ScreenEffect";
    /// <summary>
    /// The battle prefab paths share "Prefabs/Battle/" except BattleFightUIString, which sits under
    /// "Prefabs/Animation/". Cache keys are the full strings, so moving an asset to another folder
    /// also changes its cache key.
    /// </summary>
    public const string BattleEffectPrefabString = "Prefabs/Battle/EffectPrefab";
    public const string BattleBulletPrefabString = "Prefabs/Battle/BulletPrefab";
    public const string BattleFightUIString = "Prefabs/Animation/FightAnim";
    public const string BattleGetItemString = "Prefabs/Battle/ItemPrefab";

    /// <summary>
    /// WorldMainUIObj lives under "Prefabs/WorldUI/" while the other world paths in this block use
    /// "Prefabs/World/"; the two folders are distinct everywhere below, in Resources, in bundle
    /// file names and in cache keys.
    /// </summary>
    public const string WorldMainObj = "Prefabs/World/WorldMainObj";
    public const string WorldMainUIObj = "Prefabs/WorldUI/WorldMainUIObj";
    public const string CityMainObj = "Prefabs/CityPrefab/CityObject";
    /// <summary>
    /// Starts with "GameMap/" rather than "Prefabs/"; the loaders accept any Resources-relative
    /// path, so only the folder on disk and in the bundle directory differs.
    /// </summary>
    public const string CityGameMap = "GameMap/CityGameMap";
    public const string WorldLandPrefabStr = "Prefabs/World/WorldLandPrefab";
    public const string LockLandPrefabPath = "Prefabs/World/LockLandPrefab";
    
    /// <summary>
    /// If LoadPrefab finds one of these tip-box prefabs neither in a bundle nor in Resources, the
    /// path is queued for download lowercased, for example "prefabs/tipbox/errorbox" for
    /// ErrorBoxPath, while cache keys keep the casing written here.
    /// </summary>
    public const string ActivityTipBoxPath = "Prefabs/TipBox/ActivityTipBox";
    public const string ErrorBoxPath = "Prefabs/TipBox/ErrorBox";
    public const string ErrorTipMildPrefabPath = "Prefabs/TipBox/ErrorTipMild";
    public const string TipMessageTopUIPrefabPath = "Prefabs/TipBox/TipMessageTopUI";
    public const string TipMessageUIPrefabPath = "Prefabs/TipBox/TipMessageUI";
    public const string MessageBoxPrefabPath = "Prefabs/TipBox/MessageBox";
    public const string TipBoxPrefabPath = "Prefabs/TipBox/TipBox";
    public const string TipBoxAffichePrefabPath = "Prefabs/TipBox/TipBoxAffiche";
    public const string MessageWorldBoxPrefabPath = "Prefabs/TipBox/WorldMessageBoxUI";
    public const string NoticePath = "Prefabs/TipBox/Notice";

    /// <summary>
    /// A texture path. Passed to LoadTexture, it is tried first as "Textures/Event/" + LanguageDir
    /// + "/HD-PVEhuodong", then as the bundle file named after this path with "_Texture2D.ab"
    /// appended, then through Resources; on a miss the path with "_Texture2D" appended is queued.
    /// </summary>
    public const string ActivityBackIcon = "Textures/Event/HD-PVEhuodong";

    /// <summary>
    /// The login prefabs share one folder, so their bundle files sit side by side under
    /// BundleConfig.LOCAL_RESOURCE_PATH + "Prefabs/LoginPrefab/", each named after the last segment
    /// of its path plus ".ab".
    /// </summary>
    public const string StartMainPrefabsStr = "Prefabs/LoginPrefab/StartMain";
    public const string LoginMainPrefabStr = "Prefabs/LoginPrefab/LoginMain";
    public const string ServerListPrefabStr = "Prefabs/LoginPrefab/ServerList";
    public const string LoginSignInStr = "Prefabs/LoginPrefab/LoginSignIn";
    public const string LoginSubmitStr = "Prefabs/LoginPrefab/LoginSubmit";
    public const string LoginSwitchStr = "Prefabs/LoginPrefab/LoginSwitch";
    public const string LoginWarningStr = "Prefabs/LoginPrefab/LoginWarning";

    /// <summary>
    /// Both loading prefabs share "Prefabs/CommonPrefab/" with BackPanelPath and the other common
    /// pieces further down.
    /// </summary>
    public const string littleprefabStr = "Prefabs/CommonPrefab/LittleLoading";
    public const string EnterLoadingPrefabStr = "Prefabs/CommonPrefab/EnterGameLoading";

    /// <summary>
    /// CloudTweenPath and CloudintheworldPath point into different folders, CommonPrefab and World,
    /// so they are separate assets with separate cache entries.
    /// </summary>
    public const string CloudTweenPath = "Prefabs/CommonPrefab/CloudTweenUI";
    public const string CloudintheworldPath = "Prefabs/World/CloudItem";

    public const string SeaAnimalsItemUIPath = "Prefabs/World/SeaAnimalsItemUI";
    public const string SeaUnderWaterAnimalsPathPath = "Prefabs/World/SeaUnderWaterAnimals";

    /// <summary>
    /// The three power-up prefabs share "Prefabs/PowerUp/"; PowerUIPath and PowerUpUIPath are
    /// different files despite their similar names.
    /// </summary>
    public const string PowerUpUIPath = "Prefabs/PowerUp/PowerUpUI";
    public const string PowerUpItemUIPath = "Prefabs/PowerUp/PowerUpItemUI";
    public const string PowerUIPath = "Prefabs/PowerUp/PowerUI";

    /// <summary>
    /// Shared UI pieces; most sit in "Prefabs/CommonPrefab/", while CmInfoUIPrefab and
    /// CmWinMainUIPrefab below point into "Prefabs/InformationUI/" and
    /// "Prefabs/CommonWindowPrefab/".
    /// </summary>
    public const string BackPanelPath = "Prefabs/CommonPrefab/BackPanel";
    public const string EffectObjPath = "Prefabs/CommonPrefab/EffectObj";
    public const string LevelUpRewardUIPath = "Prefabs/CommonPrefab/LevelUpRewardUI";
    public const string LevelUpRewardUIListPath = "Prefabs/CommonPrefab/LevelUpRewardUIList";
    public const string CommonUITitlePrefab = "Prefabs/CommonPrefab/CommonUITitle";
    public const string CommonUITitleSmallPrefab = "Prefabs/CommonPrefab/CommonUITitleSmall";
    /// <summary>
    /// Shares "Prefabs/InformationUI/" with CmBuildInfoPrefab in the city building block.
    /// </summary>
    public const string CmInfoUIPrefab = "Prefabs/InformationUI/InfoUI";
    public const string CmWinMainUIPrefab = "Prefabs/CommonWindowPrefab/CmWinMainUI";
    public const string CommonMoreInfoUIPrefabPath = "Prefabs/CommonPrefab/CommonMoreInfoUI";
    public const string RescouseInfoUIPath = "Prefabs/CommonPrefab/RescouseInfoUI";
    public const string CommonShipInfoPath = "Prefabs/CommonPrefab/CommonShipInfo";
    public const string CommonClickEffectPath = "Prefabs/CommonPrefab/CommonClickEffect";

    /// <summary>
    /// The comment prefab has a folder of its own, "Prefabs/Comment/".
    /// </summary>
    public const string CommentUIPath = "Prefabs/Comment/CommentUI";

    /// <summary>
    /// Quest prefabs under "Prefabs/Quest/"; CityMainQuestPath further down also points into this
    /// folder.
    /// </summary>
    public const string EmpireQuestPanelStr = "Prefabs/Quest/EmpireQuestPanel";
    public const string DailyQuestPanelStr = "Prefabs/Quest/DailyQuestPanel";
    public const string DailyQuestItemStr = "Prefabs/Quest/DailyQuestItem";
    public const string QuestDetailPrefabStr = "Prefabs/Quest/QuestDetailPrefab";
    public const string QuestCategoryPrefabStr = "Prefabs/Quest/QuestCategory";
    public const string EmpireQuestItemPrefabStr = "Prefabs/Quest/EmpireQuestItem";
    public const string QuestRewardItemDetailPrefabStr = "Prefabs/Quest/QuestRewardItemDetail";
    public const string RecommendQuestPrefabStr = "Prefabs/Quest/RecommendQuestItem";
    public const string QuestRewardItemPrefab = "Prefabs/Quest/QuestRewardItem";
    public const string QuestInformationStr = "Prefabs/Quest/QuestInformation";

    /// <summary>
    /// Task prefabs use their own "Prefabs/Task/" folder, separate from the quest folder above.
    /// </summary>
    public const string TaskBtnPath = "Prefabs/Task/TaskBtn";
    public const string TaskUIPath = "Prefabs/Task/TaskUI";
    public const string TaskItemPath = "Prefabs/Task/TaskItem";
    
    /// <summary>
    /// World panel prefabs; every entry from here to WorldLittleDiTuUIDetailPath sits in
    /// "Prefabs/WorldUI/", so their bundle files lie together in one directory.
    /// </summary>
    public const string WorldArmSendFormationUIPath = "Prefabs/WorldUI/WorldArmSendFormationUI";
    public const string WorldBattleTipPath = "Prefabs/WorldUI/WorldBattleTip";
    public const string WorldLandUIPrefabPath = "Prefabs/WorldUI/WorldLandUIInfo";
    public const string WorldCityUIPrefabPath = "Prefabs/WorldUI/WorldLandCityUIInfo";
    public const string WorldResUIPrefabPath = "Prefabs/WorldUI/WorldLandResUIInfo";
    public const string WorldResMoreInfoUIPrefabPath = "Prefabs/WorldUI/WorldLandResMoreInfoUI";
    public const string WorldScoutUIPrefabPath = "Prefabs/WorldUI/WorldScoutUI";
    public const string WorldSearchUIPrefabPath = "Prefabs/WorldUI/WorldSearchUI";
    public const string WorldLittleDiTuUIPath = "Prefabs/WorldUI/WorldLittleDiTuUI";
    public const string WorldLittleDiTuMarkSpriteUIPath = "Prefabs/WorldUI/WorldLittleDiTuMarkSpriteUI";
    public const string WorldLittleDiTuRankMarkPath = "Prefabs/WorldUI/WorldLittleDiTuRankMark";
    public const string WorldLittleDiTuUIDetailPath = "Prefabs/WorldUI/WorldLittleDiTuUIDetail";

    public const string WorldMarchsUIPath = "Prefabs/WorldUI/WorldMarchsUI";
    public const string WorldMarchItemUIPath = "Prefabs/WorldUI/WorldMarchItem";
    /// <summary>
    /// The file on disk is "QueueTimeBattleButtonUI", not a name that follows the constant, so
    /// searches by file name must use this value.
    /// </summary>
    public const string WorldMarchBtnUIPath = "Prefabs/WorldUI/QueueTimeBattleButtonUI";
    public const string BattlePanelUIPath = "Prefabs/WorldUI/BattlePanelUI";

    public const string WorldTroopsUIPath = "Prefabs/WorldUI/WorldTroopsUI";

    public const string WorldRallyUIPath = "Prefabs/WorldUI/WorldRallyUI";

    public const string WorldCollectUIPath = "Prefabs/WorldUI/WorldCollectUI";
    public const string WorldCollectEditUIPath = "Prefabs/WorldUI/WorldCollectEditUI";
    public const string WorldCollectItemUIPath = "Prefabs/WorldUI/WorldCollectItemUI";

    public const string WorldCityNumUIPath = "Prefabs/WorldUI/WorldCityNumUI";

    /// <summary>
    /// Unlike the WorldUI panels around it, this path sits under "Prefabs/World/".
    /// </summary>
    public const string WorldLandNamePath = "Prefabs/World/WorldLandName";
    
    public const string WorldMyMarchSelectItemPath = "Prefabs/WorldUI/WorldMyMarchSelectItem";

    public const string WorldLandTrackPath = "Prefabs/WorldUI/WorldLandTrackPath";
    public const string WorldSupportArmyUIPath = "Prefabs/WorldUI/WorldSupportArmyUI";
    public const string WorldAllianceArmyUIPath = "Prefabs/WorldUI/WorldAllianceArmyUI";
    public const string WorldSupportShipDetailPath = "Prefabs/WorldUI/WorldSupportShipDetail";

    /// <summary>
    /// This block mixes folders: WorldResInfoPath and WorldteleportPath are under "Prefabs/World/"
    /// while the support, rally and defence paths are under "Prefabs/WorldUI/".
    /// </summary>
    public const string WorldResInfoPath = "Prefabs/World/WorldResInfo";
    public const string WorldteleportPath = "Prefabs/World/Worldteleport";
    public const string WorldSupportArmyPath = "Prefabs/WorldUI/WorldSupportArmy";
    public const string WorldSupportResPath = "Prefabs/WorldUI/WorldSupportRes";
    public const string WorldRallyMarkPath = "Prefabs/WorldUI/WorldRallyMark";
    public const string WorldDefenceMarkPath = "Prefabs/WorldUI/WorldDefenceMark";
    public const string WorldRallyDefenceDetailPath = "Prefabs/WorldUI/WorldRallyDefenceDetail";
    public const string WorldWaterEffectPath = "Prefabs/World/WorldWaterEffect";
    public const string WorldAllianceBuildingPath = "Prefabs/World/WorldAllianceBuildingArea";
    public const string WorldBattlePlanes = "Prefabs/World/BattleAnimation";
    /// <summary>
    /// Points into "WSParticleEffect/", the folder also used by the unlock, shipyard and gold
    /// particle paths further down.
    /// </summary>
    public const string FormationWaterFlowerEffect = "WSParticleEffect/t_jiandui_shuihua_new";
    public const string WorldShadowPath = "Prefabs/World/WorldShadow";
    public const string WorldCrossServerScoreAndRankPath = "Prefabs/World/WorldCrossServerScoreAndRank";
    /// <summary>
    /// These three paths reach one level deeper, into "Prefabs/World/WorldQiJi/"; the bundle file
    /// for each mirrors that nesting under BundleConfig.LOCAL_RESOURCE_PATH.
    /// </summary>
    public const string WorldQiJiPath = "Prefabs/World/WorldQiJi/WorldQiJi";
    public const string WonderBubble = "Prefabs/World/WorldQiJi/WonderBubble";
    public const string WonderHeadPath = "Prefabs/World/WorldQiJi/WonderHead";

    public const string EmotionPath = "Prefabs/Expression/ExpressionUI";
    public const string ExpressionSelectUIPath = "Prefabs/Expression/ExpressionSelectUI";
    public const string ExpressionSelectItemPath = "Prefabs/Expression/ExpressionSelectItem";
    /// <summary>
    /// Ends with '/', so it is a folder prefix: a full path is built by appending a name, and only
    /// that full path is a valid key for the loaders and caches.
    /// </summary>
    public const string ExpressionIcon = "Textures/ems/";

    /// <summary>
    /// Pirate prefabs, all under "Prefabs/Pirate/"; each is its own bundle file and its own cache
    /// key.
    /// </summary>
    public const string PirateUIPath = "Prefabs/Pirate/PirateUI";
    public const string PirateDetailUIPath = "Prefabs/Pirate/PirateDetailUI";
    public const string PirateFindUIPath = "Prefabs/Pirate/PirateFindUI";
    public const string PirateFindItemPath = "Prefabs/Pirate/PirateFindItem";
    public const string PirateFindEditUIPath = "Prefabs/Pirate/PirateFindEditUI";
    public const string PirateFindLvPath = "Prefabs/Pirate/PirateFindLv";
    public const string PriateIsHerePath = "Prefabs/Pirate/PriateIsHere";
    public const string PirateEnergyUIPath = "Prefabs/Pirate/PirateEnergyUI";

    public const string WorldLandWonderUI = "Prefabs/WorldUI/WorldLandWonderUIInfo";
    public const string WorldWonderUI = "Prefabs/WorldUI/WorldWonderUI";
    public const string WorldWonderItemUI = "Prefabs/WorldUI/WorldWonderItem";
    public const string WorldWonderViewArmyUIPath = "Prefabs/WorldUI/WorldWonderViewArmyUI";

    /// <summary>
    /// World boss prefabs under "Prefabs/WorldBoss/"; WorldBossItemPath and WorldBossItemPrefabPath
    /// name two different files.
    /// </summary>
    public const string WorldBossItemPath = "Prefabs/WorldBoss/WorldBossItem";
    public const string WorldBossUIPath = "Prefabs/WorldBoss/WorldBossUI";
    public const string WorldBossHistroyUIPath = "Prefabs/WorldBoss/WorldBossHistroyUI";
    public const string WorldBossHistroyItemPath = "Prefabs/WorldBoss/WorldBossHistroyItem";
    public const string WorldBossDamageItemPath = "Prefabs/WorldBoss/WorldBossDamageItem";
    public const string WorldBossRankUIPath = "Prefabs/WorldBoss/WorldBossRankUI";
    public const string WorldBossRankItemPath = "Prefabs/WorldBoss/WorldBossRankItem";
    public const string WorldBossItemPrefabPath = "Prefabs/WorldBoss/WorldBossItemPrefab";


    public const string WorldLandAddtive = "Prefabs/World/WorldLandAddtive";
    /// <summary>
    /// The three owner textures differ only in their last segment; LoadTexture inserts the language
    /// folder before that segment, giving for example "Textures/NewCommonIcons/" + LanguageDir +
    /// "/SJ-biaojilan".
    /// </summary>
    public const string WorldOwnerMyselfTxPath = "Textures/NewCommonIcons/SJ-biaojilan";
    public const string WorldOwnerFriendTxPath = "Textures/NewCommonIcons/SJ-biaojilv";
    public const string WorldOwnerEnemyTxPath = "Textures/NewCommonIcons/SJ-biaojihong";
    public const string WorldLoadResPath = "Prefabs/World/LoadRes";
    public const string WorldLevelBack = "Textures/NewCommonIcons/SJ-mingchengdi";
    /// <summary>
    /// Holds the same string as WorldAllianceBuildingAreaPath below, so both name one texture and,
    /// once cached, share one cache entry; WorldAllianceBuildingPath above is a separate prefab.
    /// </summary>
    public const string WorldAllianceBuildingArea = "Textures/WroldLand/BaseLand/LM-shaotabianjie";
    public const string WorldEmptLandPath = "Textures/WroldLand/BaseLand/SJ-qiancheng";
    public const string WorldResLandPath = "Textures/WroldLand/BaseLand/daoyu/world_dikuai11";
    public const string WorldAllianceBuildingAreaPath = "Textures/WroldLand/BaseLand/LM-shaotabianjie";
    /// <summary>
    /// The effect prefabs from here on sit under "Prefabs/Animation/", this one a level deeper in
    /// "Xingjun/".
    /// </summary>
    public const string WorldHeroRunAwayEffectPath = "Prefabs/Animation/Xingjun/Xingjun_s";
    /// <summary>
    /// Holds the same string as WorldTeleportEffectPath, so both load one prefab and share a cache
    /// key.
    /// </summary>
    public const string WorldArmCollectEffectPath = "Prefabs/Animation/WorldTeleport";
    public const string WorldArmBattleEffectPath = "Prefabs/Animation/ZhanDou";
    public const string WorldFireAtlasPath = "Prefabs/Animation/WorldFire";
    public const string WorldAttackPath = "Prefabs/Animation/AttackEffect";
    public const string WorldBombPath = "Prefabs/Animation/WorldBomb";
    public const string WorldSmookeAtlasPath = "Prefabs/Animation/WorldSmoke";
    public const string WorldArmMoveLinePath = "Prefabs/Animation/LineAniPrefab";
    public const string WorldTeleportEffectPath = "Prefabs/Animation/WorldTeleport";
    public const string WorldAllianceBuildingEffectPath = "Prefabs/Animation/WorldAllianceBuildingEffect";
    public const string WorldWorldGoHomePath = "Prefabs/Animation/WorldGoHome";
    /// <summary>
    /// CityAttackedOverInCityEffectPath further down holds this same string;
    /// WorldCrossServerProtectEffectPath is a separate file.
    /// </summary>
    public const string WorldProtectEffectPath = "Prefabs/Animation/WorldBaohu";
    public const string WorldCrossServerProtectEffectPath = "Prefabs/Animation/WorldBaohuCrossServer";

    /// <summary>
    /// Role attribute prefabs; both the Resources lookup and the bundle file name use the folder
    /// name exactly as written in these values.
    /// </summary>
    public const string RoleOtherHeroPath = "Prefabs/RoleAttrbutePrefab/RoleOtherHero";
    public const string RoleOtherAttrbutePath = "Prefabs/RoleAttrbutePrefab/RoleOtherAttrbute";
    public const string RoleOtherAttrbuteAlliancePath = "Prefabs/RoleAttrbutePrefab/RoleOtherAttrbuteAlliacne";
    public const string RoleAttributePath = "Prefabs/RoleAttrbutePrefab/RoleAttrbute";
    public const string RoleAttrbuteBoostsStr = "Prefabs/RoleAttrbutePrefab/RoleAttrbuteBoosts";
    public const string RoleAttributeListStr = "Prefabs/RoleAttrbutePrefab/RoleAttrbuteList";
    public const string RoleAttrbuteListAllianceStr = "Prefabs/RoleAttrbutePrefab/RoleAttrbuteListAlliance";
    public const string RoleAttributeListOtherStr = "Prefabs/RoleAttrbutePrefab/RoleAttrbuteListOther";
    
    public const string HeroRoleAttrbuteList = "Prefabs/RoleAttrbutePrefab/HeroRoleAttrbuteList";
    public const string RecourceAttrbutrList = "Prefabs/RoleAttrbutePrefab/RecourceAttrbutrList";
    public const string RoleTitlePanelStr = "Prefabs/RoleAttrbutePrefab/RoleTitlePanel";
    public const string RoleTitlePanelListStr = "Prefabs/RoleAttrbutePrefab/RoleTitlePanelList";
    public const string RoleRecourcePath = "Prefabs/RoleAttrbutePrefab/RecourceList";
    public const string RoleAttrbutFlagPanelPath = "Prefabs/RoleAttrbutePrefab/RoleAttrbutFlagPanel";
    public const string RoleAttrbutFlagRowLinePath = "Prefabs/RoleAttrbutePrefab/RoleAttrbutFlagRowLine";
    public const string RoleAttrbutFlagItemPath = "Prefabs/RoleAttrbutePrefab/RoleAttrbutFlagItem";
    /// <summary>
    /// Points into "Prefabs/Factory/", not the role attribute folder the block around it uses.
    /// </summary>
    public const string RolePowerInfoPath = "Prefabs/Factory/PowerInfo";

    public const string CityBuildingUpList = "Prefabs/CityUI/BuildingUpItemList";
    public const string BuildingRecourcesItemStr = "Prefabs/CityUI/BuildingRecourcesItem";
    public const string BuildingUpItemRewardStr = "Prefabs/CityUI/BuildingUpItemReward";
    //build show item
    public const string BuildingRewardItemStr = "Prefabs/CityUI/BuildingRewardItem";
    /// <summary>
    /// BuildingRewardItemStr and this path differ only by the "Res" suffix and are separate files.
    /// </summary>
    public const string BuildingRewardItemResStr = "Prefabs/CityUI/BuildingRewardItemRes";

    /// <summary>
    /// Sits beside CmInfoUIPrefab in "Prefabs/InformationUI/".
    /// </summary>
    public const string CmBuildInfoPrefab = "Prefabs/InformationUI/BuildingInfoUI";

    /// <summary>
    /// Both unlock effects live in "WSParticleEffect/"; their last segments differ only by the
    /// trailing "_02".
    /// </summary>
    public const string UnlockLandEffect = "WSParticleEffect/t_jiesuo_02";
    public const string CanUnlockEffectForLottery = "WSParticleEffect/t_jiesuo";

    /// <summary>
    /// Aircraft prefabs under "Prefabs/Factory/", the folder FactoryUIStr below also uses.
    /// </summary>
    public const string AirItemList = "Prefabs/Factory/AirItemList";
    public const string AirMaterialStr = "Prefabs/Factory/AirMaterialList";
    public const string AirInfoStr = "Prefabs/Factory/AirInfo";

    public const string AirInfoUIPath = "Prefabs/Factory/AirInfoUI";
    public const string AirBufferItemPath = "Prefabs/Factory/AirBufferItem";

    public const string AirEffectStr = "Prefabs/Factory/AirEffect";
    public const string AirResolveStr = "Prefabs/Factory/AirResolveUI";
    public const string AirMaterialInfoStr = "Prefabs/Factory/AirMaterialInfo";

    public const string AirChipItemListStr = "Prefabs/Factory/AirChipItemList";
    public const string AirChipItemBigListStr = "Prefabs/Factory/AirChipItemBigList";
    public const string AirPlaneStarsPrefabStr = "Prefabs/Factory/AirPlaneStarsPrefab";
    public const string AirChipMakeStr = "Prefabs/Factory/AirChipMakeUI";
    public const string AirChipSellUIStr = "Prefabs/Factory/AirChipSellUI";
    public const string AirPlaneAttackGrid = "Prefabs/Factory/AttackAreaGrid";

    public const string FactoryUIStr = "Prefabs/Factory/FactoryUI";
    public const string AirRemakeUIStr = "Prefabs/Factory/AirRemakeUI";
    public const string AirAnimResourceStr = "Prefabs/Factory/AirAnimResource";
    /// <summary>
    /// The one path in this factory block that points into "Prefabs/Shipyard/".
    /// </summary>
    public const string WarShipAnimResourceStr = "Prefabs/Shipyard/WarShipAnimResource";
    public const string AirPlaneStarsprStr = "Prefabs/Factory/AirPlaneStarspr";
    public const string AirTipsUIStr = "Prefabs/Factory/AirTipsUI";

    /// <summary>
    /// Dock arti prefabs; the file on disk for TrafficRecourceHelpStr is "TrafficResouHelp", so
    /// match on the value, not the constant name.
    /// </summary>
    public const string TroopsItemListStr = "Prefabs/DockArti/TroopsItemList";
    public const string DockArtiUIPath = "Prefabs/DockArti/DockArtiUI";
    public const string TrafficItemStr = "Prefabs/DockArti/TrafficItem";
    public const string TrafficRecourceHelpStr = "Prefabs/DockArti/TrafficResouHelp";
    public const string WarMassUIStr = "Prefabs/DockArti/WarMassUI";
    public const string HallRallyItemListStr = "Prefabs/DockArti/HallRallyItemList";
    public const string WarItemListStr = "Prefabs/DockArti/WarItemList";
    public const string RallyDefendInfoStr = "Prefabs/DockArti/RallyDefendInfo";
    public const string MarketplaceListPrefabStr = "Prefabs/DockArti/MarketplaceList";
    

    /// <summary>
    /// Two sets of resource icons: these three under "Textures/City/BuildingIcon/" and the next
    /// three under "Textures/CommonIcons/"; each set is a separate texture with its own cache key.
    /// </summary>
    public const string ElectricityPath = "Textures/City/BuildingIcon/Electricity";
    public const string NuclearPath = "Textures/City/BuildingIcon/Nuclear";
    public const string OilPath = "Textures/City/BuildingIcon/Oil";

    public const string ElectricityTexuturePath = "Textures/CommonIcons/ZY-electric";
    public const string NuclearTexuturePath = "Textures/CommonIcons/ZY-uranium";
    public const string OilTexuturePath = "Textures/CommonIcons/ZY-oil";
    /// <summary>
    /// The city building prefab and its text and timer overlays; CityBuildingTimePath points into
    /// "Prefabs/QueueTimePrefab/".
    /// </summary>
    public const string CityBuildingMgrPath = "Prefabs/CityPrefab/CityBuilding";
    public const string CityBuildingTextPath = "Prefabs/CityPrefab/CityBuildingText";
    public const string CityBuildingTimePath = "Prefabs/QueueTimePrefab/ComBuildingTimeList";

    /// <summary>
    /// Both reuse feature folders, "Prefabs/Items/" and "Prefabs/Quest/", rather than a city
    /// folder.
    /// </summary>
    public const string CityMainItemPath = "Prefabs/Items/ItemUI";
    public const string CityMainQuestPath = "Prefabs/Quest/QuestMainPanel";
    
    /// <summary>
    /// All under "Prefabs/CityPrefab/"; each is a separate bundle file named after its last
    /// segment.
    /// </summary>
    public const string CityEmptyPrefab = "Prefabs/CityPrefab/CityEmptySpacePrefab";
    public const string CityActivityPrefab = "Prefabs/CityPrefab/CityActivityPrefab";
    public const string CityOutCityPrefab = "Prefabs/CityPrefab/CityOutCityPrefab";
    public const string CityStrongHoldPrefab = "Prefabs/CityPrefab/CityStrongholdPrefab";
    public const string CityCommonBuildingPrefab = "Prefabs/CityPrefab/CityBuildingPrefab";
    public const string CityArmTowerBuildingPrefab = "Prefabs/CityPrefab/CityArmTowerBuilding";
    public const string CityGiftBuildPrefab = "Prefabs/CityPrefab/CityGiftBuildPrefab";
    public const string CityStroeBuildPrefab = "Prefabs/CityPrefab/CityStroeBuildPrefab";
    public const string CityCVRepairAndUpgradePath = "Prefabs/CityPrefab/CityCVRepairAndUpgrade";

    public const string CityBuildingListUIPrefab = "Prefabs/CityUI/BuildingListUI";
    public const string CityBuildingListItemUIPrefab = "Prefabs/CityUI/BuildingItem";
    public const string CityBuildingRequirementUIPrefab = "Prefabs/CityUI/BuildingRequirementList";
    public const string CityBuildingRequirementItemUIPrefab = "Prefabs/CityUI/BuildingRequirementItem";
    public const string CityBuildingRequirementItemResPrefab = "Prefabs/CityUI/BuildingRequirementItemRes";
    public const string CityBuildingSpeedUpUIPrefab = "Prefabs/CityUI/BuildingSpeedUpUI";
    public const string CityBuildingDeconstructUIPrefab = "Prefabs/CityUI/BuildingDeconstructUI";
    /// <summary>
    /// Lookups by path must match this string exactly.
    /// </summary>
    public const string BuildingRequirementUIPrefab = "Prefabs/CityUI/BuildingRequirementUI";
    public const string BuildingRemoveUIPrefab = "Prefabs/CityUI/BuildingRemoveUI";

    /// <summary>
    /// Both online reward prefabs sit in "Prefabs/OnlineReward/" although the first constant's name
    /// mentions the city.
    /// </summary>
    public const string CityRewardGetStr = "Prefabs/OnlineReward/OnlineRewardGet";
    public const string OnlineRewardEffectStr = "Prefabs/OnlineReward/OnlineRewardEffect";

    public const string CityAttackedInDoorEffectPath = "Prefabs/Animation/CityAttackInDoor";
    public const string CityAttackedInCityEffectPath = "Prefabs/Animation/CityAttack";
    /// <summary>
    /// Holds the same string as WorldProtectEffectPath above, so both resolve to one prefab and one
    /// cache entry.
    /// </summary>
    public const string CityAttackedOverInCityEffectPath = "Prefabs/Animation/WorldBaohu";
    public const string CityWalkPeopleEffectPath = "Prefabs/Animation/WalkPeoplePrefab";
    public const string CityGiftHelicoptertPath = "Prefabs/Animation/GiftHelicopterPrefab";

    public const string ResourcesPrefabPath = "Prefabs/ResourceMgr/ResourceMgr";
    public const string ResourcesItemPrefabPath = "Prefabs/ResourceMgr/ResourceItem";

    /// <summary>
    /// Ends in "LabImprovedUI" and holds the same string as LabImprovedUIPath in the dock block, so
    /// both load one prefab; WarshipSkillListPath alone points into "Prefabs/LabWarship/".
    /// </summary>
    public const string StrengthenSkillUIPath = "Prefabs/LabImproved/LabImprovedUI";
    public const string StrengthenSkillListPath = "Prefabs/LabImproved/StrengthenSkillList";
    public const string StrengthenFullSkillPath = "Prefabs/LabImproved/StrengthenFullSkill";
    public const string StrengthenOneSkillPath = "Prefabs/LabImproved/StrengthenOneSkill";
    public const string WarshipSkillListPath = "Prefabs/LabWarship/WarshipSkillList";

    /// <summary>
    /// The file on disk is "ShipFactoryWarShip"; BarracksBonusesPath is the one entry in this block
    /// under "Prefabs/Barracks/".
    /// </summary>
    public const string ShipyardSoldierOKPath = "Prefabs/Shipyard/ShipFactoryWarShip";
    public const string ShipFactoryListPath = "Prefabs/Shipyard/ShipFactoryList";
    public const string ShipyardUIPath = "Prefabs/Shipyard/ShipyardUI";
    public const string BarracksBonusesPath = "Prefabs/Barracks/BarracksBonuses";
    public const string WarShipWeaponDetailPath = "Prefabs/Shipyard/WarShipWeaponDetail";
    public const string WarShipWeaponDetailActivePath = "Prefabs/Shipyard/WarShipWeaponDetailActive";
    public const string WarShipWeaponReqItem = "Prefabs/Shipyard/ShipWeaponReqItem";
    public const string BBShipyardUIStr = "Prefabs/Shipyard/BBShipyardUI";
    public const string CCShipyardUIStr = "Prefabs/Shipyard/CCShipyardUI";
    public const string DDShipyardUIStr = "Prefabs/Shipyard/DDShipyardUI";
    /// <summary>
    /// The plain and "1"-suffixed constants name two different files, "WarShipWeaponDetailItem" and
    /// "WarShipWeaponDetailItemNew", and both sit under "Prefabs/Shipyard/".
    /// </summary>
    public const string WorldSupportShipWeaponDetailPath = "Prefabs/Shipyard/WarShipWeaponDetailItem";
    public const string WorldSupportShipWeaponDetailPath1 = "Prefabs/Shipyard/WarShipWeaponDetailItemNew";
    /// <summary>
    /// Particle paths in "WSParticleEffect/"; the "1" suffix on the constant selects a different
    /// file, not a variant of the first.
    /// </summary>
    public const string ShipyardUnlockWeaponParticleStr = "WSParticleEffect/t_huangseguangyun";
    public const string ShipyardUnlockWeaponParticleStr1 = "WSParticleEffect/t_jiemian_02";

    /// <summary>
    /// Activity prefabs under "Prefabs/Activity/"; the file for ActivityInformationPath is
    /// "ActivityRewardInformation".
    /// </summary>
    public const string ActivityUIPath = "Prefabs/Activity/ActivityUI";
    public const string ActivityNewUIPath = "Prefabs/Activity/ActivityNewUI";
    public const string ActivityDetailPath = "Prefabs/Activity/ActivityDetail";
    public const string ActivityInformationPath = "Prefabs/Activity/ActivityRewardInformation";
    public const string ActivityRewardItemPath = "Prefabs/Activity/ActivityRewardItem";
    public const string ActivityHistroyItemPath = "Prefabs/Activity/ActivityHistroyItem";
    public const string ActivityHistroyitemTitlePath = "Prefabs/Activity/ActivityHistroyitemTitle";
    public const string ActivityHistroyDetailPath = "Prefabs/Activity/ActivityHistroyDetail";
    public const string ActivityGetPointsPath = "Prefabs/Activity/ActivityGetPoints";
    public const string ActivityRewardItemListPath = "Prefabs/Activity/ActivityRewardItemList";
    public const string ActivityGetWayListPath = "Prefabs/Activity/ActivityGetWayList";
    public const string ActivityRankListPath = "Prefabs/Activity/ActivityRankList";
    public const string ActivityRewardListPath = "Prefabs/Activity/ActivityRewardList";

    public const string ActivityBlockPath = "Prefabs/Activity/ActivityBlock";
    public const string ActivityLineItemPath = "Prefabs/Activity/ActivityLineItem";

    /// <summary>
    /// Cross-server prefabs; the file for CrossServerRankDetailPath is "CrossServerDetail".
    /// </summary>
    public const string CrossServerUIPath = "Prefabs/CrossServer/CrossServerUI";
    public const string CrossScoreItemPath = "Prefabs/CrossServer/CrossScoreItem";
    public const string CrossServerWingPath = "Prefabs/CrossServer/CrossServerWing";
    public const string CrossServerRankDetailPath = "Prefabs/CrossServer/CrossServerDetail";

    /// <summary>
    /// Guide prefabs; the files for GuidePirateFingerPath and GuideQuestFingerPath are
    /// "PriateFinger" and "QuestFinger".
    /// </summary>
    public const string GuideFreshmanPath = "Prefabs/FreshmanGuide/GuideFreshman";
    public const string GuideFingerPath = "Prefabs/FreshmanGuide/GuideFinger";
    public const string GuidePirateFingerPath = "Prefabs/FreshmanGuide/PriateFinger";
    public const string GuideTipsPath = "Prefabs/FreshmanGuide/GuideTips";
    public const string GuideShipTipsPath = "Prefabs/FreshmanGuide/GuideShipTips";
    public const string GuideWarTipsPath = "Prefabs/FreshmanGuide/GuideWarTips";
    public const string GuideQuestFingerPath = "Prefabs/FreshmanGuide/QuestFinger";
    public const string WeakGuidePath = "Prefabs/FreshmanGuide/WeakGuide";
    public const string WeakGuideFreshmanPath = "Prefabs/FreshmanGuide/WeakGuideFreshman";

    /// <summary>
    /// Store prefabs, including the black market item, all under "Prefabs/Store/".
    /// </summary>
    public const string StoreUIPath = "Prefabs/Store/StoreUI";
    public const string StoreAirPath = "Prefabs/Store/StoreAir";
    public const string StoreItemPath = "Prefabs/Store/StoreItem";
    public const string BlackMarketItemPath = "Prefabs/Store/BlackMarketItem";
    public const string StoreTextPath = "Prefabs/Store/StoreText";

    /// <summary>
    /// Chat prefabs, all under "Prefabs/Chat/", each a separate bundle file and cache key.
    /// </summary>
    public const string ChatUIPath = "Prefabs/Chat/ChatUI";
    public const string ChatRoomPath = "Prefabs/Chat/ChatRoom";
    public const string ChatRoomChatPath = "Prefabs/Chat/ChatRoomChat";
    public const string ChatManagePath = "Prefabs/Chat/ChatManage";
    public const string ChatRoomManagePath = "Prefabs/Chat/ChatRoomManage";
    public const string ChatingPath = "Prefabs/Chat/Chating";
    public const string ChatingManagePath = "Prefabs/Chat/ChatingManage";
    public const string ChatBlockUserPath = "Prefabs/Chat/ChatBlockUser";
    public const string ChatBlockSuccessPath = "Prefabs/Chat/ChatBlockSuccess";
    public const string ChatPendingInvitesPath = "Prefabs/Chat/ChatPendingInvites";
    public const string ChatInvitesPath = "Prefabs/Chat/ChatInvites";
    public const string ChatCreatRoomPath = "Prefabs/Chat/ChatCreatRoom";
    public const string ChatJoinRoomPath = "Prefabs/Chat/ChatJoinRoom";
    public const string ChatDeleteContactPath = "Prefabs/Chat/ChatDeleteContact";
    public const string ChatRoomNamePath = "Prefabs/Chat/ChatRoomName";
    public const string ChatContactPath = "Prefabs/Chat/ChatContact";
    public const string ChatRoomDeletePath = "Prefabs/Chat/ChatRoomDelete";
    public const string ChatMemberPath = "Prefabs/Chat/ChatMember";
    public const string ChatEditWelcomePath = "Prefabs/Chat/ChatEditWelcome";
    public const string ChatSearchResultPath = "Prefabs/Chat/ChatSearchResult";
    public const string ChatYaoqingPath = "Prefabs/Chat/ChatYaoqing";
    public const string ChatBlockManagePath = "Prefabs/Chat/ChatBlockManage";
    public const string ChatBlockListPath = "Prefabs/Chat/ChatBlockList";
    public const string ChatFriendManagePath = "Prefabs/Chat/ChatFriendManage";
    public const string ChatChangeNameTipsPath = "Prefabs/Chat/ChatChangeNameTips";

    /// <summary>
    /// Alliance prefabs start here and run through the tower block; all share "Prefabs/Alliance/".
    /// </summary>
    public const string AllianceJoinTipUIStr = "Prefabs/Alliance/AllianceJoinTipUI";
    public const string AllianceJoinRecommendUIStr = "Prefabs/Alliance/AllianceJoinRecommendUI";
    public const string AllianceJoinRecommendListStr = "Prefabs/Alliance/AllianceJoinRecommendList";

    public const string AllianceJoinInPrefabStr = "Prefabs/Alliance/AllianceJoinUI";
    public const string AllianceJoinInListPrefabStr = "Prefabs/Alliance/AllianceJoinList";

    public const string AllianceMainUIPrefabStr = "Prefabs/Alliance/AllianceMainUI";

    public const string AllianceIconPrefabStr = "Prefabs/Alliance/AllianceSelectIcon";

    public const string AllianceSelectIconPrefabStr = "Prefabs/Alliance/AllianceSelectIconSingle";
    public const string AllianceStorePrefabStr = "Prefabs/Alliance/AllianceStore";
    public const string AllianceStoreItemPrefabStr = "Prefabs/Alliance/AllianceStoreItem";
    public const string AllianceStoreBuyItemPrefabStr = "Prefabs/Alliance/AllianceStoreBuyItem";
    public const string AllianceLimitPrefabStr = "Prefabs/Alliance/AllianceLimit";
    public const string AllianceLimitListPrefabStr = "Prefabs/Alliance/AllianceLimitList";
    public const string AllianceLeaveOrDismissBPrefabStr = "Prefabs/Alliance/AllianceLeaveOrDismissB";
    /// <summary>
    /// The file is "AllianceLeaveOrDismissS", the counterpart of the "B" file in the line above.
    /// </summary>
    public const string AllianceTiShiPrefabStr = "Prefabs/Alliance/AllianceLeaveOrDismissS";
    public const string AllianceChangeSymbolPrefabStr = "Prefabs/Alliance/AllianceChangeSymbol";
    public const string AllianceChangeRecruitPrefabStr = "Prefabs/Alliance/AllianceOpenRecruitment";
    public const string AllianceChangeNamePrefabStr = "Prefabs/Alliance/AllianceChangeName";
    public const string AllianceManageMemberPrefabStr = "Prefabs/Alliance/AllianceManageMember";
    public const string AllianceManageMemberListPrefabStr = "Prefabs/Alliance/AllianceManageMemberList";
    public const string AllianceBlackManagePrefabStr = "Prefabs/Alliance/AllianceBlackManage";
    public const string AllianceManageApplicantsPrefabStr = "Prefabs/Alliance/AllianceManageApplicants";
    public const string AllianceManageInvitePrefabStr = "Prefabs/Alliance/AllianceManageInvite";
    public const string AllianceManageApplicantListPrefabStr = "Prefabs/Alliance/AllianceManageApplicantList";
    public const string AllianceManageInvitesListPrefabStr = "Prefabs/Alliance/AllianceManageInvitesList";
    public const string AllianceDescriptionPrefabStr = "Prefabs/Alliance/AllianceDescription";
    public const string AllianceViewRankPrefabStr = "Prefabs/Alliance/AllianceViewRank";
    public const string AllianceViewPermissionsPrefabStr = "Prefabs/Alliance/AllianceViewPermissions";
    public const string AllianceViewPermissionsListPrefabStr = "Prefabs/Alliance/AllianceViewPermissionsList";
    public const string AllianceGiftsPrefabStr = "Prefabs/Alliance/AllianceGifts";
    public const string AllianceGiftsListPrefabStr = "Prefabs/Alliance/AllianceGiftsList";
    public const string AllianceInformationPrefabStr = "Prefabs/Alliance/AllianceInformation";
    public const string AllianceMemberPrefabStr = "Prefabs/Alliance/AllianceMember";
    public const string AllianceMemberOtherPrefabStr = "Prefabs/Alliance/AllianceMemberOther";
    public const string AllianceMemberListPrefabStr = "Prefabs/Alliance/AllianceMemberList";
    public const string AllianceMemberListOtherPrefabStr = "Prefabs/Alliance/AllianceMemberListOther";
    public const string AllianceLeaveMessagePrefabStr = "Prefabs/Alliance/AllianceLeaveMessage";
    public const string AllianceLeaveMessageInputPrefabStr = "Prefabs/Alliance/AllianceLeaveMessageInput";
    public const string AllianceLeaveMessageListPrefabStr = "Prefabs/Alliance/AllianceLeaveMessageList";
    public const string AllianceSummaryStatsPrefabStr = "Prefabs/Alliance/AllianceSummaryStats";
    public const string AllianceSummaryStatsOtherPrefabStr = "Prefabs/Alliance/AllianceSummaryStatsOther";
    public const string AllianceTimeHelpPrefabStr = "Prefabs/Alliance/AllianceTimeHelp";
    public const string AllianceTimeHelpInfoPrefabStr = "Prefabs/Alliance/AllianceTimeHelpInfo";
    public const string AllianceTimeHelpListPrefabStr = "Prefabs/Alliance/AllianceTimeHelpList";
    public const string AllianceReinforcePrefabStr = "Prefabs/Alliance/AllianceReinforce";
    public const string AllianceReinforceListPrefabStr = "Prefabs/Alliance/AllianceReinforceList";
    public const string AllianceReinforceCasePrefabStr = "Prefabs/Alliance/AllianceReinforceCase";
    public const string AllianceChangeColorPrefabStr = "Prefabs/Alliance/AllianceChangeColor";
    public const string AllianceChangeColorSinglePrefabStr = "Prefabs/Alliance/AllianceChangeColorSingle";
    public const string AllianceWarPrefabStr = "Prefabs/Alliance/AllianceWar";
    /// <summary>
    /// The "2" suffix selects a separate prefab, "AllianceWar2".
    /// </summary>
    public const string AllianceWarPrefabStr2 = "Prefabs/Alliance/AllianceWar2";
    public const string AllianceResourceHelpPrefabStr = "Prefabs/Alliance/AllianceResourceHelp";
    public const string AllianceRankPrefabTitle = "Prefabs/Alliance/AllianceStatsRank";

    public const string AllianceEventListPrefab="Prefabs/Alliance/AllianceEventMsgList";
    public const string AllianceMemberMoreUI = "Prefabs/Alliance/AllianceMemberMore";
    public const string AllianceManageRowLinePrefab = "Prefabs/Alliance/AllianceManageRowLine";
    public const string AllianceViewPerTotalPrefab = "Prefabs/Alliance/AllianceViewPerTotal";

    public const string AllianceTowerRepairUIPrefab = "Prefabs/Alliance/AllianceTowerRepairUI";
    public const string AllianceTowerListPrefab = "Prefabs/Alliance/AllianceTowerList";
    public const string AllianceTowerRepairListPrefab = "Prefabs/Alliance/AllianceTowerRepairList";
    public const string AllianceTowerResUIPrefab = "Prefabs/Alliance/AllianceTowerResUI";
    public const string AllianceTowerResOptPrefab = "Prefabs/Alliance/AllianceTowerResOpt";
    public const string AllianceTowerResOptListPrefab = "Prefabs/Alliance/AllianceTowerResOptList";
    public const string AllianceTowerTechUIPrefab = "Prefabs/Alliance/AllianceTowerTechUI";
    public const string AllianceTowerTechTreeUIPrefab = "Prefabs/Alliance/AllianceTowerTechTreeUI";
    public const string AllianceTowerTechTreeListPrefab = "Prefabs/Alliance/AllianceTowerTechTreeList";
    public const string AllianceTowerTechDetailUIPrefab = "Prefabs/Alliance/AllianceTowerTechDetailUI";
    public const string AllianceTowerTechDetailReqItemPre = "Prefabs/Alliance/AllianceTowerTechDetailReqItem";
    public const string AllianceTowerTechRecordListPrefab = "Prefabs/Alliance/AllianceTowerTechRecordList";
    public const string AllianceTowerDoanteRankUIPrefab = "Prefabs/Alliance/AllianceTowerDoanteRankUI";
    public const string AllianceTowerTipsPrefabPath = "Prefabs/Alliance/AllianceTowerTips";


    /// <summary>
    /// Hero prefabs under "Prefabs/Hero/"; OtherHeroEquipmentPrefabStr below is a separate file
    /// from HeroEquipmentPrefabStr.
    /// </summary>
    public const string HeroPrefabStr = "Prefabs/Hero/HeroUI";
    public const string HeroSkillPrefabStr = "Prefabs/Hero/HeroSkill";
    public const string HeroSkillListPrefabStr = "Prefabs/Hero/HeroSkillList";
    public const string HeroBoostPrefabStr = "Prefabs/Hero/HeroBoosts";
    public const string HeroLevelUpBoxPrefabStr = "Prefabs/Hero/HeroLevelUpBox";

    public const string HeroEquipmentPrefabStr = "Prefabs/Hero/HeroEquipment";
    public const string HeroEquipmentValueTwoCenter = "Prefabs/Hero/HeroEquipmentValueTwoCenter";

    public const string HeroEquipListPrefabStr = "Prefabs/Hero/HeroEquipList";
    public const string OtherHeroEquipmentPrefabStr = "Prefabs/Hero/OtherHeroEquipment";
    


    public const string ItemChestListPrefabStr = "Prefabs/Items/ItemChestList";
    public const string ItemSinglePrefabStr = "Prefabs/Items/ItemSingle";
    public const string ItemCommonPrefabStr = "Prefabs/Items/ItemCommon";

    public const string ItemListPrefabStr = "Prefabs/Items/ItemList";
    public const string ItemTwoListPrefabStr = "Prefabs/Items/ItemTwoList";


    //道具相关
    public const string ItemEffectsPrefabStr = "Prefabs/Items/ItemEffects";
    /// <summary>
    /// The Up and Down variants are separate files in the same folder as ItemEffectsPrefabStr.
    /// </summary>
    public const string ItemEffectsPrefabStrUp = "Prefabs/Items/ItemEffectsUp";
    public const string ItemEffectsPrefabStrDown = "Prefabs/Items/ItemEffectsDown";
    public const string ItemUseMoreUIPrefabStr = "Prefabs/Items/ItemUseMoreUI";
    /// <summary>
    /// These paths point into "Cartoon/" rather than "Prefabs/"; the loaders treat them alike,
    /// checking for a bundle file that mirrors the same folders.
    /// </summary>
    public const string ItemEffectsMoresPrefabStr = "Cartoon/Daojuhuode/DJ_huode";
    public const string ItemEffectsMoresForBattlePrefabStr = "Cartoon/Daojuhuode/DJ_huode_battle";
    public const string CommonClickEffectDeatilPath = "Cartoon/XinshouYinDao/GH_dianji";

    //Equipment
    public const string EquipMentRecipesStr = "Prefabs/EquipMentUI/EquipMentRecipesUI";
    /// <summary>
    /// Equipment making prefabs under "Prefabs/EquipMentUI/"; the file for EquipMnetMaterialStr is
    /// "EquipMentItemUI".
    /// </summary>
    public const string EquipMentRecipesListStr = "Prefabs/EquipMentUI/EquipMentRecipesListUI";
    public const string EquipMentMakingUI = "Prefabs/EquipMentUI/EquipMentMakingUI";
    public const string EquipMentMakingListUI = "Prefabs/EquipMentUI/EquipMentMakingItemListUI";
    public const string EquipMentTypeStr = "Prefabs/EquipMentUI/EquipMentItemListUI";
    public const string EquipMnetMaterialStr = "Prefabs/EquipMentUI/EquipMentItemUI";
    public const string EquipMentBootsListStr = "Prefabs/EquipMentUI/EquipMentBootsList";
    public const string EquipMentBootsAttrbuteListStr = "Prefabs/EquipMentUI/EquipMentBootsAttrbuteListUI";

    public const string EquipMentComBinUIStr = "Prefabs/EquipMentUI/EquipMentComBinUI";
    public const string EquipItemListStr = "Prefabs/EquipMentUI/EquipItemList";
    public const string EquipMentMaterialComBinUIStr = "Prefabs/EquipMentUI/EquipMentMaterialComBinUI";

    public const string EquipInfoListPath = "Prefabs/EquipMentUI/EquipMentInfoList";
    public const string EquipmentInformationStr = "Prefabs/EquipMentUI/EquipMentInforMation";
    public const string EquipMaterialItemListStr = "Prefabs/EquipMentUI/EquipMaterialItemList";
    public const string EquipSmallEffectPath = "Prefabs/EquipMentUI/EquipmentSmallEffect";
    /// <summary>
    /// Points to "EquipmentLongEffect", a different file from the small effect above.
    /// </summary>
    public const string EquipSmallEffectPath2 = "Prefabs/EquipMentUI/EquipmentLongEffect";
    public const string EquipmentEffect1 = "Prefabs/EquipMentUI/EquipmentEffect1";
    public const string EquipmentEffect2 = "Prefabs/EquipMentUI/EquipmentEffect2";

    /// <summary>
    /// The file for EquipListStr is "EuipList"; lookups must use the value exactly.
    /// </summary>
    public const string EquipMentStorgeStr = "Prefabs/Storage/EquipMentStorge";
    public const string EquipListStr = "Prefabs/Storage/EuipList";

    /// <summary>
    /// Gem and material prefabs under "Prefabs/GemMaterial/".
    /// </summary>
    public const string EquipGemMaterialStr = "Prefabs/GemMaterial/EquipGemMaterial";
    public const string EquipGemListStr = "Prefabs/GemMaterial/GemList";
    public const string MaterialListStr = "Prefabs/GemMaterial/MaterialList";
    public const string GemMateralInformationStr = "Prefabs/GemMaterial/GemMateralInformation";

    /// <summary>
    /// The forge folder holds the list, combine and gem-beset prefabs down to ComBineMessageBoxStr.
    /// </summary>
    public const string ForgeListStr = "Prefabs/Forge/ForgeListUI";

    public const string CombineUIStr = "Prefabs/Forge/CombineUI";
    public const string CombineItemStr = "Prefabs/Forge/CombineItemUI";

    public const string GemsBesetUIStr = "Prefabs/Forge/GemsBesetUI";
    public const string GemBesetNoteItemUIStr = "Prefabs/Forge/GemBesetNoteItemUI";
    public const string GemBesetSelectUIStr = "Prefabs/Forge/GemBesetSelectUI";
    public const string GemItemUIStr = "Prefabs/Forge/GemItemUI";
    public const string GemNoteItemUIStr = "Prefabs/Forge/GemNoteItemUI";
    public const string ComBineMessageBoxStr = "Prefabs/Forge/ComBineMessageBox";

    //lottery
    public const string LotteryUI = "Prefabs/Lottery/LotteryUI";
    /// <summary>
    /// Lottery prefabs under "Prefabs/Lottery/".
    /// </summary>
    public const string LotteryItem = "Prefabs/Lottery/LotteryItem";
    public const string LotteryReward = "Prefabs/Lottery/LotteryReward";
    public const string LotteryBoxUI = "Prefabs/Lottery/LotteryBoxUI";
    public const string LotteryBoxItem = "Prefabs/Lottery/LotteryBoxItem";
    public const string LotteryOpenBox = "Prefabs/Lottery/LotteryOpenBox";


    //Login
    public const string LoginRewardUIPath = "Prefabs/LoginReward/LoginRewardUI";
    public const string LoginRewardItemPath = "Prefabs/LoginReward/LoginRewardItem";

    /// <summary>
    /// The files are "PayUIS" here and "payList" in lower case below; on a case-sensitive file
    /// system the .ab file checked by LoadPrefab must match that casing.
    /// </summary>
    public const string PayUIPrefabStr = "Prefabs/Pay/PayUIS";
    //Activity
    public const string PayActivityPrefab = "Prefabs/Pay/PayActivity";

    public const string PayListPrefabStr = "Prefabs/Pay/payList";
    public const string PayBagPrefabStr = "Prefabs/Pay/Pay_Package";
    public const string PayPopupPayUIFullScreenListStr = "Prefabs/Pay/PayPopupPayUIFullScreenList";
    public const string PayRewardUISuccessListStr = "Prefabs/Pay/PayRewardUISuccessList";

    public const string PayToPopuForWindow = "Prefabs/Pay/PayPopupPayUI";
    public const string Pay_Information = "Prefabs/Pay/Pay_Information";
    public const string PayRewardListUI = "Prefabs/Pay/PayRewardListUI";
    public const string PayRewardUI = "Prefabs/Pay/PayRewardUI";
    public const string PayLevelUI = "Prefabs/Pay/PayLevelUI";
    public const string Pay_change = "Prefabs/Pay/Pay_change";
    public const string AccountUIPre = "Prefabs/Pay/AccountUI";

    /// <summary>
    /// The file on disk ends in "_bing".
    /// </summary>
    public const string AccountUI_BindPre = "Prefabs/Pay/AccountUI_bing";
    public const string PayPopupPayUIFullScreen = "Prefabs/Pay/PayPopupPayUIFullScreen";

    public const string PaySalePromotionUIStr = "Prefabs/Pay/PaySalePromotionUI";
    public const string PayMonthRewardUIStr = "Prefabs/Pay/PayMonthRewardUI";

    public const string PayActivityPanelStr = "Prefabs/Pay/PayActivityPanel";
    public const string PayActivityPanelEntryStr = "Prefabs/Pay/PayActivityPanelEntry";
    public const string PayActivityItemListStr = "Prefabs/Pay/PayActivityItemList";
    public const string PayActivityCostRankPanelStr = "Prefabs/Pay/PayActivityCostRankPanel";
    public const string PayActivityScoreItemStr = "Prefabs/Pay/PayActivityScoreItem";

    public const string MarketplaceUIPrefabStr = "Prefabs/Marketplace/MarketplaceUI";

    /// <summary>
    /// Queue timer prefabs under "Prefabs/QueueTimePrefab/", the folder CityBuildingTimePath above
    /// also uses.
    /// </summary>
    public const string QueueTimeMarchInfoStr = "Prefabs/QueueTimePrefab/QueueTimeMarchInfo";
    public const string QueueTimeMarchStr = "Prefabs/QueueTimePrefab/MarchQueueTimeList";
    public const string CityFreeListStr = "Prefabs/QueueTimePrefab/CityFreeList";
    public const string QueueTimeMarchInfoFreeStr = "Prefabs/QueueTimePrefab/MarchFreeQueueTimeList";
    public const string QueueTimeStudyListPrefabStr = "Prefabs/QueueTimePrefab/QueueTimeStudyList";
    public const string QueueTimeBuildListPrefabStr = "Prefabs/QueueTimePrefab/QueueTimeBuildList";
    public const string CommQueueTimePrefabStr = "Prefabs/QueueTimePrefab/CommQueueTime";
    public const string QueueTimeCityPrefab = "Prefabs/QueueTimePrefab/QueueTimeCity";
    public const string QueueTimePrefabStr = "Prefabs/QueueTimePrefab/QueueTimeList";
    public const string QueueTimeSpeedPerfabStr = "Prefabs/QueueTimePrefab/QueueTimeSpeedUp";
    public const string QueueTimeBottomUIStr = "Prefabs/QueueTimePrefab/QueueTimeBottomUI";

    /// <summary>
    /// CreateBuildTimeUIStr stays in the queue-time folder while the next two use
    /// "Prefabs/CityBuildingUI/".
    /// </summary>
    public const string CreateBuildTimeUIStr = "Prefabs/QueueTimePrefab/CreateBuildTimeUI";
    public const string ResourceBuildingUIItemPath = "Prefabs/CityBuildingUI/CityResourceBuildingItemUI";
    public const string ResourceBuildingFarmBottomTips = "Prefabs/CityBuildingUI/ResourceBuildingFarmBottomTips";

    /// <summary>
    /// Resource gain effect prefabs; GetGoldEffectStr at the end is a particle path in
    /// "WSParticleEffect/".
    /// </summary>
    public const string GetResourceNumEffectStr = "Prefabs/GetResourceEffect/GetResourceNumEffect";
    public const string GetResNumItemStr = "Prefabs/GetResourceEffect/GetResNumItem";
    public const string GetResEffectItemStr = "Prefabs/GetResourceEffect/GetResEffectItem";
    public const string GetResEffectControlStr = "Prefabs/GetResourceEffect/GetResEffectControl";
    public const string GetGoldEffectStr = "WSParticleEffect/t_jinbixuanzhuan";

    /// <summary>
    /// Stronghold prefabs; StrongholdChangeNamePrefabStr alone points into "Prefabs/Base/".
    /// </summary>
    public const string StrongholdListInfoOwnedStr = "Prefabs/Stronghold/StrongholdListInfoOwned";
    public const string StrongholdChangeNamePrefabStr = "Prefabs/Base/StrongholdChangeName";
    public const string StrongholdListPrefabStr = "Prefabs/Stronghold/StrongholdInfoDetailsList";
    public const string StrongholdListInformationPerfabStr = "Prefabs/Stronghold/StrongholdListInfo";
    public const string StrongholdBuildInformationPerfabStr = "Prefabs/Stronghold/StrongholdBuildInfoList";
    public const string StrongholdChangeNameItemPerfabStr = "Prefabs/Stronghold/StrongholdChangeNameItem";

    /// <summary>
    /// CV base prefabs, all in "Prefabs/Base/".
    /// </summary>
    public const string CVBaseUI = "Prefabs/Base/BaseUI";
    public const string CVBaseUI_CVList = "Prefabs/Base/CVList";
    public const string CVBaseUI_CVResearchList = "Prefabs/Base/CVResearchList";
    public const string CVBaseUI_CVResearchEffectPrefab = "Prefabs/Base/CVStrongEffect";
    public const string CVGetSuccessUIPath = "Prefabs/Base/CVGetSuccessPanel";
    public const string CVBaseUI_CVDeployList = "Prefabs/Base/CVPlaneDeployList";
    public const string CVBaseUI_CVSkillPanel = "Prefabs/Base/CVSkillPanel";
    public const string CVBaseUI_CVSkillList = "Prefabs/Base/CVSkillList";
    public const string CVBaseUI_CVSkillBox = "Prefabs/Base/CVSkillBox";
    public const string CVBaseUI_CVDeployPanel = "Prefabs/Base/CVAirDeployPanel";
    public const string CVBaseUI_CVSellPanel = "Prefabs/Base/CVSellMsgBox";
    public const string CVBaseUI_CVCurePanel = "Prefabs/Base/CVCureBox";
    public const string CVBaseUI_CvGoldBuyItem = "Prefabs/Base/CvGoldBuyItem";
    public const string CVMainCityPanelStr = "Prefabs/Base/CVMainCityPanel";
    public const string CVBaseClassUIPrefabStr = "Prefabs/Base/CVBaseClassUIPrefab";
    public const string CVBaseStarsPrefabStr = "Prefabs/Base/CVBaseStarsPrefab";

    public const string DockFormationListPath = "Prefabs/Dock/DockFormationlist";
    public const string DockFormationInfoPath = "Prefabs/Dock/DockFormationInfo";
    public const string DockSelectShipPath = "Prefabs/Dock/DockSelectShip";
    public const string DockChooseShipPath = "Prefabs/Dock/DockChooseShipNew";
    public const string DockSelectACPath = "Prefabs/Dock/DockSelectAC";
    public const string DockSelectShipListPath = "Prefabs/Dock/DockSelectShipList";
    public const string DockChooseShipListPath = "Prefabs/Dock/DockChooseShipList";
    public const string DockChooseACListPath = "Prefabs/Dock/DockChooseACList";
    public const string DockSelectShipNumPath = "Prefabs/Dock/DockSelectShipNum";
    public const string DockRepairListPath = "Prefabs/Dock/DockRepairList";
    public const string DockUIPath = "Prefabs/Dock/DockUI";
    /// <summary>
    /// Holds the same string as StrengthenSkillUIPath, so both load one prefab and share a cache
    /// entry.
    /// </summary>
    public const string LabImprovedUIPath = "Prefabs/LabImproved/LabImprovedUI";
    public const string DockSelectACListPath = "Prefabs/Dock/DockSelectACList";
    public const string DockAlertpreparePath = "Prefabs/Dock/DockAlertprepare";
    public const string DockAlertLayOutPath = "Prefabs/Dock/DockAlertLayOut";
    public const string DockSendBackPath = "Prefabs/Dock/DockSendBack";
    public const string DockRedLightAlertPath = "Prefabs/Dock/DockRedLightAlert";
    public const string DockRedLightTipPath = "Prefabs/Dock/DockRedLightTip";

    public const string ArmTowerUIPath = "Prefabs/ArmTower/ArmTowerUI";

    public const string ActiveDailyScoreItemPath="Prefabs/ActiveDaily/ActiveDailyScoreItem";
    public const string ActiveDailyGetItemPath = "Prefabs/ActiveDaily/ActiveDailyGetItem";
    public const string ActiveDailyRewardItemPath = "Prefabs/ActiveDaily/ActiveDailyRewardItem";
    public const string ActiveDailyRewardPath = "Prefabs/ActiveDaily/ActiveDailyReward";
    public const string ActiveDailyGetDetailPath = "Prefabs/ActiveDaily/ActiveDailyGetDetail";

    /// <summary>
    /// VIP prefabs under "Prefabs/VIP/".
    /// </summary>
    public const string VIPUIPath = "Prefabs/VIP/VIPUI";
    public const string VIPItemPath = "Prefabs/VIP/VIPItem";
    public const string VIPLevelMarkPath = "Prefabs/VIP/VIPLevelMark";
    public const string VIPDetailPath = "Prefabs/VIP/VIPDetail";
    public const string VIPDetailItemPath = "Prefabs/VIP/VIPDetailItem";
    public const string VIPItemLine = "Prefabs/VIP/VIPItemLine";
    public const string VIPQuestsPath = "Prefabs/VIP/VIPQuests";

    //WatchTower
    public const string RadarLevelDiffPanelPath = "Prefabs/Radar/RadarLevelDiffPanel";
    /// <summary>
    /// Radar and watch-tower detail prefabs, all under "Prefabs/Radar/".
    /// </summary>
    public const string RadarUIMainPath = "Prefabs/Radar/RadarUI";
    public const string WatchTowerItemPath = "Prefabs/Radar/WatchTowerItem";
    public const string WatchTowerItemATPath = "Prefabs/Radar/RadarDetailInfoAddTime";
    public const string WatchTowerDetailPath = "Prefabs/Radar/RadarDetailInfo";
    public const string WatchTowerDetailBigPath = "Prefabs/Radar/RadarDetailInfoBig";
    public const string RadarDetailSupportPath = "Prefabs/Radar/RadarDetailSupport";
    public const string WatchTowerDetailTitleItemSupportPath = "Prefabs/Radar/WatchTowerDetailTitleItemSupport";
    /// <summary>
    /// Holds the same string as WatchTowerDetailMarchTypeItemPath below, so both load one prefab
    /// and share a cache key.
    /// </summary>
    public const string WatchTowerDetailLabelItemPath = "Prefabs/Radar/WatchTowerDetailMarchTypeItemLv5";
    public const string WatchTowerDetailBtnItemPath = "Prefabs/Radar/WatchTowerDetailBtnItem";
    public const string WatchTowerDetailProgressBarItemPath = "Prefabs/Radar/WatchTowerDetailProgressBarItem";
    public const string WatchTowerDetailTitleItemPath = "Prefabs/Radar/WatchTowerDetailTitleItem";
    public const string WatchTowerDetailMarchTypeItemPath = "Prefabs/Radar/WatchTowerDetailMarchTypeItemLv5";
    /// <summary>
    /// The Lv6 file is separate from the Lv5 one named by the two constants above.
    /// </summary>
    public const string WatchTowerDetailMarchTypeItemLv6Path = "Prefabs/Radar/WatchTowerDetailMarchTypeItemLv6";
    public const string WatchTowerDetailHeroItemPath = "Prefabs/Radar/WatchTowerDetailHeroItem";
    public const string WatchTowerDetailKeyTwoPath = "Prefabs/Radar/WatchTowerDetailKeyTwo";
    public const string WatchTowerDetailKeyOnePath = "Prefabs/Radar/WatchTowerDetailKeyOne";
    public const string WatchTowerDetailValTwoPath = "Prefabs/Radar/WatchTowerDetailValTwo";
    public const string WatchTowerDetailValTwo1Path = "Prefabs/Radar/WatchTowerDetailValTwo1";
    public const string WatchTowerDetailValOnePath = "Prefabs/Radar/WatchTowerDetailValOne";
    public const string WatchTowerDetailPositionPath = "Prefabs/Radar/WatchTowerDetailPositionItem";
    public const string WatchTowerDetailTroopAtk = "Prefabs/Radar/WatchTowerDetailTroopsAtk";
    public const string WatchTowerDetailTroopHelp = "Prefabs/Radar/WatchTowerDetailTroopsHelp";

    /// <summary>
    /// Embassy prefabs; the two WorldWonder lists also sit in "Prefabs/Embassy/".
    /// </summary>
    public const string EmbassyUIStr = "Prefabs/Embassy/EmbassyUI";
	public const string EmbassyListStr = "Prefabs/Embassy/EmbassyList";
	public const string EmbassyListTropInfoStr = "Prefabs/Embassy/EmbassyListTropInfo";
    public const string WorldWonderListStr = "Prefabs/Embassy/WorldWonderList";
    public const string WorldWonderListInfoStr = "Prefabs/Embassy/WorldWonderListInfo";

    //HallofWar
	public const string HallOfWarUIStr = "Prefabs/HallOfWar/HallOfWarUI";
	public const string HallOfWarListStr = "Prefabs/HallOfWar/HallOfWarList";
	public const string HallOfWarRallyStr = "Prefabs/HallOfWar/HallOfWarRally";

    //left star Animation
    public const string StartAnimationWorldUIStr = "StartAnimation/Kaichang_jingtou_02";
    /// <summary>
    /// Start animation prefabs under "StartAnimation/"; the last file name starts with a lower-case
    /// letter, which a case-sensitive file system must match.
    /// </summary>
    public const string StartAnimationCityUIStr = "StartAnimation/Kaichang_jingtou_03";
    public const string StartAnimationSearchUIStr = "StartAnimation/Kaichang_jingtou_04";
    public const string StartAnimationWorldBGUIStr = "StartAnimation/kaichang_world";

    /// <summary>
    /// A texture under "Textures/HeadIcons/", the folder GuidePhotoPath names as a prefix further
    /// down.
    /// </summary>
    public const string GuideManIcon = "Textures/HeadIcons/XSYD-meinv01";

    /// <summary>
    /// Mail prefabs, all under "Prefabs/Mail/".
    /// </summary>
    public const string MailUIStr = "Prefabs/Mail/MailUI";
    public const string MailGroupUIStr = "Prefabs/Mail/MailGroupUI";
    public const string MailListStr = "Prefabs/Mail/MailList";
    public const string MailGroupListStr = "Prefabs/Mail/MailGroupList";
    public const string MailPlayerInboxStr = "Prefabs/Mail/MailPlayerInbox";
    public const string MailPlayerInboxGetStr = "Prefabs/Mail/MailPlayerInboxGet";
    public const string MailPlayerInboxGetListStr = "Prefabs/Mail/MailPlayerInboxGetList";
    public const string MailPlayerInboxInviteStr = "Prefabs/Mail/MailPlayerInboxInvite";
    public const string MailPlayerInboxSystemStr = "Prefabs/Mail/MailPlayerInboxSystem";
    public const string MailPlayerInboxPlayerStr = "Prefabs/Mail/MailPlayerInboxPlayer";
    public const string MailPlayerInboxPlayerListStr = "Prefabs/Mail/MailPlayerInboxPlayerList";
    public const string MailJumpContextStr = "Prefabs/Mail/MailJumpContextPrefab";
    public const string MailRewardInfoStr = "Prefabs/Mail/MailRewardInfo";
    public const string MailSendStr = "Prefabs/Mail/MailSend";
    public const string MailInfoWarStr = "Prefabs/Mail/MailInfoWar";
	public const string MailInfoWarRewardStr = "Prefabs/Mail/MailInfoWarReward";
	public const string MailInfoWarBoostSprStr = "Prefabs/Mail/MailInfoWarBoostSpr";
	public const string MailInfoWarDetalisStr = "Prefabs/Mail/MailInfoWarDetalis";
	public const string MailInfoWarDetalisListStr = "Prefabs/Mail/MailInfoWarDetalisList";
	public const string MailInfoWarDetalisTroopsListStr = "Prefabs/Mail/MailInfoWarDetalisTroopsList";
	public const string MailInfoWarCancelStr = "Prefabs/Mail/MailInfoWarCancel";
    public const string MailInfoWarShipListStr = "Prefabs/Mail/MailInfoWarShipList";
    public const string MailInfoResourceStr = "Prefabs/Mail/MailInfoResource";
    public const string MailInfoTransportStr = "Prefabs/Mail/MailInfoTransport";
    public const string MailInfoResourceCollectionStr = "Prefabs/Mail/MailInfoResourceCollection";
    public const string MailInfoOccupyEmptyStr = "Prefabs/Mail/MailInfoOccupyEmpty";
    public const string MailInfoOccupySuccessListStr = "Prefabs/Mail/MailInfoOccupySuccessList";
    public const string MailInfoSpyOnFailureStr = "Prefabs/Mail/MailInfoSpyOnFailure";
    public const string MailInfoSpyOnSuccessStr = "Prefabs/Mail/MailInfoSpyOnSuccess";
    public const string MailInfoSpyOnSuccessListStr = "Prefabs/Mail/MailInfoSpyOnSuccessList";
    public const string MailLinkManStr = "Prefabs/Mail/MailLinkMan";

    public const string MailRewardItemInfoStr = "Prefabs/Mail/MailRewardItemInfo";

    //迷你奇迹
    public const string MailPlayerInboxMinMiracleStr = "Prefabs/Mail/MailPlayerInboxMinMiracle";
    public const string MailPlayerInboxMMLabListStr = "Prefabs/Mail/MailPlayerInboxMMLabList";

    public const string MailInfoWarProfileUIStr = "Prefabs/Mail/MailInfoWarProfileUI";
    public const string MailInfoWarProfileListStr = "Prefabs/Mail/MailInfoWarProfileList";

    public const string MailInfoBossWarStr = "Prefabs/Mail/MailInfoBossWar";
    /// <summary>
    /// A texture, not a prefab; passed to LoadTexture it gets "_Texture2D" appended for its bundle
    /// name.
    /// </summary>
    public const string MailBackIcon = "Textures/MailInfoImage/TY-daditu";

    public const string FleetCardUI = "Prefabs/FleetCard/FleetCardUI";
    public const string FleetCardAircraftItem = "Prefabs/FleetCard/FleetCardAircraftItem";
    public const string FleetCardShipItem = "Prefabs/FleetCard/FleetCardShipItem";
	public const string FleetCardFlyItem= "Prefabs/FleetCard/FleetCardFlyItem";

    //奇迹
    public const string WorldMiralceui = "Prefabs/Miracle/WorldMiralceUI";
    /// <summary>
    /// Miracle prefabs under "Prefabs/Miracle/"; the file for WorldMiralceui is "WorldMiralceUI".
    /// </summary>
    public const string MiracleBtInfo = "Prefabs/Miracle/MiracleBtInfo";
    public const string MiracleActioningUIPre = "Prefabs/Miracle/MiracleActioningUI";
    public const string MiracleActionTitleInfoPre = "Prefabs/Miracle/MiracleActionTitleInfo";
    public const string MiracleGuardTitleInfoPre = "Prefabs/Miracle/MiracleGuardTitleInfo";

    public const string MiracleHistoryUIPre = "Prefabs/Miracle/MiracleHistoryUI";
    public const string MiracleHistoryItemPre = "Prefabs/Miracle/MiracleHistoryItem";
    public const string MiracleHistoryPlayPre = "Prefabs/Miracle/MiracleHistoryPlay";
    public const string MiracleActionInfoPopPre = "Prefabs/Miracle/MiracleActionInfoPop";
    public const string MiracleBuffInfoPath = "Prefabs/Miracle/MiracleBuffInfo";

    public const string MiracleNameUIPre = "Prefabs/Miracle/MiracleDesNameUI";
    public const string MiracleChangeUIPre = "Prefabs/Miracle/MiracleChangeUI";
    public const string MiracleNoPlayerInfoPopPre = "Prefabs/Miracle/MiracleNoPlayerInfoPop";
    public const string MiraclePlayerInfoPopPre = "Prefabs/Miracle/MiraclePlayerInfoPop";
    public const string MiracleSinglePreBig = "Prefabs/Miracle/MiracleSingleBig";
    public const string MiracleSinglePreMin = "Prefabs/Miracle/MiracleSingleMin";
    public const string MiracleRewardPre = "Prefabs/Miracle/MiracleRewardUI";

    /// <summary>
    /// MinMiracle prefabs have a folder of their own, also used by the two mark paths below.
    /// </summary>
    public const string MinMiracleRewardPre = "Prefabs/MinMiracle/MinMiracleReward";
    public const string MinMiracleRewardBigItemPre = "Prefabs/MinMiracle/MinMiracleRewardBigItem";
    public const string MinMiracleRewardCrossItemPre = "Prefabs/MinMiracle/MinMiracleRewardCrossItem";
    public const string MinMiracleRewardMinItemPre = "Prefabs/MinMiracle/MinMiracleRewardMinItem";

    /// <summary>
    /// The hall of fame prefabs sit under "Prefabs/WorldUI/", while the next two MinMiracle mark
    /// paths sit under "Prefabs/MinMiracle/".
    /// </summary>
    public const string WorldHallofFamePanelPath = "Prefabs/WorldUI/WorldHallofFamePanel";
    public const string WorldHallofFameListPath = "Prefabs/WorldUI/WorldHallofFameList";

    public const string WorldMinMiracleMarkPanelPath = "Prefabs/MinMiracle/WorldMinMiracleMarkPanel";
    public const string WorldMinMiracleMarkListPath = "Prefabs/MinMiracle/WorldMinMiracleMarkList";
    
    //BufferUI
    public const string BufferUIItemPrefab= "Prefabs/BufferUI/BufferUIItem";
    public const string BufferUIPrefab = "Prefabs/BufferUI/BufferUI";

    /// <summary>
    /// Prefabs under "Prefabs/More/".
    /// </summary>
    public const string MorePanel = "Prefabs/More/MorePanel";
    public const string FunctionItem = "Prefabs/More/FunctionItem";
    public const string MoreRowLine = "Prefabs/More/MoreRowLine";
    public const string BattleVolumeControlPanel = "Prefabs/More/BattleVolumeControlPanel";
    public const string ReconfirmControlPanel = "Prefabs/More/ReconfirmControlPanel";

    //language
    public const string LanguagePanel = "Prefabs/Language/Language";
    public const string LanguageFunctionItem = "Prefabs/Language/LanguageFunctionItem";

    //SearchServerPanel
    public const string SwitchServerPanelPrefab = "Prefabs/SwitchServer/SwitchServerPanel";
    public const string SwitchServerListPrefab = "Prefabs/SwitchServer/SwitchServerList";

    //Account
    public const string AccountUIPanelPrefab = "Prefabs/Account/AccountUIPanel";
    public const string AccountSwitchPanelPrefab = "Prefabs/Account/AccountSwitchPanel";

    //MusicVolume
    public const string MusicVolumeControlPanel = "Prefabs/MusicVolumeControl/MusicVolumeControlPanel";

    //PushNotificationpanel
    public const string PushNotificationpanel = "Prefabs/PushNotificationPrefab/PushNotificationPanel";
    public const string PushNotificationItem = "Prefabs/PushNotificationPrefab/PushNotificationItem";

    //Ranking
    public const string RankingPanel = "Prefabs/Ranking/RankingPanel";
    /// <summary>
    /// Ranking prefabs; the message panel files end in "MsgPanelPlayer" and "MsgPanelAlliance".
    /// </summary>
    public const string RankingItem = "Prefabs/Ranking/RankingItem";
    public const string RankingItemMsgPlayerStr = "Prefabs/Ranking/RankingItemMsgPanelPlayer";
    public const string RankingItemMsgAllianceStr = "Prefabs/Ranking/RankingItemMsgPanelAlliance";
    public const string RankSingleItemPlayerStr = "Prefabs/Ranking/RankSingleItemPlayer";
    public const string RankSingleItemAllianceStr = "Prefabs/Ranking/RankSingleItemAlliance";
    public const string RankingTopLine = "Prefabs/Ranking/RankingTopLine";

    //PlayerAddAllianceSearchPanel
    public const string PlayerAddAllianceSearchPanel = "Prefabs/PlayerAddAllianceSearchPanel/PlayerAddAllianceSearchPanel";
    public const string PlayerItem = "Prefabs/PlayerAddAllianceSearchPanel/PlayerItem";
    public const string AllianceItem = "Prefabs/PlayerAddAllianceSearchPanel/AllianceItem";

    //Update
    public const string Update_GD = "Prefabs/Update_GD/Update_GD";
    /// <summary>
    /// AddToDownLoadList instantiates this prefab when no Update_Assetbundle instance is found; it
    /// shares "Prefabs/Update_GD/" with Update_GD.
    /// </summary>
    public const string Update_AssetbundlePath = "Prefabs/Update_GD/Update_Assetbundle";


    public const string GoldChestIcon = "Textures/Item/GoldChest";
    /// <summary>
    /// Holds the same string as GoldChestIcon, so both load one texture and share one cache entry.
    /// </summary>
    public const string goddessIcon = "Textures/Item/GoldChest";
    public const string FreeIcon = "Textures/Item/FreeSpeedUp";

    //公共图片
    public const string loading_1 = "Textures/NewCommonIcons/XSYD-zhanshitu02";
    /// <summary>
    /// loading_1 and loading_2 sit in "Textures/NewCommonIcons/", while loading_3 and loading_4
    /// point into "Textures/BattleScene/Battle/".
    /// </summary>
    public const string loading_2 = "Textures/NewCommonIcons/XSYD-zhanshitu03";
    public const string loading_3 = "Textures/BattleScene/Battle/JS-shibaitu";
    public const string loading_4 = "Textures/BattleScene/Battle/JS-shenglitu";

    /// <summary>
    /// Strategy prefabs; the file for StrategyChileItem is "StrategyChildItem".
    /// </summary>
    public const string StrategyPanel = "Prefabs/Strategy/StrategyPanel";
    public const string StrategyChileItem = "Prefabs/Strategy/StrategyChildItem";
    public const string StrategyDetailLabel = "Prefabs/Strategy/StrategyDetailLabel";

    //UIPay
    public const string ChoosePoint = "Textures/Pay/TY-qiehuanxiaodian-lan";
    public const string ChooseNotPoint = "Textures/Pay/TY-qiehuanxiaodian-hui";

    //航母系统
    public const string CVPinZhiDi_lv = "Textures/NewCommonIcons/TY-hangmupinzhidi_lv";
    /// <summary>
    /// Four textures that differ only in the suffix after the last underscore.
    /// </summary>
    public const string CVPinZhiDi_lan = "Textures/NewCommonIcons/TY-hangmupinzhidi_lan";
    public const string CVPinZhiDi_zi = "Textures/NewCommonIcons/TY-hangmupinzhidi_zi";
    public const string CVPinZhiDi_jin = "Textures/NewCommonIcons/TY-hangmupinzhidi_jin";

    //UI战斗国旗
    public const string WorldCountryFlag = "Cartoon/Guoqi/guoqi";

    /// <summary>
    /// Background textures; ShipBack and BigShipBack point into the city and world land folders
    /// instead of "Textures/NewCommonIcons/".
    /// </summary>
    public const string HMJDBack = "Textures/NewCommonIcons/HMJD-beijingtu";
    public const string ZYJZBack = "Textures/NewCommonIcons/ZYJZ-beijingtu";
    public const string LDBack = "Textures/NewCommonIcons/LD-beijingtu";
    public const string MTback = "Textures/NewCommonIcons/MT-beijingtu";
    public const string CKBack = "Textures/NewCommonIcons/CK-beijingtu";
    public const string QHBack = "Textures/NewCommonIcons/QH-beijingtu";
    public const string FJBack = "Textures/NewCommonIcons/FJ-beijingtu";
    public const string BBShipBack = "Textures/NewCommonIcons/CC-zhanliejian-beijingtu";
    public const string CCShipBack = "Textures/NewCommonIcons/CC-xunyangjian-beijingtu";
    public const string DDShipBack = "Textures/NewCommonIcons/CC-quzhujian-beijingtu";
    public const string ShipBack = "Textures/City/CreateBuild/TY-gaizaochuanditu";
    public const string BigShipBack = "Textures/WroldLand/ResLand/world_dzh_haidaojidi01";

    public const string ShipRequireItemPath = "Prefabs/CityUI/ShipRequireItem";

    public const string HeadImageDownAndLoadUI = "Prefabs/HeadImageUI/HeadImageDownAndLoadUI";

    /// <summary>
    /// 礼包兑换码
    /// </summary>
    public const string ExchangeCodeUIPath = "Prefabs/ExchangeCode/ExchangeCodeUI";
    /// <summary>
    /// The file for Rank5 is "Leader", not "rank5"; all five are in "Textures/AllianceIcon/".
    /// </summary>
    public const string Rank1 = "Textures/AllianceIcon/rank1";
    public const string Rank2 = "Textures/AllianceIcon/rank2";
    public const string Rank3 = "Textures/AllianceIcon/rank3";
    public const string Rank4 = "Textures/AllianceIcon/rank4";
    public const string Rank5 = "Textures/AllianceIcon/Leader";

    public const string AttackIcon = "Textures/AllianceIcon/LM-lianmenggongji";
    public const string DefenceIcon = "Textures/AllianceIcon/LM-zhanzhengfangyu";
    public const string LittleWonderAttackIcon = "Textures/CommonIcons/SJ-gongji";
    /// <summary>
    /// Holds the same string as DefenceIcon, whereas LittleWonderAttackIcon points into a different
    /// folder than AttackIcon.
    /// </summary>
    public const string LittleWonderDefenceIcon = "Textures/AllianceIcon/LM-zhanzhengfangyu";

    /// <summary>
    /// Resource icon textures; the first three are in "Textures/CommonIcons/" and the next three in
    /// "Textures/Item/".
    /// </summary>
    public const string GoldTxPath = "Textures/CommonIcons/ANicom-jinbi";
    public const string GrainTxPath = "Textures/CommonIcons/TY-liangshi-da";
    public const string OreTxPath = "Textures/CommonIcons/TY-tiekuang-da";
    public const string SilverTxPath = "Textures/Item/ICON-DJ-you";
    public const string StoneTxPath = "Textures/Item/ICON-DJ-shiyou";
    public const string WoodTxPath = "Textures/Item/ICON-DJ-dianli";
    public const string GoldTxPathByMarch = "Textures/CommonIcons/TY-gold";
    public const string AllianceTowerIcon = "Textures/WroldLand/ResLand/worldres_fangbaozhongxin";
    public const string AllianceTowerRepairIcon = "Textures/Event/HD-ziyuancaiji";

    public const string QueueTimeBuildTxPath = "Textures/CommonIcons/TY-jinzhi";

    public const string WonderEffectTxPath = "Textures/WroldLand/WonderTx/qijidiejia";
    public const string CombatPath = "Textures/CommonIcons/combat";
    public const string QueueFullPath = "Textures/CommonIcons/QueueFull";
    public const string ResearchPath = "Textures/CommonIcons/research";
    public const string BuildPath = "Textures/CommonIcons/build";
    public const string BoostsUpPath = "Textures/CommonIcons/BoostsUp";
    public const string HeroXPPath = "Textures/CommonIcons/HeroXP";
    public const string PowericomPath = "Textures/CommonIcons/WJ-Powericom";
    public const string LoyaltyicomPath = "Textures/AllianceIcon/LM-rongyudian";
    public const string YinbiIconPath = "Textures/CommonIcons/TY-yinbi-da";

    /// <summary>
    /// Both paths end with '/', so they are folder prefixes to which a name is appended before
    /// loading; with LoadTexture the language folder then lands right after the prefix, so IconPath
    /// + "X" is tried first as "Textures/City/AcademyIcons/" + LanguageDir + "/X".
    /// </summary>
    public const string IconPath = "Textures/City/AcademyIcons/";
    public const string GuidePhotoPath = "Textures/HeadIcons/";

    public const string MarkIconFriendlyPath = "Textures/CommonIcons/Friend";
    public const string MarkIconFavoritePath = "Textures/CommonIcons/Favorite";
    public const string MarkIconEnemyPath = "Textures/CommonIcons/Enemy";

    public const string RewardBoxOpendPath = "Textures/CommonIcons/ZX-baoxiangkaikou";
    public const string RewardBoxClosedPath = "Textures/CommonIcons/ZX-baoxiangguanbi";

    /// <summary>
    /// These file names contain parentheses; the strings are used verbatim for the Resources lookup
    /// and for the bundle file name.
    /// </summary>
    public const string ActivityBgGrayPath = "Textures/SimpleTexture/TY-zhizhidi(hui)";
    public const string ActivityBgWhitePath = "Textures/SimpleTexture/TY-zhizhidi";
    public const string ActivityGrayTitlePath = "Textures/SimpleTexture/HD-biaotiditu";
    public const string ActivityRedTitlePath = "Textures/SimpleTexture/HD-ditu(hong)";
    public const string ActivityGreenTitlePath = "Textures/SimpleTexture/HD-ditu(lv)";
    public const string ActivityBlueTitlePath = "Textures/SimpleTexture/HD-ditu(lan)";
    public const string ActivityPurpleTitlePath = "Textures/SimpleTexture/HD-ditu(zi)";



    /// <summary>
    /// The last segment contains a dot; the loaders pass it unchanged, and for a bundle they only
    /// append their own ".ab".
    /// </summary>
    public const string Easy2DAdditive = "RenderModeSetting/Easy2D.Additive";
    public const string Easy2DAlphaBlend = "RenderModeSetting/Easy2D.AlphaBlend";

    /// <summary>
    /// Buff
    /// </summary>
    public const string buffDefalutIcon = "Textures/CommonIcons/BUFF-bufftubiao";

    /// <summary>
    /// VIP
    /// </summary>
    public const string VipIcon1 = "Textures/CommonIcons/VIP-ditu(1)";
    /// <summary>
    /// The VIP textures differ only by the number in parentheses; constants exist for 0, 1, 3, 5,
    /// 7, 9 and 10.
    /// </summary>
    public const string VipIcon3 = "Textures/CommonIcons/VIP-ditu(3)";
    public const string VipIcon5 = "Textures/CommonIcons/VIP-ditu(5)";
    public const string VipIcon7 = "Textures/CommonIcons/VIP-ditu(7)";
    public const string VipIcon9 = "Textures/CommonIcons/VIP-ditu(9)";
    public const string VipIcon10 = "Textures/CommonIcons/VIP-ditu(10)";
    public const string VipIcon0 = "Textures/CommonIcons/VIP-ditu(0)";

    /// <summary>
    /// 物品品质
    /// </summary>
    public const string quality1 = "Textures/CommonIcons/DJ-ditu01";
    /// <summary>
    /// quality1 to quality6 map in order to the files "DJ-ditu01" to "DJ-ditu06".
    /// </summary>
    public const string quality2 = "Textures/CommonIcons/DJ-ditu02";
    public const string quality3 = "Textures/CommonIcons/DJ-ditu03";
    public const string quality4 = "Textures/CommonIcons/DJ-ditu04";
    public const string quality5 = "Textures/CommonIcons/DJ-ditu05";
    public const string quality6 = "Textures/CommonIcons/DJ-ditu06";
    /// <summary>
    /// 装备品质
    /// </summary>
    public const string EquipmentActe0 = "Textures/CommonIcons/DJ-ditu01";
    /// <summary>
    /// EquipmentActe0 to EquipmentActe5 hold the same strings as quality1 to quality6, shifted by
    /// one in their numbering, so they share texture cache entries.
    /// </summary>
    public const string EquipmentActe1 = "Textures/CommonIcons/DJ-ditu02";
    public const string EquipmentActe2 = "Textures/CommonIcons/DJ-ditu03";
    public const string EquipmentActe3 = "Textures/CommonIcons/DJ-ditu04";
    public const string EquipmentActe4 = "Textures/CommonIcons/DJ-ditu05";
    public const string EquipmentActe5 = "Textures/CommonIcons/DJ-ditu06";

    /// <summary>
    /// 宝箱
    /// </summary>
    public const string ItemHui = "Textures/CommonIcons/DJ-ditu01";
    /// <summary>
    /// ItemHui to ItemHong repeat the six strings of quality1 to quality6.
    /// </summary>
    public const string ItemLv = "Textures/CommonIcons/DJ-ditu02";
    public const string ItemLan = "Textures/CommonIcons/DJ-ditu03";
    public const string ItemZi = "Textures/CommonIcons/DJ-ditu04";
    public const string ItemCheng = "Textures/CommonIcons/DJ-ditu05";
    public const string ItemHong = "Textures/CommonIcons/DJ-ditu06";
    /// <summary>
    /// Adds a seventh file, "DJ-ditu07", that no quality or equipment constant names.
    /// </summary>
    public const string ItemCai = "Textures/CommonIcons/DJ-ditu07";

    /// <summary>
    /// 锻造技能类型
    /// </summary>
    public const string EquipmentSP = "Textures/CommonIcons/TJP-SP";
    public const string EquipmentTK = "Textures/CommonIcons/TJP-TK";
    public const string EquipmentWQ = "Textures/CommonIcons/TJP-WQ";
    public const string EquipmentYF = "Textures/CommonIcons/TJP-YF";
    public const string EquipmentXZ = "Textures/CommonIcons/TJP-XZ";
    /// <summary>
    /// These three end in plain words while the five above end in a two-letter code after "TJP-";
    /// all sit in "Textures/CommonIcons/".
    /// </summary>
    public const string craftIcon = "Textures/CommonIcons/craft";
    public const string TJPCombineIcon = "Textures/CommonIcons/TJP-Combine";
    public const string TJPEquipmentIcon = "Textures/CommonIcons/TJP-Equipment";
    public const string TJPGemMaterialIcon = "Textures/CommonIcons/TJP-GemMaterial";

    public const string HuiselIcon = "Textures/CommonIcons/ZB-huise";

    public const string PayActivity1 = "Textures/SimpleTexture/CZ-meinv";
    public const string PayActivit2 = "Textures/SimpleTexture/CZ-chengshi";
    public const string PayActivit3 = "Textures/SimpleTexture/CZ-qishi";

    /// <summary>
    /// Sound paths start here. Passed to LoadAudioClip, this one is tried first as
    /// "Musics/gnmusic/" + LanguageDir + "/jianzao", then as given.
    /// </summary>
    public const string BuildStartMusic = "Musics/gnmusic/jianzao";
    public const string BuildEndMusic = "Musics/gnmusic/jianzaoover";
    /// <summary>
    /// Holds the same string as jianliStr further down, so both share one AudioClip cache entry.
    /// </summary>
    public const string QestRewardMusic = "Musics/gnmusic/jiangli";
    //训练
    public const string TrainMusic = "Musics/gnmusic/xunlian";
    //科技研究
    public const string ResearchMusic = "Musics/gnmusic/yanjiu";
    //成就里面的宝箱
    public const string RewardBoxLight = "Musics/gnmusic/lmliwu";
    //等级上
    public const string LevelUpLight = "Musics/gnmusic/zcshengji";
    public const string XingjunMusic = "Musics/gnmusic/xingjun";
    public const string OpenmianbanMusic = "Musics/gnmusic/openmianban";

    public const string FsMusic = "Musics/gnmusic/fsmail";
    /// <summary>
    /// BtnMusic and the Music_Btn paths point into "MusicClient/" rather than "Musics/".
    /// </summary>
    public const string BtnMusic = "MusicClient/anniu01";
    public const string YLBtnMusic = "Musics/gnmusic/youli";
    public const string zbzhizuoMusic = "Musics/gnmusic/zbzhizuo";
    /// <summary>
    /// The one sound path in "Musics/buidmusic/".
    /// </summary>
    public const string tiejiangpu = "Musics/buidmusic/tiejiangpu";
    public const string bshechengMusic = "Musics/gnmusic/bshecheng";
    public const string zbcuihuiMusic = "Musics/gnmusic/zbcuihui";
    public const string jianliStr = "Musics/gnmusic/jiangli";
    //抽奖界面
    public const string zhuanpanMusic = "Musics/gnmusic/zhuanpan";
    //消息推送
    public const string xiaoxituisongMusic = "Musics/gnmusic/xiaoxituisong";
    //弹窗
    public const string TanchuangMusic = "Musics/gnmusic/tanchuang";

    /// <summary>
    /// These march sound paths contain spaces in their last segment; Resources.Load and the bundle
    /// file name use them unchanged, so the .ab file name carries the same spaces.
    /// </summary>
    public const string MarchAttack = "Musics/gnmusic/Worldxingwei/Affirmative";
    public const string MarchOccupy = "Musics/gnmusic/Worldxingwei/Conquer The Target";
    public const string MarchRally = "Musics/gnmusic/Worldxingwei/Rally Up";
    public const string MarchJoinRally = "Musics/gnmusic/Worldxingwei/Roger That";
    public const string MarchJoinDefend = "Musics/gnmusic/Worldxingwei/Will Comply";
    public const string MarchComeBAck = "Musics/gnmusic/Worldxingwei/Fall Back";
    public const string MarchScout = "Musics/gnmusic/Worldxingwei/Scanning Battlefield";
    public const string MarchRes = "Musics/gnmusic/Worldxingwei/Get Resources";
    public const string MarchMove = "Musics/gnmusic/Worldxingwei/Unit On The Move";
    /// <summary>
    /// Both combat sounds sit in "Musics/zdmusic/".
    /// </summary>
    public const string AirAttack = "Musics/zdmusic/Mu_zd_Zhandouji";
    public const string HongZhaJi = "Musics/zdmusic/Mu_zd_Hongzhaji";
    public const string Music_BtnPath = "MusicClient/AnNiu/Ms_AN_01";
    public const string MuSic_Btn2Path = "MusicClient/AnNiu/Ms_AN_02";
    public const string Music_BtnPath2 = "Musics/gnmusic/GongNeng/Produce Ship";
    public const string DrawLottery = "Musics/gnmusic/GongNeng/Ms_TS_WenZi";
    public const string Music_HelpBtnPath = "MusicClient/AnNiu/Ms_AN_QingQiuBangZhu";
    public const string Music_FreeBtnPath = "MusicClient/AnNiu/MusicClient/AnNiu/Ms_AN_LiJiWanCheng";
    public const string GuideElectComePath = "Musics/gnmusic/GongNeng/JiDiYouDian";
    public const string MusicBattleLosePath = "Musics/gnmusic/TanChuang/Ms_TC_ZhanDou"; 
    public const string RepairShipSoundPath = "Musics/gnmusic/GongNeng/Repair Ships";

    //Lottery
    public const string LotteryBuilding = "Musics/gnmusic/GongNeng/LotteryBuilding";
    /// <summary>
    /// The lottery sound paths share "Musics/gnmusic/GongNeng/" with the function sounds above.
    /// </summary>
    public const string LotteryPowerStart = "Musics/gnmusic/GongNeng/PowerSliderStart";
    public const string LotteryPower = "Musics/gnmusic/GongNeng/PowerSlider";
    public const string LotteryPowerOver = "Musics/gnmusic/GongNeng/PowerSliderOver";
    public const string GetAItem = "Musics/gnmusic/GongNeng/GetAItem";
    public const string LotteryBoxSound = "Musics/gnmusic/GongNeng/LotteryBox";
    public const string LotteryBoxGold = "Musics/gnmusic/GongNeng/LotteryBoxGold";
    public const string LotteryOpenItem = "Musics/gnmusic/GongNeng/Ms_HuoDeDaoJu";
    public const string LotteryShakeBox = "Musics/gnmusic/GongNeng/LotteryShakeBox";


    public const string GetEffectSound = "Musics/gnmusic/GongNeng/Huodeiziyuandonghua";
    //stayAnimation sound
    public const string StartAnimationSound = "Musics/StartAnimationMusic/StartAnimationSound";

    /// <summary>
    /// Contains a space, like the march sounds.
    /// </summary>
    public const string UpgradeSound = "Musics/gnmusic/GongNeng/Upgrade Complete";
    public const string KaiChangMiaoZhun = "Musics/gnmusic/GongNeng/kaichangmiaozhun";
    /// <summary>
    /// Both speech clips sit under "Musics/Speak/"; with LoadAudioClip the language copy is sought
    /// first at "Musics/Speak/" + LanguageDir + "/qiangsen-1".
    /// </summary>
    public const string GuideAnimationSpeak1 = "Musics/Speak/qiangsen-1";
    public const string GuideAnimationSpeak2 = "Musics/Speak/qiangsen-2";


    /// <summary>
    /// Returns a fill colour for quality types 1 to 5; any other value gets the Color() default,
    /// which is transparent black (0, 0, 0, 0). Each component is a 0-255 value divided by 255, so
    /// type 1 yields about (0.302, 0.302, 0.302, 1).
    /// </summary>
    public static UnityEngine.Color GetQualityPlaneBgColor(int type)
    {
        // Starts with all four components at 0 and stays that way when no case matches, for
        // example for 0 or 6.
        UnityEngine.Color color = new UnityEngine.Color();
        switch (type)
        {
            case 1:
                color = new UnityEngine.Color(77f / 255f, 77f / 255f, 77f / 255f, 1);
                break;
            case 2:
                color = new UnityEngine.Color(44f / 255f, 77f / 255f, 32f / 255f, 1);
                break;
            case 3:
                color = new UnityEngine.Color(38f / 255f, 68f / 255f, 96f / 255f, 1);
                break;
            case 4:
                color = new UnityEngine.Color(95f / 255f, 53f / 255f, 94f / 255f, 1);
                break;
            case 5:
                color = new UnityEngine.Color(84f / 255f, 63f / 255f, 25f / 255f, 1);
                break;
        }
        return color;
    }

    /// <summary>
    /// Takes the same type range as GetQualityPlaneBgColor but returns brighter border colours;
    /// type 2 gives (34/255, 140/255, 0) ≈ (0.133, 0.549, 0) with full alpha. Types outside 1 to 5
    /// also fall back to transparent black, so an unknown quality gets an invisible border.
    /// </summary>
    public static UnityEngine.Color GetQualityPlaneBoundColor(int type)
    {
        UnityEngine.Color color = new UnityEngine.Color();
        switch (type)
        {
            case 1:
                color = new UnityEngine.Color(189f / 255f, 189f / 255f, 189f / 255f, 1);
                break;
            case 2:
                color = new UnityEngine.Color(34f / 255f, 140f / 255f, 0f / 255f, 1);

                break;
            case 3:
                color = new UnityEngine.Color(44f / 255f, 128f / 255f, 204f / 255f, 1);

                break;
            case 4:
                color = new UnityEngine.Color(255f / 255f, 0f / 255f, 237f / 255f, 1);

                break;
            case 5:
                color = new UnityEngine.Color(255f / 255f, 126f / 255f, 9f / 255f, 1);

                break;
        }
        return color;
    }

    /// <summary>
    /// Maps quality 1 to 5 to a bare name with no folder, so the result is not a Resources path and
    /// not a key for the loaders here. Case -1 and every unlisted value leave the empty default, so
    /// an empty return means no background name.
    /// </summary>
    public static string GetQualityTipBg(int type)
    {
        string texture = string.Empty;
        switch (type)
        {
            // Assigns what the variable already holds, so -1 ends up like any unmapped value.
            case -1:
                texture = string.Empty;
                break;
            case 1:
                texture = "FJ-tongyong_bai";
                break;
            case 2:
                texture = "FJ-tongyong_lv";
                break;
            case 3:
                texture = "FJ-tongyong_lan";

                break;
            case 4:
                texture = "FJ-tongyong_zi";

                break;
            case 5:
                texture = "FJ-tongyong_jin";

                break;
        }
        return texture;
    }


    /// <summary>
    /// Covers types 1 to 6 in an order unlike GetQualityBgItem: type 1 gives "FJ-tongyong_hong"
    /// here but "FJ-tongyong_bai" there, so the two are not interchangeable. Values outside 1 to 6,
    /// 0 included, return the empty string.
    /// </summary>
    public static string GetQualityBg(int type)
    {
        string texture = string.Empty;
        switch (type)
        {
            case 1:
                texture = "FJ-tongyong_hong";

                break;
            case 2:
                texture = "FJ-tongyong_lan";

                break;
            case 3:
                texture = "FJ-tongyong_lv";

                break;
            case 4:
                texture = "FJ-tongyong_jin";

                break;
            case 5:
                texture = "FJ-tongyong_bai";

                break;
            case 6:
                texture = "FJ-tongyong_zi";

                break;
        }

        return texture;
    }

    /// <summary>
    /// Returns exactly what GetQualityTipBg returns for every input: the same names for 1 to 5 and
    /// the empty string otherwise, with -1 simply falling into the unmatched case here.
    /// </summary>
    public static string GetQualityBgItem(int type)
    {
        string texture = string.Empty;
        switch (type)
        {
            case 1:
                texture = "FJ-tongyong_bai";

                break;
            case 2:
                texture = "FJ-tongyong_lv";

                break;
            case 3:
                texture = "FJ-tongyong_lan";

                break;
            case 4:
                texture = "FJ-tongyong_zi";

                break;
            case 5:
                texture = "FJ-tongyong_jin";

                break;
        }

        return texture;
    }

    /// <summary>
    /// Frame names for types 1 to 6 follow GetQualityBg's order: for each type the middle word
    /// matches that method's suffix, so type 3 gives "FJ-lvsejiao_01" against "FJ-tongyong_lv".
    /// Other values return the empty string.
    /// </summary>
    public static string GetQualityFrame(int type)
    {
        string texture = string.Empty;
        switch (type)
        {
            case 1:
                texture = "FJ-hongsejiao_01";

                break;
            case 2:
                texture = "FJ-lansejiao_01";

                break;
            case 3:
                texture = "FJ-lvsejiao_01";

                break;
            case 4:
                texture = "FJ-jinsejiao_01";

                break;
            case 5:
                texture = "FJ-baisejiao_01";

                break;
            case 6:
                texture = "FJ-zisejiao_01";

                break;

        }

        return texture;
    }

    /// <summary>
    /// Unlike the quality lookups, this one returns a full texture path for every input, because
    /// values other than 0 to 3 take the default branch.
    /// </summary>
    public static string GetPirateMarkIcon(int type) 
    { 
        string str = string.Empty;  
        switch (type)  
        {  
            case 0: 
                str = "Textures/TitleIcons/SJ-hdjd_dizhonghai";   //地中海
                break; 
            case 1:
                str = "Textures/TitleIcons/SJ-hdjd_donghai";  //东海
                break;  
            case 2: 
                str = "Textures/TitleIcons/SJ-hdjd_suomali";   //索马里
                break;
            case 3:
                str = "Textures/TitleIcons/SJ-hdjd_jialebi";   //加勒比   
                break;
            // Catches 4 and above and every negative value, so the result is never empty.
            default:
                str = "Textures/TitleIcons/SJ-hdjd_bukegongji";   //无法攻击
                break;  
        } 
        return str; 
    }

    /// <summary>
    /// Computed once when the class is initialised, so it keeps the
    /// BundleConfig.LOCAL_RESOURCE_PATH value of that moment; as a public static field that is not
    /// readonly, any code can reassign it.
    /// </summary>
    public static string LOCAL_PHOTO_PATH = BundleConfig.LOCAL_RESOURCE_PATH + "HeadPhoto/";

    /// <summary>
    /// Shared by LoadPrefab and LoadMaterial; LoadMaterial stores bundle results under the plain
    /// path, so a later LoadPrefab of that path with useCache returns the material object. Object
    /// here is UnityEngine.Object, since the System namespace itself is not imported. Dictionary is
    /// not synchronised, so these caches must not be touched from several threads at once.
    /// </summary>
    public static Dictionary<string,Object> CachePrefabs = new Dictionary<string,Object>();
    /// <summary>
    /// Atlas cache; LoadAtlas defaults isCache to false, so entries appear only when a caller asks
    /// for caching.
    /// </summary>
    public static Dictionary<string,UIAtlas> CacheUIAtlas = new Dictionary<string, UIAtlas>();
    /// <summary>
    /// Keyed by the path as passed in, without the "_Texture2D" suffix; language hits are stored
    /// under the language path, so one texture name can occupy two keys.
    /// </summary>
    public static Dictionary<string,Texture> CacheTextures = new Dictionary<string, Texture>();
    /// <summary>
    /// Clips loaded from Resources are renamed to their path after being stored; the cached and
    /// returned clip is one object, so the entry here carries the new name too.
    /// </summary>
    public static Dictionary<string,AudioClip> CacheAudioClip = new Dictionary<string, AudioClip>();
    /// <summary>
    /// LoadAnimationCurve stores results without a null check, so a path that failed to load can
    /// sit here as null and be returned on later cached lookups.
    /// </summary>
    public static Dictionary<string,AnimationCurveAsset> CacheAnimationCurveAssets = new Dictionary<string, AnimationCurveAsset>();
    /// <summary>
    /// LoadShakeAsset also stores without a null check, so a null entry here is returned on later
    /// cached lookups instead of a new load.
    /// </summary>
    public static Dictionary<string, ShakeAsset> _ShakeAsset = new Dictionary<string, ShakeAsset>();

    /// <summary>
    /// Hands an asset name to the updater for download. Nothing happens when ResLoaderFlag is 1 or
    /// the name is "", "0", "null" or "a0"; otherwise the lowercased name goes to
    /// Update_Assetbundle.Instance, or to a freshly instantiated updater when that instance or its
    /// GameObject is null.
    /// </summary>
    public static void AddToDownLoadList(string name)
    {
		// With flag 1 nothing is ever queued, while the loaders' Resources fallback still runs.
		if(GameDataLoaderConfig.ResLoaderFlag == 1) return;
		// LoadTexture tests the same four values before calling. A null name passes these string
		// comparisons and throws at ToLower below, so callers must not pass null.
		if (name == string.Empty || name =="0" || name=="null" || name=="a0") return;
        // Queued names are lower case only, so "Prefabs/TipBox/ErrorBox" is queued as
        // "prefabs/tipbox/errorbox".
        name = name.ToLower();
        if (Update_Assetbundle.Instance != null && Update_Assetbundle.Instance.gameObject!=null)
        {
            Update_Assetbundle.Instance.AddToDownloadList(name);
        }
        else
        {
            // isCache is false, so the updater prefab is not kept in CachePrefabs and each pass
            // through this branch loads it again.
            GameObject obj = LoadPrefab(Update_AssetbundlePath, false, true, true) as GameObject;
            // Each pass through this branch creates a new updater object, and the name goes only
            // to that copy.
            GameObject go = (GameObject)UnityEngine.Object.Instantiate(obj);
            Update_Assetbundle up = go.GetComponent<Update_Assetbundle>();
            up.AddToDownloadList(name);
        }
    }

    /// <summary>
    /// Only drops the dictionary entry, so the next LoadPrefab of this path goes back to a bundle
    /// or Resources. Removing a path that is not cached does nothing, but a null path throws
    /// ArgumentNullException.
    /// </summary>
    public static void UnLoadPrefab(string path)
    {
        CachePrefabs.Remove(path);
    }

    /// <summary>
    /// Also clears the material entries LoadMaterial stored here.
    /// </summary>
    public static void UnLoadAllPrefab()
    {
        CachePrefabs.Clear();
    }

    /// <summary>
    /// Removes the key exactly as given; a texture cached under a language path needs that path,
    /// not the plain one.
    /// </summary>
    public static void UnLoadTexture(string path)
    {
        CacheTextures.Remove(path);
    }
    public static void UnLoadAllTexture()
    {
        CacheTextures.Clear();
    }

    /// <summary>
    /// Drops only the cached reference for this exact path.
    /// </summary>
    public static void UnLoadAtlas(string path)
    {
        CacheUIAtlas.Remove(path);
    }
    public static void UnLoadAllAtlas()
    {
        CacheUIAtlas.Clear();
    }

    /// <summary>
    /// Removes only the entry for the exact path; the clip object keeps the name LoadAudioClip gave
    /// it.
    /// </summary>
    public static void UnLoadAudioClip(string path)
    {
    	CacheAudioClip.Remove(path);
    }

    public static void UnLoadAllAudioClip()
    {
    	CacheAudioClip.Clear();
    }

    /// <summary>
    /// Resolves a texture in up to four steps: a language-folder copy, the cache, an .ab bundle,
    /// then Resources, returning the first non-null result. isCache defaults to true here, unlike
    /// the other loaders, and useCache governs only the cache read, so isCache still writes when
    /// useCache is false.
    /// </summary>
    public static Texture LoadTexture(string path, bool isCache = true, bool useCache = true, bool destoryWhenLoad = true, bool addToDownload = true, bool ContainLanguage = true)
    {
        // The language step needs ContainLanguage, a non-null Game.AcademyMgr, a '/' in the path
        // and a non-empty Game.CheckVersionMgr.LanguageDir; a path without '/' goes straight to
        // the cache check.
        if (ContainLanguage && Game.AcademyMgr != null && path.Contains(@"/") && !string.IsNullOrEmpty(Game.CheckVersionMgr.LanguageDir))
        {
            // Inserts LanguageDir before the last segment: for "Textures/Item/GoldChest" and
            // LanguageDir "fr", LastIndexOf("/") is 13, the first Substring gives "Textures/Item"
            // and the second "/GoldChest", so the result is "Textures/Item/fr/GoldChest".
            string _path = path.Substring(0, path.LastIndexOf(@"/")) + "/" + Game.CheckVersionMgr.LanguageDir + path.Substring(path.LastIndexOf(@"/"));
            // Recurses with addToDownload and ContainLanguage false, so a missing language copy is
            // never queued and the recursion stops after one level. Misses are not cached, so
            // every call for such a path repeats this file check and Resources lookup before
            // reaching the plain cache.
            Texture _texture = LoadTexture(_path, isCache, useCache, destoryWhenLoad, false, false);
            if (_texture != null)
                return _texture;
        }

        // The cache key is the path as passed in; a null path throws ArgumentNullException here.
        if (useCache && CacheTextures.ContainsKey(path))
        {
            return CacheTextures[path];
        }
        else
        {
            // Bundle names carry the "_Texture2D" suffix, so for "Textures/Item/GoldChest" the
            // file checked is "Textures/Item/GoldChest_Texture2D.ab" under the local resource
            // path, while the cache key stays unsuffixed.
            string pathTex = path + "_Texture2D";
            // Bundles are consulted only when ResLoaderFlag is 0; any other value goes straight to
            // Resources.
            if (GameDataLoaderConfig.ResLoaderFlag == 0)
            {
                // The existence check keeps a missing .ab file from ever reaching
                // AssetBundleLoadMgr.
                FileInfo tInfo = new FileInfo(BundleConfig.LOCAL_RESOURCE_PATH + pathTex + ".ab");
                if (tInfo.Exists)
                {
                    // If the bundle yields null or an object that is not a Texture, the as-cast
                    // gives null and control falls through to Resources.
                    Texture tex = AssetBundleLoadMgr.Instance.LoadBundleResource(pathTex, false) as Texture;
                    if (tex != null)
                    {
                        if (isCache)
                        {
                            // Indexer assignment replaces an existing entry, so with useCache
                            // false and isCache true a fresh load overwrites the cached one.
                            CacheTextures[path] = tex;
                        }
                        return tex;
                    }
                }
            }
            // Reached whenever the bundle step did not return, including every ResLoaderFlag other
            // than 0.
            Texture texture = Resources.Load(path, typeof(Texture)) as Texture;
            if (isCache && texture != null)
            {
                CacheTextures[path] = texture;
            }
            // Queues the suffixed name rather than the plain path, matching how the bundle file is
            // named. With addToDownload false, a miss just returns null.
            if (texture == null && addToDownload && (path!=string.Empty && path !="0" && path !="null" && path!="a0"))
            {
                AddToDownLoadList(pathTex);
            }
            return texture;
        }
    }

    /// <summary>
    /// Same cache, bundle, Resources order as LoadPrefab, with no language step and no name suffix.
    /// isCache defaults to false, so a default call reads the cache but never fills it.
    /// </summary>
    public static UIAtlas LoadAtlas(string path, bool isCache = false, bool useCache = true,bool destoryWhenLoad = true)
    {
        if (useCache && CacheUIAtlas.ContainsKey(path))
        {
            return CacheUIAtlas[path];
        }
        else
        {
            // The bundle branch runs only when ResLoaderFlag is 0 and the .ab file named after the
            // plain path exists.
            if (GameDataLoaderConfig.ResLoaderFlag == 0)
            {
                FileInfo tInfo = new FileInfo(BundleConfig.LOCAL_RESOURCE_PATH + path + ".ab");
                if (tInfo.Exists)
                {
                    // The bundle asset is taken as a GameObject; a null or non-GameObject result
                    // leaves atlas null and leads to the log below.
                    GameObject obj = AssetBundleLoadMgr.Instance.LoadBundleResource(path, false) as GameObject;
                    UIAtlas atlas = null;
                    if (obj != null)
                    {
                        atlas = obj.GetComponent<UIAtlas>();
                        if (atlas == null)
                        {
                            // Attaches a new UIAtlas when the loaded object lacks one, and that
                            // component is what gets cached and returned.
                            atlas = obj.AddComponent<UIAtlas>();
                        }
                    }
                    if (atlas != null)
                    {
                        if (isCache)
                        {
                            CacheUIAtlas[path] = atlas;
                        }
                        return atlas;
                    }
                    else
                    {
                        // After logging the path through GameDebug, loading continues with
                        // Resources.
                        GameDebug.Log("图集加载为空 " + path, "MyDebug=");
                    }
                }
            }
            // Asks Resources for a UIAtlas directly, whereas the bundle branch starts from a
            // GameObject.
            UIAtlas atlas1 = Resources.Load(path, typeof(UIAtlas)) as UIAtlas;
            if (isCache && atlas1 != null)
            {
                CacheUIAtlas[path] = atlas1;
            }
            // Every Resources miss is queued under the plain path; AddToDownLoadList itself drops
            // the four filtered values and does nothing when ResLoaderFlag is 1.
            if (atlas1 == null)
            {
                AddToDownLoadList(path);
            }
            return atlas1;
        }
    }

    /// <summary>
    /// Loads from Resources only, with no bundle and no download queue. Both branches load the same
    /// way; useCache decides only whether the dictionary is read first.
    /// </summary>
    public static ShakeAsset LoadShakeAsset(string path, bool isCache = false, bool useCache = true, bool destoryWhenLoad = true)
    {
        if (useCache)
        {
            if(_ShakeAsset.ContainsKey(path))
            {
                return _ShakeAsset[path];
            }else
            {
                // With isCache true the result is stored even when null, and a later call with
                // useCache then returns that stored null without calling Resources again.
                ShakeAsset shakeAsset = Resources.Load(path, typeof(ShakeAsset)) as ShakeAsset;
                if (isCache)
                {
                    _ShakeAsset[path] = shakeAsset;
                }
                return shakeAsset;
            }
        }else
        {
            // With useCache false the cache is never read, but isCache can still overwrite the
            // entry.
            ShakeAsset shakeAsset = Resources.Load(path, typeof(ShakeAsset)) as ShakeAsset;
            if (isCache)
            {
                _ShakeAsset[path] = shakeAsset;
            }
            return shakeAsset;
        }
    }

    /// <summary>
    /// Loads a material from a bundle named path + "_Material" when ResLoaderFlag is 0, and
    /// otherwise, or when that fails, defers to LoadPrefab with the plain path. No cache read comes
    /// before the bundle step, so LoadBundleResource is called again on each call that finds the
    /// file; only the LoadPrefab fallback reads the cache.
    /// </summary>
    public static Object LoadMaterial(string path, bool isCache = false)
    {
        // For a path "Fx/Glow" the file checked is BundleConfig.LOCAL_RESOURCE_PATH +
        // "Fx/Glow_Material.ab".
        string pathMat = path + "_Material";
        if (GameDataLoaderConfig.ResLoaderFlag == 0)
        {
            FileInfo tInfo = new FileInfo(BundleConfig.LOCAL_RESOURCE_PATH + pathMat + ".ab");
            if (tInfo.Exists)
            {
                // Passes true as the second argument, where the other loaders pass false.
                Object obj = AssetBundleLoadMgr.Instance.LoadBundleResource(pathMat, true);
                if (obj != null)
                {
                    if (isCache)
                    {
                        // Stored under the plain path in CachePrefabs, the key LoadPrefab also
                        // uses.
                        CachePrefabs[path] = obj;
                    }
                    return obj;
                }
            }
            else
            {
                // Logs the missing suffixed name through GameDebug and continues to the fallback;
                // no log is written when the file exists but yields null.
                GameDebug.Log("不存在 " + pathMat, "MyDebug=");
            }
        }
        // useCache true here means a cached entry for the plain path, possibly a prefab stored by
        // LoadPrefab, comes back as the result. A Resources miss in LoadPrefab queues the plain
        // path, not the suffixed one.
        return LoadPrefab(path, isCache, true, true);
    }

    /// <summary>
    /// Main prefab loader: cache, then the .ab file named after the path when ResLoaderFlag is 0,
    /// then Resources.Load. isCache defaults to false, so callers that want reuse must pass true.
    /// The Resources call is untyped, so whatever asset lives at the path is returned.
    /// </summary>
    public static Object LoadPrefab(string path, bool isCache = false, bool useCache = true, bool destoryWhenLoad = true)
    {
        if (useCache && CachePrefabs.ContainsKey(path))
        {
            return CachePrefabs[path];
        }
        else
        {
            if (GameDataLoaderConfig.ResLoaderFlag == 0)
            {
                // For ErrorBoxPath this checks BundleConfig.LOCAL_RESOURCE_PATH +
                // "Prefabs/TipBox/ErrorBox.ab".
                FileInfo tInfo = new FileInfo(BundleConfig.LOCAL_RESOURCE_PATH + path + ".ab");
                if (tInfo.Exists)
                {
                    // A null result from the bundle falls through to Resources instead of being
                    // returned.
                    Object obj = AssetBundleLoadMgr.Instance.LoadBundleResource(path, false);
                    if (obj != null)
                    {
                        if (isCache)
                        {
                            CachePrefabs[path] = obj;
                        }
                        return obj;
                    }
                }
            }
            Object prefab = Resources.Load(path);
            if (isCache && prefab != null)
            {
                CachePrefabs[path] = prefab;
            }
            // Every Resources miss is queued under the plain path whatever isCache and useCache
            // were; with ResLoaderFlag 1 the queue call returns at once.
            if (prefab == null)
            {
                AddToDownLoadList(path);
            }
            return prefab;
        }
    }

    /// <summary>
    /// Audio loader with the same language step as LoadTexture but no name suffix and no download
    /// queue: a clip missing from both bundle and Resources simply comes back null. isCache
    /// defaults to false.
    /// </summary>
    public static AudioClip LoadAudioClip(string path, bool isCache = false, bool useCache = true, bool destoryWhenLoad = true, bool ContainLanguage = true)
    {
        // For BuildStartMusic with LanguageDir "fr" the first try is "Musics/gnmusic/fr/jianzao".
        if (ContainLanguage && Game.AcademyMgr != null && path.Contains(@"/") && !string.IsNullOrEmpty(Game.CheckVersionMgr.LanguageDir))
        {
            string _path = path.Substring(0, path.LastIndexOf(@"/")) + "/" + Game.CheckVersionMgr.LanguageDir + path.Substring(path.LastIndexOf(@"/"));
            // Calls itself with ContainLanguage false, so only one level of language lookup
            // happens; a found clip is cached under the language path when isCache is true.
            AudioClip _audioclip = LoadAudioClip(_path, isCache, useCache, destoryWhenLoad, false);
            if (_audioclip != null)
                return _audioclip;
        }

        if (useCache && CacheAudioClip.ContainsKey(path))
        {
            return CacheAudioClip[path];
        }
        else
        {
            if (GameDataLoaderConfig.ResLoaderFlag == 0)
            {
                // The bundle file is the plain path plus ".ab", without the suffix LoadTexture
                // adds.
                FileInfo tInfo = new FileInfo(BundleConfig.LOCAL_RESOURCE_PATH + path + ".ab");
                if (tInfo.Exists)
                {
                    AudioClip clip = AssetBundleLoadMgr.Instance.LoadBundleResource(path, false) as AudioClip;
                    if (clip != null)
                    {
                        if (isCache)
                        {
                            CacheAudioClip[path] = clip;
                        }
                        return clip;
                    }
                }
            }
            // Untyped load followed by an as-cast, so an asset of another type at this path yields
            // null.
            AudioClip audioClip = Resources.Load(path) as AudioClip;
            if (isCache && audioClip != null)
            {
                CacheAudioClip[path] = audioClip;
            }
            // Only clips from Resources are renamed; bundle clips keep their own name. On a
            // language hit the new name is the language path.
            if (audioClip != null)
            {
                audioClip.name = path;
            }
            return audioClip;
        }
    }
    /// <summary>
    /// Resources-only loader for AnimationCurveAsset. After a cache miss both inner branches run
    /// the same load and store, so useCache affects only the first lookup; with isCache true a null
    /// result is stored as well.
    /// </summary>
    public static AnimationCurveAsset LoadAnimationCurve(string path, bool isCache = false, bool useCache = true, bool destoryWhenLoad = true)
    {
        if (useCache && CacheAnimationCurveAssets.ContainsKey(path))
        {
            return CacheAnimationCurveAssets[path];
        }
        else
        {
            // Repeats the outer test: when reached with useCache true, the key is already known to
            // be absent.
            if (useCache && !CacheAnimationCurveAssets.ContainsKey(path))
            {
                AnimationCurveAsset asset = Resources.Load(path) as AnimationCurveAsset;
                if (isCache)
                {
                    CacheAnimationCurveAssets[path] = asset;
                }
                return asset;
            }
            else
            {
                AnimationCurveAsset asset = Resources.Load(path) as AnimationCurveAsset;
                if (isCache)
                {
                    CacheAnimationCurveAssets[path] = asset;
                }
                return asset;
            }
        }
    }

    /// <summary>
    /// Starts a WWW request for a file below BundleConfig.LOCAL_RESOURCE_PATH and returns it at
    /// once, before the read finishes; callers must wait on isDone or yield it before using its
    /// bytes or text, and check error for a file that is not there.
    /// </summary>
    public static WWW Read(string filePath)
    {
        WWW www = new WWW("file:///" + BundleConfig.LOCAL_RESOURCE_PATH + filePath);
        return www;
    }

}
