/// <summary>
/// The connection's session and the server clock as the game server last reported them.
/// </summary>
public class ClientInfo
{
	public long Session = 0;
	public ServerTimeInfo ServerTime = new ServerTimeInfo();
}
