/// <summary>
/// Login kinds as Game.AuthType holds them: 0 logs in at the login server with the device code,
/// LOGIN_GAME_HTTP_TOKEN_AUTH goes straight to the game server with the token it gave.
/// </summary>
public class GameConstant
{
	public const int LOGIN_GAME_DEVICE_AUTH = 0;
	public const int LOGIN_GAME_HTTP_TOKEN_AUTH = 1;
}
