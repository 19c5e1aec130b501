/*
 * Loads the game's data tables from "Data/..." assets into ExlData fields on one singleton, and
 * static properties expose each table by reading that singleton's field at call time. InitBase
 * loads a small startup set (texts, loading info, game config, effects, translation). Init loads
 * the full set, sets Global.Bi_data_Log from the game config table and then unloads the data
 * bundle. Until the matching load runs, a property returns null. Texts can be swapped per language
 * through InitText, and GetTranslation expands {n} placeholders in a string. GetDataByName finds a
 * table by its property name through reflection.
 */
using System;
using UnityEngine;

/// <summary>
/// Every static property below reads from this one Singleton&lt;ExlDataMgr&gt; instance, so all
/// callers share the same loaded tables and see a reloaded table as soon as its field is replaced.
/// </summary>
public class ExlDataMgr : Singleton<ExlDataMgr>
{
	
	/// <summary>
	/// Exl_Text is set only by the InitText overloads, which both Init and InitBase call. The other
	/// fields are assigned directly in Init, and InitBase fills only four of them. A field stays
	/// null until it is loaded, or when InitExlData finds no asset for its path.
	/// </summary>
	ExlData Exl_Text;							//文本数据
	ExlData Exl_Troop;							//兵种表
	ExlData Exl_SkillType;						//技能类型表
	ExlData Exl_Skill;							//技能表
	ExlData Exl_Slots;							//槽位类型表
	ExlData Exl_SlotsCount;						//槽位数量表
	ExlData Exl_WorldLand;						//世界地块表
	ExlData Exl_WorldBuilding;					//世界建筑表
	ExlData Exl_CitySpace;						//城市空间表
	ExlData Exl_CitySpaceType;					//城市空间类型表
	ExlData Exl_Building;						//建筑表
	ExlData Exl_Stronghold;						//要塞等级表
	ExlData Exl_Wall;							//城墙等级表
	ExlData Exl_DockUP;							//船坞等级表
	ExlData Exl_Academy;						//学院等级表
	ExlData Exl_LabImproved;					//改良实验室等级表
	ExlData Exl_LabWarship;						//舰艇实验室等级表
	ExlData Exl_Unlock;							//解锁内容表
	ExlData Exl_Event;							//事件表
	ExlData Exl_EventInfo;						//事件详情
	ExlData Exl_EventData;						//事件Data
	ExlData Exl_PtData;							//跨服Pt数据
	ExlData Exl_RankReward;						//排行榜奖励
	ExlData Exl_VIPLimit;						//VIP功能限制表
	ExlData Exl_VIPPt;							//VIPPt表
	ExlData Exl_VIPRes;							//VIP资源表
	ExlData Exl_VIPShow;						//VIP显示表
	ExlData Exl_WatchTower;						//瞭望塔等级表
	ExlData Exl_WeakGuide;						//弱引导表
	ExlData Exl_Hospital;						//医院等级表
	ExlData Exl_Villa;							//公馆等级表
	ExlData Exl_StoreHouse;						//仓库等级表
	ExlData Exl_Barracks;						//兵营等级表
	ExlData Exl_MarketPlace;					//市场等级表
	ExlData Exl_Gymnos;							//演武场等级表
	ExlData Exl_Embassy;						//大使馆表
	ExlData Exl_HallofWar;						//战争大厅等级表
	ExlData Exl_Mine;							//铁矿升级表
	ExlData Exl_Quarry;							//水晶矿升级表
	ExlData Exl_LoggingCamp;						//伐木场升级表
	ExlData Exl_Farm;							//农田升级表
	ExlData Exl_Walk;							//行走表
	ExlData Exl_WalkPeople;						//行人表
	ExlData Exl_Item;							//道具表
	ExlData Exl_Pay;							//充值表
	ExlData Exl_PayReward;						//充值者专属表
	ExlData Exl_ItemBox;						//宝箱表
	ExlData Exl_ItemGroup;						//道具组
	ExlData Exl_QuestType;						//任务类型表
	ExlData Exl_EmpireQuest;					//帝国任务表
	ExlData Exl_EpicQuest;						//史诗任务表
	ExlData Exl_EpicGroup;						//任务交换组
	ExlData Exl_Hero;							//英雄表
	ExlData Exl_HeroImage;						//英雄立绘表
	ExlData Exl_CVSkill;						//CV技能表
	ExlData Exl_CVSkillType;					//CV技能类型表
	ExlData Exl_CVSkillValue;					//CV技能属性表
	ExlData Exl_CVLevel;						//CV英雄等级表
	ExlData Exl_CVData;							//CV英雄ID
	ExlData Exl_CVQualityNew;					//CV品质表
	ExlData Exl_AllianceLimit;					//联盟功能限制表
	ExlData Exl_AllianceBuff;					//联盟Buff表
	ExlData Exl_AllianceGift;					//联盟礼物表
	ExlData Exl_AllianceGiftLv;					//联盟礼物等级
	ExlData Exl_AllianceInfo;					//联军详情表
	ExlData Exl_ItemInstantCost;				//道具立即执行消耗
	ExlData Exl_GameConfig;						//游戏配置表
	ExlData Exl_AllianceColor;					//工会颜色表
	ExlData Exl_Chatroom;                       //聊天室表
	ExlData Exl_ChatroomLimit;					//聊天室限制
	ExlData Exl_RoleStats;						//玩家自身属性表
	ExlData Exl_RoleBoosts;						//玩家加成属性表
	ExlData Exl_Mail;							//邮件表
	ExlData Exl_ResourcesData;					//资源数量表
	ExlData Exl_ResourcesDetail;				//资源详细
	ExlData Exl_Cue;							//Cue表
	ExlData Exl_LevelupReward;					//主城升级奖励
	ExlData Exl_Chest;							//箱子库
	ExlData Exl_Buff;							//Buff库
	ExlData Exl_BottomBtn;						//底栏按钮库
	ExlData Exl_Effect;							//特效库
	ExlData Exl_Equipment;						//装备表
	ExlData Exl_DockArtiUP;						//船坞专属升级表
	ExlData Exl_BehaviorAndScore;				//海战界面奖励（一级菜单）
	ExlData Exl_PointsCorrespondingReward;		 //海战界面奖励（二级菜单）数据
	ExlData Exl_BaseUP;						   //基地建筑升级建造数据表
	ExlData Exl_RadarUP;						   //雷达站建筑升级建造数据表
	ExlData Exl_NuclearReactorUP;				  //核反应堆建筑升级建造数据表
	ExlData Exl_OilRigUP;						  //采油平台建筑升级建造数据表
	ExlData Exl_PowerPlantUP;					  //能源塔建筑升级建造数据表
	ExlData Exl_FactoryUP;						   //装备工厂建筑升级建造数据表
	ExlData Exl_AirPlane;						//飞机量产等级表
	ExlData Exl_PlaneLevel;						//飞机等级表
	ExlData Exl_AirPlaneType;					//飞机类型表
	ExlData Exl_AirPlaneMake;					//飞机制造表
	ExlData Exl_EquipmentMake;					//装备制造表
	ExlData Exl_EquipmentPromote;				//装备资源升级表
	ExlData Exl_Gem;							//宝石表
	ExlData Exl_WishingWell;					//许愿池表
	ExlData Exl_WishingChest;					//幸运女神表
	ExlData Exl_GolddessBless;					//女神祝福表
	ExlData Exl_GoddessChest;					//女神的宝箱表
	ExlData Exl_Material;						//精炼表
	ExlData Exl_MeleeWorldOpen;					//混战开放表
	ExlData Exl_MeleeWorldNum;					//混战区号表
	ExlData Exl_MeleeWorldUnlock;				//混战解锁表
	ExlData Exl_MeleeRank;						//跨服排名表
	ExlData Exl_Title;							//头衔表
	ExlData Exl_Guide;							//引导表
	ExlData Exl_GuideDetail;						//引导详情
	ExlData Exl_StartAnimation;						//动画
	ExlData Exl_LevelLimit;						//等级限制
	ExlData Exl_More;						//显示更多
	ExlData Exl_Flag;						//国家势力
	/// <summary>
	/// There is no property named after this field; it is exposed as RescouseInfo, and that
	/// spelling is what GetDataByName must be given.
	/// </summary>
	ExlData Exl_ResourceInfo;
	ExlData Exl_Stats;                //记录
	ExlData Exl_PushType;			//推送信息类型
	ExlData Exl_StrategyID;				//探索中心大类
	ExlData Exl_Strategy;					//探索中心方案
	ExlData Exl_QuestArg;					//任务系统,所有第二个参数为参数arg的任务
	ExlData Exl_MarchIcon;				//部队轨迹图标
	ExlData Exl_Direction;				//方向

