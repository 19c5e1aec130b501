using UnityEngine;

/// <summary>
/// The explanation window of the wonder (and of the hall of fame): a text, for a type and page.
/// </summary>
public class WorldHallofFamePanel : ComponentBase
{
	public UILabel InfoLabel;

	public void Init(int type, int page, string info)
	{
		InfoLabel.text = info;
	}

	public void Close()
	{
		WorldUIMain.Instance.CloseWindowsBase(this);
	}
}
