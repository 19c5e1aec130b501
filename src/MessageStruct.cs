using System.IO;

/// <summary>
/// One frame received from the game server: its message code (an S2C_ActionEnumEnum value) and
/// its protobuf body. GameProcessMsg.DeSerializeProtocol rewinds MessageBody before each read.
/// </summary>
public class MessageStruct
{
	public int MessageId;
	public MemoryStream MessageBody;

	public MessageStruct(int messageId, byte[] body)
	{
		MessageId = messageId;
		MessageBody = new MemoryStream(body, false);
	}
}
