// Stand-in for the AppsFlyer attribution SDK: every call records nothing, and no conversion data
// comes back.
using System.Collections.Generic;

public static class AppsFlyer
{
	public static void setAndroidIdData(string androidId)
	{
	}

	public static void setAppsFlyerKey(string key)
	{
	}

	public static void setIsDebug(bool isDebug)
	{
	}

	public static void setAppID(string appId)
	{
	}

	public static void loadConversionData(string callbackObject)
	{
	}

	public static void init(string key)
	{
	}

	public static void trackRichEvent(string eventName, Dictionary<string, string> eventValues)
	{
	}

	public static void setCustomerUserID(string userId)
	{
	}

	public static void setGCMProjectNumber(string projectNumber)
	{
	}
}