	ExlData Exl_MarchAnimation;			//部队动画
	ExlData Exl_PirateData;                 //海盗数据
	ExlData Exl_PirateRnd;                  //海盗随机

	ExlData Exl_WantedByDefault;            //通缉令，系统性
	ExlData Exl_WantedPirate;            //通缉令，每日性
	ExlData Exl_Buffers;			//DPS Buff表添加

	ExlData Exl_Players;			//DPS 炮弹表添加

	ExlData Exl_Bullets;			//DPS Bullet表添加
	ExlData Exl_Ship;               //舰艇表
	ExlData Exl_BBShipyardUP;       ///大舰建筑
	ExlData Exl_CCShipyardUP;       ///巡洋舰数据
	ExlData Exl_DDShipyardUP;       ///驱逐舰船坞等级表
	ExlData Exl_ShipWeapon;         ///舰船武器
	ExlData Exl_ShopGroup;          ///商品组
	ExlData Exl_SaleRandom;         ///黑市
	ExlData Exl_BlackGoods;			///黑市商品
	ExlData Exl_BossAction;			///BOSS执行次数
	ExlData Exl_AttackType;			///攻击类型
	
	ExlData Exl_SeaAnimal;         ///深海怪兽库
	ExlData Exl_BuffData;			 //Buff  
	ExlData Exl_AnimRes;			 //动画资源 
	ExlData  Exl_RssData;			//RSS数量

	ExlData Exl_PowerUp;           ///战力提升界面表格
	ExlData Exl_Translation;		//翻译
	ExlData Exl_Language;			//语言
	ExlData Exl_LoadingInfo;		//加载介绍；
	ExlData Exl_MinWonder;			//小奇迹
	ExlData Exl_MinWonderPointReward;			//小奇迹奖励领取
	/// <summary>
	/// Loaded from Data/IntegralSetting, an asset whose name differs from this field's.
	/// </summary>
	ExlData Exl_MinMiracleIntegralData; 	
	ExlData Exl_LoginReward;
	ExlData Exl_SalePromotion;//特惠促销
	ExlData Exl_BermudaAward;
	ExlData Exl_IntegralData;
	ExlData Exl_EverydayPush;
	ExlData Exl_Expression;
	ExlData Exl_SkillCVP;
	ExlData Exl_SkillTypeCVP;
	ExlData Exl_PromotePay;				//首充特惠
	ExlData Exl_PromotePayNew;   // 新版首充特惠
	ExlData Exl_DailyRecharge;			//每日特惠
	ExlData Exl_TotalCost;				//累计消耗
	ExlData Exl_CostRank;				//消耗排行
	ExlData Exl_GrowthFund;				//成长基金
	ExlData Exl_TotalRecharge;			//累计充值
	ExlData Exl_WorldBoss;				//世界BOSS
	ExlData Exl_BossHurtData;			//世界BOSS战斗相关表
	ExlData Exl_BossHP;					//世界BOSS血量表
	ExlData Exl_BossRank;				//世界BOSS排行表
	ExlData Exl_BOSSReward;				//世界BOSS奖励表
	#region 静态内容

