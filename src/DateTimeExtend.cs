namespace System
{
	/// <summary>
	/// Time strings for the screens: countdowns from a number of seconds, and dates from a Unix time
	/// in seconds shown in the device's local time (as Game.FormatTime does for milliseconds). A
	/// negative countdown shows as zero.
	/// </summary>
	public static class DateTimeExtend
	{
		private static readonly DateTime UnixStart = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

		/// <summary>
		/// Countdown that shows days only when there are any: 3725 gives "01:02:05", 93784 gives
		/// "1d 02:03:04".
		/// </summary>
		public static string ToSmartTimeFormatString(long seconds)
		{
			if (seconds < 0)
			{
				seconds = 0;
			}
			long day = seconds / 86400;
			if (day > 0)
			{
				return day + "d " + ToClock(seconds % 86400);
			}
			return ToClock(seconds);
		}

		/// <summary>
		/// Countdown that always shows the days: 3725 gives "0d 01:02:05".
		/// </summary>
		public static string ToDayHourMinuteSecondString(long seconds)
		{
			if (seconds < 0)
			{
				seconds = 0;
			}
			return (seconds / 86400) + "d " + ToClock(seconds % 86400);
		}

		/// <summary>
		/// Countdown in hours, minutes and seconds, the hours not wrapped at a day: 93784 gives
		/// "26:03:04".
		/// </summary>
		public static string ToHourMinuteSecondString(long seconds)
		{
			if (seconds < 0)
			{
				seconds = 0;
			}
			return ToClock(seconds);
		}

		/// <summary>
		/// A moment given as a Unix time in seconds. type 0: "yyyy-MM-dd HH:mm:ss", 1: "yyyy-MM-dd",
		/// 2: "HH:mm:ss", 3: "MM-dd HH:mm".
		/// </summary>
		public static string ToTimeFormatString(long seconds, int type)
		{
			DateTime time = ToLocalTime(seconds);
			switch (type)
			{
				case 1:
					return time.ToString("yyyy-MM-dd");
				case 2:
					return time.ToString("HH:mm:ss");
				case 3:
					return time.ToString("MM-dd HH:mm");
				default:
					return time.ToString("yyyy-MM-dd HH:mm:ss");
			}
		}

		/// <summary>
		/// A Unix time in seconds as a string that Convert.ToDateTime reads back. type 0 gives the
		/// date "yyyy-MM-dd" and 1 the date "yyyy/MM/dd" (callers add " 23:59:59" to it); any other
		/// type, and the default, the full "yyyy-MM-dd HH:mm:ss".
		/// </summary>
		public static string ToTimeFormatStringByQuan(long seconds, int type = 2)
		{
			DateTime time = ToLocalTime(seconds);
			if (type == 0)
			{
				return time.ToString("yyyy-MM-dd");
			}
			if (type == 1)
			{
				return time.ToString("yyyy/MM/dd");
			}
			return time.ToString("yyyy-MM-dd HH:mm:ss");
		}

		private static DateTime ToLocalTime(long seconds)
		{
			return UnixStart.AddSeconds(seconds).ToLocalTime();
		}

		private static string ToClock(long seconds)
		{
			return string.Format("{0:00}:{1:00}:{2:00}", seconds / 3600, seconds % 3600 / 60, seconds % 60);
		}
	}
}
