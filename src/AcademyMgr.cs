using System.Collections.Generic;
using net_pb;

/// <summary>
/// The academy (improved lab) skills: the level of each skill as the server sends it (login list,
/// S2C_RESEARCH_SKILL_UPDATE), and the table questions of the academy screens: a skill's row at a
/// level, its top level, whether the next level's conditions (academy level, earlier skill,
/// oil and electricity) are met, and the research request.
/// </summary>
public class AcademyMgr
{
	/// <summary>
	/// Skill id -> level learnt.
	/// </summary>
	private Dictionary<int, int> _AcademyList = new Dictionary<int, int>();

	/// <summary>
	/// The skill of the last research request, reported again when the server accepts it.
	/// </summary>
	public int ResearchingSkillId = 0;

	/// <summary>
	/// key: skill id, value: level.
	/// </summary>
	public void InitAcadmyList(List<PBIntKeyValue> list)
	{
		_AcademyList.Clear();
		foreach (PBIntKeyValue kv in list)
		{
			_AcademyList[kv.key] = kv.value;
		}
	}

	/// <summary>
	/// A research finished: the skill has its new level.
	/// </summary>
	public void AcadmyUpdate(PBIntKeyValue info)
	{
		_AcademyList[info.key] = info.value;
		Game.S2CAcademySkillUpdate(info.key);
	}

	/// <summary>
	/// The server accepted the last research request (its queue now runs).
	/// </summary>
	public void AcademyUpdateOk()
	{
		LittleLoading.Close();
		Game.S2CAcademySkillUpdate(ResearchingSkillId);
	}

	/// <summary>
	/// Sends the research of the skill's next level; useGold 1 finishes it at once for gold.
	/// </summary>
	public void ResearchSkill(int skillId, int useGold)
	{
		ResearchingSkillId = skillId;
		LittleLoading.Open(10f);
		GameSendMsg.C2SAcademyResearch(skillId, useGold);
	}

	public int GetSkillLevel(int skillId)
	{
		int level;
		return _AcademyList.TryGetValue(skillId, out level) ? level : 0;
	}

	/// <summary>
	/// The Skill row of the skill at that level, or null.
	/// </summary>
	public ExlRow GetSkillRow(int skillId, int level)
	{
		ExlData data = ExlDataMgr.Skill;
		for (int i = 0; i < data.GetRowCount(); i++)
		{
			ExlRow row = data.GetRowByIndex(i);
			if (row != null && (int)row.GetRowField(ExlField_Skill.SkillID) == skillId && (int)row.GetRowField(ExlField_Skill.Skill_Lv) == level)
			{
				return row;
			}
		}
		return null;
	}

	/// <summary>
	/// The highest level the Skill table has for the skill.
	/// </summary>
	public int GetMaxLevel(int skillId)
	{
		int max = 0;
		ExlData data = ExlDataMgr.Skill;
		for (int i = 0; i < data.GetRowCount(); i++)
		{
			ExlRow row = data.GetRowByIndex(i);
			if (row != null && (int)row.GetRowField(ExlField_Skill.SkillID) == skillId)
			{
				int level = (int)row.GetRowField(ExlField_Skill.Skill_Lv);
				if (level > max)
				{
					max = level;
				}
			}
		}
		return max;
	}

	public bool IsFullLevel(int skillId)
	{
		return GetSkillLevel(skillId) >= GetMaxLevel(skillId);
	}

	/// <summary>
	/// The academy building has the level the row asks for.
	/// </summary>
	public bool CheckBuildLevel(ExlRow row)
	{
		return Game.CityMgr.BuildLevel(BuildingType.ImprovedLab) >= (int)row.GetRowField(ExlField_Skill.NeedBuildLv);
	}

	/// <summary>
	/// The earlier skill the row asks for has its level; a NeedSkillID of -1 or 0 asks for none.
	/// </summary>
	public bool CheckPreSkill(ExlRow row)
	{
		int needId = (int)row.GetRowField(ExlField_Skill.NeedSkillID);
		if (needId <= 0)
		{
			return true;
		}
		return GetSkillLevel(needId) >= (int)row.GetRowField(ExlField_Skill.NeedSkillLv);
	}

	public bool CheckOil(ExlRow row)
	{
		return Game.Instance.ClientRoleInfo.oil >= (int)row.GetRowField(ExlField_Skill.NeedOil);
	}

	public bool CheckElectric(ExlRow row)
	{
		return Game.Instance.ClientRoleInfo.electric >= (int)row.GetRowField(ExlField_Skill.NeedElectric);
	}

	/// <summary>
	/// The skill's next level exists and its building and earlier-skill conditions are met (the
	/// resources can be bought, so they are not asked here).
	/// </summary>
	public bool CanUnlockNext(int skillId)
	{
		ExlRow next = GetSkillRow(skillId, GetSkillLevel(skillId) + 1);
		if (next == null)
		{
			return false;
		}
		return CheckBuildLevel(next) && CheckPreSkill(next);
	}

	/// <summary>
	/// Some academy skill could be researched now: its next level's building, earlier-skill and
	/// resource conditions are all met.
	/// </summary>
	public bool GetIfCanResearch()
	{
		ExlData data = ExlDataMgr.SkillType;
		for (int i = 0; i < data.GetRowCount(); i++)
		{
			ExlRow typeRow = data.GetRowByIndex(i);
			if (typeRow == null)
			{
				continue;
			}
			int skillId = (int)typeRow.GetRowField(ExlField_SkillType.SkillID);
			ExlRow next = GetSkillRow(skillId, GetSkillLevel(skillId) + 1);
			if (next != null && CheckBuildLevel(next) && CheckPreSkill(next) && CheckOil(next) && CheckElectric(next))
			{
				return true;
			}
		}
		return false;
	}
}
