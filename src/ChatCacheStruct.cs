using net_pb;

/// <summary>
/// A chat message held back until the server marks it finished or its wait runs out; BeginTime is
/// the server time (milliseconds) it arrived.
/// </summary>
public class ChatCacheStruct
{
	public long BeginTime;
	public PBChatMessage Message;
}
