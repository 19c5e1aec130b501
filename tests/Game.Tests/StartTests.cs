using System;
using System.IO;
using GameServer;
using net_pb;
using ProtoBuf;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class StartTests
{
	[Fact]
	public void ThePlayerLogsInThroughTheServerAndEntersTheGame()
	{
		bool entered = false;
		Action onEnter = delegate { entered = true; };
		Singleton<Game>.Instance.OnS2CEnterGameEvt += onEnter;
		try
		{
			using (GameServerStub server = Player.Program.Start(Path.Combine(AppContext.BaseDirectory, "world.json")))
			{
				for (int i = 0; i < 900 && Singleton<LoadingMgr>.Instance.NextScene != "CityScene"; i++)
				{
					Engine.RunFrame();
					System.Threading.Thread.Sleep(2);
				}

				Assert.True(entered);
				Assert.Equal("CityScene", Singleton<LoadingMgr>.Instance.NextScene);
				Assert.Equal(5001, Singleton<Game>.Instance.ClientRoleInfo.role_id);
				Assert.Equal(1001, Singleton<Game>.Instance._UserID);
				ReceivedRequest session = server.Received.Find(r => r.Code == C2S_ActionEnumEnum.C2S_CREATE_SESSION);
				Assert.Equal("token-1001", Serializer.Deserialize<PBLongStringKeyValue>(new MemoryStream(session.Body)).value);
			}
		}
		finally
		{
			Singleton<Game>.Instance.OnS2CEnterGameEvt -= onEnter;
			Game.ClientNetWork.SocketClose();
		}
	}
}
