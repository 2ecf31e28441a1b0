/*
 * Formats second counts as padded hh:mm:ss or as day/hour/minute/second text, gives the day count
 * of a month, and converts between DateTime and seconds from 1970-01-01 in local time.
 * ConvertNow2Long goes through TimeHelper.ServerTime, so it includes the server clock offset.
 */
using UnityEngine;
using System;

public class UnixTimeUtils
{
    public static string formatTimeStr(int ut)
    {
        string time = string.Empty;
        // E.g. 3725 gives "01:02:05"; hours are not capped at 24, so 90000 gives "25:00:00". A
        // negative part is padded and then set to 0, so -5 gives "00:00:00".
        int h = ut / (60 * 60);
        if (h < 10)
        {
            time += "0";
            if (0 > h)
                h = 0;
        }
        time = time + h + ":";
        int m = (ut - h * 60 * 60) / 60;
        if (m < 10)
        {
            time += "0";
            if (0 > m)
                m = 0;
        }
        time = time + m + ":";
        int s = ut - (h * 60 + m) * 60;
        if (s < 10)
        {
            time += "0";
            if (0 > s)
                s = 0;
        }
        time += s;
        return time;
    }

    //格式化时间
    public static string formatDiffTimeStr(int ut)
    {
        string ret = string.Empty;
        // Gives the same output as TimeHelper.formatDiffTimeStr, e.g. 90061 gives 1天1小时1分1秒 and 0
        // gives an empty string.
        int day = ut / (60 * 60 * 24);
        if (day > 0)
        {
            ret = ret + day + "天";
        }
        ut = ut % (60 * 60 * 24);
        int hour = ut / (60 * 60);
        if (hour > 0)
        {
            ret = ret + hour + "小时";
        }
        ut = ut % (60 * 60);
        int min = ut / 60;
        if (min > 0)
        {
            ret = ret + min + "分";
        }
        int sec = ut % 60;
        if (sec > 0)
        {
            ret = ret + sec + "秒";
        }
        return ret;
    }

    /// <summary>
    /// 获得月份天数
    /// </summary>
    public static int getMothTotalDays(int year, int month)
    {
        DateTime datetime = new DateTime(year, month, 1);

        // AddMonths handles the year rollover and leap years, so February of a leap year gives 29
        // and December gives 31.
        return (datetime.AddMonths(1) - datetime).Days;
    }

    // 日期计算基础时间
    private static DateTime START_TIME = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));

    /// <summary>
    /// 获取指定long类型日期
    /// </summary>
    public static DateTime ConvertLong2DateTime(long second)
    {
        DateTime dataTime = START_TIME.AddSeconds(second);

        return dataTime;
    }

    /// <summary>
    /// 将日期转化为long类型
    /// </summary>
    public static long ConvertDateTime2Long(DateTime dataTime)
    {
        // The cast to long drops any fraction of a second.
        return (long)(dataTime - START_TIME).TotalSeconds;
    }

    /// <summary>
    /// 将系统当前时间转化为long类型
    /// </summary>
    public static long ConvertNow2Long()
    {
        return ConvertDateTime2Long(TimeHelper.ServerTime());
    }
}
