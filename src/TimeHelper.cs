/*
 * Converts between Unix-epoch second counts and DateTime values, and formats second durations as
 * localized text. Unit words and templates come from the TextManager singleton by key. Each
 * formatter builds a TimeSpan from the seconds and appends number-plus-unit pieces. getTimeStr and
 * getTimeStr2 reuse getAllHour and getMinute, and GetTimeSpanStr passes the distance from utcNow
 * to GetChatTimeStr.
 */
using System;

public static class TimeHelper
{
	/// <summary>
	/// The unit word is looked up on every read, so it follows the TextManager's current text; the
	/// formatters below read the same key directly instead of using this property.
	/// </summary>
	public static string HOUR
	{
		get
		{
			return (string)Singleton<TextManager>.Instance["TXT_00088"];
		}
	}

	public static string MINUTE
	{
		get
		{
			return (string)Singleton<TextManager>.Instance["TXT_00089"];
		}
	}

	public static long utcNow
	{
		get
		{
			// The epoch here has unspecified Kind; subtracting it from DateTime.UtcNow gives
			// seconds since the epoch, and the cast to long drops the fraction.
			var date = new DateTime(1970, 1, 1, 0, 0, 0);
			return (long)DateTime.UtcNow.Subtract(date).TotalSeconds;
		}
	}

	/// <summary>
	/// get universal time from timestamp
	/// </summary>
	/// <param name="timeStamp">timestamp in server</param>
	/// <returns>UTC time in UnityEngine</returns>
    public static DateTime GetUtcTime(uint timeStamp)
    {
        // Adds the seconds to the epoch, so 86400 yields one day after it; the returned value's
        // Kind is unspecified, not Utc.
        DateTime dateTimeStart = new DateTime(1970, 1, 1, 0,0,0);
        TimeSpan toNow = System.TimeSpan.FromSeconds(timeStamp);
        DateTime localTime = dateTimeStart.Add(toNow);
        return localTime;
    }

	public static long Now
	{
		get
		{
			// DateTime subtraction compares ticks without converting Kind, so this counts seconds
			// from the epoch to the local wall-clock time and differs from utcNow by the local UTC
			// offset.
			DateTime date = new DateTime(1970, 1, 1,0,0,0, DateTimeKind.Utc);
			return (long)DateTime.Now.Subtract(date).TotalSeconds;
		}
	}

