/// <summary>
/// Opening types of WorldUIMain.OpenUIWindowBase for windows opened from a click inside a panel:
/// ClickWindow opens without the back panel.
/// </summary>
public class WorldPanelType
{
	public const int ClickWindow = 1;
}
