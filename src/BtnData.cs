/// <summary>
/// One entry of WorldUIMain's panel and window stacks: the opened screen and how it was opened.
/// </summary>
public class BtnData
{
	/// <summary>
	/// TypePanel: a full-screen panel (uiPanelStack); TypeWindow: a pop-up (uiWindowsStack);
	/// TypeWinObj: the single window of OpenUIWindowBase (winObj).
	/// </summary>
	public enum OpenUIType
	{
		TypePanel,
		TypeWindow,
		TypeWinObj,
	}

	public ComponentBase MyComp;
	public OpenUIType Type;
	/// <summary>What the opener attached to the entry; null when nothing.</summary>
	public object Data;

	public BtnData(ComponentBase comp, OpenUIType type, object data)
	{
		MyComp = comp;
		Type = type;
		Data = data;
	}
}