	/// <summary>
	/// get local time from server timestamp
	/// </summary>
	/// <param name="timeStamp">timestamp in server</param>
	/// <returns>local time</returns>
	public static DateTime GetLocalTime(uint timeStamp)
	{
		// The epoch is shifted into the local zone first, so adding the span produces a local
		// time.
		DateTime starttime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));  // 当地时区
		// Appending seven zeros multiplies the seconds by 10^7, turning them into 100-nanosecond
		// ticks: 5 becomes 50000000 ticks, which is 5 seconds.
		long lTime = long.Parse(timeStamp + "0000000");
		TimeSpan toNow = new TimeSpan(lTime); 
		DateTime localTime = starttime.Add(toNow);
		return localTime;
	}

	public static string getAllDay(long time)
	{
		return TimeSpan.FromSeconds(time).Days.ToString();
	}

	public static string getAllHour(long time)
	{
		TimeSpan span = TimeSpan.FromSeconds(time);
		// Days are folded into hours so the count does not wrap at 24: 90000 seconds is 1 day 1
		// hour, giving 25.
		return (span.Hours + span.Days * 24).ToString();
	}

	public static string getMinute(long time)
	{
		// Only the minute component within the hour, 0 to 59.
		return TimeSpan.FromSeconds(time).Minutes.ToString();
	}

	/// <summary>
	/// Example: 3725 seconds gives 1 with the hour word, 2 with the minute word and 5 with the
	/// second word; zero parts are skipped, so 0 returns an empty string.
	/// </summary>
	public static string getTimeStr(long time)
	{
		TimeSpan span = TimeSpan.FromSeconds(time);
		string str = string.Empty;
		if (span.TotalHours >= 1)
		{
			str += getAllHour(time) + Singleton<TextManager>.Instance["TXT_00088"] as string;
		}

		if (span.Minutes > 0)
		{
			str += getMinute(time) + Singleton<TextManager>.Instance["TXT_00089"] as string;
		}

		// Seconds come from the raw count rather than the span, which equals span.Seconds for
		// non-negative input.
		if (time % 60 > 0)
		{
			str += time % 60 + ((string)Singleton<TextManager>.Instance["TXT_00155"]);
		}

		return str;
	}

	public static string getTimeStr2(long time)
	{
		TimeSpan span = TimeSpan.FromSeconds(time);
		string str = string.Empty;
		// From one hour up, seconds are dropped and minutes are written even when zero: 3725 gives
		// only 1 hour and 2 minutes, and 3600 gives 1 hour and 0 minutes.
		if (span.TotalHours >= 1)
		{
			str += getAllHour(time) + Singleton<TextManager>.Instance["TXT_00088"] as string;
			str += getMinute(time) + Singleton<TextManager>.Instance["TXT_00089"] as string;
			return str;
		}
		if (span.Minutes > 0)
		{
			str += getMinute(time) + Singleton<TextManager>.Instance["TXT_00089"] as string;
		}

		if (time % 60 > 0)
		{
			str += time % 60 + ((string)Singleton<TextManager>.Instance["TXT_00155"]);
		}

		return str;
	}

	public static string getDayAndHourStr(long time)
	{
		TimeSpan span = TimeSpan.FromSeconds(time);
		string str = string.Empty;
		// For non-negative input both tests always pass, so zero days and zero hours are still
		// written: 3600 gives 0 days and 1 hour.
		if (span.Days >= 0)
		{
			str += span.Days + ((string)Singleton<TextManager>.Instance["TXT_00226"]);
		}
		if (span.Hours >= 0)
		{
			str += span.Hours + ((string)Singleton<TextManager>.Instance["TXT_00227"]);
		}

		return str;
	}

	public static string getDayHourMinuteStr(long time)
	{
		// Days are not written and Hours wraps at 24: 90061 seconds yields 1 hour, 1 minute, 1
		// second.
		TimeSpan span = TimeSpan.FromSeconds(time);
		string str = string.Empty;
		if (span.Hours >= 0)
		{
			str += span.Hours + ((string)Singleton<TextManager>.Instance["TXT_00088"]);
		}
		if (span.Minutes >= 0)
		{
			str += span.Minutes + ((string)Singleton<TextManager>.Instance["TXT_00089"]);
		}
		if (time % 60 >= 0)
		{
			str += time % 60 + ((string)Singleton<TextManager>.Instance["TXT_00155"]);
		}

		return str;
	}

    public static string getDayHourMinuteSecondStr(long time)
    {
        // Seconds are not written: 90061 seconds gives 1 day, 1 hour, 1 minute.
        TimeSpan span = TimeSpan.FromSeconds(time);
        string str = string.Empty;
        if (span.Days >= 0)
        {
            str += span.Days + ((string)Singleton<TextManager>.Instance["TXT_00226"]);
        }
        if (span.Hours >= 0)
        {
            str += span.Hours + ((string)Singleton<TextManager>.Instance["TXT_00088"]);
        }
        if (span.Minutes >= 0)
        {
            str += span.Minutes + ((string)Singleton<TextManager>.Instance["TXT_00089"]);
        }
        return str;
    }

	public static string GetChatTimeStr(long time)
	{
		string str = string.Empty;
		TimeSpan ts = TimeSpan.FromSeconds(time);
		// The four ranges do not overlap, so exactly one piece is appended. Below 600 seconds a
		// fixed text is used. Above that, the count of the largest unit is put into the TXT_00414
		// template, e.g. 7200 seconds gives 2 with the hour word.
		if (time < 600)
		{
			str += (string)Singleton<TextManager>.Instance["TXT_00413"];
		}
		if (time >= 600 && time < 3600)
		{
			str += string.Format((string)Singleton<TextManager>.Instance["TXT_00414"], ts.Minutes + ((string)Singleton<TextManager>.Instance["TXT_00430"]));
		}
		if (time >= 3600 && time < 24 * 3600)
		{
			str += string.Format((string)Singleton<TextManager>.Instance["TXT_00414"], ts.Hours + ((string)Singleton<TextManager>.Instance["TXT_00227"]));
		}
		if (time >= 24 * 3600)
		{
			str += string.Format((string)Singleton<TextManager>.Instance["TXT_00414"], ts.Days + ((string)Singleton<TextManager>.Instance["TXT_00226"]));
		}

		return str;
	}

	/// <summary>
	/// get timespanstr from a time stamp form server
	/// </summary>
	/// <param name="time">server timestamp</param>
	public static string GetTimeSpanStr(long time)
	{
		// The absolute value makes a timestamp ahead of the clock format the same as one equally
		// far behind it.
		long timeSpan = Math.Abs(utcNow - time);
		return GetChatTimeStr(timeSpan);
	}
}
