using UnityEngine;

/// <summary>
/// The "more information" window many screens open from their help button: a title and a long
/// text.
/// </summary>
public class CommonMoreInfoUI : ComponentBase
{
	public UILabel TitleLabel;
	public UILabel ContentLabel;

	public static CommonMoreInfoUI OpenCommonMoreInfoUI(string title, string content)
	{
		ComponentBase com = WorldUIMain.Instance.OpenUIWindowBase("Prefabs/CommonPrefab/CommonMoreInfoUI", 0);
		CommonMoreInfoUI ui = com as CommonMoreInfoUI;
		if (ui != null)
		{
			ui.TitleLabel.text = title;
			ui.ContentLabel.text = content;
		}
		return ui;
	}

	public void ClickClose()
	{
		WorldUIMain.Instance.CloseUIWindow();
	}
}
