using System.Threading;

/// <summary>
/// Keeps the server connection alive while the application is paused (Global starts it in
/// OnApplicationPause and stops it on the first Update after resuming): a background thread asks
/// the server time, the same request the foreground ping sends, every PING_INTERVAL ms.
/// </summary>
public class SocketPingThread
{
	private const int PING_INTERVAL = 5000;

	private Thread _Thread;
	private volatile bool _ThreadRuning;
	private readonly AutoResetEvent _Wake = new AutoResetEvent(false);

	public bool ThreadRuning
	{
		get { return _ThreadRuning; }
	}

	public void Start()
	{
		if (_ThreadRuning)
		{
			return;
		}
		_ThreadRuning = true;
		_Thread = new Thread(Run);
		_Thread.IsBackground = true;
		_Thread.Name = "SocketPingThread";
		_Thread.Start();
	}

	public void Stop()
	{
		_ThreadRuning = false;
		_Wake.Set();
	}

	/// <summary>
	/// Stops the thread and waits for it to end.
	/// </summary>
	public void Abort()
	{
		Stop();
		if (_Thread != null && _Thread != Thread.CurrentThread)
		{
			_Thread.Join();
		}
		_Thread = null;
	}

	private void Run()
	{
		while (_ThreadRuning)
		{
			if (Game.ClientNetWork.IsConnected())
			{
				Singleton<Game>.Instance.GetServerTimes();
			}
			_Wake.WaitOne(PING_INTERVAL);
		}
	}
}
