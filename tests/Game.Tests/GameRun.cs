using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json.Nodes;
using GameServer;
using ProtoBuf;
using UnityEngine;

/// <summary>
/// One run of the program as the Player starts it: the shipped world file plus a test's own
/// answers, logged in and in the city scene, frames run on demand.
/// </summary>
public sealed class GameRun : IDisposable
{
	public GameServerStub Server;

	/// <summary>
	/// extraWorld: JSON object of request code -> answers, added to (and replacing codes of) the
	/// shipped example/Player/world.json.
	/// </summary>
	public GameRun(string extraWorld = null)
	{
		JsonObject world = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "world.json"))).AsObject();
		if (extraWorld != null)
		{
			foreach (KeyValuePair<string, JsonNode> answer in JsonNode.Parse(extraWorld).AsObject())
			{
				world[answer.Key] = answer.Value.DeepClone();
			}
		}
		// A port of its own, so runs in other processes don't meet this one's server: the client's
		// setting and the world's game server address name it.
		int port = FreePort();
		GameIpConfig.LocalPort = port;
		GameIpConfig.LoginServerPort = (ushort)port;
		// The Player reads its settings (player.txt: the photo addresses on 127.0.0.1) beside the
		// world file.
		string dir = Path.Combine(Path.GetTempPath(), "world-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		File.Copy(Path.Combine(AppContext.BaseDirectory, "player.txt"), Path.Combine(dir, "player.txt"));
		string path = Path.Combine(dir, "world.json");
		File.WriteAllText(path, world.ToJsonString().Replace("\"19001\"", "\"" + port + "\""));
		// A new program starts with empty asset caches: the assets the last run cached went with it.
		GameAssetCache.UnLoadAllPrefab();
		GameAssetCache.UnLoadAllTexture();
		GameAssetCache.UnLoadAllAtlas();
		GameAssetCache.UnLoadAllAudioClip();
		Singleton<Game>.Instance.LoadObjectForCityScence = false;
		// Each run is a new login: the previous run's account data goes, as on a re-login.
		Singleton<Game>.Instance.ClearLocalData_bw();
		Server = Player.Program.Start(path);
		RunUntil(() => WorldUIMain.Instance != null && Singleton<Game>.Instance.EnterGameServerState && Singleton<Game>.Instance.CInfo.ServerTime.LastServerTime != 0 && Singleton<Game>.Instance.RoleData.Count > 0, 1500);
		RunFrames(5);
	}

	static int FreePort()
	{
		System.Net.Sockets.TcpListener listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
		listener.Start();
		int port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		return port;
	}

	/// <summary>
	/// frameMs: wall time a frame takes at least; more where the game counts a transfer's timeout
	/// in frame time.
	/// </summary>
	public bool RunUntil(Func<bool> done, int maxFrames = 300, int frameMs = 1)
	{
		for (int i = 0; i < maxFrames; i++)
		{
			if (done()) return true;
			Engine.RunFrame();
			System.Threading.Thread.Sleep(frameMs);
		}
		return done();
	}

	public void RunFrames(int count)
	{
		for (int i = 0; i < count; i++)
		{
			Engine.RunFrame();
		}
	}

	/// <summary>
	/// Sends a server message to the client as if the server pushed it, and runs frames until it
	/// is handled.
	/// </summary>
	public void Push(int code, object message)
	{
		Server.Push(code, message);
		// The client's socket thread needs a moment of wall time to queue the frame.
		for (int i = 0; i < 10; i++)
		{
			Engine.RunFrame();
			System.Threading.Thread.Sleep(10);
		}
	}

	/// <summary>
	/// The body of the last request of that code the server received, or default.
	/// </summary>
	public T Request<T>(int code)
	{
		// A request the client has just sent gets a moment to cross the socket.
		Server.WaitForRequest(code, 1000);
		List<ReceivedRequest> received = Server.Received;
		for (int i = received.Count - 1; i >= 0; i--)
		{
			if (received[i].Code == code)
			{
				return Serializer.Deserialize<T>(new MemoryStream(received[i].Body));
			}
		}
		return default(T);
	}

	/// <summary>
	/// Runs body with the ids of the centre messages shown meanwhile.
	/// </summary>
	public static void WithMessages(Action<List<int>> body)
	{
		List<int> shown = new List<int>();
		Game.DisplayPromptCenterDelegate onShow = delegate (int id, string text, int color) { shown.Add(id); };
		Singleton<Game>.Instance.DisplayPromptCenterEvt += onShow;
		try
		{
			body(shown);
		}
		finally
		{
			Singleton<Game>.Instance.DisplayPromptCenterEvt -= onShow;
		}
	}

	public bool Sent(int code)
	{
		return Server.Received.Exists(r => r.Code == code);
	}

	public void Dispose()
	{
		Game.ClientNetWork.SocketClose();
		Server.Dispose();
	}
}
