/// <summary>
/// The client's side of the server connection (Game.ClientNetWork): connects, sends the requests
/// GameSendMsg builds, and each frame (ProcessMessages, from Game.Update) hands what the socket
/// received to the game process on the main thread.
/// </summary>
public class ClientNetWork
{
	public SocketNetWork_bw _SocketNetWork = new SocketNetWork_bw();

	private IGameProcess_bw _GameProcess;

	public void SetGameProcess(IGameProcess_bw gameProcess)
	{
		_GameProcess = gameProcess;
	}

	public void SocketConnect(string ip, int port, ConnectedHandler_bw callback)
	{
		GameDebug.Log("socket connect " + ip + ":" + port, "MyDebug=");
		_SocketNetWork.Connect(ip, port, callback);
	}

	public void SocketClose()
	{
		_SocketNetWork.Close();
	}

	public bool IsConnected()
	{
		return _SocketNetWork.IsConnected();
	}

	/// <summary>
	/// Sends one request frame; false when there is no connection to send it on.
	/// </summary>
	public bool SendMessage(int messageId, byte[] body)
	{
		bool sent = _SocketNetWork.Send(messageId, body);
		if (!sent)
		{
			GameDebug.Log("socket not connected, request dropped : " + messageId, "MyDebug=");
		}
		return sent;
	}

	public void ProcessMessages()
	{
		_SocketNetWork.ProcessEvents(_GameProcess);
	}
}
