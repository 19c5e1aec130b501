using UnityEngine;

/// <summary>
/// The guide's speaker (Prefabs/FreshmanGuide/GuideFreshman): a GuideDetail step of type 1 shows
/// its picture, title and text over the main screen; a click on it goes on to the step's Next,
/// and on the guide's last step (Next -1) ends the guide.
/// </summary>
public class FreshmanGuide : MonoBehaviour
{
	public UITexture BodyTexture;
	public UILabel TitleLabel;
	public UILabel TextLabel;

	private ExlRow _Line;

	public void Show()
	{
		gameObject.SetActive(true);
	}

	/// <summary>
	/// Takes the speaker away; closeBox also lifts the guide's click blocker.
	/// </summary>
	public void Hide(bool closeBox)
	{
		gameObject.SetActive(false);
		if (closeBox && UIGuideMgr.Instance != null)
		{
			UIGuideMgr.Instance.Box.SetActive(false);
		}
	}

	public void InitGuide(ExlRow line)
	{
		_Line = line;
		if (line == null)
		{
			return;
		}
		string bodyRes = line.GetRowField(ExlField_GuideDetail.BodyRes).ToString();
		if (BodyTexture != null && bodyRes != "0" && bodyRes != string.Empty)
		{
			BodyTexture.mainTexture = GameAssetCache.LoadTexture(bodyRes);
		}
		if (TitleLabel != null)
		{
			TitleLabel.text = ExlDataMgr.GetTranslation(line.GetRowField(ExlField_GuideDetail.Title).ToString());
		}
		if (TextLabel != null)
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
		Hide(false);
		Game.FreshmanGuideMgr.LineDone(line);
	}
}
