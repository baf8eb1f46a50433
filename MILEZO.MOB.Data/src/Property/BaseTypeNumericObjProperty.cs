/*
 * Exposes a decimal field of the wrapped object as a numeric property with optional unit
 * conversion. NumericValue holds the value in original units through the subclass's InternalValue.
 * The Converted members pass values through Metadata.Unit to and from display units, and the Safe
 * members replace null with 0. Min and Max are kept in original units and drive CheckMinMax, which
 * Validate runs after the base validation. Display text is the converted number rounded to
 * Metadata.Precision, with the unit symbol on the side the unit specifies.
 */
using MILEZO.MOB.Data.Error;
using MILEZO.MOB.Data.Property.Helper;
using MOB.Common.Error;
using System;
using System.Globalization;
using System.Linq;

namespace MILEZO.MOB.Data.Property
{
    public abstract class BaseTypeNumericObjProperty<TObj> : BaseObjProperty<TObj>, ITypeNumericObjProperty
        where TObj : class
    {
        #region Properties

        /// <summary>
        /// Setting converts back to original units before storing, so NumericValue, Min and Max
        /// stay in the same units.
        /// </summary>
        public decimal? ConvertedNumericValue
        {
            get => this.GetConvertedValue(this.NumericValue);
            set => this.NumericValue = this.GetOriginalValue(value);
        }

        protected abstract decimal? InternalValue { get; set; }

        public decimal? NumericValue
        {
            get => (this.Obj == null) ? null : this.InternalValue;
            set
            {
                if (this.Obj != null)
                    this.InternalValue = value;
            }
        }

        public decimal SafeConvertedNumericValue
        {
            get => (this.ConvertedNumericValue ?? 0);
        }
        public decimal SafeNumericValue
        {
            get => (this.NumericValue ?? 0);
        }
        public override string Value
        {
            get
            {
                if (this.Obj != null)
                {
                    // Invariant culture keeps stored text independent of the device locale, so 1.5
                    // is never written as 1,5.
                    if (this.InternalValue.HasValue)
                        return this.NumericValue.Value.ToString(CultureInfo.InvariantCulture);
                }
                return null;
            }
            set
            {
                if (this.Obj != null)
                {
                    if (string.IsNullOrEmpty(value))
                    {
                        this.InternalValue = null;
                        return;
                    }
                    decimal val = decimal.MinusOne;
                    // NumberStyles.Any accepts signs, group separators, currency symbols and
                    // exponents; unparseable text keeps the old value.
                    if (decimal.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out val))
                        this.NumericValue = val;
                }

            }
        }

