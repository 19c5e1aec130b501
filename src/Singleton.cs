/// <summary>
/// One shared instance per type, created on first use. <c>instance</c> is the same object as
/// <c>Instance</c>; the table properties of ExlDataMgr read it under that name.
/// </summary>
public class Singleton<T> where T : new()
{
	private static T _instance;

	public static T Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new T();
			}
			return _instance;
		}
	}

	public static T instance
	{
		get { return Instance; }
	}
}
