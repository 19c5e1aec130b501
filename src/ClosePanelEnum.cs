/// <summary>
/// How WorldUIMain.CloseLastUIPanel takes the top panel down: with the closing tween (the default)
/// or at once.
/// </summary>
public enum ClosePanelEnum
{
	CLOSE_EFFECT = 0,
	NO_CLOSE_EFFECT = 1,
}
