using UnityEngine;

/// <summary>
/// A label whose text is a row of the Texts table: index is the row; the text is set on start
/// and again when the language changes.
/// </summary>
public class AutoText : MonoBehaviour
{
	public int index;

	void Start()
	{
		Singleton<Game>.Instance.ChangeLanguageEvt += SetText;
		SetText();
	}

	void OnDestroy()
	{
		Singleton<Game>.Instance.ChangeLanguageEvt -= SetText;
	}

	private void SetText()
	{
		UILabel label = GetComponent<UILabel>();
		string text = ExlDataMgr.GetText(index);
		if (label != null && text != null)
		{
			label.text = text;
		}
	}
}
