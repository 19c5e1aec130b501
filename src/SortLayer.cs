/// <summary>
/// Opening types of WorldUIMain.OpenUIWindowBase: Normal (0) slides the window in with the back
/// panel.
/// </summary>
public class SortLayer
{
	public const int Normal = 0;
}
