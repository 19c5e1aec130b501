// Stand-in for the game server. It is not a game server and computes no game rules: it listens on
// 127.0.0.1 at the port it is given (the one the client's GameIpConfig names), reads the client's
// frames (the framing of the client's SocketNetWork_bw: a 4-byte big-endian length of what
// follows, a 4-byte big-endian message id, the protobuf body) and answers each request code with
// the S2C messages a world file lists for it, serialized with the project's own net_pb classes.
// The world file is the run's input; every request that arrives is kept for tests to read.
//
// World file (JSON): an object whose keys are request codes (C2S_ActionEnumEnum values, as
// strings) and whose values are the list of answers, sent in order:
//   {
//     "10000": [ { "id": 10000, "type": "S2CCDNVersion", "body": { "canVersion": "1.0" } } ],
//     "10001": [ { "id": 10001, "type": "S2CLogin", "body": { "userId": 7, "token": "t" } },
//                { "id": 10002, "type": "PBStringKeyValue",
//                  "body": { "key": "127.0.0.1|127.0.0.1", "value": "19001" } } ]
//   }
// "id" is the S2C code of the answer, "type" the net_pb class its body is (omitted: empty body),
// "body" the message's fields by their net_pb property names (omitted: all defaults). A request
// code the file does not list gets no answer.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;

namespace GameServer
{
	/// <summary>
	/// One request frame the stand-in received.
	/// </summary>
	public class ReceivedRequest
	{
		public ReceivedRequest(int code, byte[] body)
		{
			Code = code;
			Body = body;
		}

		public int Code { get; private set; }
		public byte[] Body { get; private set; }
	}

	public class GameServerStub : IDisposable
	{
		private const int HEAD_SIZE = 8;
		private const int MAX_FRAME_SIZE = 16 * 1024 * 1024;

		private readonly int _RequestedPort;
		private readonly Dictionary<int, List<byte[]>> _Answers;
		private readonly List<ReceivedRequest> _Received = new List<ReceivedRequest>();
		private readonly List<TcpClient> _Clients = new List<TcpClient>();
		private readonly object _Lock = new object();
		private TcpListener _Listener;
		private Thread _AcceptThread;
		private volatile bool _Running;

		/// <summary>
		/// world is the world file's JSON text when it starts with '{', otherwise the path of the
		/// world file. Port 0 takes a free port (read it back from Port after Start).
		/// </summary>
		public GameServerStub(int port, string world)
		{
			_RequestedPort = port;
			string json = world.TrimStart().StartsWith("{") ? world : File.ReadAllText(world);
			_Answers = ReadWorld(json);
		}

		public int Port { get; private set; }

		/// <summary>
		/// The requests received so far, in arrival order (a copy).
		/// </summary>
		public List<ReceivedRequest> Received
		{
			get
			{
				lock (_Lock)
				{
					return new List<ReceivedRequest>(_Received);
				}
			}
		}

		/// <summary>
		/// Waits until a request with this code has arrived; false after timeoutMs.
		/// </summary>
		public bool WaitForRequest(int code, int timeoutMs)
		{
			DateTime end = DateTime.UtcNow.AddMilliseconds(timeoutMs);
			lock (_Lock)
			{
				while (true)
				{
					foreach (ReceivedRequest request in _Received)
					{
						if (request.Code == code)
						{
							return true;
						}
					}
					int left = (int)(end - DateTime.UtcNow).TotalMilliseconds;
					if (left <= 0)
					{
						return false;
					}
					Monitor.Wait(_Lock, left);
				}
			}
		}

		public void Start()
		{
			if (_Running)
			{
				return;
			}
			_Listener = new TcpListener(IPAddress.Loopback, _RequestedPort);
			_Listener.Start();
			Port = ((IPEndPoint)_Listener.LocalEndpoint).Port;
			_Running = true;
			_AcceptThread = new Thread(AcceptLoop);
			_AcceptThread.IsBackground = true;
			_AcceptThread.Name = "GameServerStub accept";
			_AcceptThread.Start();
		}

		public void Stop()
		{
			if (!_Running)
			{
				return;
			}
			_Running = false;
			_Listener.Stop();
			List<TcpClient> clients;
			lock (_Lock)
			{
				clients = new List<TcpClient>(_Clients);
				_Clients.Clear();
			}
			foreach (TcpClient client in clients)
			{
				client.Close();
			}
			_AcceptThread.Join();
		}

		public void Dispose()
		{
			Stop();
		}

		private void AcceptLoop()
		{
			while (_Running)
			{
				TcpClient client;
				try
				{
					client = _Listener.AcceptTcpClient();
				}
				catch (Exception)
				{
					return;
				}
				client.NoDelay = true;
				lock (_Lock)
				{
					_Clients.Add(client);
				}
				Thread thread = new Thread(() => Serve(client));
				thread.IsBackground = true;
				thread.Name = "GameServerStub client";
				thread.Start();
			}
		}

