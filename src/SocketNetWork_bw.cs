using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;

/// <summary>
/// The TCP connection to the game server. A frame, both ways, is a 4-byte big-endian length of
/// what follows it, a 4-byte big-endian message id, then the protobuf body. Connecting and
/// receiving run on a background thread; what they produce (the connect callback, received
/// frames, a connect error) waits in a queue until ProcessEvents drains it on the main thread.
/// </summary>
public class SocketNetWork_bw
{
	public delegate void OnDidConnectError(string error);

	/// <summary>
	/// Raised on the main thread when a connect attempt fails or an open connection is lost;
	/// never for a connection this side closed.
	/// </summary>
	public event OnDidConnectError OnSocketDidConnectError;

	public const int HEAD_SIZE = 8;
	private const int MAX_FRAME_SIZE = 16 * 1024 * 1024;

	private readonly object _Lock = new object();
	private readonly object _SendLock = new object();
	private readonly Queue<object> _Events = new Queue<object>();
	private TcpClient _Client;
	private NetworkStream _Stream;
	private bool _Connected;

	public bool IsConnected()
	{
		lock (_Lock)
		{
			return _Connected;
		}
	}

	/// <summary>
	/// Closes any open connection and starts connecting to ip:port; callback runs on the main
	/// thread once connected.
	/// </summary>
	public void Connect(string ip, int port, ConnectedHandler_bw callback)
	{
		Close();
		TcpClient client = new TcpClient();
		client.NoDelay = true;
		lock (_Lock)
		{
			_Client = client;
		}
		Thread thread = new Thread(() => Run(client, ip, port, callback));
		thread.IsBackground = true;
		thread.Name = "SocketNetWork_bw " + ip + ":" + port;
		thread.Start();
	}

	/// <summary>
	/// Closes the connection. Frames of it that were not processed yet are dropped.
	/// </summary>
	public void Close()
	{
		TcpClient client;
		lock (_Lock)
		{
			client = _Client;
			_Client = null;
			_Stream = null;
			_Connected = false;
			_Events.Clear();
		}
		if (client != null)
		{
			client.Close();
		}
	}

	public bool Send(int messageId, byte[] body)
	{
		NetworkStream stream;
		TcpClient client;
		lock (_Lock)
		{
			if (!_Connected)
			{
				return false;
			}
			stream = _Stream;
			client = _Client;
		}
		byte[] frame = new byte[HEAD_SIZE + body.Length];
		WriteInt(frame, 0, 4 + body.Length);
		WriteInt(frame, 4, messageId);
		Buffer.BlockCopy(body, 0, frame, HEAD_SIZE, body.Length);
		try
		{
			lock (_SendLock)
			{
				stream.Write(frame, 0, frame.Length);
			}
			return true;
		}
		catch (Exception e)
		{
			Lost(client, e.Message);
			return false;
		}
	}

	/// <summary>
	/// Main thread: runs what the socket thread queued, in order. Frames go to process.
	/// </summary>
	public void ProcessEvents(IGameProcess_bw process)
	{
		while (true)
		{
			object item;
			lock (_Lock)
			{
				if (_Events.Count == 0)
				{
					return;
				}
				item = _Events.Dequeue();
			}
			MessageStruct msg = item as MessageStruct;
			if (msg != null)
			{
				if (process != null)
				{
					process.GameMessageProcess(msg);
				}
				continue;
			}
			ConnectedHandler_bw connected = item as ConnectedHandler_bw;
			if (connected != null)
			{
				connected();
				continue;
			}
			if (OnSocketDidConnectError != null)
			{
				OnSocketDidConnectError((string)item);
			}
		}
	}

	private void Run(TcpClient client, string ip, int port, ConnectedHandler_bw callback)
	{
		NetworkStream stream;
		try
		{
			client.Connect(ip, port);
			stream = client.GetStream();
		}
		catch (Exception e)
		{
			Lost(client, e.Message);
			return;
		}
		lock (_Lock)
		{
			if (_Client != client)
			{
				client.Close();
				return;
			}
			_Stream = stream;
			_Connected = true;
			if (callback != null)
			{
				_Events.Enqueue(callback);
			}
		}
		byte[] head = new byte[HEAD_SIZE];
		try
		{
			while (true)
			{
				if (!ReadFully(stream, head, HEAD_SIZE))
				{
					Lost(client, "connection closed by the server");
					return;
				}
				int length = ReadInt(head, 0);
				int messageId = ReadInt(head, 4);
				if (length < 4 || length > MAX_FRAME_SIZE)
				{
					Lost(client, "bad frame length " + length);
					return;
				}
				byte[] body = new byte[length - 4];
				if (!ReadFully(stream, body, body.Length))
				{
					Lost(client, "connection closed by the server");
					return;
				}
				lock (_Lock)
				{
					if (_Client != client)
					{
						return;
					}
					_Events.Enqueue(new MessageStruct(messageId, body));
				}
			}
		}
		catch (Exception e)
		{
			Lost(client, e.Message);
		}
	}

	/// <summary>
	/// Ends the connection of client, if it is still the current one, and queues the error.
	/// </summary>
	private void Lost(TcpClient client, string error)
	{
		lock (_Lock)
		{
			if (_Client != client)
			{
				return;
			}
			_Client = null;
			_Stream = null;
			_Connected = false;
			_Events.Enqueue(error);
		}
		client.Close();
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

	public static int ReadInt(byte[] buffer, int offset)
	{
		return (buffer[offset] << 24) | (buffer[offset + 1] << 16) | (buffer[offset + 2] << 8) | buffer[offset + 3];
	}

	public static void WriteInt(byte[] buffer, int offset, int value)
	{
		buffer[offset] = (byte)(value >> 24);
		buffer[offset + 1] = (byte)(value >> 16);
		buffer[offset + 2] = (byte)(value >> 8);
		buffer[offset + 3] = (byte)value;
	}
}
