// Stand-in for the Umeng analytics SDK: every call records nothing.
namespace Umeng
{
	public static class Analytics
	{
		public static void StartWithAppKeyAndChannelId(string appKey, string channelId)
		{
		}

		public static void SetLogEnabled(bool value)
		{
		}
	}
}
