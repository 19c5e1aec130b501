/// <summary>
/// Which of WorldUIMain's single UI windows CloseUIWindow closes: 0 the window with its closing
/// effect, 1 at once (after a window played its own animation).
/// </summary>
public static class UIEliIndex
{
	public const int Eli_Index_0 = 0;
	public const int Eli_Index_1 = 1;
}
