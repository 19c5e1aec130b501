/// <summary>
/// Holds a table of named integer codes as public static read-only fields, with no methods, no
/// instance state and no required call order. Every field is set during type initialization and is
/// read directly by name. Across the listed fields the values rise strictly from 100 to 62300 with
/// no repeats, so each number maps back to exactly one name. The numbers cluster into bands
/// separated by wide unused stretches, and the last field, MAX, sits one above the highest code.
/// </summary>
public class S2C_ActionEnumEnum
{
    /// <summary>
    /// Because these are static readonly fields rather than const, their values are read at run
    /// time. They therefore cannot serve as case labels in a C# switch, so matching an incoming
    /// number needs if comparisons or a dictionary keyed by the value. The lowest band holds just
    /// 100, 101 and 102.
    /// </summary>
    public static readonly int S2C_ERROR_CODE = 100;
    public static readonly int S2C_GET_SERVER_TIME_SERVER = 101;
    public static readonly int S2C_GET_ACT_SERVER_TIME_SERVER = 102;
    /// <summary>
    /// 1000 and 1001 are the only codes between 1000 and 9999. The next value jumps straight to
    /// 10000, which leaves the 8998 numbers from 1002 to 9999 without a name.
    /// </summary>
    public static readonly int S2C_KICK = 1000;
    public static readonly int S2C_PING_ALIVE = 1001;
    /// <summary>
    /// The five-digit band starts here. 10000 through 10009 run consecutively, but the following
    /// entries skip to 10020 and then 10040, so nothing may assume that adjacent names differ by
    /// one.
    /// </summary>
    public static readonly int S2C_CHECK_VERSION = 10000;
    public static readonly int S2C_LOGIN = 10001;
    public static readonly int S2C_LOGIN_SERVER = 10002;
    public static readonly int S2C_SESSION_CREATED = 10003;
    public static readonly int S2C_ENTER_GAME = 10004;
    public static readonly int S2C_LOGOUT_RESP = 10005;
    public static readonly int S2C_PLAYER_INFO_RESP = 10006;
    public static readonly int S2C_GET_CHARGE_ACTIVITY_RESP = 10007;
    public static readonly int S2C_AFTER_ENTER_GAME = 10008;
    public static readonly int S2C_INVALID_TOKEN = 10009;
    /// <summary>
    /// Ten unused numbers (10010 to 10019) separate this value from 10009. Another 19 (10021 to
    /// 10039) lie between it and 10040, and none of them has a name.
    /// </summary>
    public static readonly int S2C_CND_VERSION = 10020;
    public static readonly int S2C_INVALID_AUTH = 10040;
    public static readonly int S2C_ACC_BIND_ERR_CODE = 10041;
    /// <summary>
    /// The hundreds prefix 101 covers 10100 through 10119 without holes. That gives twenty names in
    /// a row, twice the length of the 10000 to 10009 run.
    /// </summary>
    public static readonly int S2C_DATA_COUNT_RESP = 10100;
    public static readonly int S2C_BOOST_RESP = 10101;
    public static readonly int S2C_POWER_UPDATE_RESP = 10102;
    public static readonly int S2C_HERO_LEVEL_RESP = 10103;
    public static readonly int S2C_HERO_EXP_RESP = 10104;
    public static readonly int S2C_HERO_SKILL_POINT_RESP = 10105;
    public static readonly int S2C_HERO_SKILL_UPDATE = 10106;
    public static readonly int S2C_HERO_SKILL_RESET = 10107;
    public static readonly int S2C_DAILY_COUNT_RESP = 10108;
    public static readonly int S2C_LIMIT_BOOSTS_RESP = 10109;
    public static readonly int S2C_KILL_CHANGE_RESP = 10110;
    public static readonly int S2C_VIP_LEVEL_RESP = 10111;
    public static readonly int S2C_VIP_POINT_RESP = 10112;
    public static readonly int S2C_VIP_TIME_RESP = 10113;
    public static readonly int S2C_TYPE_LIMIT_BOOSTS_RESP = 10114;
    public static readonly int S2C_ENERGY_RESP = 10115;
    public static readonly int S2C_AVATAR_CHANGE_RESP = 10116;
    public static readonly int S2C_TYPE_BOOSTS_RESP = 10117;
    public static readonly int S2C_NEXT_TALKING_TIME_CHANGE = 10118;
    public static readonly int S2C_DELIVER_SHIP_CHANGE = 10119;
    /// <summary>
    /// 10200 to 10204 again start on a round hundred. 10204 is the last value before the 10300
    /// group, leaving the 95 numbers from 10205 to 10299 unused.
    /// </summary>
    public static readonly int S2C_TIME_QUEUE_INFO = 10200;
    public static readonly int S2C_TIME_QUEUE_DELETE = 10201;
    public static readonly int S2C_TIME_QUEUE_UPDATE = 10202;
    public static readonly int S2C_RELOAD_TIME_QUEUE = 10203;
    public static readonly int S2C_TIME_QUEUE_DELETE_FAKE = 10204;
    /// <summary>
    /// The 103xx group has holes: 10303 to 10305, 10307, 10310, 10315 and 10316 carry no name. A
    /// table indexed directly by code must therefore tolerate empty slots inside a group as well as
    /// between groups.
    /// </summary>
    public static readonly int S2C_MAIN_CITY_INFO = 10300;
    public static readonly int S2C_BUILDING_INFO = 10301;
    public static readonly int S2C_BUILDING_REWARD_RESP = 10302;
    public static readonly int S2C_RESEARCH_UNLOCK_UPDATE = 10306;
    public static readonly int S2C_RESEARCH_SKILL_UPDATE = 10308;
    public static readonly int S2C_RESEARCH_SKILL_UPDATE_OPT_OK = 10309;
    public static readonly int S2C_GOLD_RESP = 10311;
    public static readonly int S2C_URANIUM_RESP = 10312;
    public static readonly int S2C_ELECTRIC_RESP = 10313;
    public static readonly int S2C_OIL_RESP = 10314;
    public static readonly int S2C_LOYALTY_RESP = 10317;
    public static readonly int S2C_CHIP_RESP = 10318;
    public static readonly int S2C_TOTAL_CHARGE_RESP = 10319;
    public static readonly int S2C_CHANGE_NAME_RESP = 10320;
    public static readonly int S2C_CHANGE_NAME_CHECK_RESP = 10321;
    /// <summary>
    /// 10330 to 10336 form a run of seven, followed by the single value 10340 and then a jump to
    /// 10350.
    /// </summary>
    public static readonly int S2C_MAIN_MISSION_INFO = 10330;
    public static readonly int S2C_MAIN_MISSION_RESP = 10331;
    public static readonly int S2C_DAILY_MISSION_INFO = 10332;
    public static readonly int S2C_DAILY_MISSION_RESP = 10333;
    public static readonly int S2C_DAILY_MISSION_REFRESH_RESP = 10334;
    public static readonly int S2C_MISSION_REWARD_RESP = 10335;
    public static readonly int S2C_MAIN_MISSION_REQUIRE_RESP = 10336;
    public static readonly int S2C_CHAT_COUNT_RESP = 10340;
    /// <summary>
    /// 10350 through 10368 are nineteen consecutive values. 10369 is unused before the next run
    /// starts at 10370.
    /// </summary>
    public static readonly int S2C_CHAT_RESP = 10350;
    public static readonly int S2C_CHAT_ALLIANCE_RECORD_RESP = 10351;
    public static readonly int S2C_CHATROOM_INIT_RESP = 10352;
    public static readonly int S2C_CHATROOM_CREATE_RESP = 10353;
    public static readonly int S2C_CHATROOM_JOIN_RESP = 10354;
    public static readonly int S2C_CHATROOM_JOIN_NOTICE = 10355;
    public static readonly int S2C_CHATROOM_DROP_NOTICE = 10356;
    public static readonly int S2C_CHATROOM_MEMBER_RESP = 10357;
    public static readonly int S2C_CHATROOM_RECORD_RESP = 10358;
    public static readonly int S2C_CHATROOM_QUIT_RESP = 10359;
    public static readonly int S2C_CHATROOM_UPORDOWN_RESP = 10360;
    public static readonly int S2C_CHATROOM_BE_OUT_NOTICE = 10361;
    public static readonly int S2C_CHATROOM_BE_OUT_RESP = 10362;
    public static readonly int S2C_CHATROOM_WELCOM_RESP = 10363;
    public static readonly int S2C_CHAT_WORLD_INIT_RESP = 10364;
    public static readonly int S2C_CHATROOM_BLOCK_RESP = 10365;
    public static readonly int S2C_CHATROOM_UNBLOCK_RESP = 10366;
    public static readonly int S2C_CHATER_RESP = 10367;
    public static readonly int S2C_FRIEND_CHATE_RESP = 10368;
    /// <summary>
    /// These are five consecutive codes, 10370 to 10374. The run stops there, and the following
    /// names begin at 10380.
    /// </summary>
    public static readonly int S2C_ITEM_UPDATE_RESP = 10370;
    public static readonly int S2C_BUY_MALL_RESP = 10371;
    public static readonly int S2C_ITEM_USE_RESP = 10372;
    public static readonly int S2C_GET_REWARD = 10373;
    public static readonly int S2C_ITEM_REFRESH_RESP = 10374;
    /// <summary>
    /// 10380 to 10382 and 10390 to 10394 are two short runs, each beginning on a multiple of ten,
    /// with 10383 to 10389 unused between them.
    /// </summary>
    public static readonly int S2C_WOUND = 10380;
    public static readonly int S2C_CURE = 10381;
    public static readonly int S2C_CURE_OUT_TIME_UPDATE = 10382;
    public static readonly int S2C_WATCH_RESP = 10390;
    public static readonly int S2C_TRACK_UPDATE_RESP = 10391;
    public static readonly int S2C_TRACK_LOCAL_RESP = 10392;
    public static readonly int S2C_WATCH_HINT_REMOVE = 10393;
    public static readonly int S2C_RELOAD_TRACK = 10394;
    /// <summary>
    /// The 104xx group gives 22 consecutive codes, 10400 to 10421, with no holes. Names must be
    /// referenced with their exact spelling and case, since C# identifiers are case-sensitive.
    /// </summary>
    public static readonly int S2C_MAIL = 10400;
    public static readonly int S2C_MAIL_UPDATE_INFO = 10401;
    public static readonly int S2C_MAIL_NEW_INFO = 10402;
    public static readonly int S2C_MAIL_SEND_RESP = 10403;
    public static readonly int S2C_MAIL_OPEN_RESP = 10404;
    public static readonly int S2C_MAIL_DELETE_RESP = 10405;
    public static readonly int S2C_MAIL_INIT = 10406;
    public static readonly int S2C_MAIL_SAVE_RESP = 10407;
    public static readonly int S2C_MAIL_OPENALL_RESP = 10408;
    public static readonly int S2C_MAIL_DElETEALL_RESP = 10409;
    public static readonly int S2C_MAIL_LOAD_MORE_RESP = 10410;
    public static readonly int S2C_MAIL_LINKMAN = 10411;
    public static readonly int S2C_MAIL_SEARCH_RESP = 10412;
    public static readonly int S2C_MAIL_GROUP = 10413;
    public static readonly int S2C_MAIL_GROUPS_DELETE_RESP = 10414;
    public static readonly int S2C_MAIL_DELIVER_REWARD_RESP = 10415;
    public static readonly int S2C_MAIL_SHARE_RESP = 10416;
    public static readonly int S2C_MAIL_LOAD_GROUP_RESP = 10417;
    public static readonly int S2C_MAIL_SHARE_OPEN_RESP = 10418;
    public static readonly int S2C_MAIL_GROUP_NUM = 10419;
    public static readonly int S2C_MAIL_MULTIPLE_READ = 10420;
    public static readonly int S2C_MAIL_MULTIPLE_REEARD = 10421;
    /// <summary>
    /// 10500 to 10504 form a five-value run. Nothing in 105xx lies beyond 10504.
    /// </summary>
    public static readonly int S2C_BOOKMARK_INFOS = 10500;
    public static readonly int S2C_BOOKMARK_ADD_RESP = 10501;
    public static readonly int S2C_BOOKMARK_EDIT_RESP = 10502;
    public static readonly int S2C_BOOKMARK_DELETE_RESP = 10503;
    public static readonly int S2C_FRIEND_RECORD_RESP = 10504;
    /// <summary>
    /// 10600 to 10616 give seventeen consecutive codes, the second-longest unbroken run below 11000
    /// after the 104xx group.
    /// </summary>
    public static readonly int S2C_FRIEND_INFOS = 10600;
    public static readonly int S2C_FRIEND_ONLINE = 10601;
    public static readonly int S2C_FRIEND_OFFLINE = 10602;
    public static readonly int S2C_FRIEND_INVITE_RESP = 10603;
    public static readonly int S2C_FRIEND_INVITE_NOTICE = 10604;
    public static readonly int S2C_FRIEND_ACCEPT_RESP = 10605;
    public static readonly int S2C_FRIEND_ACCEPT_NOTICE = 10606;
    public static readonly int S2C_FRIEND_REJECT_RESP = 10607;
    public static readonly int S2C_FRIEND_REJECT_NOTICE = 10608;
    public static readonly int S2C_FRIEND_DELETE_RESP = 10609;
    public static readonly int S2C_FRIEND_DELETE_NOTICE = 10610;
    public static readonly int S2C_FRIEND_BLOCK_RESP = 10611;
    public static readonly int S2C_FRIEND_BLOCK_NOTICE = 10612;
    public static readonly int S2C_FRIEND_UNBLOCK_RESP = 10613;
    public static readonly int S2C_FRIEND_CHANGENAME_NOTICE = 10614;
    public static readonly int S2C_FRIEND_POWERCHANGE_NOTICE = 10615;
    public static readonly int S2C_FRIEND_APPLY_DELETE_RESP = 10616;
    /// <summary>
    /// Only 10700 and 10701 fall in the 107xx hundred.
    /// </summary>
    public static readonly int S2C_ONLINE_REWARD_INFO = 10700;
    public static readonly int S2C_ONLINE_REWARD_DELIVER_RESP = 10701;
    /// <summary>
    /// Between 10701 and this value lie 99 unused numbers, 10702 to 10800. This group begins at
    /// 10801 rather than 10800, whereas the neighbouring 10700 and 10900 groups begin at round
    /// hundreds.
    /// </summary>
    public static readonly int S2C_VIP_TIME_END_RESP = 10801;
    /// <summary>
    /// 10900 to 10902 and 10950 to 10956 split the 109xx hundred into two runs. Each run begins on
    /// a multiple of fifty.
    /// </summary>
    public static readonly int S2C_WALL_INFO = 10900;
    public static readonly int S2C_TRAP_INFO = 10901;
    public static readonly int S2C_TRAP_REALCOUNT = 10902;
    public static readonly int S2C_TROOP = 10950;
    public static readonly int S2C_TROOP_INFO = 10951;
    public static readonly int S2C_TROOP_REALCOUNT = 10952;
    public static readonly int S2C_TROOP_TRAINED = 10953;
    public static readonly int S2C_UPGRADE_TROOP = 10954;
    public static readonly int S2C_TROOP_INFOS = 10955;
    public static readonly int S2C_SHIP_UP_REALCOUNT = 10956;
    /// <summary>
    /// Past 11000 the groups begin at 11101, 11201, 11301 and 11501 rather than at a round hundred.
    /// No value falls in 114xx, so that entire hundred is unused.
    /// </summary>
    public static readonly int S2C_ROLE_EQUIP = 11101;
    public static readonly int S2C_EQUIP_ADD = 11102;
    public static readonly int S2C_EQUIP_UPDATE = 11103;
    public static readonly int S2C_EQUIP_DELETE = 11104;
    public static readonly int S2C_EQUIP_PUTON_RESP = 11105;
    public static readonly int S2C_EQUIP_PUTOFF_RESP = 11106;
    public static readonly int S2C_EQUIP_PANEL_EXCHANGE_RESP = 11107;
    public static readonly int S2C_EQUIP_OPEN_GRID = 11108;
    public static readonly int S2C_WISH_RESP = 11201;
    public static readonly int S2C_WISH_BOX_RESP = 11202;
    public static readonly int S2C_WISH_TUNTABLE_INFO = 11203;
    public static readonly int S2C_WISH_BOX_INFO = 11204;
    /// <summary>
    /// 11301 and 11302 are the only codes in 113xx.
    /// </summary>
    public static readonly int S2C_FIGHT_SCRIPT = 11301;
    public static readonly int S2C_FIGHT_SCRIPT_ID = 11302;
    /// <summary>
    /// 11501 to 11505 form a five-value run that closes the 11xxx range. The next code jumps to
    /// 12000.
    /// </summary>
    public static readonly int S2C_GET_PAY_CHEST_BY_LEVEL_RESP = 11501;
    public static readonly int S2C_CHARGE_REWARD_RESP = 11502;
    public static readonly int S2C_CHARGE_THROUGH_CARGO = 11503;
    public static readonly int S2C_ROLE_CHARGE_COUNTS_UPDATE = 11504;
    public static readonly int S2C_CHARGE_COUNT_UPDATE = 11505;
    /// <summary>
    /// 12000 through 12059 make sixty consecutive codes, the longest unbroken run in the table.
    /// 12060 is then unused, and the run resumes at 12061.
    /// </summary>
    public static readonly int S2C_ALLIANCE_CREATE_RESP = 12000;
    public static readonly int S2C_ALLIANCE_JOIN_RESP = 12001;
    public static readonly int S2C_ALLIANCE_LEAVE_RESP = 12002;
    public static readonly int S2C_ALLIANCE_LIST_RESP = 12003;
    public static readonly int S2C_ALLIANCE_CHECK_NAME_RESP = 12004;
    public static readonly int S2C_ALLIANCE_BUY_MALL = 12005;
    public static readonly int S2C_ALLIANCE_NOTICE_MEMBER = 12006;
    public static readonly int S2C_ALLIANCE_NOTICE_MEMBER_DEL = 12007;
    public static readonly int S2C_ALLIANCE_FIRST_ENTER_REWARD = 12008;
    public static readonly int S2C_ALLIANCE_COMMENT_ADD = 12009;
    public static readonly int S2C_ALLIANCE_POST_COMMENT_RESP = 12010;
    public static readonly int S2C_ALLIANCE_INIT_RESP = 12011;
    public static readonly int S2C_ALLIANCE_OPT_RESP = 12012;
    public static readonly int S2C_ALLIANCE_DISMISS_RESP = 12013;
    public static readonly int S2C_ALLIANCE_NOTICE_KICK_MEMBER = 12014;
    public static readonly int S2C_ALLIANCE_NOTICE_CHANGE_NAME = 12015;
    public static readonly int S2C_ALLIANCE_NOTICE_CHANGE_SYMBOL = 12016;
    public static readonly int S2C_ALLIANCE_NOTICE_CHANGE_COLOR = 12017;
    public static readonly int S2C_ALLIANCE_NOTICE_CHANGE_LEADER = 12018;
    public static readonly int S2C_ALLIANCE_NOTICE_CHANGE_RECRUIT = 12019;
    public static readonly int S2C_ALLIANCE_NOTICE_CHANGE_DESC = 12020;
    public static readonly int S2C_ALLIANCE_NOTICE_ADD_INVITE_2_MANAGER = 12021;
    public static readonly int S2C_ALLIANCE_COMMENT_LIST_RESP = 12022;
    public static readonly int S2C_ALLIANCE_INVITED_LIST_RESP = 12023;
    public static readonly int S2C_ALLIANCE_APPLY_LIST_RESP = 12024;
    public static readonly int S2C_ALLIANCE_BLOCKED_LIST_RESP = 12025;
    public static readonly int S2C_ALLIANCE_NOTICE_CHANGE_RANK = 12026;
    public static readonly int S2C_ALLIANCE_NOTICE_APPLY_RESP = 12027;
    public static readonly int S2C_ALLIANCE_NOTICE_APPLY_SUCCESS = 12028;
    public static readonly int S2C_ALLIANCE_GET_MY_APPLY_RESP = 12029;
    public static readonly int S2C_ALLIANCE_GET_MY_INVITED_RESP = 12030;
    public static readonly int S2C_ALLIANCE_GET_MEMBERS_RESP = 12031;
    public static readonly int S2C_ALLIANCE_BLOCKED_PLAYER_LIST_RESP = 12032;
    public static readonly int S2C_ALLIANCE_MY_INVITE_SENT_COUNT_RESP = 12033;
    public static readonly int S2C_ALLIANCE_NOT_IN_PLAYER_OPT_RESP = 12034;
    public static readonly int S2C_ALLIANCE_NOTICE_NEW_HELP_RESP = 12035;
    public static readonly int S2C_ALLIANCE_HELP_TIME_RESP = 12036;
    public static readonly int S2C_ALLIANCE_NOTICE_DEL_TIME_QUEUE_RESP = 12037;
    public static readonly int S2C_ALLIANCE_SHOW_INFO_RESP = 12038;
    public static readonly int S2C_ALLIANCE_EXP_CHANGE_RESP = 12039;
    public static readonly int S2C_ALLIANCE_LEVEL_CHANGE_RESP = 12040;
    public static readonly int S2C_ALLIANCE_NOTICE_NEW_GIFT = 12041;
    public static readonly int S2C_ALLIANCE_MEMBER_CHANGENAME_NOTICE = 12042;
    public static readonly int S2C_ALLIANCE_NOTICE_STATISTICS_CHANGE = 12043;
    public static readonly int S2C_ALLIANCE_STAT_INFO_RESP = 12044;
    public static readonly int S2C_ALLIANCE_NOTICE_HELP_NUM_ADD = 12045;
    public static readonly int S2C_ALLIANCE_NOTICE_APPLY_COUNT = 12046;
    public static readonly int S2C_ALLIANCE_NOTICE_RALLY = 12047;
    public static readonly int S2C_GET_ALLIANCE_EVENT = 12048;
    public static readonly int S2C_ALLIANCE_MEMBER_CHANGEAVATER_NOTICE = 12049;
    public static readonly int S2C_ALLIANCE_MEMBER_CHANGEPOINT_NOTICE = 12050;
    public static readonly int S2C_ALLIANCE_TOWER_CHANGEPOINT_NOTICE = 12051;
    public static readonly int S2C_ALLIANCE_COMMENT_NUM = 12052;
    public static readonly int S2C_ALLIANCE_NOTICE_TOWER_STORE = 12053;
    public static readonly int S2C_ALLIANCE_NOTICE_TOWER_STORE_HELP = 12054;
    public static readonly int S2C_ALLIANCE_NOTICE_REMOVE_TOWER_STORE = 12055;
    public static readonly int S2C_ALLIANCE_MEMBER_LIST = 12056;
    public static readonly int S2C_ALLIANCE_GIFT_LIST = 12057;
    public static readonly int S2C_ALLIANCE_HELP_LIST = 12058;
    public static readonly int S2C_ALLIANCE_TOWER_LIST = 12059;
    public static readonly int S2C_ALLIANCE_SCIENCE_INFO = 12061;
    public static readonly int S2C_ALLIANCE_SCIENCE_RANK = 12062;
    public static readonly int S2C_ALLIANCE_SCIENCE_DONATE = 12063;
    public static readonly int S2C_ALLIANCE_SCIENCE_UP = 12064;
    public static readonly int S2C_ALLIANCE_SCIENCE_NOTICE_DONATE = 12065;
    public static readonly int S2C_ALLIANCE_SCIENCE_DONATE_CDFINSH = 12066;
    public static readonly int S2C_ALLIANCE_SCIENCE_CVP_ATTRS = 12067;
    /// <summary>
    /// 12070 to 12072 and the lone 12080 close the 120xx hundred. The next code is 12205, so the
    /// 124 numbers from 12081 to 12204 are unused.
    /// </summary>
    public static readonly int S2C_ALLIANCE_MIN_WONDER_STATE = 12070;
    public static readonly int S2C_ALLIANCE_MIN_WONDER_SELECT = 12071;
    public static readonly int S2C_ALLIANCE_MIN_WONDER_ATTACK = 12072;
    public static readonly int S2C_ALLIANCE_NOTICE_POINT_ZONE = 12080;
    /// <summary>
    /// 12205 to 12212 form eight consecutive codes. Nothing else falls between 12213 and 12999.
    /// </summary>
    public static readonly int S2C_REINFORCEMENTS = 12205;
    public static readonly int S2C_DEFEND_UPDATE = 12206;
    public static readonly int S2C_GET_PREPARE = 12207;
    public static readonly int S2C_CHANGE_ALL_OUT = 12208;
    public static readonly int S2C_CHANGE_AUTO_DEFNED = 12209;
    public static readonly int S2C_UPDATE_ALL_RALLY = 12210;
    public static readonly int S2C_UPDATE_RALLY = 12211;
    public static readonly int S2C_CHANGE_IS_ATTACK = 12212;
    /// <summary>
    /// 13000 to 13002 are the only codes anywhere in the 13xxx range.
    /// </summary>
    public static readonly int S2C_MESSAGE = 13000;
    public static readonly int S2C_ALLIANCE_NOTICE_ONLINE = 13001;
    public static readonly int S2C_ALLIANCE_NOTICE_OFFLINE = 13002;
    /// <summary>
    /// 14101 through 14119 give nineteen consecutive codes in the 141xx hundred.
    /// </summary>
    public static readonly int S2C_ROLE_AIRCRAFTCARRIER = 14101;
    public static readonly int S2C_AIRCRAFTCARRIER_UPDATE = 14102;
    public static readonly int S2C_ADD_AIRCRAFTCARRIER_RESP = 14103;
    public static readonly int S2C_DELETE_AIRCRAFTCARRIER_RESP = 14104;
    public static readonly int S2C_ARRANGE_BATTLEPLANE_RESP = 14105;
    public static readonly int S2C_ARRANGE_BATTLEPLANE_CANCEL_RESP = 14106;
    public static readonly int S2C_AIRCRAFTCARRIER_EXP_RESP = 14107;
    public static readonly int S2C_AIRCRAFTCARRIER_LEVEL_RESP = 14108;
    public static readonly int S2C_AIRCRAFTCARRIER_SKILL_POINT_RESP = 14109;
    public static readonly int S2C_AIRCRAFTCARRIER_SKILL_RESP = 14110;
    public static readonly int S2C_AIRCRAFTCARRIER_STATE_UPDATE = 14111;
    public static readonly int S2C_RESET_AIRCRAFTCARRIER_RESP = 14112;
    public static readonly int S2C_AIRCRAFTCARRIER_HP_UPDATE = 14113;
    public static readonly int S2C_AIRCRAFTCARRIER_DELIVER = 14114;
    public static readonly int S2C_BUY_UP_TIME_UPDATE = 14115;
    public static readonly int S2C_AIRCRAFTCARRIER_UP_INIT = 14116;
    public static readonly int S2C_AIRCRAFTCARRIER_UP_UPDATE = 14117;
    public static readonly int S2C_AIRCRAFT_SHOW_BUYS = 14118;
    public static readonly int S2C_UPDATE_AIRCRAFT_SHOW_BUY = 14119;
    /// <summary>
    /// The 142xx group starts at 14202, so 14200 and 14201 have no name. The 141xx and 143xx groups
    /// start at 14101 and 14301.
    /// </summary>
    public static readonly int S2C_FORMATION_UPDATE = 14202;
    public static readonly int S2C_FORMATION_UNLOCK = 14203;
    public static readonly int S2C_FORMATION_UPDATE_STATE = 14204;
    public static readonly int S2C_BATTLE_PLANE_ADD = 14301;
    public static readonly int S2C_BATTLE_PLANE_DELETE = 14302;
    public static readonly int S2C_BATTLE_PLANE_UPDATE = 14303;
    public static readonly int S2C_PLANE_AIRCRAFTCARRIER_REFRESH = 14304;
    /// <summary>
    /// The step from 14304 to 20000 is 5696. 20000 through 20011 then form twelve consecutive
    /// codes.
    /// </summary>
    public static readonly int S2C_LOAD_WORLD_RSSES = 20000;
    public static readonly int S2C_SHOW_WORLD_RSS_INFO = 20001;
    public static readonly int S2C_SHOW_WORLD_CITY_INFO = 20002;
    public static readonly int S2C_SHOW_OTHER_ATTRIBUTE = 20003;
    public static readonly int S2C_SHOW_OTHER_HERO = 20004;
    public static readonly int S2C_RSS_CHANGED = 20005;
    public static readonly int S2C_REMOVE_RSS = 20006;
    public static readonly int S2C_TELEPORT = 20007;
    public static readonly int S2C_SHOW_WONDER = 20008;
    public static readonly int S2C_GET_TITLES = 20009;
    public static readonly int S2C_SET_TITLE = 20010;
    public static readonly int S2C_CHANGE_KING = 20011;
    /// <summary>
    /// 20020 and 20030 each stand alone, with no neighbouring code within nine of either side.
    /// </summary>
    public static readonly int S2C_GET_RANGE_PIRATES = 20020;
    public static readonly int S2C_OTHER_FORCE_TOWER_ATTR = 20030;
    /// <summary>
    /// 20100 to 20103 form a four-value run starting on a round hundred.
    /// </summary>
    public static readonly int S2C_CITY_POINT_CHANGE = 20100;
    public static readonly int S2C_LOAD_WORLD_MARCH = 20101;
    public static readonly int S2C_KING_ID = 20102;
    public static readonly int S2C_TELEPORT_HOME = 20103;
    /// <summary>
    /// 20200 to 20202 and 20210 to 20213 split the 202xx hundred into two runs whose starts are ten
    /// apart.
    /// </summary>
    public static readonly int S2C_WONDER_WAR_MARCH = 20200;
    public static readonly int S2C_WONDER_WAR = 20201;
    public static readonly int S2C_GET_WONDER_WAR_VIDEOS = 20202;
    public static readonly int S2C_TOWER_CHAGE = 20210;
    public static readonly int S2C_MINWONDER_INFOS = 20211;
    public static readonly int S2C_MINWONDER_CLOSE = 20212;
    public static readonly int S2C_GET_WONDER_OCCUPY_RECORD = 20213;
    /// <summary>
    /// 25000 through 25020 is a run of 21 consecutive codes, the longest anywhere above 20000.
    /// </summary>
    public static readonly int S2C_PLAYER_MARCHES = 25000;
    public static readonly int S2C_PLAYER_MARCHE_CHANGE = 25001;
    public static readonly int S2C_PLAYER_MAX_REINFORCE = 25002;
    public static readonly int S2C_PLAYER_REINFORCES = 25003;
    public static readonly int S2C_SEND_REINFORCE_HOME = 25004;
    public static readonly int S2C_SEND_ALL_REINFORCES_HOME = 25005;
    public static readonly int S2C_ALLIANCE_MARCHES = 25006;
    public static readonly int S2C_UNLOCK_RALLY_JOIN = 25007;
    public static readonly int S2C_RALLY_MARCHES = 25008;
    public static readonly int S2C_CITY_BEGIN_ATTACK = 25009;
    public static readonly int S2C_CITY_END_ATTACK = 25010;
    public static readonly int S2C_PLAYER_MAX_RALLY = 25011;
    public static readonly int S2C_REFRESH_PLAYER_MAX_RALLY = 25012;
    public static readonly int S2C_RSSHELP_TIME = 25013;
    public static readonly int S2C_NOTICE_ALL = 25014;
    public static readonly int S2C_WONDER_MARCHES = 25015;
    public static readonly int S2C_GET_RALLY_TROOPS = 25016;
    public static readonly int S2C_DEFEND_WARSHIP_INFOMATION = 25017;
    public static readonly int S2C_GET_RALLY_ORIGIN = 25018;
    public static readonly int S2C_ALLIANCE_PVE_RALLIES = 25019;
    public static readonly int S2C_PVE_RALLY_MARCHE_CHANGE = 25020;
    /// <summary>
    /// 26000 to 26004 form a run of five. They are followed by the single codes 26100 and 26110.
    /// </summary>
    public static readonly int S2C_EVENT_INFO = 26000;
    public static readonly int S2C_EVENT_MEMBER_POINT = 26001;
    public static readonly int S2C_EVENT_RECORD = 26002;
    public static readonly int S2C_EVENT_RANKING = 26003;
    public static readonly int S2C_EVENT_REWARDS = 26004;
    public static readonly int S2C_SERVER_OPEN_DAYS = 26100;
    public static readonly int S2C_UPDATE_TITLE = 26110;
    /// <summary>
    /// From 28300 to 29001 the codes come in small clusters of one to three values at separate
    /// hundreds: 28300 to 28302, 28401 and 28402, 28501 and 28502 with 28520, 28700 and 28701, and
    /// 29000 and 29001.
    /// </summary>
    public static readonly int S2C_RANKING = 28300;
    public static readonly int S2C_RANKING_DETAIL = 28301;
    public static readonly int S2C_USER_RANKING = 28302;
    public static readonly int S2C_UNLOCK_COPY_UPDATE = 28401;
    public static readonly int S2C_UNLOCK_INSTANCE_UPDATE = 28402;
    public static readonly int S2C_PROMOTION = 28501;
    public static readonly int S2C_SHOP_PROMOTION = 28502;
    public static readonly int S2C_BUYED_MONTHCARDS = 28520;
    public static readonly int S2C_BLACK_MARKET_GOODS = 28700;
    public static readonly int S2C_BLACK_MARKET_GOOD = 28701;
    public static readonly int S2C_SEEK_PLAYER_INFO_RESP = 29000;
    public static readonly int S2C_SEEK_ALLIANCE = 29001;
    /// <summary>
    /// 30001 through 30900 spread over nine hundreds with one to three codes each. The 305xx
    /// hundred has no entry.
    /// </summary>
    public static readonly int S2C_IS_FIRST_PEACE_TIME = 30001;
    public static readonly int S2C_VERSION_UPDATE = 30100;
    public static readonly int S2C_CONTINUE_REWARD_INFO = 30200;
    public static readonly int S2C_CONTINUE_REWARD_REWARD = 30201;
    public static readonly int S2C_VERSION_CLOSE_ACTIVE = 30300;
    public static readonly int S2C_WONDER_SEE_SCORE = 30400;
    public static readonly int S2C_ANIMATE_PANE = 30600;
    public static readonly int S2C_ANIMATE_RECEIVE = 30601;
    public static readonly int S2C_ANIMATE_SINGLE = 30602;
    public static readonly int S2C_ROLE_CREATE_RSS = 30700;
    public static readonly int S2C_EPIC_MISSIONS = 30800;
    public static readonly int S2C_EPIC_MISSIONS_UP = 30801;
    public static readonly int S2C_PHYSICQUE_CHANGE = 30900;
    /// <summary>
    /// The step from 30900 to 40001 leaves 9100 numbers unused. 40001 to 40007 then run
    /// consecutively before the single code 40020.
    /// </summary>
    public static readonly int S2C_PIRATE_ATTACK = 40001;
    public static readonly int S2C_GET_ALL_PIRATE_CD = 40002;
    public static readonly int S2C_GET_PIRATE_CD = 40003;
    public static readonly int S2C_PIRATE_FINISH_CD = 40004;
    public static readonly int S2C_PIRATE_WANTED_UPDATE = 40005;
    public static readonly int S2C_PIRATE_WANTED_ALL = 40006;
    public static readonly int S2C_PIRATE_CITY_REWARDS = 40007;
    public static readonly int S2C_REFRESH_PVE_TOWER_ENERGY = 40020;
    /// <summary>
    /// 40100 to 40107 are eight consecutive codes.
    /// </summary>
    public static readonly int S2C_ALL_WORLD_BOSS = 40100;
    public static readonly int S2C_UPDATE_WORLD_BOSS = 40101;
    public static readonly int S2C_WORLD_BOSS_POINT = 40102;
    public static readonly int S2C_WORLD_BOSS_RANKING = 40103;
    public static readonly int S2C_WORLD_BOSS_RECORDS = 40104;
    public static readonly int S2C_ALL_WORLD_BOSS_CD = 40105;
    public static readonly int S2C_UPDATE_WORLD_BOSS_CD = 40106;
    public static readonly int S2C_WORLD_BOSS_CRIT = 40107;
    /// <summary>
    /// From 40107 to 50100 lie 9992 unused numbers, 40108 to 50099, the widest stretch in the
    /// table.
    /// </summary>
    public static readonly int S2C_USE_SERIAL = 50100;
    public static readonly int S2C_USE_SERIAL_BY_MAIL = 50101;
    public static readonly int S2C_GET_BIND_ID = 50111;
    /// <summary>
    /// 50120 and 50121 are followed by 50123, so 50122 is unused inside this short run.
    /// </summary>
    public static readonly int S2C_ACCOUNT_BIND = 50120;
    public static readonly int S2C_ACCOUNT_UNBIND = 50121;
    public static readonly int S2C_ACCOUNT_CHANGE = 50123;
    public static readonly int S2C_ACCOUNT_NAME = 50124;
    public static readonly int S2C_ACCOUNT_TYPE_BIND = 50125;
    public static readonly int S2C_ACCOUNT_TYPE_UNBIND = 50126;
    /// <summary>
    /// 50201 to 50206 are six consecutive codes.
    /// </summary>
    public static readonly int S2C_FULL_SCREEN_REWARD = 50201;
    public static readonly int S2C_CHARGE_TIME = 50202;
    public static readonly int S2C_CHARGE_TIME_INIT = 50203;
    public static readonly int S2C_CHARGE_PAY = 50204;
    public static readonly int S2C_CHARGE_PAY_REWARD = 50205;
    public static readonly int S2C_CHARGE_CHECK = 50206;
    /// <summary>
    /// 50300 to 50308 give nine consecutive codes. 50330 to 50336 then add seven more in the same
    /// hundred, with 50309 to 50329 unused.
    /// </summary>
    public static readonly int S2C_PROMOTE_PAY = 50300;
    public static readonly int S2C_GET_PROMOTE_PAY_REWARD = 50301;
    public static readonly int S2C_PROMOTE_PAY_COND_CHANGE = 50302;
    public static readonly int S2C_REMOVE_PROMOTE_PAY = 50303;
    public static readonly int S2C_PROMOTE_PAY_HAS_REWARD = 50304;
    public static readonly int S2C_COST_PROMOTE_PAY_RANK = 50305;
    public static readonly int S2C_COST_PROMOTE_PAY_RANKING = 50306;
    public static readonly int S2C_OVER_SHOW_PROMOTE_PAYS = 50307;
    public static readonly int S2C_OVER_PROMOTE_PAY = 50308;
    public static readonly int S2C_JOIN_UNIVERSE_WAR = 50330;
    public static readonly int S2C_LEAVE_UNIVERSE_WAR = 50331;
    public static readonly int S2C_UNIVERSE_WAR_RANKING = 50332;
    public static readonly int S2C_UNIVERSE_WAR_RANKING_RECORD = 50333;
    public static readonly int S2C_UNIVERSE_WAR_RANKING_TOP = 50334;
    public static readonly int S2C_UNIVERSE_WAR_RANKING_SHOW = 50335;
    public static readonly int S2C_UNIVERSE_WAR_UNLOCK_ID = 50336;
    /// <summary>
    /// After 50336 the table thins out: 60050, 61000, 62000 and 62010 each stand alone. The 9713
    /// numbers from 50337 to 60049 have no name.
    /// </summary>
    public static readonly int S2C_GET_SERVERS = 60050;
    public static readonly int S2C_CHECK_VERSION_NEW = 61000;
    public static readonly int S2C_TRANSLATE_TEXT = 62000;
    public static readonly int S2C_CHANGE_COUNTRY_FLAG = 62010;
    /// <summary>
    /// 62100 to 62102 form the last run. They are followed by the single codes 62200 and 62300, the
    /// highest listed value.
    /// </summary>
    public static readonly int S2C_AVATAR_RESET = 62100;
    public static readonly int S2C_AVATAR_UPLOAD_AUTH = 62101;
    public static readonly int S2C_AVATAR_UPLOAD_NOTICE = 62102;
    public static readonly int S2C_CRITICIZE = 62200;
    public static readonly int S2C_ROLE_AVATAR = 62300;
    /// <summary>
    /// This is one above the highest code (62300 + 1 = 62301), so an array of length MAX can be
    /// indexed by any value in the table, and 62300 lands on its last slot. With 416 codes listed,
    /// most of the 62301 slots would match no name. MAX is not itself among the codes, so a check
    /// of value &lt; MAX accepts every listed code.
    /// </summary>
    public static readonly int MAX = 62301;
}
