/// <summary>
/// Called on the main thread once ClientNetWork.SocketConnect has reached the server.
/// </summary>
public delegate void ConnectedHandler_bw();
