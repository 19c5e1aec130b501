using UnityEngine;

/// <summary>
/// The special prefab a GuideDetail step of type 13 shows (its Param_1): the step's text over a
/// picture; a click closes it and goes on to the step's Next, or ends the guide on its last step.
/// </summary>
public class GuideShipTips : MonoBehaviour
{
	public UILabel TextLabel;

	private ExlRow _Line;

	public void InitGuideShipTips(ExlRow line)
	{
		_Line = line;
		if (line != null && TextLabel != null)
		{
			TextLabel.text = ExlDataMgr.GetTranslation(line.GetRowField(ExlField_GuideDetail.Text).ToString());
		}
	}

	void OnClick()
	{
		if (_Line == null || UIGuideMgr.Instance == null)
		{
			return;
		}
		ExlRow line = _Line;
		_Line = null;
		Destroy(gameObject);
		Game.FreshmanGuideMgr.LineDone(line);
	}
}
