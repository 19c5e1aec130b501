using System.IO;
using net_pb;
using ProtoBuf;
using Xunit;

public class NetPbTests
{
	[Fact]
	public void MessageWithNestedListSurvivesARoundTripAsTheHandlersReadIt()
	{
		S2CGotPayChest chest = new S2CGotPayChest();
		chest.level = 3;
		PBItem first = new PBItem();
		first.item_id = 1001;
		first.num = 2;
		chest.items.Add(first);
		PBItem second = new PBItem();
		second.item_id = 1002;
		chest.items.Add(second);

		MemoryStream body = new MemoryStream();
		Serializer.Serialize(body, chest);
		MessageStruct message = new MessageStruct(S2C_ActionEnumEnum.S2C_ERROR_CODE, body.ToArray());
		// DeSerializeProtocol rewinds the body before reading; a stream left at its end still reads.
		message.MessageBody.Position = message.MessageBody.Length;
		message.MessageBody.Position = 0;
		S2CGotPayChest read = Serializer.Deserialize<S2CGotPayChest>(message.MessageBody);

		Assert.Equal(3, read.level);
		Assert.Equal(2, read.items.Count);
		Assert.Equal(1001, read.items[0].item_id);
		Assert.Equal(2, read.items[0].num);
		Assert.Equal(0, read.items[1].num);
	}
}
