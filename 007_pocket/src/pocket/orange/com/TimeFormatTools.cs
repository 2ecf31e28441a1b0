/*
 * Formats a Unix time in seconds as local time using a DateTime format string.
 */
using System;

namespace pocket.orange.com
{
	public class TimeFormatTools
	{
        /// <summary>
        /// 时间戳.2017/08/06 16:49:25
        /// </summary>
        /// <returns>The time stamp.</returns>
        /// <param name="seconds">Seconds.</param>
        /// <param name="type">Type.</param>
        public static string GetTimeStamp(ulong seconds, string type) 
        {
            var startTime = new DateTime(1970, 1, 1);
            startTime = startTime.AddSeconds(seconds);
            // The epoch value has Kind Unspecified, which ToLocalTime treats as UTC, so 0 seconds
            // under UTC+8 gives 08:00 on 1 January 1970.
            startTime = startTime.ToLocalTime();
            return startTime.ToString(type);
        }
	}
}
