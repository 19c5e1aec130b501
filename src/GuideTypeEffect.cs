/*
 * Reveals a guide step's translated text one letter at a time. InitGuideTypeEffect resets the text
 * and clock, and Update adds one letter per LetterTime of real time.
 */
using UnityEngine;

/// <summary>
/// Types a guide step's text onto its label, one letter every LetterTime seconds.
/// </summary>
public class GuideTypeEffect : MonoBehaviour
{
	public UILabel TextLabel;
	public float LetterTime = 0.05f;

	private string _Text = string.Empty;
	private int _Shown;
	private float _NextTime;

	public void InitGuideTypeEffect(ExlRow line)
	{
		_Text = line == null ? string.Empty : ExlDataMgr.GetTranslation(line.GetRowField(ExlField_GuideDetail.Text).ToString());
		_Shown = 0;
		_NextTime = RealTime.time;
		if (TextLabel != null)
		{
			TextLabel.text = string.Empty;
		}
	}

	void Update()
	{
		// Adds at most one letter a frame, so 20 letters at 0.05 s take at least 1 s.
		if (TextLabel == null || _Shown >= _Text.Length || RealTime.time < _NextTime)
		{
			return;
		}
		_Shown++;
		_NextTime = RealTime.time + LetterTime;
		TextLabel.text = _Text.Substring(0, _Shown);
	}
}
