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

        public TimeZoneInfo FindSystemTimeZoneById(string timeZoneId)
        {
            return TimeZoneInfo.FindSystemTimeZoneById(timeZoneId);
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