		private void Serve(TcpClient client)
		{
			try
			{
				NetworkStream stream = client.GetStream();
				byte[] head = new byte[HEAD_SIZE];
				while (_Running)
				{
					if (!ReadFully(stream, head, HEAD_SIZE))
					{
						break;
					}
					int length = ReadInt(head, 0);
					int code = ReadInt(head, 4);
					if (length < 4 || length > MAX_FRAME_SIZE)
					{
						break;
					}
					byte[] body = new byte[length - 4];
					if (!ReadFully(stream, body, body.Length))
					{
						break;
					}
					lock (_Lock)
					{
						_Received.Add(new ReceivedRequest(code, body));
						Monitor.PulseAll(_Lock);
					}
					List<byte[]> answers;
					if (_Answers.TryGetValue(code, out answers))
					{
						lock (client)
						{
							foreach (byte[] frame in answers)
							{
								stream.Write(frame, 0, frame.Length);
							}
						}
					}
				}
			}
			catch (Exception)
			{
				// The client went away or Stop closed the connection.
			}
			finally
			{
				lock (_Lock)
				{
					_Clients.Remove(client);
				}
				client.Close();
			}
		}

		/// <summary>
		/// Sends one message to every connected client, as a server push that no request asked
		/// for (a test's own scenario step).
		/// </summary>
		public void Push(int code, object message)
		{
			byte[] body;
			using (MemoryStream stream = new MemoryStream())
			{
				ProtoBuf.Serializer.NonGeneric.Serialize(stream, message);
				body = stream.ToArray();
			}
			byte[] frame = new byte[HEAD_SIZE + body.Length];
			WriteInt(frame, 0, 4 + body.Length);
			WriteInt(frame, 4, code);
			Buffer.BlockCopy(body, 0, frame, HEAD_SIZE, body.Length);
			List<TcpClient> clients;
			lock (_Lock)
			{
				clients = new List<TcpClient>(_Clients);
			}
			foreach (TcpClient client in clients)
			{
				lock (client)
				{
					client.GetStream().Write(frame, 0, frame.Length);
				}
			}
		}

		/// <summary>
		/// Reads the world file into the frames to send for each request code.
		/// </summary>
		private static Dictionary<int, List<byte[]>> ReadWorld(string json)
		{
			JsonSerializerOptions options = new JsonSerializerOptions();
			options.PropertyNameCaseInsensitive = true;
			options.PreferredObjectCreationHandling = JsonObjectCreationHandling.Populate;
			Dictionary<int, List<byte[]>> answers = new Dictionary<int, List<byte[]>>();
			using (JsonDocument document = JsonDocument.Parse(json))
			{
				foreach (JsonProperty request in document.RootElement.EnumerateObject())
				{
					int code = int.Parse(request.Name);
					List<byte[]> frames = new List<byte[]>();
					foreach (JsonElement answer in request.Value.EnumerateArray())
					{
						frames.Add(ToFrame(answer, options));
					}
					answers[code] = frames;
				}
			}
			return answers;
		}

		private static byte[] ToFrame(JsonElement answer, JsonSerializerOptions options)
		{
			int id = answer.GetProperty("id").GetInt32();
			byte[] body = new byte[0];
			JsonElement typeName;
			if (answer.TryGetProperty("type", out typeName))
			{
				Type type = typeof(net_pb.PBInt).Assembly.GetType("net_pb." + typeName.GetString());
				if (type == null)
				{
					throw new InvalidDataException("world file: no net_pb class " + typeName.GetString());
				}
				JsonElement bodyJson;
				object message = answer.TryGetProperty("body", out bodyJson)
					? bodyJson.Deserialize(type, options)
					: Activator.CreateInstance(type);
				using (MemoryStream stream = new MemoryStream())
				{
					ProtoBuf.Serializer.NonGeneric.Serialize(stream, message);
					body = stream.ToArray();
				}
			}
			byte[] frame = new byte[HEAD_SIZE + body.Length];
			WriteInt(frame, 0, 4 + body.Length);
			WriteInt(frame, 4, id);
			Buffer.BlockCopy(body, 0, frame, HEAD_SIZE, body.Length);
			return frame;
		}

		private static bool ReadFully(Stream stream, byte[] buffer, int count)
		{
			int offset = 0;
			while (offset < count)
			{
				int read = stream.Read(buffer, offset, count - offset);
				if (read <= 0)
				{
					return false;
				}
				offset += read;
			}
			return true;
		}

		private static int ReadInt(byte[] buffer, int offset)
		{
			return (buffer[offset] << 24) | (buffer[offset + 1] << 16) | (buffer[offset + 2] << 8) | buffer[offset + 3];
		}

		private static void WriteInt(byte[] buffer, int offset, int value)
		{
			buffer[offset] = (byte)(value >> 24);
			buffer[offset + 1] = (byte)(value >> 16);
			buffer[offset + 2] = (byte)(value >> 8);
			buffer[offset + 3] = (byte)value;
		}
	}
}
