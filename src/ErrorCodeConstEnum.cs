/// <summary>
/// Text table rows of client-side notices about the account and the city: being sent back to the
/// login (after a kick), and a new dock becoming buildable after a dock upgrade.
/// </summary>
public enum ErrorCodeConstEnum
{
	TIP_BACK_TO_LOGIN = 320,
	TIP_CAN_BUILD_NEW_DOCK_BUILD = 321,
}
