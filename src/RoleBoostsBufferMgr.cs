/*
 * Combines the boost tables in Game.RoleBoostsMgr with buffer totals from BufferMgr into a single
 * value for one boost id. Each per-category getter adds one table's entry to the buffer sum. For
 * RESOURCE_OUTPUT, BoostsSpecialValue recomputes that sum and scales it by the buffer total of id
 * 54, replacing the plain sum whenever the result is non-zero. BoostsBufferOnceTotalValue adds all
 * five tables, and GetCvBoostBuffHpBy splits every table entry into flat and ratio HP parts. No
 * state is kept; each call reads the current tables.
 */
using System;
using System.Collections.Generic;
using net_pb;

/// <summary>
/// 须重底层角色buffer
/// </summary>
public class RoleBoostsBufferMgr {
	public RoleBoostsBufferMgr()
	{
	}

	/// <summary>
	/// Hero table entry plus buffer sum. For example, hero 500 plus buffer 200 gives 700. For
	/// RESOURCE_OUTPUT with a buffer total of 1000 for id 54, the result becomes (int)(700 * 1.1) =
	/// 770.
	/// </summary>
	public int HeroBufferBoosts(int boostId)
	{
		int value = 0;
		
		if(Game.RoleBoostsMgr.HeroBoosts.ContainsKey(boostId))
		{
			value += Game.RoleBoostsMgr.HeroBoosts[boostId];
		}
		value += BufferMgr.GetSumValueByID(boostId);
		if(BoostsSpecialValue(boostId, RoleBoostsType.HERO, 54)!=0)
		{
			value = BoostsSpecialValue(boostId, RoleBoostsType.HERO, 54);
		}
		return value; 
	}

	/// <summary>
	/// Same calculation as HeroBufferBoosts, but reads SexyGirlBoosts.
	/// </summary>
	public int SexyGirlBufferBoosts(int boostId)
	{
		int value = 0;
		if(Game.RoleBoostsMgr.SexyGirlBoosts.ContainsKey(boostId))
		{
			value += Game.RoleBoostsMgr.SexyGirlBoosts[boostId];
		}
		value += BufferMgr.GetSumValueByID(boostId);
		if(BoostsSpecialValue(boostId, RoleBoostsType.SEXY_GIRL, 54)!=0)
		{
			value = BoostsSpecialValue(boostId, RoleBoostsType.SEXY_GIRL, 54);
		}
		return value; 
	}

	

	public int CommonBufferBoosts(int boostId)
	{
		// Same sum as the other getters, taken from CommonBoosts plus the buffer total.
		int value = 0;
		if(Game.RoleBoostsMgr.CommonBoosts.ContainsKey(boostId))
		{
			value += Game.RoleBoostsMgr.CommonBoosts[boostId];
		}
		value += BufferMgr.GetSumValueByID(boostId);
		if(BoostsSpecialValue(boostId, RoleBoostsType.ALLIANCE, 54)!=0)
		{
			value = BoostsSpecialValue(boostId, RoleBoostsType.COMMON, 54);
		}
		return value; 
	}

	public int GetAllianceBoosts(int boostId)
	{
		// Same sum, taken from AllianceBoosts plus the buffer total.
		int value = 0;
		if(Game.RoleBoostsMgr.AllianceBoosts.ContainsKey(boostId))
		{
			value += Game.RoleBoostsMgr.AllianceBoosts[boostId];
		}
		value += BufferMgr.GetSumValueByID(boostId);
		if(BoostsSpecialValue(boostId, RoleBoostsType.COMMON, 54)!=0)
		{
			value = BoostsSpecialValue(boostId, RoleBoostsType.COMMON, 54);
		}
		return value; 
	}
    /// <summary>
    /// 一次性的总加成值（英雄奥汀 场景建筑暂时不加）
    /// </summary>
    /// <returns>The boosts once total value.</returns>
    /// <param name="boostId">Boost id.</param>
	public int BoostsBufferOnceTotalValue(int boostId)
	{
		// Adds all five category tables plus the buffer total. Ids missing from a table contribute
		// 0.
		int value = 0;
		if(Game.RoleBoostsMgr.HeroBoosts.ContainsKey(boostId))
		{
			value += Game.RoleBoostsMgr.HeroBoosts[boostId];
		}

		if(Game.RoleBoostsMgr.SexyGirlBoosts.ContainsKey(boostId))
		{
			value += Game.RoleBoostsMgr.SexyGirlBoosts[boostId];
		}

		if(Game.RoleBoostsMgr.CommonBoosts.ContainsKey(boostId))
		{
			value += Game.RoleBoostsMgr.CommonBoosts[boostId];
		}

		if(Game.RoleBoostsMgr.EquipBoosts.ContainsKey(boostId))
		{
			value += Game.RoleBoostsMgr.EquipBoosts[boostId];
		}

        if (Game.RoleBoostsMgr.AllianceBoosts.ContainsKey(boostId))
        {
            value += Game.RoleBoostsMgr.AllianceBoosts[boostId];
        }

		value += BufferMgr.GetSumValueByID(boostId);
		if(boostId == (int)BoostsType.RESOURCE_OUTPUT)
		{
			// RESOURCE_OUTPUT is scaled by the city buffer total in units of 1/10000. For example,
			// 2000 with a city total of 500 gives (int)(2000 * 1.05) = 2100; the cast truncates.
			value = (int)(value * (1 + BufferMgr.GetSumValueByID((int)BoostsType.RESOURCE_OUTPUT_CITY) / 10000.0f));
		}
		return value; 
	}

