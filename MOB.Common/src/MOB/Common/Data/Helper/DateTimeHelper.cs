/*
 * Extension methods that parse and format dates, convert them into a given time zone, and find the
 * first and last tick of a day. The formatting overloads for DateTimeOffset, DateTime, UTC tick
 * counts and TimeSpan all end in the GetDateTimeString overloads for DateTime or DateTimeOffset.
 * Those convert through ToDateTimeInTimeZone when a zone is given, then apply a standard format
 * string in the current culture. The day-bound helpers read DateTime.UtcNow in the zone, then
 * truncate it to midnight or extend it to the day's last tick.
 */
using System;
using System.Globalization;
using SQLite;

namespace MOB.Common.Data.Helper
{
    public static class DateTimeHelper
    {
        /// <summary>
        /// zzz writes the offset with a colon and no fractional seconds, so 9:05 at offset +8 ends
        /// in T09:05:00+08:00.
        /// </summary>
        private static readonly string ISO8601_FORMAT = "yyyy-MM-ddTHH:mm:sszzz";

        /// <summary>
        /// 用特制的ISO8601格式来转化一个字符串为DateTimeOffset
        /// </summary>
        /// <param name="strDateTime"></param>
        /// <returns></returns>
        public static DateTimeOffset GetIso8601DateTimeOffset(this string strDateTime)
        {
            // The format constant is not used here. TryParse accepts any date text valid in the
            // invariant culture, and text without an offset takes the local offset. A null or
            // unparseable string gives default(DateTimeOffset), which is MinValue, and throws
            // nothing.
            DateTimeOffset result;
            DateTimeOffset.TryParse(strDateTime, CultureInfo.InvariantCulture,
                                      DateTimeStyles.AssumeLocal, out result);
            return result;
        }

        /// <summary>
        /// 用特制的ISO8601格式来转化一个字符串为DateTime
        /// </summary>
        /// <param name="strDateTime"></param>
        /// <returns></returns>
        public static DateTime GetIso8601DateTime(this string strDateTime)
        {
            DateTime result;
            // Same rules as above, with DateTime.MinValue on failure; text that carries an offset
            // is converted to local time.
            DateTime.TryParse(strDateTime, CultureInfo.InvariantCulture,
                                      DateTimeStyles.AssumeLocal, out result);
            return result;
        }

        public static string GetIso8601String(this DateTimeOffset dateTime)
        {
            return dateTime.ToString(ISO8601_FORMAT, CultureInfo.InvariantCulture);
        }

        public static string GetIso8601String(this DateTime dateTime)
        {
            return dateTime.ToString(ISO8601_FORMAT, CultureInfo.InvariantCulture);
        }

        public static string GetDateString(this DateTimeOffset dateTimeOffset, TimeZoneInfo timeZoneInfo = null, string format = "d")
        {
            return GetDateTimeString(dateTimeOffset, timeZoneInfo, format);
        }

        public static string GetDateString(this DateTime dateTime, TimeZoneInfo timeZoneInfo = null, string format = "d")
        {
            return GetDateTimeString(dateTime, timeZoneInfo, format);
        }

        public static string GetDateString(this long? utcTicks, TimeZoneInfo timeZoneInfo = null, string format = "d")
        {
            return GetDateTimeString(utcTicks, timeZoneInfo, format);
        }

        public static string GetTimeString(this DateTimeOffset dateTimeOffset, TimeZoneInfo timeZoneInfo = null, string format = "t")
        {
            return GetDateTimeString(dateTimeOffset, timeZoneInfo, format);
        }

        public static string GetTimeString(this DateTime dateTime, TimeZoneInfo timeZoneInfo = null, string format = "t")
        {
            return GetDateTimeString(dateTime, timeZoneInfo, format);
        }

        public static string GetTimeString(this long? utcTicks, TimeZoneInfo timeZoneInfo = null, string format = "t")
        {
            return GetDateTimeString(utcTicks, timeZoneInfo, format);
        }

        public static string GetTimeString(this TimeSpan timeSpan, TimeZoneInfo timeZoneInfo = null, string format = "t")
        {
            // Only the hours, minutes and seconds are kept, on a UTC day, so days and milliseconds
            // are dropped. For example, 08:30 shown in a UTC+8 zone reads as 16:30.
            return GetTimeString(new DateTime(1970, 1, 1, timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds, DateTimeKind.Utc), timeZoneInfo, format);
        }

        public static string GetDateTimeString(this long? utcTicks, TimeZoneInfo timeZoneInfo = null, string format = "g")
        {
            // A null tick count shows as "-" in every date, time and date-time overload.
            if (utcTicks != null)
                return GetDateTimeString((long)utcTicks, timeZoneInfo, format);
            else
                return "-";
        }

        public static string GetDateTimeString(this long utcTicks, TimeZoneInfo timeZoneInfo = null, string format = "g")
        {
            // The ticks are read as UTC; a count outside DateTime's range throws here, before any
            // conversion.
            return GetDateTimeString(new DateTime(utcTicks, DateTimeKind.Utc), timeZoneInfo, format);
        }

