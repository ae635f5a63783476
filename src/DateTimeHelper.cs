/*
 * Converts between timestamps in seconds and DateTime values, and turns second counts into display
 * strings whose unit words come from TextManager keys. Most formatters split a TimeSpan built from
 * the seconds and append a number plus a unit for each part they include. They differ in which
 * parts appear, whether zero parts are written, and whether whole days are folded into hours.
 * GetTimeSpanStr combines utcNow with GetChatTimeStr to describe how far a timestamp lies from
 * now.
 */
using UnityEngine;
using System;

public static class DateTimeHelper
{
	/// <summary>
	/// 获得当前utc时间
	/// </summary>
	public static long utcNow
	{
		// Seconds since the Unix epoch, truncated toward zero by the cast.
		get
		{
			DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0);
			return (long)DateTime.UtcNow.Subtract(dt).TotalSeconds;
		}
	}

	/// <summary>
	/// 时间戳转Utc
	/// </summary>
	/// <param name="timeStamp"></param>
	/// <returns></returns>
	public static DateTime GetUtcTime(uint timeStamp)
	{
		// Adds the timestamp in seconds to the epoch; the result has DateTimeKind.Unspecified.
		DateTime dtStart = new DateTime (1970, 1, 1, 0, 0, 0);
		TimeSpan toNow = TimeSpan.FromSeconds(timeStamp);
		DateTime targetDt = dtStart.Add(toNow);
		return targetDt;
	}

	///<summary>
	/// 获取客户端当前本地时间
	///</summary>
	public static long Now
	{
		get
		{
			// Subtract ignores DateTimeKind, so this counts local wall-clock time as if it were
			// epoch seconds and differs from utcNow by the local offset.
			DateTime dt=new DateTime(1970,1,1,0,0,0,DateTimeKind.Utc);
			return (long)System.DateTime .Now.Subtract (dt).TotalSeconds;
		}
	}


	/// <summary>
	/// 非Utc时间戳转本地时间
	/// </summary>
	/// <param name="timeStamp"></param>
	public static DateTime GetLocalTime(uint timeStamp)
	{
		DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
		// Appending seven zeros multiplies the seconds by 10,000,000, which gives ticks; for
		// example 5 becomes 50000000 ticks, or five seconds.
		var lTime = long.Parse(timeStamp + "0000000");
		TimeSpan toNow = new TimeSpan(lTime);
		DateTime targetDt = dtStart.Add(toNow);
		return targetDt;
	}

	/// <summary>
	/// 得到几天
	/// </summary>
	/// <returns>The all day.</returns>
	/// <param name="time">Time.</param>
	public static string getAllDay(long time)
	{
		// Only the days component, with the fraction of a day dropped; 90000 s gives "1".
		TimeSpan t = TimeSpan.FromSeconds(time);
		return t.Days.ToString();
	}

	/// <summary>
	/// 得到几个小时
	/// </summary>
	/// <returns>The all hour.</returns>
	/// <param name="time">Time.</param>
	public static string getAllHour(long time)
	{
		TimeSpan t = TimeSpan.FromSeconds(time);
		// Total whole hours with days folded in; 90000 s is 1 day 1 hour, which gives "25".
		return (t.Hours + t.Days * 24).ToString();
	}

	/// <summary>
	/// 得到几分
	/// </summary>
	/// <returns>The minute.</returns>
	/// <param name="time">Time.</param>
	public static string getMinute(long time)
	{
		TimeSpan t = TimeSpan.FromSeconds(time);
		// Minutes component only, from 0 to 59; 3725 s gives "2".
		return t.Minutes.ToString();
	}

	/// <summary>
	/// 获得时间字符串
	/// </summary>
	/// <returns>The time string.</returns>
	/// <param name="time">Time.</param>
	public static string getTimeStr(long time)
	{
		// Hours appear from one hour up, and minutes and seconds only when nonzero: 3725 s gives 1
		// hour 2 minutes 5 seconds, 3600 s gives just 1 hour, and 0 gives an empty string.
		TimeSpan t = TimeSpan.FromSeconds(time);

		string val = string.Empty;
		if (t.TotalHours >= 1)
        {
            val += getAllHour(time) + Singleton<TextManager>.Instance["TXT_00088"];
        }

		if (t.Minutes > 0)
        {
            val += getMinute(time) + Singleton<TextManager>.Instance["TXT_00089"];
        }

        if (time % 60 > 0)
        {
            val += (time % 60) + Singleton<TextManager>.Instance["TXT_00155"];
        }

		return val;
	}


	/// <summary>
	/// Always writes all three parts, zeros included, with no range checks.
	/// </summary>
	public static string GetTimeStr(int hour, int minute, int second)
	{
		string val = string.Empty;
		val += hour + Singleton<TextManager>.Instance["TXT_00088"];

		val += minute + Singleton<TextManager>.Instance["TXT_00089"];

        val += second + Singleton<TextManager>.Instance["TXT_00155"];

		return val;
	}

    public static string getTimeStr2(long time)
    {
        // From one hour up only hours and minutes appear, minutes even when zero and seconds
        // dropped, so 3605 s gives 1 hour 0 minutes; below one hour it matches getTimeStr.
        TimeSpan t = TimeSpan.FromSeconds(time);
        string val = string.Empty;
        //大于1小时
        if (t.TotalHours >= 1)
        {
            val += getAllHour(time) + Singleton<TextManager>.Instance["TXT_00088"];
            val += getMinute(time) + Singleton<TextManager>.Instance["TXT_00089"];
            return val;
        }
        //1小时内
        else
        {
            if (t.Minutes > 0)
            {
                val += getMinute(time) + Singleton<TextManager>.Instance["TXT_00089"];
            }

            if (time % 60 > 0)
            {
                val += (time % 60) + Singleton<TextManager>.Instance["TXT_00155"];
            }
            return val;
        }
    }

	/// <summary>
	/// 得到几天几小时,两位有效数
	/// </summary>
	/// <returns>The day and hour string.</returns>
	/// <param name="time">Time.</param>
	public static string getDayAndHourStr(long time)
	{
		// The >= 0 checks pass for any non-negative time, so the day and hour parts always appear;
		// 90000 s gives 1 day 1 hour, with minutes and seconds dropped.
		TimeSpan t = TimeSpan.FromSeconds(time);
		string val = string.Empty;

		if (t.Days >= 0)
        {
            val += t.Days + Singleton<TextManager>.Instance["TXT_00226"];
        }

		if (t.Hours >= 0)
        {
            val += t.Hours + Singleton<TextManager>.Instance["TXT_00227"];
        }

		return val;

	}

	/// <summary>
	/// 得到几小时几分到几秒
	/// </summary>
	/// <returns>The day hour minute string.</returns>
	/// <param name="time">Time.</param>
	public static string getDayHourMinuteStr(long time)
	{
		// Whole days are counted into the hours. Example: 90000 s shows
		// 25 hours 0 minutes 0 seconds.
		TimeSpan t = TimeSpan.FromSeconds(time);
		string val = string.Empty;

		// For non-negative time every part passes its check, so zero values are written too.
		if (t.Hours >= 0)
        {
            val += (t.Hours + t.Days * 24) + Singleton<TextManager>.Instance["TXT_00088"];
        }

		if (t.Minutes >= 0)
        {
            val += t.Minutes + Singleton<TextManager>.Instance["TXT_00089"];
        }

		if (time % 60 >= 0)
        {
            val += (time % 60) + Singleton<TextManager>.Instance["TXT_00155"];
        }

		return val;
		
	}

	public static string getDayHourMinuteSecondStr(long time)
	{
		// Like getDayHourMinuteStr, but days form a separate leading part and hours stay below 24;
		// 90061 s gives 1 day 1 hour 1 minute 1 second.
		TimeSpan t = TimeSpan.FromSeconds(time);
		string val = string.Empty;


		if (t.Days >= 0)
        {
            val += t.Days + Singleton<TextManager>.Instance["TXT_00226"];
        }


		if (t.Hours >= 0)
        {
            val += t.Hours + Singleton<TextManager>.Instance["TXT_00088"];
        }

		if (t.Minutes >= 0)
        {
            val += t.Minutes + Singleton<TextManager>.Instance["TXT_00089"];
        }

		if (time % 60 >= 0)
        {
            val += (time % 60) + Singleton<TextManager>.Instance["TXT_00155"];
        }

		return val;

	}


    /// <summary>
    /// 获得聊天时间字符串
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    public static string GetChatTimeStr(long time)
    {
        string message = string.Empty;
        // The ranges below do not overlap, so exactly one part is written: a fixed phrase under
        // 600 s, otherwise minutes, hours or days, showing only the largest unit. For example 4000
        // s gives 1 hour, and negative values fall into the first range.
        TimeSpan timeSpan = TimeSpan.FromSeconds(time);
        //刚刚
        if (time < 10 * 60)
            message += Singleton<TextManager>.Instance["TXT_00413"];
        //x分钟前
        if (3600 > time && time >= 10 * 60)
            message += string.Format(Singleton<TextManager>.Instance["TXT_00414"], timeSpan.Minutes + Singleton<TextManager>.Instance["TXT_00430"]);

        if (3600 <= time && time < 3600 * 24)
            message += string.Format(Singleton<TextManager>.Instance["TXT_00414"], timeSpan.Hours + Singleton<TextManager>.Instance["TXT_00227"]);

        if (time >= 3600 * 24)
            message += string.Format(Singleton<TextManager>.Instance["TXT_00414"], timeSpan.Days + Singleton<TextManager>.Instance["TXT_00226"]);
        return message;
    }

    public static string GetTimeSpanStr(long time)
    {
        // The absolute difference treats future and past timestamps alike; time is compared with
        // utcNow, so it is taken as epoch seconds.
        long l = Math.Abs((utcNow - time));
        return DateTimeHelper.GetChatTimeStr(l);
    }

	/// <summary>
	/// Read once when the static fields are initialized and never refreshed, unlike the methods
	/// above, which fetch the text on every call.
	/// </summary>
	public static string HOUR = Singleton<TextManager>.Instance["TXT_00088"];
	public static string MINUTE = Singleton<TextManager>.Instance["TXT_00089"];
}