    public void GetCvBoostBuffHpBy(out int hpValue, out int hpRatio)
    {
        int valueType = -1;
        // Both outputs start at 0 and collect only table entries. BufferMgr totals are not
        // included.
        hpValue = hpRatio = 0;

        foreach (KeyValuePair<int, int> item in Game.RoleBoostsMgr.HeroBoosts)
        {
            // Type 0 adds to the flat HP value and type 1 to the HP ratio; any other type is
            // ignored.
            valueType = ExlField_RoleBoosts.GetCVHpValueType(item.Key);
            if (valueType == 0)
            {
                hpValue += item.Value;
            }
            else if (valueType == 1)
            {
                hpRatio += item.Value;
            }
        }

        foreach (KeyValuePair<int, int> item in Game.RoleBoostsMgr.SexyGirlBoosts)
        {
            valueType = ExlField_RoleBoosts.GetCVHpValueType(item.Key);
            if (valueType == 0)
            {
                hpValue += item.Value;
            }
            else if (valueType == 1)
            {
                hpRatio += item.Value;
            }
        }

        foreach (KeyValuePair<int, int> item in Game.RoleBoostsMgr.CommonBoosts)
        {
            valueType = ExlField_RoleBoosts.GetCVHpValueType(item.Key);
            if (valueType == 0)
            {
                hpValue += item.Value;
            }
            else if (valueType == 1)
            {
                hpRatio += item.Value;
            }
        }

        foreach (KeyValuePair<int, int> item in Game.RoleBoostsMgr.EquipBoosts)
        {
            valueType = ExlField_RoleBoosts.GetCVHpValueType(item.Key);
            if (valueType == 0)
            {
                hpValue += item.Value;
            }
            else if (valueType == 1)
            {
                hpRatio += item.Value;
            }
        }

        foreach (KeyValuePair<int, int> item in Game.RoleBoostsMgr.AllianceBoosts)
        {
            valueType = ExlField_RoleBoosts.GetCVHpValueType(item.Key);
            if (valueType == 0)
            {
                hpValue += item.Value;
            }
            else if (valueType == 1)
            {
                hpRatio += item.Value;
            }
        }
    }

    private int BoostsSpecialValue(int boostId, RoleBoostsType Type, int specialId)
    {
        // Returns 0 for every id except RESOURCE_OUTPUT, so callers keep their plain sum for other
        // ids.
        if (boostId == (int)BoostsType.RESOURCE_OUTPUT)
        {
            int value = 0;
            switch (Type)
            {
                case RoleBoostsType.COMMON:
                    // TryGetValue leaves value at 0 when the id is absent. A type with no case
                    // also keeps 0.
                    Game.RoleBoostsMgr.CommonBoosts.TryGetValue(boostId, out value);
                    break;
                case RoleBoostsType.HERO:
                    Game.RoleBoostsMgr.HeroBoosts.TryGetValue(boostId, out value);
                    break;
                case RoleBoostsType.SEXY_GIRL:
                    Game.RoleBoostsMgr.SexyGirlBoosts.TryGetValue(boostId, out value);
                    break;
                case RoleBoostsType.ALLIANCE:
                    Game.RoleBoostsMgr.AllianceBoosts.TryGetValue(boostId, out value);
                    break;
                default:
                    break;

            }
            value += BufferMgr.GetSumValueByID(boostId);
            if (boostId == (int)BoostsType.RESOURCE_OUTPUT)
            {
                // Scales by (1 + buffer total of specialId / 10000); the int cast truncates the
                // result.
                value = (int)(value * (1 + BufferMgr.GetSumValueByID(specialId) / 10000.0f));
            }
            return value;
        }
        return 0;
    }
}
