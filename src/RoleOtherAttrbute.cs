/// <summary>
/// Another player's profile window: opened from a chat row, a player list or the map, it asks
/// the server for that player's profile.
/// </summary>
public class RoleOtherAttrbute : ComponentBase
{
	/// <summary>
	/// fromOtherScreen is true when the window was opened from the map or a ranking rather than
	/// from the player's own alliance lists.
	/// </summary>
	public void InitOtherAttrbute(long roleId, long userId, bool fromOtherScreen = false)
	{
		GameSendMsg.C2SShowOtherAttribute(roleId, userId);
	}
}
