/*
 * Turns a tick value into the UTC instants that bound its calendar day in the farm's time zone.
 * Each start or end method converts the ticks to a farm-local time, snaps it to the start or end
 * of that day with DateTimeHelper, then converts that local time back to UTC. The Tick variants
 * return the same results as raw ticks.
 */
using MILEZO.MOB.Data.Settings;
using MOB.Common;
using MOB.Common.Data.Helper;
using System;

namespace MILEZO.MOB.Data.Helper
{
    public class FarmTimeZoneHelper
    {
        private readonly ITimeZoneInfoHelper mTimeZoneInfoHelper;
        private readonly ApplicationSettings mAppSettings;

        public TimeZoneInfo FarmTimeZoneInfo
        {
            get
            {
                // The zone is looked up from settings on every access, so a change to
                // SelectedFarmTimezoneId takes effect without rebuilding this helper.
                return this.mTimeZoneInfoHelper.FindSystemTimeZoneById(this.mAppSettings.SelectedFarmTimezoneId);
            }
        }

        public FarmTimeZoneHelper(ApplicationSettings appSettings, ITimeZoneInfoHelper timeZoneInfoHelper)
        {
            this.mAppSettings = appSettings;
            this.mTimeZoneInfoHelper = timeZoneInfoHelper;
        }

        public DateTime ConvertTimeToUtc(DateTime dateTime, TimeZoneInfo sourceTimeZone)
        {
            return this.mTimeZoneInfoHelper.ConvertTimeToUtc(dateTime, sourceTimeZone);
        }

        public DateTime GetUtcStartOfDay(long tick)
        {
            var farmTimezone = this.FarmTimeZoneInfo;
            var farmDate = DateTimeHelper.StartOfDay(DateTimeHelper.ToDateTimeInTimeZone(tick, farmTimezone));

            return this.ConvertTimeToUtc(farmDate, farmTimezone);
        }

        public DateTime GetUtcEndOfDay(long tick)
        {
            var farmTimezone = this.FarmTimeZoneInfo;
            var farmDate = DateTimeHelper.EndOfDay(DateTimeHelper.ToDateTimeInTimeZone(tick, farmTimezone));

            return this.ConvertTimeToUtc(farmDate, farmTimezone);
        }

        public long GetUtcStartOfDayTick(long tick)
        {
            return this.GetUtcStartOfDay(tick).Ticks;
        }

        public long GetUtcEndOfDayTick(long tick)
        {
            return this.GetUtcEndOfDay(tick).Ticks;
        }
    }
}