	/// <summary>
	/// Loads nothing, so every table property returns null until Init or InitBase has run.
	/// </summary>
	public ExlDataMgr()
	{
		
	}

	/// <summary>
	/// Loads the full set of tables: texts first, then each table in turn, then the Bi_data_Log
	/// flag, and last the bundle unload. A missing asset leaves only its own field null and doesn't
	/// stop the loads after it. Calling Init after InitBase loads the startup tables a second time
	/// and replaces those fields.
	/// </summary>
	public void Init()
	{
		InitText();
        // Asset paths don't always follow field names: Exl_WalkPeople reads Data/People,
        // Exl_AllianceGiftLv reads Data/GiftLv, Exl_ItemInstantCost reads Data/InstantCost,
        // Exl_AirPlane reads Data/PlaneData and Exl_SalePromotion reads Data/Sale. Search by the
        // path string when tracing a table to its asset.
        Exl_Language = InitExlData("Data/Language");
        Exl_LoadingInfo = InitExlData("Data/LoadingInfo");
		Exl_WorldLand = InitExlData("Data/WorldLand");
		Exl_CitySpace = InitExlData("Data/cityspace");
		Exl_CitySpaceType = InitExlData("Data/cityspacetype");
		Exl_WorldBuilding = InitExlData("Data/WorldBuilding");
		Exl_Building = InitExlData("Data/Building");
		Exl_Stronghold = InitExlData("Data/StrongholdUP");
		Exl_Wall = InitExlData("Data/WallUP");
		Exl_DockUP = InitExlData("Data/DockUP");
		Exl_Academy = InitExlData("Data/AcademyUP");
		Exl_LabImproved = InitExlData("Data/LabImprovedUP");
		Exl_LabWarship = InitExlData("Data/LabWarshipUP");
		Exl_Unlock = InitExlData("Data/Unlock");
		Exl_Event = InitExlData("Data/Event");
		Exl_EventInfo = InitExlData("Data/EventInfo");
		Exl_EventData = InitExlData("Data/EventData");
		Exl_PtData = InitExlData("Data/PtData");
		Exl_RankReward = InitExlData("Data/RankReward");
		Exl_VIPLimit = InitExlData("Data/VIPLimit");
		Exl_VIPPt = InitExlData("Data/VIPPt");
		Exl_VIPRes = InitExlData("Data/VIPRes");
		Exl_VIPShow = InitExlData("Data/VIPShow");
		Exl_WatchTower = InitExlData("Data/WatchTowerUP");
		Exl_WeakGuide = InitExlData("Data/WeakGuide");
		Exl_Hospital = InitExlData("Data/HospitalUP");
		Exl_Villa = InitExlData("Data/VillaUP");
		Exl_StoreHouse = InitExlData("Data/StorehouseUP");
		Exl_Barracks = InitExlData("Data/BarracksUP");
		Exl_MarketPlace = InitExlData("Data/MarketplaceUP");
		Exl_Gymnos = InitExlData("Data/GymnosUP");
		Exl_Embassy = InitExlData("Data/EmbassyUP");
		Exl_HallofWar = InitExlData("Data/HallOfWarUP");
		Exl_Mine = InitExlData("Data/MineUP");
		Exl_Quarry = InitExlData("Data/QuarryUP");
		Exl_LoggingCamp = InitExlData("Data/LoggingCampUP");
		Exl_Farm = InitExlData("Data/FarmUP");
		Exl_Slots = InitExlData("Data/SlotsType");
		Exl_SlotsCount = InitExlData("Data/SlotsCount");
		Exl_Skill = InitExlData("Data/Skill");
		Exl_SkillType = InitExlData("Data/SkillType");
		Exl_Troop = InitExlData("Data/Troop");
		Exl_Item = InitExlData("Data/Item");
		Exl_Pay = InitExlData ("Data/Pay");
		Exl_PayReward = InitExlData ("Data/PayReward");
		Exl_ItemBox = InitExlData ("Data/ItemBox");
		Exl_ItemGroup = InitExlData ("Data/ItemGroup");
		Exl_Walk = InitExlData ("Data/Walk");
		Exl_WalkPeople = InitExlData ("Data/People");
		Exl_QuestType = InitExlData ("Data/QuestType");
		Exl_EmpireQuest = InitExlData ("Data/EmpireQuest");
		Exl_EpicQuest = InitExlData ("Data/EpicQuest");
		Exl_EpicGroup = InitExlData ("Data/EpicGroup");
		Exl_Hero = InitExlData("Data/Hero");
		Exl_HeroImage = InitExlData("Data/HeroImage");
		Exl_CVSkill = InitExlData ("Data/CVSkill");
		Exl_CVSkillType = InitExlData ("Data/CVSkillType");
		Exl_CVSkillValue = InitExlData ("Data/CVSkillValue");
		Exl_CVData = InitExlData ("Data/CVData");
		Exl_CVQualityNew = InitExlData("Data/CVQualityNew");
		Exl_CVLevel = InitExlData("Data/CVLevel");
		Exl_AllianceLimit = InitExlData ("Data/AllianceLimit");
		Exl_AllianceBuff = InitExlData ("Data/AllianceBuff");
		Exl_AllianceGift = InitExlData ("Data/AllianceGift");
		Exl_AllianceGiftLv = InitExlData ("Data/GiftLv");
		Exl_AllianceInfo = InitExlData ("Data/AllianceInfo");
		Exl_ItemInstantCost = InitExlData ("Data/InstantCost");
		// This load must stay above the Bi_data_Log parse at the end of Init, which reads row 102
		// from this table through the GameConfig property.
		Exl_GameConfig = InitExlData ("Data/GameConfig");
		Exl_AllianceColor = InitExlData ("Data/AllianceColor");
		Exl_ChatroomLimit = InitExlData ("Data/ChatroomLimit");
        Exl_Chatroom = InitExlData ("Data/Chatroom");
		Exl_RoleStats = InitExlData ("Data/Stats");
		Exl_RoleBoosts = InitExlData ("Data/Boosts");
		Exl_Mail = InitExlData ("Data/Mail");
		Exl_ResourcesData = InitExlData ("Data/Resources");
		Exl_ResourcesDetail = InitExlData ("Data/ResourcesDetail");
		Exl_Cue = InitExlData ("Data/Cue");
		Exl_LevelupReward = InitExlData ("Data/LevelupReward");
		Exl_Chest = InitExlData ("Data/Chest");
		Exl_Buff = InitExlData ("Data/Buff");
		Exl_BottomBtn = InitExlData ("Data/BottomBtn");
		Exl_Effect = InitExlData ("Data/Effect");
		Exl_Equipment = InitExlData ("Data/Equipment");
		Exl_EquipmentMake = InitExlData ("Data/EquipmentMake");
		Exl_EquipmentPromote = InitExlData ("Data/EquipmentPromote");
		Exl_Gem = InitExlData ("Data/Gem");
		Exl_AirPlane = InitExlData("Data/PlaneData");
		Exl_AirPlaneType = InitExlData("Data/PlaneType");
		Exl_AirPlaneMake = InitExlData("Data/PlaneMake");
		Exl_PlaneLevel = InitExlData("Data/PlaneLevel");
		Exl_BaseUP = InitExlData ("Data/BaseUP");
		Exl_RadarUP = InitExlData ("Data/RadarUP");
		Exl_NuclearReactorUP = InitExlData ("Data/NuclearReactorUP");
		Exl_OilRigUP = InitExlData ("Data/OilRigUP");
		Exl_PowerPlantUP = InitExlData ("Data/PowerPlantUP");
		Exl_FactoryUP = InitExlData ("Data/FactoryUP");
		Exl_DockArtiUP = InitExlData ("Data/DockArtiUP");
		Exl_BehaviorAndScore = InitExlData("Data/BehaviorAndScore");
		Exl_PointsCorrespondingReward = InitExlData("Data/PointsCorrespondingReward");
		Exl_WishingWell = InitExlData ("Data/WishingWell");
		Exl_WishingChest = InitExlData ("Data/WishingChest");
		Exl_GolddessBless = InitExlData ("Data/GoddessBless");
		Exl_GoddessChest = InitExlData ("Data/GoddessChest");
		Exl_Material = InitExlData ("Data/Material");
		Exl_MeleeWorldOpen = InitExlData ("Data/MeleeWorldOpen");
		Exl_MeleeWorldNum = InitExlData ("Data/MeleeWorldNum");
		Exl_MeleeWorldUnlock = InitExlData ("Data/MeleeWorldUnlock");
		Exl_MeleeRank = InitExlData ("Data/MeleeRank");
		Exl_Title = InitExlData ("Data/Title");
		Exl_Guide = InitExlData ("Data/Guide");
		Exl_GuideDetail=InitExlData("Data/GuideDetail");
		Exl_StartAnimation=InitExlData("Data/StartAnimation");
		Exl_LevelLimit = InitExlData ("Data/LevelLimit");
		Exl_More = InitExlData ("Data/More");
		Exl_Flag = InitExlData ("Data/Flag");
		Exl_ResourceInfo = InitExlData ("Data/ResourceInfo");
		// Reads the same Data/Stats asset as Exl_RoleStats above, so the Stats and RoleStats
		// properties both serve that table's data.
		Exl_Stats = InitExlData ("Data/Stats");
		Exl_PushType = InitExlData ("Data/PushType");
		Exl_StrategyID = InitExlData ("Data/StrategyID");
		Exl_Strategy = InitExlData ("Data/Strategy");
		Exl_QuestArg = InitExlData ("Data/QuestArg");
		Exl_MarchIcon = InitExlData ("Data/MarchIcon");
		Exl_Direction = InitExlData ("Data/Direction");
		Exl_MarchAnimation = InitExlData ("Data/MarchAnimation");
		Exl_PirateData = InitExlData ("Data/PirateData");
		Exl_PirateRnd = InitExlData ("Data/PirateRnd");
		Exl_WantedByDefault= InitExlData ("Data/WantedByDefault");
		Exl_WantedPirate = InitExlData ("Data/WantedPirate");

		Exl_Buffers = InitExlData ("Data/Buffer");
		Exl_Players = InitExlData ("Data/Players");
		Exl_Bullets = InitExlData ("Data/Bullets");
		Exl_Ship = InitExlData ("Data/Ship");
		Exl_BBShipyardUP = InitExlData ("Data/BBShipyardUP");
		Exl_CCShipyardUP = InitExlData ("Data/CCShipyardUP");
		Exl_DDShipyardUP = InitExlData ("Data/DDShipyardUP");
		Exl_ShipWeapon = InitExlData ("Data/ShipWeapon");
		Exl_ShopGroup = InitExlData ("Data/ShopGroup");
		Exl_SaleRandom = InitExlData ("Data/SaleRandom");
		Exl_BlackGoods = InitExlData ("Data/BlackGoods");
		Exl_BossAction = InitExlData ("Data/BossAction");
		Exl_AttackType = InitExlData ("Data/AttackType");
		Exl_SeaAnimal = InitExlData ("Data/SeaAnimal");
		Exl_BuffData = InitExlData ("Data/BuffData");

		Exl_AnimRes = InitExlData ("Data/AnimationRes");
		Exl_RssData = InitExlData ("Data/RssData");
		Exl_PowerUp = InitExlData ("Data/PowerUp");
		// InitBase has already loaded this table, and this line loads it again. InitTranslation
		// can later reload it without running Init.
		Exl_Translation = InitExlData ("Data/Translation");

        Exl_MinWonder = InitExlData("Data/MinWonder");
        Exl_MinWonderPointReward = InitExlData("Data/MiraclePoints");
        Exl_MinMiracleIntegralData = InitExlData("Data/IntegralSetting");
        Exl_LoginReward = InitExlData("Data/LoginReward");
        Exl_SalePromotion = InitExlData("Data/Sale");
        Exl_BermudaAward = InitExlData("Data/BermudaAward");
        Exl_IntegralData = InitExlData("Data/IntegralData");
        Exl_EverydayPush = InitExlData("Data/EverydayPush");
        Exl_Expression = InitExlData("Data/Expression");
        Exl_SkillCVP = InitExlData("Data/SkillCVP");
        Exl_SkillTypeCVP = InitExlData("Data/SkillTypeCVP");
		Exl_PromotePay = InitExlData("Data/PromotePay");
		Exl_PromotePayNew = InitExlData("Data/PromotePay_New");
        Exl_DailyRecharge = InitExlData("Data/DailyRecharge");
		Exl_TotalCost = InitExlData("Data/TotalCost");
		Exl_CostRank = InitExlData("Data/CostRank");
		Exl_GrowthFund = InitExlData("Data/GrowthFund");
		Exl_TotalRecharge = InitExlData("Data/TotalRecharge");
		Exl_WorldBoss = InitExlData("Data/WorldBoss");
		Exl_BossHurtData = InitExlData("Data/BossHurtData");
		Exl_BossHP = InitExlData("Data/BossHP");
		Exl_BossRank = InitExlData("Data/BossRank");
		Exl_BOSSReward = InitExlData("Data/BOSSReward");
		// Field Arg1 of game config row 102 is parsed as an integer. A positive value sets
		// Global.Bi_data_Log to true, and zero or a negative value sets it to false, so "1" turns
		// it on and "0" turns it off. If the field's text isn't an integer, int.Parse throws, and
		// Init stops before it reaches the bundle unload below.
		int bi_data = int.Parse(GameConfig.GetRowById(102).GetRowField(ExlField_GameConfig.Arg1).ToString());//是否开启
		if (bi_data > 0) {
			Global.Bi_data_Log = true;
		} else {
			Global.Bi_data_Log = false;
		}

		// Runs last, after every InitExlData call in this method has taken its ExlData out of the
		// loaded asset. InitBase ends without this call.
		Singleton<GameDataLoader_bw>.Instance.UnloadDataBundle();
	}

