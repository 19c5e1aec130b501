/// <summary>
/// Another player's profile window: opened from a chat row, a player list or the map, it asks
/// the server for that player's profile.
/// </summary>
public class RoleOtherAttrbute : ComponentBase
{
	private long _RoleId;
	private long _UserId;

	public long RoleId
	{
		get { return _RoleId; }
	}

	public long UserId
	{
		get { return _UserId; }
	}

	/// <summary>
	/// fromOtherScreen is true when the window was opened from the map or a ranking rather than
	/// from the player's own alliance lists.
	/// </summary>
	public void InitOtherAttrbute(long roleId, long userId, bool fromOtherScreen = false)
	{
		_RoleId = roleId;
		_UserId = userId;
		GameSendMsg.C2SShowOtherAttribute(roleId, userId);
	}
}
