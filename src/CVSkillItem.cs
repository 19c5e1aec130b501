using UnityEngine;

/// <summary>
/// One skill of the carrier skill panel: icon, name, level out of the top level, and the button
/// that spends a skill point on it.
/// </summary>
public class CVSkillItem : MonoBehaviour
{
	public UITexture Icon;
	public UILabel NameLabel;
	public UILabel LevelLabel;
	public UIButton UpBtn;

	private CVSkillPanel _Panel;
	private int _SkillId;

	/// <summary>
	/// canUp: the carrier has a point left and the skill is below its top level.
	/// </summary>
	public void Init(CVSkillPanel panel, ExlRow skillRow, int level, bool canUp)
	{
		_Panel = panel;
		_SkillId = (int)skillRow.GetRowField(ExlField_CVSkillType.SkillID);
		int maxLv = (int)skillRow.GetRowField(ExlField_CVSkillType.MaxLv);
		if (Icon != null)
		{
			Icon.mainTexture = GameAssetCache.LoadTexture(skillRow.GetRowField(ExlField_CVSkillType.Icon).ToString());
		}
		NameLabel.text = ExlDataMgr.GetTranslation(skillRow.GetRowField(ExlField_CVSkillType.Name).ToString());
		LevelLabel.text = level + "/" + maxLv;
		UpBtn.isEnabled = canUp && level < maxLv;
	}

	public void OnClickUp()
	{
		if (_Panel != null)
		{
			_Panel.ClickSkillUp(_SkillId);
		}
	}
}
