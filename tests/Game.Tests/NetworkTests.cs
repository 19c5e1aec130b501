/*
 * Exercises the client's real socket against a local GameServerStub rather than GameRun. Connect
 * resets the engine, starts the stub, initialises the game client and waits for the connect
 * callback. RunUntil pumps both Engine.RunFrame and Game.Update, as the comment on it says. Each
 * test subscribes to CheckGetLaterEvent. In finally it unsubscribes and closes the socket, so a
 * failure leaves neither a handler nor a connection behind.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GameServer;
using net_pb;
using ProtoBuf;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class NetworkTests
{
	/// <summary>
	/// Runs frames as Global.Update does: each one hands the received frames to their handlers.
	/// </summary>
	static void RunUntil(Func<bool> done)
	{
		// At most 300 passes with 5 ms sleeps, about 1.5 s plus frame time; the loop stops as soon
		// as done is true.
		for (int i = 0; i < 300 && !done(); i++)
		{
			// The frame and the game update both run, so received frames are read and also handed
			// to their handlers.
			Engine.RunFrame();
			Singleton<Game>.Instance.Update();
			System.Threading.Thread.Sleep(5);
		}
	}

	static GameServerStub Connect(string world)
	{
		Engine.Reset();
		GameServerStub server = new GameServerStub(0, world);
		server.Start();
		Singleton<Game>.Instance.InitGameClient();
		bool connected = false;
		// The client connects to server.Port, read after Start, rather than the 0 given to the
		// constructor.
		Game.ClientNetWork.SocketConnect("127.0.0.1", server.Port, delegate { connected = true; });
		RunUntil(() => connected);
		// RunUntil returns quietly when it runs out of passes, so the connection is asserted here.
		Assert.True(connected);
		return server;
	}

	[Fact]
	public void RequestArrivesWithItsCodeAndTheAnswerReachesItsHandler()
	{
		string world = "{ \"10000\": [ { \"id\": 61000, \"type\": \"PBServerList\", \"body\": { \"servers\": [ {}, {} ] } } ] }";
		using (GameServerStub server = Connect(world))
		{
			bool listed = false;
			Action onList = delegate { listed = true; };
			Singleton<Game>.Instance.CheckGetLaterEvent += onList;
			try
			{
				GameSendMsg.C2SCheckVersion("1.2.3");
				RunUntil(() => listed);

				Assert.True(listed);
				// The world's answer lists two empty server entries, hence a count of 2.
				Assert.Equal(2, Singleton<Game>.Instance.ServerList.Count);
				ReceivedRequest request = server.Received.Find(r => r.Code == C2S_ActionEnumEnum.C2S_CHECK_VERSION);
				Assert.NotNull(request);
				// The stub keeps raw request bodies; protobuf-net decodes this one back into the
				// PBString the client sent.
				Assert.Equal("1.2.3", Serializer.Deserialize<PBString>(new MemoryStream(request.Body)).value);
			}
			finally
			{
				Singleton<Game>.Instance.CheckGetLaterEvent -= onList;
				Game.ClientNetWork.SocketClose();
			}
		}
	}

	[Fact]
	public void FrameWithUnknownCodeIsLoggedAndDropped()
	{
		// The frame with id 9 comes before the server list in the same answer, so the list
		// arriving proves handling went on after it.
		string world = "{ \"10000\": [ { \"id\": 9, \"type\": \"PBLong\", \"body\": { \"value\": 5 } }, { \"id\": 61000, \"type\": \"PBServerList\" } ] }";
		using (GameServerStub server = Connect(world))
		{
			List<string> logs = new List<string>();
			Application.LogCallback onLog = delegate (string text, string stack, LogType type) { logs.Add(text); };
			Application.logMessageReceived += onLog;
			bool listed = false;
			Action onList = delegate { listed = true; };
			Singleton<Game>.Instance.CheckGetLaterEvent += onList;
			try
			{
				GameSendMsg.C2SCheckVersion("1.2.3");
				RunUntil(() => listed);

				// The frame after the unknown one is still handled.
				Assert.True(listed);
				// The log line must name both the missing handler and the code 9.
				Assert.Contains(logs, l => l.Contains("handler is null") && l.Contains("9"));
				Assert.Empty(Engine.Exceptions);
			}
			finally
			{
				Application.logMessageReceived -= onLog;
				Singleton<Game>.Instance.CheckGetLaterEvent -= onList;
				Game.ClientNetWork.SocketClose();
			}
		}
	}
}
