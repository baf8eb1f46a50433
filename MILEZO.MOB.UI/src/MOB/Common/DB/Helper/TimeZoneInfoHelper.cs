using System;

namespace MOB.Common.DB.Helper
{
    /// <summary>
    /// Time zones of the device, by their system ids (e.g. "Europe/Berlin").
    /// </summary>
    public class TimeZoneInfoHelper : ITimeZoneInfoHelper
    {
        public string GetId(TimeZoneInfo obj)
        {
            return obj.Id;
        }

        public string GetLocalTimezoneId()
        {
            return TimeZoneInfo.Local.Id;
        }

        /// <summary>
        /// An empty id (no farm selected yet) stands for the device's own zone.
        /// </summary>
        public TimeZoneInfo FindSystemTimeZoneById(string timeZoneId)
        {
            return string.IsNullOrEmpty(timeZoneId) ? TimeZoneInfo.Local : TimeZoneInfo.FindSystemTimeZoneById(timeZoneId);
        }

        public DateTime ConvertTimeToUtc(DateTime dateTime, TimeZoneInfo sourceTimeZone)
        {
            return TimeZoneInfo.ConvertTimeToUtc(dateTime, sourceTimeZone);
        }

        public DateTime ConvertTime(DateTime dateTime, TimeZoneInfo sourceTimeZone, TimeZoneInfo destinationTimeZone)
        {
            return TimeZoneInfo.ConvertTime(dateTime, sourceTimeZone, destinationTimeZone);
        }
    }
}
