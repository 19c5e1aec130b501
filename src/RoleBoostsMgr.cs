/*
 * Holds the player's boost values split by source category, each a map from boost id to amount, as
 * sent by the server. RoleBoostsDictionary rebuilds every table from a full message, and
 * UpdateTypeBoost replaces one category. The summing helpers read the tables without BufferMgr
 * totals. RoleBoostsBufferMgr reads these same dictionaries through the public properties.
 */
using System.Collections.Generic;
using net_pb;

public class RoleBoostsMgr 
{
	/// <summary>
	/// Raw boost lists keyed by category type, as received in the last full update.
	/// </summary>
	private Dictionary<int,List<PBBoostsCount>> _roleBoosts = new Dictionary<int, List<PBBoostsCount>>();
    /// <summary>
    /// Per-category tables mapping boost id to amount; each id appears at most once per table
    /// because Dictionary.Add rejects duplicates.
    /// </summary>
    private Dictionary<int, int> _HeroBoosts = new Dictionary<int, int>();
    private Dictionary<int, int> _SexyGirlBoosts = new Dictionary<int, int>();
    private Dictionary<int, int> _EquipBoosts = new Dictionary<int, int>();
	private Dictionary<int, int> _CommonBoosts = new Dictionary<int, int>();
    
    private Dictionary<int, int> _AllianceBoosts = new Dictionary<int, int>();

    public RoleBoostsMgr()
	{
	}

    #region RoleBoosted
    public Dictionary<int,List<PBBoostsCount>> RoleBoosts
	{
		get
		{
			return _roleBoosts;
		}
		set
		{
			_roleBoosts = value;
		}
	}
    public Dictionary<int, int> HeroBoosts
    {
        get
        {
            return _HeroBoosts;
        }
        set
        {
            _HeroBoosts = value;
        }
    }
    public Dictionary<int, int> SexyGirlBoosts
    {
        get
        {
            return _SexyGirlBoosts;
        }
        set
        {
            _SexyGirlBoosts = value;
        }
    }
    public Dictionary<int, int> EquipBoosts
    {
        get
        {
            return _EquipBoosts;
        }
        set
        {
            _EquipBoosts = value;
        }
    }
	public Dictionary<int, int> CommonBoosts
	{
		get
		{
			return _CommonBoosts;
		}
		set
		{
			_CommonBoosts = value;
		}
	}



    public Dictionary<int, int> AllianceBoosts
	{
		get
		{
            return _AllianceBoosts;
		}
		set
		{
            _AllianceBoosts = value;
		}
    }


    #endregion

    #region
    /// <summary>
    /// 角色加成信息
    /// </summary>
    /// <param name="RoleBoost">Role boost.</param>
    public void RoleBoostsDictionary(List <S2CBoosts> RoleBoost)
	{
        if (RoleBoosts != null)
        {
            // Every table is cleared before rebuilding, so ids absent from the new message
            // disappear.
            RoleBoosts.Clear();
            HeroBoosts.Clear();
            SexyGirlBoosts.Clear();
            EquipBoosts.Clear();
            CommonBoosts.Clear();
            AllianceBoosts.Clear();
        }

		foreach (S2CBoosts info in RoleBoost) 
		{
			// Dictionary.Add throws ArgumentException if the message repeats a type, and that
			// aborts the rest of the rebuild.
			RoleBoosts.Add(info.type,info.boosts_count);
            ChoseBoostsDictionary(info);
        }		
	}

