// Stand-in for the MonitorSDK analytics/report SDK: every call records nothing.
namespace MonitorSDK
{
	public static class MonitorSDKManager
	{
		public static void InitMonitorSDK(string imei, string androidId)
		{
		}

		public static void TXSDKUpdateRoleInfo(bool isCreate, string roleId, string roleName, string userId, string userName, long level, string serverId, string zoneId, string gold, long vipLevel, string allianceName)
		{
		}

		public static void SetUserLevel(long level)
		{
		}

		public static void ProfileSignIn(string userId, string loginMode, bool isFirstLogin)
		{
		}

		public static void ProfileLogin(string userId, string loginMode)
		{
		}

		public static void PayByProductId(string productId, long platform, string payload, string orderId, string roleId, string roleName, string level, string serverId, string zoneId)
		{
		}

		public static void PageBegin(string pageName)
		{
		}

		public static void PageEnd(string pageName)
		{
		}
	}
}
