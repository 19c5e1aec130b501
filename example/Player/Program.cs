// The program's start: does the engine's part (builds each scene's root objects, runs frames),
// starts the game server stand-in on 127.0.0.1 with the world file it is given, loads the first
// scene and runs frames until the client quits or the frame limit is reached.
//
//   dotnet run --project example/Player -- [world.json] [--frames N]
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Player
{
	public class Program
	{
		public static int Main(string[] args)
		{
			string world = Path.Combine(AppContext.BaseDirectory, "world.json");
			int frames = 600;
			for (int i = 0; i < args.Length; i++)
			{
				if (args[i] == "--frames" && i + 1 < args.Length) frames = int.Parse(args[++i]);
				else world = Path.GetFullPath(args[i]);
			}
			GameServer.GameServerStub server = Start(world);
			if (server == null) return 1;
			using (server)
			{
				int frame = 0;
				while (frame < frames && !Engine.QuitRequested)
				{
					Engine.RunFrame();
					frame++;
					System.Threading.Thread.Sleep(1);
				}
				Debug.Log("Stopped after " + frame + " frames; requests seen by the server: " + server.Received.Count);
			}
			return 0;
		}

		/// <summary>
		/// Reads the Player's settings (player.txt beside the world file), starts the server
		/// stand-in at the port the client's settings name, and loads the Login scene. Frames are
		/// the caller's to run. Without the settings nothing starts (null): the code's own photo
		/// addresses are not this machine's.
		/// </summary>
		public static GameServer.GameServerStub Start(string world)
		{
			Engine.Reset();
			string settings = Path.Combine(Path.GetDirectoryName(world), "player.txt");
			if (!ReadSettings(settings))
			{
				Console.Error.WriteLine(settings + " must give PhotoDownloadUrl and PhotoUploadUrl; no run started.");
				return null;
			}
			GameServer.GameServerStub server = new GameServer.GameServerStub(GameIpConfig.LocalPort, world);
			server.Start();
			Engine.SceneLoader = Scenes.Build;
			SceneManager.LoadScene("Login");
			return server;
		}

		/// <summary>
		/// key=value lines that point the addresses the code names at this machine; true when both
		/// photo addresses are given.
		/// </summary>
		static bool ReadSettings(string path)
		{
			if (!File.Exists(path)) return false;
			int found = 0;
			foreach (string line in File.ReadAllLines(path))
			{
				int i = line.IndexOf('=');
				if (line.StartsWith("#") || i <= 0) continue;
				string key = line.Substring(0, i).Trim();
				string value = line.Substring(i + 1).Trim();
				if (key == "PhotoDownloadUrl") { SdkforWin.downloadPhotoUrl = value; found |= 1; }
				else if (key == "PhotoUploadUrl") { SdkforWin.uploadPhotoUrl = value; found |= 2; }
			}
			return found == 3;
		}
	}
}