        public static string GetDateTimeString(this DateTimeOffset dateTimeOffset, TimeZoneInfo timeZoneInfo = null, string format = "g")
        {
            // Without a zone the value keeps its own offset; with a zone a failed conversion falls
            // back to the original value.
            if (timeZoneInfo != null)
                return dateTimeOffset.ToDateTimeInTimeZone(timeZoneInfo).ToString(format);
            else
                return dateTimeOffset.ToString(format);
        }

        public static string GetDateTimeString(this DateTime dateTime, TimeZoneInfo timeZoneInfo = null, string format = "g")
        {
            if (timeZoneInfo != null)
                return dateTime.ToDateTimeInTimeZone(timeZoneInfo).ToString(format);
            else
                return dateTime.ToString(format);
        }
        
        //传入的long就是当前服务器平台的UTC时间
        public static DateTime ToDateTimeInTimeZone(this long utcTicks, TimeZoneInfo timeZoneInfo)
        {
            return new DateTime(utcTicks, DateTimeKind.Utc).ToDateTimeInTimeZone(timeZoneInfo);
        }

        /// <summary>
        /// 将时间转化为指定时区的DateTime.
        /// </summary>
        /// <param name="dateTime"></param>
        /// <param name="timeZoneInfo"></param>
        /// <returns></returns>
        public static DateTime ToDateTimeInTimeZone(this DateTime dateTime, TimeZoneInfo timeZoneInfo)
        {
            try
            {
                // An Unspecified Kind is treated as local time. Any exception, such as a null
                // zone, returns the input unchanged instead of throwing.
                return TimeZoneInfo.ConvertTime(dateTime, timeZoneInfo);
            }
            catch (Exception)
            {
                return dateTime;
            }
        }

        /// <summary>
        /// 将时间转化为指定时区的DateTimeOffset.
        /// </summary>
        /// <param name="dateTimeOffset"></param>
        /// <param name="timeZoneInfo"></param>
        /// <returns></returns>
        public static DateTimeOffset ToDateTimeInTimeZone(this DateTimeOffset dateTimeOffset, TimeZoneInfo timeZoneInfo)
        {
            try
            {
                // If the conversion throws, for example on a null zone, the value comes back with
                // its original offset.
                return TimeZoneInfo.ConvertTime(dateTimeOffset, timeZoneInfo);
            }
            catch (Exception)
            {
                return dateTimeOffset;
            }
        }

        /// <summary>
        /// 通过时区获取当前时间。
        /// </summary>
        /// <param name="timeZoneInfo"></param>
        /// <returns></returns>
        public static DateTime DateTimeNow(this TimeZoneInfo timeZoneInfo)
        {
            // If conversion fails the raw UTC time is returned, so the day-bound helpers then work
            // in UTC.
            return DateTime.UtcNow.ToDateTimeInTimeZone(timeZoneInfo);
        }

        public static DateTime StartOfToday(this TimeZoneInfo timeZoneInfo)
        {
            return timeZoneInfo.DateTimeNow().StartOfDay();
        }

        public static DateTime EndOfToday(this TimeZoneInfo timeZoneInfo)
        {
            return timeZoneInfo.DateTimeNow().EndOfDay();
        }

        /// <summary>
        /// 某一天开始时间
        /// </summary>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        public static DateTime StartOfDay(this DateTime dateTime)
        {
            // Date zeroes the time of day and keeps the Kind.
            return dateTime.Date;
        }

        public static DateTime EndOfDay(this DateTime dateTime)
        {
            var startOfDay = dateTime.StartOfDay();
            // At MinValue, subtracting a tick first would go below the range, so the day is added
            // first.
            if (startOfDay == DateTime.MinValue)
            {
                return startOfDay.AddDays(1).AddTicks(-1);
            }

            // Subtracting before adding keeps the last day of the range from overflowing. Start D
            // 00:00 gives (D-1) 23:59:59.9999999, then D 23:59:59.9999999.
            return startOfDay.AddTicks(-1).AddDays(1);
        }

        /// <summary>
        /// 判断时间戳是否在今天
        /// </summary>
        /// <param name="utcTicks"></param>
        /// <param name="timeZoneInfo"></param>
        /// <returns></returns>
        public static bool IsToday(this long utcTicks, TimeZoneInfo timeZoneInfo)
        {
            // The ticks are converted into the zone before being compared with that zone's today.
            var date = utcTicks.ToDateTimeInTimeZone(timeZoneInfo);
            
            var startOfToday = timeZoneInfo.StartOfToday();
            var endOfToday = timeZoneInfo.EndOfToday();
            
            // Both bounds are inclusive, so the first and last tick of the day both count as
            // today.
            if (date >= startOfToday && date <= endOfToday)
            {
                return true;
            }
            
            return false;
        }
        
        public static DateTime GetMinDateTime()
        {
            // The Kind is Unspecified, so ToDateTimeInTimeZone treats this value as local time.
            return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Unspecified);
        }

        public static DateTime GetMaxDateTime()
        {
            // Includes 999 milliseconds, and the Kind is Unspecified, as in GetMinDateTime.
            return new DateTime(2099, 12, 31, 23, 59, 59, 999, DateTimeKind.Unspecified);
        }
    }
}
