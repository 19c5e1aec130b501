using UnityEngine;

/// <summary>
/// One skill card of the academy: icon, name and level out of the top level; a card whose first
/// level's conditions are not met shows its lock. A tap opens the research window of the next
/// level, or the full-skill card at the top level. Effect lights the card the academy points at,
/// SpecialEffect the card being researched.
/// </summary>
public class StrengthenSkillList : MonoBehaviour
{
	public UITexture Icon;
	public UILabel NameLabel;
	public UILabel LevelLabel;
	public UISprite Bg;
	public UISprite BgFrame;
	public GameObject LockObj;
	public GameObject Effect;
	public GameObject SpecialEffect;

	[HideInInspector]
	public int SkillId;

	private StrengthenAcademyUI _AcademyUI;
	private ExlRow _TypeRow;

	public void InitAcademySkillList(StrengthenAcademyUI academyUI, ExlRow typeRow)
	{
		_AcademyUI = academyUI;
		_TypeRow = typeRow;
		SkillId = (int)typeRow.GetRowField(ExlField_SkillType.SkillID);
		Icon.mainTexture = GameAssetCache.LoadTexture(typeRow.GetRowField(ExlField_SkillType.Icon).ToString(), true, true, true, true, true);
		NameLabel.text = ExlDataMgr.GetTranslation(typeRow.GetRowField(ExlField_SkillType.Name).ToString());
		panduanjiesuo();
	}

	/// <summary>
	/// Redraws the level and the lock from the skill's level now (判断解锁: checks the unlock).
	/// </summary>
	public void panduanjiesuo()
	{
		if (_TypeRow == null)
		{
			return;
		}
		int level = Game.AcademyMgr.GetSkillLevel(SkillId);
		int maxLevel = Game.AcademyMgr.GetMaxLevel(SkillId);
		LevelLabel.text = level + "/" + maxLevel;
		bool locked = level == 0 && !Game.AcademyMgr.CanUnlockNext(SkillId);
		LockObj.SetActive(locked);
		Icon.color = locked ? Color.gray : Color.white;
	}

	void OnClick()
	{
		if (_TypeRow == null)
		{
			return;
		}
		_AcademyUI.SetLightEffect(0);
		if (Game.AcademyMgr.IsFullLevel(SkillId))
		{
			ComponentBase com = WorldUIMain.Instance.OpenUIWindowBase("Prefabs/LabImproved/StrengthenFullSkill", 0);
			StrengthenFullSkill full = com as StrengthenFullSkill;
			if (full != null)
			{
				full.InitFullSkill(NameLabel.text, SkillId, Game.AcademyMgr.GetSkillLevel(SkillId), Icon.mainTexture, Bg.spriteName, BgFrame.spriteName);
			}
		}
		else
		{
			ComponentBase com = WorldUIMain.Instance.OpenUIWindowBase("Prefabs/LabImproved/StrengthenOneSkill", 0);
			StrengthenOneSkill one = com as StrengthenOneSkill;
			if (one != null)
			{
				one.InitOneSkill(_AcademyUI, _TypeRow);
			}
		}
	}
}
