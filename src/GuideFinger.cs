using UnityEngine;

/// <summary>
/// The guide's finger (Prefabs/FreshmanGuide/GuideFinger): it points at the button a GuideDetail
/// step names (Btns) and shows the step's text; the button's own screen reports the click to the
/// guide (Game.C2CGuide).
/// </summary>
public class GuideFinger : MonoBehaviour
{
	/// <summary>
	/// The button pointed at; null when the step's button is not on the screen.
	/// </summary>
	[HideInInspector]
	public GameObject Target;

	public void InitGuideFinger(ExlRow line)
	{
		Target = null;
		if (line == null)
		{
			return;
		}
		string btn = line.GetRowField(ExlField_GuideDetail.Btns).ToString();
		if (btn != "0" && btn != string.Empty)
		{
			Target = GameObject.Find(btn);
		}
		if (Target != null)
		{
			transform.position = Target.transform.position;
		}
		string text = ExlDataMgr.GetTranslation(line.GetRowField(ExlField_GuideDetail.Text).ToString());
		if (text != "0" && text != string.Empty)
		{
			GuideTips.OpenGuideTips(Vector3.zero, (float)line.GetRowField(ExlField_GuideDetail.TextPositionY));
			if (GuideTips.Instance != null)
			{
				GuideTips.Instance.InitGuideTips(line.GetRowField(ExlField_GuideDetail.BodyRes).ToString(), line.GetRowField(ExlField_GuideDetail.Title).ToString(), text, false);
			}
		}
		else
		{
			GuideTips.CloseGuideTips();
		}
	}
}