	/// <summary>
	/// Loads only the tables needed early (texts, loading info, game config, effects and
	/// translation) and sets Global.Bi_data_Log the same way Init does. Every other field stays
	/// null until Init runs, so code that runs between the two calls may use only these tables.
	/// </summary>
	public void InitBase()
	{
		// Raised before the first table load, so its handlers run while this method's tables are
		// still unloaded or still hold an earlier load.
		Game.OnExlDataInitStartEvt ();
		InitText();
		Exl_LoadingInfo = InitExlData("Data/LoadingInfo");
		Exl_GameConfig = InitExlData ("Data/GameConfig");
		Exl_Effect = InitExlData ("Data/Effect");
		Exl_Translation = InitExlData ("Data/Translation");
		// This parse works here because Exl_GameConfig is loaded a few lines above. A non-integer
		// Arg1 throws just as it does in Init.
		int bi_data = int.Parse(GameConfig.GetRowById(102).GetRowField(ExlField_GameConfig.Arg1).ToString());//是否开启
		if (bi_data > 0) {
			Global.Bi_data_Log = true;
		} else {
			Global.Bi_data_Log = false;
		}
	}



	/// <summary>
	/// Each static property reads its field from the singleton on every access instead of caching
	/// it. A table replaced by InitText or InitTranslation is therefore seen at once, and a read
	/// before Init or InitBase returns null. GetDataByName matches these property names, not the
	/// field names.
	/// </summary>
	public static ExlData LoadingInfo
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_LoadingInfo;}
	}

	public static ExlData Language
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_Language;}
	}
    
	public static ExlData Translation
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_Translation;}
	}
    
	public static ExlData Bullets
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_Bullets;}
	}

	public static ExlData Players
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_Players;}
	}
    
	public static ExlData Buffers
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_Buffers;}
	}
	public static ExlData Effect
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_Effect;}
	}
	public static ExlData Buff
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_Buff;}
	}
	public static ExlData BottomBtn
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_BottomBtn;}
	}
	public static ExlData Chest
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_Chest;}
	}
	public static ExlData LevelupReward
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_LevelupReward;}
	}
	public static ExlData Cue
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_Cue;}
	}
	public static ExlData Mail
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_Mail;}
	}
	public static ExlData RoleStats
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_RoleStats;}
	}
	public static ExlData RoleBoosts
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_RoleBoosts;}
	}
	public static ExlData AllianceColor
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_AllianceColor;}
	}
	public static ExlData GameConfig
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_GameConfig;}
	}
	public static ExlData AllianceGift
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_AllianceGift;}
	}
	public static ExlData AllianceGiftLv
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_AllianceGiftLv;}
	}
	public static ExlData AllianceInfo
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_AllianceInfo;}
	}
	public static ExlData AllianceLimit
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_AllianceLimit;}
	}
	public static ExlData AllianceBuff
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_AllianceBuff;}
	}
	public static ExlData CVSkillValue
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_CVSkillValue;}
	}
	public static ExlData CVSkillType
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_CVSkillType;}
	}
	public static ExlData CVSkill
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_CVSkill;}
	}
	public static ExlData CVData
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_CVData;}
	}
	public static ExlData CVLevel
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_CVLevel;}
	}
	public static ExlData Hero
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_Hero;}
	}
	public static ExlData HeroImage
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_HeroImage;}
	}
	public static ExlData EmpireQuest
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_EmpireQuest;}
	}
	public static ExlData EpicQuest
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_EpicQuest;}
	}
	public static ExlData EpicGroup
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_EpicGroup;}
	}
	public static ExlData AirPlane
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_AirPlane;}
	}
	public static ExlData PlaneLevel
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_PlaneLevel;}
	}
	public static ExlData AirPlaneType
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_AirPlaneType;}
	}
	public static ExlData AirPlaneMake
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_AirPlaneMake;}
	}
	public static ExlData BaseUP {
		get{return Singleton<ExlDataMgr>.instance.Exl_BaseUP;}
	}
	public static ExlData DockArtiUP {
		get{return Singleton<ExlDataMgr>.instance.Exl_DockArtiUP;}
	}
	public static ExlData BehaviorAndScore {
		get{return Singleton<ExlDataMgr>.instance.Exl_BehaviorAndScore;}
	}
	public static ExlData PointsCorrespondingReward {
		get{return Singleton<ExlDataMgr>.instance.Exl_PointsCorrespondingReward;}
	}
	public static ExlData RadarUP {
		get{return Singleton<ExlDataMgr>.instance.Exl_RadarUP;}
	}
	public static ExlData OilRigUP {
		get{return Singleton<ExlDataMgr>.instance.Exl_OilRigUP;}
	}
	public static ExlData PowerPlantUP {
		get{return Singleton<ExlDataMgr>.instance.Exl_PowerPlantUP;}
	}
	public static ExlData NuclearReactorUP {
		get{return Singleton<ExlDataMgr>.instance.Exl_NuclearReactorUP;}
	}
	public static ExlData FactoryUP {
		get{return Singleton<ExlDataMgr>.instance.Exl_FactoryUP;}
	}
	public static ExlData QuestType
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_QuestType;}
	}
	public static ExlData Walk
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_Walk;}
	}
	public static ExlData WalkPeople
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_WalkPeople;}
	}
	public static ExlData ResourcesData
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_ResourcesData;}
	}
	public static ExlData ResourcesDetail
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_ResourcesDetail;}
	}
	public static ExlData ItemInstantCost
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_ItemInstantCost;}
	}
	public static ExlData ItemGroup
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_ItemGroup;}
	}
	public static ExlData ItemBox
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_ItemBox;}
	}
	public static ExlData Item
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_Item;}
	}
	public static ExlData Pay
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_Pay;}
	}
	public static ExlData PayReward
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_PayReward;}
	}

	public static ExlData Troop
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_Troop;}
	}

	public static ExlData SkillType
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_SkillType;}
	}

	public static ExlData Skill
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_Skill;}
	}

	public static ExlData Slots
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_Slots;}
	}

	public static ExlData SlotsCount
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_SlotsCount;}
	}

	/// <summary>
	/// Several properties differ from their fields in suffix or spelling: FarmUP for Exl_Farm,
	/// VipRes for Exl_VIPRes, HallofWarUP for Exl_HallofWar. GetDataByName needs the property's
	/// spelling, though it ignores case.
	/// </summary>
	public static ExlData FarmUP
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_Farm;}
	}

	public static ExlData LoggingCampUP
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_LoggingCamp;}
	}

	public static ExlData QuarryUP
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_Quarry;}
	}

	public static ExlData MineUP
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_Mine;}
	}

	public static ExlData HallofWarUP
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_HallofWar;}
	}

	public static ExlData EmbassyUP
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_Embassy;}
	}

	public static ExlData GymnosUP
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_Gymnos;}
	}

	public static ExlData MarketPlaceUP
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_MarketPlace;}
	}

	public static ExlData BarracksUP
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_Barracks;}
	}

	public static ExlData StoreHouseUP
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_StoreHouse;}
	}

	public static ExlData VillaUP
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_Villa;}
	}

	public static ExlData HospitalUP
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_Hospital;}
	}

	public static ExlData WatchTowerUP
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_WatchTower;}
	}

	public static ExlData WeakGuide
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_WeakGuide;}
	}

	public static ExlData AcademyUP
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_Academy;}
	}

	public static ExlData LabImprovedUP
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_LabImproved;}
	}

	public static ExlData LabWarshipUP
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_LabWarship;}
	}

	public static ExlData Unlock
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_Unlock;}
	}

	public static ExlData Event
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_Event;}
	}

	public static ExlData EventInfo
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_EventInfo;}
	}

	public static ExlData EventData
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_EventData;}
	}
	public static ExlData PtData
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_PtData;}
	}
	public static ExlData RankReward
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_RankReward;}
	}

	public static ExlData VIPLimit
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_VIPLimit;}
	}
	public static ExlData VipRes
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_VIPRes;}
	}
	public static ExlData VipShow
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_VIPShow;}
	}
	public static ExlData VIPPt
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_VIPPt;}
	}
	public static ExlData ChatroomLimit
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_ChatroomLimit;}
	}
	public static ExlData Chatroom
	{
		get {return Singleton<ExlDataMgr>.instance.Exl_Chatroom;}
	}

	public static ExlData WallUP
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_Wall;}
	}

	public static ExlData DockUP
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_DockUP;}
	}

	public static ExlData StrongholdUP
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_Stronghold;}
	}

	public static ExlData CitySpace
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_CitySpace;}
	}

	public static ExlData CitySpaceType
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_CitySpaceType;}
	}

	public static ExlData Building
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_Building;}
	}

	public static ExlData WorldLand
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_WorldLand;}
	}

	public static ExlData WorldBuilding
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_WorldBuilding;}
	}

	/// <summary>
	/// This property uses Instance where the others use instance. It returns whichever texts table
	/// InitText loaded last.
	/// </summary>
	public static ExlData Text
	{
		get{return Singleton<ExlDataMgr>.Instance.Exl_Text;}
	}
    
	public static ExlData Equipment
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_Equipment;}
	}
	public static ExlData EquipmentMake
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_EquipmentMake;}
	}
	public static ExlData EquipmentPromote
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_EquipmentPromote;}
	}
	public static ExlData Gem
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_Gem;}
	}

	public static ExlData WishingWell
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_WishingWell;}
	}
	public static ExlData WishingChest
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_WishingChest;}
	}
	public static ExlData GolddessBless
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_GolddessBless;}
	}
	public static ExlData GoddessChest
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_GoddessChest;}
	}

	public static ExlData Material
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_Material;}
	}

	public static ExlData MeleeWorldOpen
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_MeleeWorldOpen;}
	}
	public static ExlData MeleeWorldNum
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_MeleeWorldNum;}
	}
	public static ExlData MeleeWorldUnlock
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_MeleeWorldUnlock;}
	}
	public static ExlData MeleeRank
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_MeleeRank;}
	}
	public static ExlData Title
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_Title;}
	}

	public static ExlData Guide
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_Guide;}
	}
		
	public static ExlData StartAnimation
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_StartAnimation;}
	}
		
	public static ExlData GuideDetail
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_GuideDetail;}
	}

	public static ExlData LevelLimit
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_LevelLimit;}
	}

	public static ExlData More
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_More;}
	}

	public static ExlData Flag
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_Flag;}
	}

	public static ExlData RescouseInfo
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_ResourceInfo;}
	}

	public static ExlData PushType
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_PushType;}
	}
		
	public static ExlData Stats
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_Stats;}
	}

	public static ExlData StrategyID
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_StrategyID;}
	}

	public static ExlData Strategy
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_Strategy;}
	}

	public static ExlData QuestArg
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_QuestArg;}
	}
	public static ExlData MarchIcon
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_MarchIcon;}
	}
	public static ExlData Direction
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_Direction;}
	}
	public static ExlData MarchAnimation
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_MarchAnimation;}
	}
	public static ExlData PirateData
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_PirateData;}
	}
	public static ExlData PirateRnd
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_PirateRnd;}
	}
	public static ExlData WantedByDefault
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_WantedByDefault;}
	}
	public static ExlData WantedPirate
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_WantedPirate;}
	}
	public static ExlData Ship
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_Ship;}
	}
	public static ExlData BBShipyardUP
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_BBShipyardUP;}
	}
	public static ExlData CCShipyardUP
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_CCShipyardUP;}
	}
	public static ExlData DDShipyardUP
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_DDShipyardUP;}
	}
	public static ExlData ShipWeapon
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_ShipWeapon;}
	}
	public static ExlData ShopGroup
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_ShopGroup;}
	}
	public static ExlData SaleRandom
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_SaleRandom;}
	}
	public static ExlData BlackGoods
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_BlackGoods;}
	}
	public static ExlData BossAction
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_BossAction;}
	}
	public static ExlData AttackType
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_AttackType;}
	}
	public static ExlData SeaAnimal
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_SeaAnimal;}
	}
	public static ExlData BuffData
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_BuffData;}
	}
	public static ExlData AnimRes
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_AnimRes;}
	}
	public static ExlData RssData
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_RssData;}
	}
	public static ExlData PowerUp
	{
		get{return Singleton<ExlDataMgr>.instance.Exl_PowerUp;}
	}
    public static ExlData MinWonder
    {
        get { return Singleton<ExlDataMgr>.instance.Exl_MinWonder; }
    }
    public static ExlData MinWonderPointReward
    {
        get { return Singleton<ExlDataMgr>.instance.Exl_MinWonderPointReward; }
    }
    /// <summary>
    /// MinWonderPointReward and this property are backed by Data/MiraclePoints and
    /// Data/IntegralSetting, whose names don't match the properties'.
    /// </summary>
    public static ExlData MinMiracleIntegralData
    {
        get { return Singleton<ExlDataMgr>.instance.Exl_MinMiracleIntegralData; }
    }
    public static ExlData BermudaAward
    {
        get { return Singleton<ExlDataMgr>.instance.Exl_BermudaAward; }
    }
    public static ExlData IntegralData
    {
        get { return Singleton<ExlDataMgr>.instance.Exl_IntegralData; }
    }
    public static ExlData LoginReward
    {
        get { return Singleton<ExlDataMgr>.instance.Exl_LoginReward; }
    }
    public static ExlData SalePromotion
    {
        get { return Singleton<ExlDataMgr>.instance.Exl_SalePromotion; }
    }
    public static ExlData EverydayPush
    {
        get { return Singleton<ExlDataMgr>.instance.Exl_EverydayPush; }
    }
    public static ExlData Expression
    {
        get { return Singleton<ExlDataMgr>.instance.Exl_Expression; }
    }
    public static ExlData SkillCVP
    {
        get { return Singleton<ExlDataMgr>.instance.Exl_SkillCVP; }
    }
    public static ExlData SkillTypeCVP
    {
        get { return Singleton<ExlDataMgr>.instance.Exl_SkillTypeCVP; }
    }

	public static ExlData PromotePay{
		get {return Singleton<ExlDataMgr>.instance.Exl_PromotePay;}
	}

	/// <summary>
	/// Backed by Data/PromotePay_New, a separate asset from the Data/PromotePay table behind
	/// PromotePay.
	/// </summary>
	public static ExlData PromotePayNew{
		get {return Singleton<ExlDataMgr>.instance.Exl_PromotePayNew;}
	}

	public static ExlData DailyRecharge{
        get { return Singleton<ExlDataMgr>.instance.Exl_DailyRecharge;}
	}

	public static ExlData TotalCost
	{
		get {return Singleton<ExlDataMgr>.instance.Exl_TotalCost;}
	}

	public static ExlData CostRank
	{
		get {return Singleton<ExlDataMgr>.instance.Exl_CostRank;}
	}

	public static ExlData GrowthFund
	{
		get {return Singleton<ExlDataMgr>.instance.Exl_GrowthFund;}
	}

	public static ExlData TotalRecharge
	{
		get {return Singleton<ExlDataMgr>.instance.Exl_TotalRecharge;}
	}

	public static ExlData WorldBoss
	{
		get {return Singleton<ExlDataMgr>.instance.Exl_WorldBoss;}
	}

	public static ExlData BossHurtData
	{
		get {return Singleton<ExlDataMgr>.instance.Exl_BossHurtData;}
	}

	public static ExlData BossHP
	{
		get {return Singleton<ExlDataMgr>.instance.Exl_BossHP;}
	}

	public static ExlData BossRank
	{
		get {return Singleton<ExlDataMgr>.instance.Exl_BossRank;}
	}

	public static ExlData BOSSReward
	{
		get {return Singleton<ExlDataMgr>.instance.Exl_BOSSReward;}
	}

	public static ExlData CVQualityNew
    {
        get { return Singleton<ExlDataMgr>.instance.Exl_CVQualityNew; }
    }
    #endregion
    #region 动态内容

    /// <summary>
    /// Asks GameDataLoader_bw for the asset at this path and returns the ExlData it holds. The
    /// as-cast yields null both when nothing is loaded and when the loaded object isn't an
    /// ExlDataAsset. Either case returns null without throwing, which is how a missing table ends
    /// up as a null field rather than stopping Init.
    /// </summary>
    private ExlData InitExlData(string name)
    {
        ExlDataAsset asset = Singleton<GameDataLoader_bw>.Instance.Load(name) as ExlDataAsset;
        if (asset == null)
            return null;

       return ((ExlDataAsset)asset).GetExlData();
    }

	/// <summary>
	/// Loads the default Data/Texts table into Exl_Text. It is also the fallback used by the
	/// overload that takes a language folder.
	/// </summary>
	public void InitText()
	{
		Exl_Text = InitExlData("Data/Texts");
	}

	/// <summary>
	/// The texts of a language (its folder name in lower case): its own table
	/// "Data/&lt;folder&gt;/Texts" where the language has one, otherwise Data/Texts.
	/// </summary>
	public void InitText(string languageDir)
	{
		// Exl_Text is overwritten before the check, so the previous texts are dropped even when
		// the language has no table of its own. The fallback then reloads Data/Texts. For a folder
		// "fr" the path tried first is Data/fr/Texts.
		Exl_Text = InitExlData("Data/" + languageDir + "/Texts");
		if (Exl_Text == null)
		{
			InitText();
		}
	}

	/// <summary>
	/// Reloads only the translation table. Because the Translation property reads the field on each
	/// access, callers see the new table without anything else being reloaded.
	/// </summary>
	public void InitTranslation()
	{
		Exl_Translation = InitExlData ("Data/Translation");
	}

	/// <summary>
	/// Looks up row id in the current texts table and casts its mText field to string. It relies on
	/// Exl_Text having been loaded by InitText, Init or InitBase.
	/// </summary>
	public static string GetText(int id)
	{
		return (string)Text.GetField (id, ExlField_Text.mText);
	}

	/// <summary>
	/// Replaces every {n} placeholder in context with the text found for n and returns the result.
	/// Null, empty, "0" and "-1" come back unchanged. Example: "Win {12} and {7}!" splits on '}'
	/// into "Win {12", " and {7" and "!". The first two yield ids 12 and 7, so "{12}" and "{7}" are
	/// replaced by their texts. "!" has no '{' and is skipped.
	/// </summary>
	public static string GetTranslation(string context)
	{
		if (string.IsNullOrEmpty (context) ||  context == "0" ||  context == "-1") {
			return context;
		}

		// Splitting on '}' ends each segment just before a closing brace, so a segment such as
		// "Win {12" carries one placeholder's id after its '{'.
		string[] contexts = context.Split ('}');
		if (contexts == null) {
			return null;
		}

	
		int id =0;
		for (int i = 0; i < contexts.Length; i++) {
			id = GetTranslationId( contexts [i]);
			// Segments without '{' return -1 and are skipped. Ids of zero or below are skipped
			// too, so "{0}" and "{-3}" stay in the text as written.
			if(id <=0)
				continue;

			// A null text for this id skips the replacement, leaving "{id}" in the result.
			string tempStr =ExlField_Translation.GetText(id);
			if(tempStr==null)
				continue;

			// Replace swaps every occurrence of "{id}" at once, so a repeated placeholder is
			// translated on its first segment, and later segments with the same id find nothing
			// left to change. Changing context inside the loop doesn't affect the loop, which
			// walks the array split from the original string.
			context=context.Replace ("{"+id+"}",tempStr);
		}

		return context;

	}

	/// <summary>
	/// Returns the integer after the first '{' of a segment. It returns -1 when the segment is
	/// null, empty, "0", "-1" or has no '{'. For "Win {12" the split on '{' gives "Win " and "12",
	/// so it returns 12. Text after '{' that isn't an integer, such as "{abc" or a trailing "{",
	/// makes int.Parse throw FormatException, and that exception passes out of GetTranslation as
	/// well.
	/// </summary>
	static int GetTranslationId(string context)
	{
		if (string.IsNullOrEmpty (context) ||  context == "0" ||  context == "-1") {
			return -1;
		}

		if (!context.Contains ("{"))
			return -1;
		
		return int.Parse (context.Split ('{') [1]);
	}



    #endregion

    #region 辅助方法

    /// <summary>
    /// 利用反射，根据名字获取EXL类
    /// </summary>
    public static ExlData GetDataByName(string name)
    {
        // Type.GetType with a bare name finds this class because it is declared outside any
        // namespace, in the assembly making the call.
        Type type = Type.GetType("ExlDataMgr");
        // IgnoreCase lets "itemBox" or "ITEMBOX" match the ItemBox property. Public and Static
        // limit the search to the static table properties, so a private field name such as
        // "Exl_Item" doesn't match.
        System.Reflection.BindingFlags flag = System.Reflection.BindingFlags.GetProperty
        | System.Reflection.BindingFlags.Static
        | System.Reflection.BindingFlags.IgnoreCase | System.Reflection.BindingFlags.Public;
        // With a null target and no arguments, InvokeMember runs the matched static property's
        // getter. A name that matches no property makes InvokeMember throw MissingMethodException
        // rather than return. data is null when the property matched but its table was never
        // loaded. In that case the error is logged and null is still returned to the caller.
        ExlData data = type.InvokeMember(name, flag, Type.DefaultBinder, null, null) as ExlData;
        if (data == null)
            GameDebug.LogError("Please Ensure The Method Name is Equal To The EXL Name");

        return data;
    }
    #endregion
}
