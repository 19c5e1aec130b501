/// <summary>
/// The source a role boost comes from, as ExlField_Boosts_tType numbers it (the tables of
/// RoleBoostsMgr).
/// </summary>
public enum RoleBoostsType
{
	HERO = 1,           //英雄
	SEXY_GIRL = 2,      //特案
	COMMON = 4,         //建筑周边
	ALLIANCE = 5,       //联盟科技
}
