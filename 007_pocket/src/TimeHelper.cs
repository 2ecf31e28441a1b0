/*
 * Static time helpers. They convert between DateTime and seconds since 1970-01-01, with the epoch
 * taken in local time. They keep a server clock offset that SyncServerTime sets and ServerTime
 * applies, and turn "yyyy-MM-dd HH:mm:ss" strings into those second counts. They also provide a
 * millisecond tick counter that tolerates wraparound, and format durations or time left as Chinese
 * UI text or hh:mm:ss strings. Some formatters read localized text from LauguageMgr, and
 * IsOnActivity compares an activity's configured begin and end times with server time.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;
using UnityEngine;
using com.orange.ixvelin.bgame;


/// <summary>
/// 时间处理类
/// 包含时间与Unix秒时间戳(long)互转
/// </summary>
public class TimeHelper
{
    public const string TimeFormat = "yyyy-MM-dd HH:mm:ss";

    /// <summary>
    /// 相对时差
    /// </summary>
    private static TimeSpan TimeLag;

    /// <summary>
    /// 日期格式
    /// </summary>
    public static readonly Regex TimeFormatRegex = new Regex(@"\d{4}-\d{2}-\d{2} \d{2}:\d{2}:\d{2}");

    /// <summary>
    /// UTC 开始时间
    /// </summary>
    private static readonly DateTime UtcStartTime = new DateTime(1970, 1, 1, 0, 0, 0);
    /// <summary>
    /// Second counts used by the duration and expiry formatters.
    /// </summary>
    private static int OneMinuteSec = 60;
    private static int OneHourSec = 60 * 60;
    private static int OneDaySec = 24 * 60 * 60;

    #region 延迟执行方法

    /// <summary>
    /// 延迟执行方法
    /// </summary>
    /// <param name="funcDelayed"> 延迟执行的方法 </param>
    /// <param name="waitTime"> 延迟时间 </param>
    public static IEnumerator DelayExecuteMethod(Action funcDelayed, float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        funcDelayed();
    }

    #endregion

    #region 时间戳

    /// <summary>
    /// 时间转换成时间戳
    /// </summary>
    public static long ToUnixTime(DateTime date)
    {
        DateTime start = new DateTime(1970, 1, 1).ToLocalTime();
        // The epoch is converted to local time, so a local date yields Unix seconds, matching
        // FromUnixTime. Convert.ToInt64 rounds to nearest, with .5 going to even, rather
        // than truncating.
        return Convert.ToInt64((date - start).TotalSeconds);
    }

    /// <summary>
    /// 时间戳转换成DateTime
    /// </summary>
    public static DateTime FromUnixTime(long unixTime)
    {
        //这里创建一个与1970-1-1 0:0:0 的 DateTime变量，然后再使用AddSeconds这个方法,将参数秒(为积累值)
        //unix 时间戳指的就是那个累加值。Unix计算机操作系统自从1970-1-1 0:0:0 之后的时间
        var start = new DateTime(1970, 1, 1).ToLocalTime();

        // CanAddSeconds stops AddSeconds from throwing when the result would leave the DateTime
        // range; such input returns the epoch itself.
        if (CanAddSeconds(unixTime, start))
        {
            return start.AddSeconds(unixTime);
        }
        else
        {
            return start;
        }
    }

    #endregion

    #region 计时器

    /// <summary>
    /// 获取当前时间
    /// </summary>
    public static int CurrentTimeMeasured()
    {
        // Masking clears the sign bit, so the value stays in 0..Int32.MaxValue even after
        // Environment.TickCount turns negative.
        return Environment.TickCount & Int32.MaxValue;
    }

    /// <summary>
    /// 计算逝去时间
    /// </summary>
    public static int TimeEscaped(int start)
    {
        int now = CurrentTimeMeasured();
        // If the masked counter has wrapped past Int32.MaxValue since start, the distance to the
        // maximum is added to now; only one wrap is taken into account.
        if (now >= start)
            return now - start;
        else
            return (Int32.MaxValue - start) + now;
    }

    #endregion

    /// <summary>
    /// 判断两个时间字符串的格式是否都有效
    /// </summary>
    public static bool ValidDateStr(string start, string end)
    {
        bool rs = false;
        rs = TimeFormatRegex.IsMatch(start) && TimeFormatRegex.IsMatch(end);
        return rs;
    }

    public static int GetUTCFromTimeStr(string timeStr)
    {
        if (TimeFormatRegex.IsMatch(timeStr))
        {
            // Strings the regex does not match give -1 instead of a second count.
            return ConvertDateTimeToUtc(DateTime.ParseExact(timeStr, TimeFormat, null));
        }
        else
        {
            return -1;
        }
    }

    /// <summary>
    /// 返回-1表示未开启，返回负数表示时间过期，返回正数表示激活时间
    /// </summary>
    public static int JudgeTheTime(string start, string end, int date)
    {
        // A start later than date returns -1 (not started); a start that does not match the format
        // is skipped. Otherwise the result is end minus date: end 1000 and date 400 give 600, date
        // 1200 gives -200. A missing or malformed end also gives -1.
        if (TimeFormatRegex.IsMatch(start))
        {
            int startTime = ConvertDateTimeToUtc(DateTime.ParseExact(start, TimeFormat, null));
            if ((startTime - date) > 0)
            {
                return -1;
            }
        }
        if (TimeFormatRegex.IsMatch(end))
        {
            int endTime = ConvertDateTimeToUtc(DateTime.ParseExact(end, TimeFormat, null));
            return (endTime - date);
        }
        return -1;
    }

    /// <summary>
    /// 将DateTime转化成UTC标准时间戳
    /// </summary>
    public static int ConvertDateTimeToUtc(DateTime time)
    {
        // Seconds from the local-time epoch; the int cast drops any fraction.
        return (int)time.Subtract(UtcStartTime.ToLocalTime()).TotalSeconds;
    }

    /// <summary>
    /// 将UTC时间戳转化成DateTime格式
    /// </summary>
    public static DateTime ConvertUtcToDateTime(ulong time)
    {
        var start = new DateTime(1970, 1, 1).ToLocalTime();

        // The ulong is widened to double for the range check and for AddSeconds.
        if (CanAddSeconds(time, start))
        {
            return start.AddSeconds(time);
        }
        else
        {
            return start;
        }
    }

    /// <summary>
    /// 取得服务器当前UTC时间戳
    /// </summary>
    /// <returns>当前UTC时间</returns>
    public static int GetNowDateTimeStamp()
    {
        return ConvertDateTimeToUtc(ServerTime());
    }

    /// <summary>
    /// 得到两个日期的时间差
    /// </summary>
    public static double CheckTimeMagnitude(DateTime srcTime, DateTime dstTime, int tractType = 0)
    {
        // Positive when srcTime is later than dstTime; tractType 0 to 3 picks seconds, minutes,
        // hours or days, and any other value falls back to seconds.
        var tsBetweenTime = srcTime.Subtract(dstTime);
        if (tractType == 0)
            return tsBetweenTime.TotalSeconds;
        if (tractType == 1)
            return tsBetweenTime.TotalMinutes;
        if (tractType == 2)
            return tsBetweenTime.TotalHours;
        if (tractType == 3)
            return tsBetweenTime.TotalDays;
        return tsBetweenTime.TotalSeconds;
    }

    //更新时间
    public static void SyncServerTime(ulong time)
    {
        // Stores server time minus local time, e.g. +30 s when the server is 30 seconds ahead;
        // ServerTime adds it back to DateTime.Now.
        TimeLag = FromUnixTime((long)time).ToLocalTime() - DateTime.Now;
    }

    //返回服务器时间
    public static DateTime ServerTime()
    {
        return DateTime.Now.AddSeconds(TimeLag.TotalSeconds);
    }

    /// <summary>
    /// 把所有奖品要求的持续时间转成UI显示的文本
    /// </summary>
    public static string ConvertPrizeDuration(int duration)
    {
        //永久
        if (duration == 0)
        {
            return LauguageMgr.GetInstance().ShowText("00031_NumberLbl");
        }
        //满足天级别
        else if (duration >= OneDaySec)
        {
            // Whole days when the duration is at least a day, e.g. 90000 gives 1 plus the day
            // label; below that, whole hours, e.g. 7200 gives 2, and under an hour gives 0.
            return (duration / OneDaySec) + LauguageMgr.GetInstance().ShowText("00030_NumberLbl");
        }
        //小时级别
        else
        {
            return (duration / OneHourSec) + LauguageMgr.GetInstance().ShowText("00029_NumberLbl");
        }
    }

    public static string ConvertItemExpireTime(long expireTime)
    {
        //永久
        if (expireTime == 0)
        {
            return "永久";
        }
        // Seconds left until expiry, measured against server time; the cast drops the fraction.
        int leftSec = (int)(TimeHelper.FromUnixTime(expireTime).ToLocalTime() - TimeHelper.ServerTime()).TotalSeconds;
        //满足天级别
        if (leftSec > OneDaySec)
        {
            // E.g. 93600 seconds gives 1 day and 2 hours; exactly 86400 is not greater than a day
            // and falls through to show 24 hours.
            int day = leftSec / OneDaySec;
            int hour = (leftSec % OneDaySec) / OneHourSec;
            return "剩余" + day + "天" + ((hour > 0) ? hour + "小时" : string.Empty);
        }
        //小时级别
        else if (leftSec > OneHourSec)
        {
            return "剩余" + leftSec / OneHourSec + "小时";
        }
        else if(leftSec > 0)
        {
            // Whole minutes, so 90 seconds shows 1 minute and anything under 60 seconds shows 0.
            return "剩余" + leftSec / OneMinuteSec + "分钟";
        }
        else
        {
            return "已过期";
        }
    }

    #region private
    /// <summary>
    /// 判断时间间隔是否可以计算
    /// </summary>
    private static bool CanAddSeconds(double second, DateTime dt)
    {
        // The range of seconds for which dt.AddSeconds stays within DateTime bounds, measured from
        // dt.
        double maxSec = (DateTime.MaxValue - dt).TotalSeconds;
        double mixSec = (DateTime.MinValue - dt).TotalSeconds;
        return (second <= maxSec && second >= mixSec);
    }
    #endregion
    #region 活动判断
    /// <summary>
    ///是否在操作期间
    /// </summary>
    public static bool IsOnActivity(int ID)
    {
        TActivityCfg cfg = ConfigManager.GetInstance().GetConfig<TActivityCfg>(ID);
        if (cfg != null)
        {
            // Parsed with the current culture; a config string that cannot be parsed makes
            // DateTime.Parse throw. Both bounds are inclusive.
            DateTime beginTime = DateTime.Parse(cfg.BeginTime);
            DateTime endTime = DateTime.Parse(cfg.EndTime);
            DateTime curTime = TimeHelper.ServerTime();
            if (curTime >= beginTime && curTime <= endTime)
            {
                return true;
            }
        }
        return false;
    }
    #endregion


    /// <summary>
    /// 格式化时间
    /// </summary>
    public static string formatDiffTimeStr(int ut)
    {
        string ret = string.Empty;
        // E.g. 90061 gives 1天1小时1分1秒; parts that are zero are left out, so 0 yields an empty
        // string.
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

    public static string FormatDiffTime(int ut, bool bMinTime = false)
    {
        // E.g. 3725 gives "01:02:05"; with bMinTime the hours are dropped, not folded into
        // minutes, so 3725 gives "02:05".
        int h = ut / 3600;
        int m = (ut % 3600) / 60;
        int s = ut % 60;

        if (bMinTime)
        {
            return string.Format("{0:00}:{1:00}", m, s);
        }
        return string.Format("{0:00}:{1:00}:{2:00}", h, m, s);
    }

    /// <summary>
    /// 获取免费时间倒计时的格式文字
    /// </summary>
    public static string GetFreeTimeCountdownFormat(uint remianSecond)
    {
        // E.g. 3661 gives "01:01:01" before the suffix is appended.
        uint h = remianSecond / 3600;
        uint m = (remianSecond % 3600) / 60;
        uint s = remianSecond % 60;

        return string.Format("{0:d2}:{1:d2}:{2:d2}", h, m, s) + "后免费";
    }
}
