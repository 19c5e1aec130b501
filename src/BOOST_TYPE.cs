/// <summary>
/// The source of one boost in S2CBoostResp (PBBoostsCount.type), numbered as ExlField_Boosts_tType.
/// </summary>
public enum BOOST_TYPE
{
	hero = 1,
	sexyGirl = 2,
	equip = 3,
	common = 4,
	alliance = 5,
}