    /// <summary>
    /// Copies one category's id and amount pairs into the matching table. Types outside the five
    /// cases are stored only in RoleBoosts. A repeated id within a category throws on Add.
    /// </summary>
    private void ChoseBoostsDictionary(S2CBoosts boosts)
    {
		GameDebug.Log("-----------------ChoseBoostsDictionary boosts.type : " + boosts.type, "MyDebug=");
        switch ((ExlField_Boosts_tType)boosts.type)
        {
            //英雄
            case ExlField_Boosts_tType.HERO:
                foreach (PBBoostsCount info in boosts.boosts_count)
                {
					GameDebug.Log("-----------------HERO boosts.id : " + info.id +  "    count : " + info.count, "MyDebug=");
                    HeroBoosts.Add(info.id, info.count);
                }
                break;
            //特案
            case ExlField_Boosts_tType.SEXY_GIRL:
                foreach (PBBoostsCount info in boosts.boosts_count)
                {
					GameDebug.Log("-----------------SEXY_GIRL boosts.id : " + info.id +  "    count : " + info.count, "MyDebug=");
                    SexyGirlBoosts.Add(info.id, info.count);
                }
                break;
            //装备
            case ExlField_Boosts_tType.EQUIP:
                foreach (PBBoostsCount info in boosts.boosts_count)
                {
					GameDebug.Log("-----------------EQUIP boosts.id : " + info.id +  "    count : " + info.count, "MyDebug=");
                    EquipBoosts.Add(info.id, info.count);
                }
                break;
            //建筑周边
            case ExlField_Boosts_tType.COMMON:
                foreach (PBBoostsCount info in boosts.boosts_count)
                {
					GameDebug.Log("-----------------COMMON boosts.id : " + info.id +  "    count : " + info.count, "MyDebug=");
                    CommonBoosts.Add(info.id, info.count);
                }
                break;
            //联盟科技
            case ExlField_Boosts_tType.ALLIANCE:
                foreach (PBBoostsCount info in boosts.boosts_count)
                {
					GameDebug.Log("-----------------ALLIANCE boosts.id : " + info.id +  "    count : " + info.count, "MyDebug=");
                    AllianceBoosts.Add(info.id, info.count);
                }
                break;
        }

    }


	/// <summary>
	/// 局部更新角色加成
	/// </summary>
	/// <param name="info">Info.</param>
	public void UpdateTypeBoost(S2CBoosts info)
	{
        // Only the table named by info.type is cleared and refilled; the other tables and the raw
        // RoleBoosts map stay as they were. Unknown types change nothing.
        if (info.type == (int)ExlField_Boosts_tType.ALLIANCE)
        {
            AllianceBoosts.Clear();
            for (int i = 0; i < info.boosts_count.Count; i++)
            {
                AllianceBoosts.Add(info.boosts_count[i].id, info.boosts_count[i].count);
            }
        }
        else if (info.type == (int)ExlField_Boosts_tType.HERO)
        {
            HeroBoosts.Clear();
            foreach (PBBoostsCount Heroinfo in info.boosts_count)
            {
                HeroBoosts.Add(Heroinfo.id, Heroinfo.count);
            }
        }
        else if (info.type == (int)ExlField_Boosts_tType.SEXY_GIRL)
        {
            SexyGirlBoosts.Clear();
            foreach (PBBoostsCount Heroinfo in info.boosts_count)
            {
                SexyGirlBoosts.Add(Heroinfo.id, Heroinfo.count);
            }
        }
        else if (info.type == (int)ExlField_Boosts_tType.EQUIP)
        {
            EquipBoosts.Clear();
            foreach (PBBoostsCount Heroinfo in info.boosts_count)
            {
                EquipBoosts.Add(Heroinfo.id, Heroinfo.count);
            }
        }
        else if (info.type == (int)ExlField_Boosts_tType.COMMON)
        {
            CommonBoosts.Clear();
            foreach (PBBoostsCount Heroinfo in info.boosts_count)
            {
                CommonBoosts.Add(Heroinfo.id, Heroinfo.count);
            }
        }

    }

    /// <summary>
    /// 一次性的总加成值（不加英雄奥汀暂时不加）
    /// </summary>
    /// <returns>The boosts once total value.</returns>
    /// <param name="boostId">Boost id.</param>
    public int BoostsOnceTotalValue(int boostId)
    {
        // Plain sum of the five tables. Unlike RoleBoostsBufferMgr.BoostsBufferOnceTotalValue, it
        // adds no BufferMgr total and applies no RESOURCE_OUTPUT scaling.
        int value = 0;
        if (HeroBoosts.ContainsKey(boostId))
        {
            value += HeroBoosts[boostId];
        }

        if (SexyGirlBoosts.ContainsKey(boostId))
        {
            value += SexyGirlBoosts[boostId];
        }

        if (EquipBoosts.ContainsKey(boostId))
        {
            value += EquipBoosts[boostId];
        }

        if (CommonBoosts.ContainsKey(boostId))
        {
            value += CommonBoosts[boostId];
        }

        if (AllianceBoosts.ContainsKey(boostId))
        {
            value += AllianceBoosts[boostId];
        }

        return value;
    }

    /// <summary>
    /// Adds only the hero and equipment entries for the id, 0 when both are absent.
    /// </summary>
    public int GetHeroAndEquipmentBoost(int boostId)
    {
        int value = 0;
        if (HeroBoosts.ContainsKey(boostId))
        {
            value += HeroBoosts[boostId];
        }

        if (EquipBoosts.ContainsKey(boostId))
        {
            value += EquipBoosts[boostId];
        }

        return value;
    }
    #endregion
}
