/*
 * Base for date, time and date-time properties stored as UTC ticks in the subclass's
 * InternalTicksValue. TzDateTimeValue, TzMin, TzMax and TimeValue convert between those ticks and
 * the farm time zone taken from FarmTimeZoneHelper at construction. Min and Max hold the allowed
 * range in ticks. GetDisplay formats according to Metadata.ValueType, and Validate adds a range
 * check on top of the base required-field check.
 */
using MILEZO.MOB.Data.Error;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Resources;
using MOB.Common.Data.Helper;
using MOB.Common.Error;
using System;

namespace MILEZO.MOB.Data.Property
{
    public abstract class BaseTypeDateTimeObjProperty<TObj> : BaseObjProperty<TObj>, ITypeDateTimeObjProperty, ITypeTimeObjProperty
        where TObj : class
    {
        protected FarmTimeZoneHelper mFarmTimeZoneHelper;

        public TimeZoneInfo TzInfo { get; private set; }

        /// <summary>
        /// Lower bound of the allowed range in UTC ticks. The constructor sets it from
        /// DateTimeHelper's minimum date.
        /// </summary>
        public long Min { get; set; }

        public long Max { get; set; }

        public long? TicksValue
        {
            get
            {
                if (Obj == null) 
                {
                    return null;
                }

                return InternalTicksValue;

            }
            set
            {
                if (Obj != null)
                {
                    InternalTicksValue = value;
                }

            }
        }

        /// <summary>
        /// String form of the ticks. Empty text clears the value, and text that long.TryParse
        /// rejects leaves it unchanged.
        /// </summary>
        public sealed override string Value
        {
            get 
            {
                if (TicksValue != null)
                {
                    if (TicksValue != null)
                    {
                        return TicksValue.ToString();
                    }
                }

                return null;
            }
            set 
            {
                if (String.IsNullOrEmpty(value))
                {
                    TicksValue = null;

                    return;
                }

                long longValue = 0;

                if (long.TryParse(value, out longValue))
                {
                    TicksValue = longValue;
                }
            }
        }

        protected abstract long? InternalTicksValue { get; set; }

        /// <summary>
        /// The ticks converted to a DateTime in TzInfo. It is null when there is no value or no
        /// time zone.
        /// </summary>
        public DateTime? TzDateTimeValue
        {
            get
            {
                if (TicksValue != null)
                {
                    if (TicksValue != null && TzInfo != null)
                    {
                        return DateTimeHelper.ToDateTimeInTimeZone(TicksValue.Value, TzInfo);
                    }
                }

                return null;
            }
            // Treats the incoming value as a time in TzInfo, converts it to UTC and stores its
            // ticks. A null value, or a missing TzInfo, clears the stored ticks.
            set
            {
                if (value != null && TzInfo != null)
                {
                    DateTime vUtcValue = mFarmTimeZoneHelper.ConvertTimeToUtc(value.Value, TzInfo);

                    TicksValue = vUtcValue.Ticks;
                }
                else
                {
                    TicksValue = null;
                }
            }
        }

        public DateTime TzMin 
        {
            get 
            {
                return DateTimeHelper.ToDateTimeInTimeZone(Min, TzInfo);
            }
            set 
            {
                Min = mFarmTimeZoneHelper.ConvertTimeToUtc(value, TzInfo).Ticks;
            }
        }
        public DateTime TzMax 
        {
            get
            {
                return DateTimeHelper.ToDateTimeInTimeZone(Max, TzInfo);
            }
            set
            {
                Max = mFarmTimeZoneHelper.ConvertTimeToUtc(value, TzInfo).Ticks;
            }
        }

        public TimeSpan TimeMin 
        {
            get
            {
                // Zero or the minimum-date sentinel mean no lower bound and give
                // TimeSpan.MinValue. Otherwise the result is the time of day of Min in the farm
                // zone.
                if (Min != 0L && TzMin != DateTimeHelper.GetMinDateTime())
                {
                    return DateTimeHelper.ToDateTimeInTimeZone(Min, mFarmTimeZoneHelper.FarmTimeZoneInfo).TimeOfDay;
                }
                else 
                {
                    return TimeSpan.MinValue;
                }
            }
        }
        public TimeSpan TimeMax 
        {
            get 
            {
                // long.MaxValue, zero and the maximum-date sentinel all count as no upper bound
                // and give TimeSpan.MaxValue.
                if (Max != long.MaxValue && Max != 0L && TzMax != DateTimeHelper.GetMaxDateTime())
                {
                    return DateTimeHelper.ToDateTimeInTimeZone(Max, mFarmTimeZoneHelper.FarmTimeZoneInfo).TimeOfDay;
                }
                else
                {
                    return TimeSpan.MaxValue;
                }
            }
        }

        public TimeSpan? TimeValue
        {
            get
            {
                if (TzDateTimeValue != null)
                {
                    return TzDateTimeValue.Value.TimeOfDay;
                }

                return null;
            }
            set
            {
                // Keeps the date part of the current value, or the minimum date when unset, and
                // replaces only the time. For example, setting 08:30 on an empty property stores
                // the minimum date at 08:30.
                if (value != null)
                {
                    var vDateTimeValue = TzDateTimeValue ?? DateTimeHelper.GetMinDateTime();

                    TzDateTimeValue = vDateTimeValue.Date + value;
                }
                else
                {
                    TzDateTimeValue = null;
                }
            }
        }

        protected BaseTypeDateTimeObjProperty(FarmTimeZoneHelper farmTimeZoneHelper)
        {
            mFarmTimeZoneHelper = farmTimeZoneHelper;

            // TzInfo and mFarmTimeZoneHelper must be assigned before TzMin and TzMax are set,
            // because those setters convert through both.
            TzInfo = farmTimeZoneHelper.FarmTimeZoneInfo;

            TzMin = DateTimeHelper.GetMinDateTime();
            TzMax = DateTimeHelper.GetMaxDateTime();
        }

        public override void Initialize()
        {
        }

        public override string GetDisplay()
        {
            switch (Metadata.ValueType)
            {
                case DataType.Date:
                    return GetDateDisplay();

                case DataType.Time:
                    return GetTimeDisplay();

                case DataType.DateTime:
                    return GetDateTimeDisplay();
            }

            // Value types other than date, time and date-time display as "-".
            return "-";
        }

        protected string GetDateDisplay()
        {
            return DateTimeHelper.GetDateString(TicksValue, TzInfo, "d");
        }

        protected string GetTimeDisplay()
        {
            return DateTimeHelper.GetTimeString(TicksValue, TzInfo, "t");
        }

        protected string GetDateTimeDisplay()
        {
            return DateTimeHelper.GetDateTimeString(TicksValue, TzInfo, "g");
        }

        public override IComparable GetRawValue()
        {
            // Empty values sort as 0 ticks, so they come before any stored time.
            return IsEmptyValue() ? 0L : TicksValue.Value;
        }

        /// <summary>
        /// Shows only the time when the stored moment falls on today in TzInfo, otherwise only the
        /// date, and "-" when empty.
        /// </summary>
        protected string ShowTimeIfToday()
        {
            if (IsEmptyValue())
            {
                return "-";
            }
            else
            {
                if (DateTimeHelper.IsToday(TicksValue.Value, TzInfo))
                {
                    return GetTimeDisplay();
                }
                else
                {
                    return GetDateDisplay();
                }
            }
        }

        public override MobErrorInfo Validate()
        {
            MobErrorInfo vInfo = base.Validate();

            if (vInfo != null)
            {
                return vInfo;
            }

            // The range check runs only for fields that are visible and editable.
            if (Metadata.Visible && !Metadata.ReadOnly)
            {
                // Comparisons with a null TicksValue are false, so an empty value never fails the
                // range check.
                if (TicksValue < Min || TicksValue > Max)
                {
                    DataErrorHelper vDataErrorHelper = new DataErrorHelper();

                    vInfo = vDataErrorHelper.GetMobErrorInfo(DataErrorCode.PropertyOutOfRange, MobErrorType.Error);

                    // Date uses the short date pattern, Time the short time pattern, and any other
                    // type the general date-time pattern, matching GetDisplay.
                    string format = Metadata.ValueType == DataType.Date ? "d" : Metadata.ValueType == DataType.Time ? "t" : "g";
                    vInfo.Message = string.Format(DataStrings.Error_MessagePropertyOutOfRange, Metadata.DisplayName, DateTimeHelper.GetDateTimeString(Min, TzInfo, format), DateTimeHelper.GetDateTimeString(Max, TzInfo, format));

                    return vInfo;
                }
            }

            return null;
        }
    }
}
