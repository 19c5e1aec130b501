using System;

/// <summary>
/// The number formats of GameCoinUtil and DateTimeExtend called on the number itself
/// (count.ToQianFenHaoString(), seconds.ToSmartTimeFormatString()). An int has its own overload
/// because an extension method is not found through a numeric conversion.
/// </summary>
public static class NumberFormatExtend
{
	/// <summary>Thousands separators: 1234567 gives "1,234,567".</summary>
	public static string ToQianFenHaoString(this long num)
	{
		return GameCoinUtil.ToQianFenHaoString(num);
	}

	public static string ToQianFenHaoString(this int num)
	{
		return GameCoinUtil.ToQianFenHaoString(num);
	}

	public static string ToSmartTimeFormatString(this int seconds)
	{
		return DateTimeExtend.ToSmartTimeFormatString(seconds);
	}

	/// <summary>Countdown with days: see DateTimeExtend.ToDayHourMinuteSecondString.</summary>
	public static string ToDayHourMinuteSecondString(this int seconds)
	{
		return DateTimeExtend.ToDayHourMinuteSecondString(seconds);
	}
}
