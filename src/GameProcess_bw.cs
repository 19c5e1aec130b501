using ProtoBuf;

/// <summary>
/// Base of the message processor: reads a received frame's body back into its net_pb message
/// (the handlers of GameProcessMsg.PayChat.cs call it as base.DeSerializeProtocol).
/// </summary>
public abstract class GameProcess_bw
{
	protected T DeSerializeProtocol<T>(MessageStruct msgStruct)
	{
		// Rewinds the body first, so one frame can be read more than once.
		msgStruct.MessageBody.Position = 0;
		return Serializer.Deserialize<T>(msgStruct.MessageBody);
	}
}
