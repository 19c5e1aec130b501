/// <summary>
/// Where a boost comes from, as the server sends it in S2CBoosts.type.
/// </summary>
public enum ExlField_Boosts_tType
{
    HERO = 1,           //英雄
    SEXY_GIRL = 2,      //特案
    EQUIP = 3,          //装备
    COMMON = 4,         //建筑周边
    ALLIANCE = 5,       //联盟科技
}