        /// <summary>
        /// String form in converted units; empty text rather than null when there is no value.
        /// </summary>
        public string ConvertedValue
        {
            get
            {
                if (this.Obj != null)
                {
                    if (this.ConvertedNumericValue.HasValue)
                        return this.ConvertedNumericValue.Value.ToString(CultureInfo.InvariantCulture);
                }
                return string.Empty;
            }
            set
            {
                if (this.Obj != null)
                {
                    if (string.IsNullOrEmpty(value))
                    {
                        this.ConvertedNumericValue = null;
                        return;
                    }
                    decimal val = decimal.MinusOne;
                    if (decimal.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out val))
                        this.ConvertedNumericValue = val;
                }

            }
        }

        /// <summary>
        /// Lower bound in original units; null leaves the value unbounded below in CheckMinMax.
        /// </summary>
        public decimal? Min { get; set; }

        public virtual decimal? ConvertedMin
        {
            get => this.GetConvertedValue(this.Min);
            set => this.Min = this.GetOriginalValue(value);
        }

        public decimal SafeConvertedMin
        {
            get => (this.ConvertedMin ?? 0);
        }
        public decimal SafeMin
        {
            get => (this.Min ?? 0);
        }

        public decimal? Max { get; set; }

        public decimal SafeConvertedMax
        {
            get => (this.ConvertedMax ?? 0);
        }
        public decimal SafeMax
        {
            get => (this.Max ?? 0);
        }

        public virtual decimal? ConvertedMax
        {
            get => this.GetConvertedValue(this.Max);
            set => this.Max = this.GetOriginalValue(value);
        }

        #endregion

        protected BaseTypeNumericObjProperty()
            : base()
        { }

        #region Methods

        public override void Initialize()
        {
            //nothing to do
        }

        #region Display methods

        public virtual string GetConvertedNumericDisplayValue()
        {
            string strVal = string.Empty;
            if (this.IsEmptyValue())
                return "-";
            // ConvertedNumericValue is non-null here because it derives from the NumericValue that
            // IsEmptyValue just checked.
            strVal = DisplayDataHelper.GetNumberDisplayValue(this.ConvertedNumericValue.Value, this.Metadata.Precision);

            return strVal;
        }

        public virtual string GetConvertedNumericDisplayValueWithUnit()
        {
            var strVal = GetConvertedNumericDisplayValue();
            if (!this.IsEmptyValue())
            {
                // With no unit or an empty symbol the number stays bare, and the "-" of an empty
                // value never gets a symbol.
                if (this.Metadata.Unit != null && !string.IsNullOrEmpty(this.Metadata.Unit.Symbol))
                {
                    // Left puts the symbol before the number, as in "$ 12.50"; any other direction
                    // puts it after, as in "12.50 kg".
                    if (this.Metadata.Unit.Direction == Shared.Core.Units.UnitDirection.Left)
                        strVal = string.Format("{0} {1}", this.Metadata.Unit.Symbol, strVal);
                    else
                        strVal = string.Format("{0} {1}", strVal, this.Metadata.Unit.Symbol);
                }
            }
            return strVal;
        }

        public override string GetDisplay()
        {
            return this.GetConvertedNumericDisplayValueWithUnit();
        }

        #endregion

        public override IComparable GetRawValue()
        {
            // A missing value compares as zero.
            return this.NumericValue.HasValue ? this.NumericValue.Value : decimal.Zero;
        }

        public virtual bool CheckMinMax()
        {
            // Lifted comparisons with null are false, so a null value or a null bound never fails:
            // with Min 1 and Max null, 5 passes and 0 fails.
            if (this.NumericValue < this.Min || this.NumericValue > this.Max)
                return false;

            return true;
        }

        /// <summary>
        /// Determine whether the property's value present any value
        /// </summary>
        /// <returns>true if there is no value</returns>
        public override bool IsEmptyValue()
        {
            return !this.NumericValue.HasValue;
        }

        /// <summary>
        /// Returns the input unchanged when it is null or there is no unit.
        /// </summary>
        protected virtual decimal? GetConvertedValue(decimal? value)
        {
            if (value.HasValue && this.Metadata.Unit != null)
                return this.Metadata.Unit.GetConvertedValue(value.Value);
            return value;
        }

        protected virtual decimal? GetOriginalValue(decimal? convertedValue)
        {
            if (convertedValue.HasValue && this.Metadata.Unit != null)
            {
                // Zero is returned as is, without calling the unit's reverse conversion.
                if (convertedValue != decimal.Zero)
                {
                    convertedValue = this.Metadata.Unit.GetOriginalValue(convertedValue.Value);
                }
            }
            return convertedValue;
        }

        #endregion

        #region Validation methods

        public override MobErrorInfo Validate()
        {
            //call general validation first
            var generalResult = base.Validate();
            if (generalResult != null)
                return generalResult;

            // The range is enforced only for visible, editable properties.
            if (this.Metadata.Visible && !this.Metadata.ReadOnly)
            {
                if (!this.CheckMinMax())
                {
                    var error = new DataErrorHelper().GetMobErrorInfo(DataErrorCode.PropertyOutOfRange, MobErrorType.Validation);
                    // Min and Max appear in the message in original units, not converted ones.
                    error.Message = string.Format(Resources.DataStrings.Error_MessagePropertyOutOfRange, this.Metadata.DisplayName, this.Min, this.Max);
                    return error;
                }
            }

            return null;
        }

        #endregion
    }
}
