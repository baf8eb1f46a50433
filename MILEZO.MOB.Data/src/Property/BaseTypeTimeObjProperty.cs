/*
 * Exposes a nullable TimeSpan field of the wrapped object as a time-of-day property. TimeValue
 * guards access with an Obj check, while Value converts to and from the invariant constant ("c")
 * TimeSpan format. TimeMin and TimeMax default to a single day, from zero through 23:59:59.999,
 * and Validate rejects values outside them after the base validation. Display uses the short time
 * pattern through DateTimeHelper.
 */
using MILEZO.MOB.Data.Error;
using MILEZO.MOB.Data.Resources;
using MOB.Common.Error;
using MOB.Common.Data.Helper;
using System;
using System.Globalization;

namespace MILEZO.MOB.Data.Property
{
    public abstract class BaseTypeTimeObjProperty<TObj> : BaseObjProperty<TObj>, ITypeTimeObjProperty
        where TObj : class
    {
        #region Properties

        protected abstract TimeSpan? InternalValue { get; set; }

        public TimeSpan TimeMin { get; set; }

        public TimeSpan TimeMax { get; set; }

        public TimeSpan? TimeValue
        {
            get
            {
                if (Obj == null)
                    return null;
                return InternalValue;
            }
            set
            {
                if (Obj != null)
                    InternalValue = value;
            }
        }

        public sealed override string Value
        {
            get
            {
                if (this.TimeValue.HasValue)
                    return this.TimeValue.Value.ToString("c", CultureInfo.InvariantCulture);
                return null;
            }
            set
            {
                // Empty text clears through TimeValue; unparseable text keeps the current value.
                if (string.IsNullOrEmpty(value))
                {
                    this.TimeValue = null;
                    return;
                }
                TimeSpan val = TimeSpan.Zero;
                if (TimeSpan.TryParse(value, CultureInfo.InvariantCulture, out val))
                    this.InternalValue = val;
            }
        }

        #endregion

        protected BaseTypeTimeObjProperty()
        {
            this.TimeMin = TimeSpan.Zero;
            // This is the largest value inside one day, so by default a span of a day or more
            // fails validation.
            this.TimeMax = new TimeSpan(0, 23, 59, 59, 999);
        }

        #region Methods

        public override void Initialize()
        {
            //nothing to do
        }

        #region Display methods

        public override string GetDisplay()
        {
            if (this.IsEmptyValue())
                return "-";
            return DateTimeHelper.GetTimeString(this.TimeValue.Value, null, "t"); //Time only does not depend on timezone
        }

        #endregion

        public override IComparable GetRawValue()
        {
            // Returns the "c" text rather than the TimeSpan, so raw values of this type compare as
            // strings.
            return Value;
        }

        #endregion

        #region Validation methods

        public override MobErrorInfo Validate()
        {
            //call general validation first
            var generalResult = base.Validate();
            if (generalResult != null)
                return generalResult;

            if (this.Metadata.Visible && !this.Metadata.ReadOnly)
            {
                // A null TimeValue compares false both ways, so an empty time passes the range
                // check.
                if (this.TimeValue < this.TimeMin || this.TimeValue > this.TimeMax)
                {
                    var error = new DataErrorHelper().GetMobErrorInfo(DataErrorCode.PropertyOutOfRange, MobErrorType.Validation);
                    error.Message = string.Format(DataStrings.Error_MessagePropertyOutOfRange, this.Metadata.DisplayName, this.TimeMin, this.TimeMax);
                    return error;
                }
            }

            return null;
        }

        #endregion
    }
}
