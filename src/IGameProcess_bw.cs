/// <summary>
/// What the socket layer hands each received frame to, on the main thread.
/// </summary>
public interface IGameProcess_bw
{
	void GameMessageProcess(MessageStruct msg);
}
