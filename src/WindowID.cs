/// <summary>
/// Windows WorldUIMain.CloseUIWindow is told to close by id: 0 closes with the window's tween,
/// any other id at once.
/// </summary>
public class WindowID
{
	public const int ShowPower = 1;   //势力详情
}
