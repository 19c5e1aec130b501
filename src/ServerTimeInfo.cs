using net_pb;

/// <summary>
/// Takes the server's time answer (value: server time in milliseconds) and moves Game's clock to
/// it.
/// </summary>
public class ServerTimeInfo
{
	public long LastServerTime = 0;

	public void GetServerTimeHandle(PBLongKeyValue msg)
	{
		LastServerTime = msg.value;
		Game.SetServerTime(msg.value);
	}
}
