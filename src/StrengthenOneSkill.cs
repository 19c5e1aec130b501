using System;
using UnityEngine;

/// <summary>
/// The research window of an academy skill's next level: the bonus now and after, the conditions
/// of the next level's Skill row (academy level, earlier skill, oil, electricity, a free research
/// queue) each on a LabRequireitem row, the research time and the gold to finish at once. Research
/// needs every condition; gold needs the academy level and the earlier skill.
/// </summary>
public class StrengthenOneSkill : ComponentBase
{
	public UILabel TitleLabel;
	public UITexture Icon;
	public UILabel CurBonusLabel;
	public UILabel NextBonusLabel;
	public LabRequireitem[] Requires;
	public UILabel TimeLabel;
	public UILabel GoldLabel;
	public UIButton ResearchBtn;
	public UIButton GoldBtn;

	private StrengthenAcademyUI _AcademyUI;
	private int _SkillId;
	private int _NeedTime;
	private int _NeedGold;
	private bool _BaseOk;
	private bool _AllOk;

	void OnEnable()
	{
		Game.Instance.OnResourceUpdate += ResourceUpdate;
	}

	void OnDisable()
	{
		Game.Instance.OnResourceUpdate -= ResourceUpdate;
	}

	private void ResourceUpdate(int type)
	{
		if (_AcademyUI != null)
		{
			Refresh();
		}
	}

	public void InitOneSkill(StrengthenAcademyUI academyUI, ExlRow typeRow)
	{
		_AcademyUI = academyUI;
		_SkillId = (int)typeRow.GetRowField(ExlField_SkillType.SkillID);
		Icon.mainTexture = GameAssetCache.LoadTexture(typeRow.GetRowField(ExlField_SkillType.Icon).ToString(), true, true, true, true, true);
		Refresh();
	}

	private void Refresh()
	{
		int level = Game.AcademyMgr.GetSkillLevel(_SkillId);
		ExlRow next = Game.AcademyMgr.GetSkillRow(_SkillId, level + 1);
		TitleLabel.text = ExlField_SkillType.GetSkillName(_SkillId) + " (" + level + "/" + Game.AcademyMgr.GetMaxLevel(_SkillId) + ")";
		CurBonusLabel.text = BonusText(Game.AcademyMgr.GetSkillRow(_SkillId, level));
		NextBonusLabel.text = BonusText(next);
		for (int i = 0; i < Requires.Length; i++)
		{
			Requires[i].gameObject.SetActive(false);
		}
		if (next == null)
		{
			ResearchBtn.isEnabled = false;
			GoldBtn.isEnabled = false;
			return;
		}

		int index = 0;
		bool buildOk = Game.AcademyMgr.CheckBuildLevel(next);
		int needLv = (int)next.GetRowField(ExlField_Skill.NeedBuildLv);
		AddRequire(ref index, ExlField_Building.GetBuildingName((int)BuildingType.ImprovedLab) + " Lv." + needLv, buildOk, 1, 0, (int)BuildingType.ImprovedLab);

		bool skillOk = Game.AcademyMgr.CheckPreSkill(next);
		int needSkill = (int)next.GetRowField(ExlField_Skill.NeedSkillID);
		if (needSkill > 0)
		{
			AddRequire(ref index, ExlField_SkillType.GetSkillName(needSkill) + " Lv." + next.GetRowField(ExlField_Skill.NeedSkillLv), skillOk, 2, 0, needSkill);
		}

		bool oilOk = Game.AcademyMgr.CheckOil(next);
		int needOil = (int)next.GetRowField(ExlField_Skill.NeedOil);
		if (needOil > 0)
		{
			AddRequire(ref index, GameCoinUtil.ToQianFenHaoString(Game.Instance.ClientRoleInfo.oil) + "/" + GameCoinUtil.ToQianFenHaoString(needOil), oilOk, 3, 1, 0);
		}

		bool electricOk = Game.AcademyMgr.CheckElectric(next);
		int needElectric = (int)next.GetRowField(ExlField_Skill.NeedElectric);
		if (needElectric > 0)
		{
			AddRequire(ref index, GameCoinUtil.ToQianFenHaoString(Game.Instance.ClientRoleInfo.electric) + "/" + GameCoinUtil.ToQianFenHaoString(needElectric), electricOk, 3, 2, 0);
		}

		bool queueOk = Game.QueTimeMgr.GetQueueTimeInfo(QueueTimeType.QUEUE_SCIENCE) == null;
		if (!queueOk && index < Requires.Length)
		{
			// Unlike InitRequireItem, InitQueueTime leaves the row's own state alone.
			Requires[index].gameObject.SetActive(true);
			Requires[index].InitQueueTime();
			index++;
		}

		// Research time falls with the research speed boost on a 10000 base, as in the factory.
		_NeedTime = (int)next.GetRowField(ExlField_Skill.NeedTime) * 10000 / (10000 + Game.RoleBoostsBufferMgr.BoostsBufferOnceTotalValue(3));
		TimeLabel.text = DateTimeExtend.ToSmartTimeFormatString(_NeedTime);
		_NeedGold = ExlField_ItemInstantCost.GetCostGold(CostTypes.TIME, _NeedTime);
		GoldLabel.text = GameCoinUtil.ToQianFenHaoString(_NeedGold);

		_BaseOk = buildOk && skillOk;
		_AllOk = _BaseOk && oilOk && electricOk && queueOk;
		ResearchBtn.isEnabled = _AllOk;
		GoldBtn.isEnabled = _BaseOk;
	}

	private void AddRequire(ref int index, string text, bool satisfy, int condition, int resType, int resId)
	{
		if (index >= Requires.Length)
		{
			return;
		}
		Requires[index].InitRequireItem(text, satisfy, condition, resType, resId, _AcademyUI);
		index++;
	}

	/// <summary>
	/// The boost a Skill row gives: its RoleBoosts name and value (ten-thousandths as a percent).
	/// </summary>
	private static string BonusText(ExlRow row)
	{
		if (row == null)
		{
			return string.Empty;
		}
		int boostId = (int)row.GetRowField(ExlField_Skill.BonusID);
		int num = (int)row.GetRowField(ExlField_Skill.BonusNum);
		if (boostId == -1)
		{
			return num.ToString();
		}
		if (ExlField_RoleBoosts.GetValueType(boostId) == 1)
		{
			return ExlField_RoleBoosts.GetBoostsName(boostId) + " " + num / 100 + "%";
		}
		return ExlField_RoleBoosts.GetBoostsName(boostId) + " " + GameCoinUtil.ToQianFenHaoString(num);
	}

	public void ClickResearch()
	{
		if (!_AllOk)
		{
			return;
		}
		Game.AcademyMgr.ResearchSkill(_SkillId, 0);
		ClickClose();
	}

	public void ClickGoldResearch()
	{
		if (!_BaseOk)
		{
			return;
		}
		if (_NeedGold > Game.Instance.ClientRoleInfo.gold)
		{
			Singleton<MessageTotalMgr>.Instance.PushMessage(-10100, false);
			return;
		}
		Game.AcademyMgr.ResearchSkill(_SkillId, 1);
		ClickClose();
	}

	public void ClickClose()
	{
		WorldUIMain.Instance.CloseUIWindow();
	}
}
