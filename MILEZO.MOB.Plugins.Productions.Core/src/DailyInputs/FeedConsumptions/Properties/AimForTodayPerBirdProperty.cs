/*
 * Builds a read-only summary property showing a feed-consumption record's target for the day,
 * either as one value or as a min–max range, in the user's unit system. Initialize picks grams
 * with no decimals for metric or unknown systems, and pounds with three decimals for US and
 * Imperial. The conversion and display members depend on that unit, so Initialize must run before
 * values are shown. GetOriginalAimForToday reverses the conversion to yield one stored-unit
 * number, using the midpoint when only a range is set.
 */
using System;
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Core.Units;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Property.Helper;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.FeedConsumptions.Properties
{
    public static class AimForTodayPerBirdProperty
    {
        /// <summary>
        /// Kept in a non-generic class so callers can read the id without supplying a type
        /// argument.
        /// </summary>
        public static readonly string METADATA_ID = "aimfortodayperbird";
    }

    public class AimForTodayPerBirdProperty<TObj> : BaseTypeStringObjProperty<FeedConsumptionData<TObj>>
        where TObj : IFeedConsumption
    {
        private ApplicationSettings mAppSettings;

        /// <summary>
        /// Gives converted but unrounded numbers. A single AimForToday wins over the range, and a
        /// null range bound formats as an empty side.
        /// </summary>
        protected override string InternalValue
        {
            get
            {
                if (Obj.AimForToday != null)
                    return string.Format("{0}", GetConvertedValue(Obj.AimForToday));
                return string.Format("{0} - {1}", GetConvertedValue(Obj.AimForTodayMin), GetConvertedValue(Obj.AimForTodayMax));
            }
            set
            {
                
            }
        }

        public AimForTodayPerBirdProperty(ApplicationSettings appSettings)
        {
            mAppSettings = appSettings;

            Metadata = new ObjMetadata()
            {
                Category = "summary",
                Id = AimForTodayPerBirdProperty.METADATA_ID,
                Name = AimForTodayPerBirdProperty.METADATA_ID,
                DisplayCategory = ProductionsPropertyStrings.DailyInputPropertyCategory_Summary,
                DisplayName = ProductionsPropertyStrings.DailyInputPropertyName_AimForToday,
                ValueType = DataType.String,
                ReadOnly = true,
            };
        }

        public override void Initialize()
        {
            base.Initialize();

            var units = mAppSettings.UserUnitSystem;

            // UserUnitSystem is an int, so it is compared with cast enum values. Any value that
            // matches no case falls back to metric.
            switch (units)
            {
                case (int)UnitSystem.Metric:
                    Metadata.Unit = new Gram();
                    Metadata.Precision = 0;
                    break;
                case (int)UnitSystem.Us:
                case (int)UnitSystem.Imperial:
                    Metadata.Unit = new Pound();
                    Metadata.Precision = 3;
                    break;
                default:
                    Metadata.Unit = new Gram();
                    Metadata.Precision = 0;
                    break;
            }
        }

        /// <summary>
        /// A range with only one bound counts as empty, just like a missing record.
        /// </summary>
        public override bool IsEmptyValue()
        {
            if (Obj == null)
                return true;

            if (Obj.AimForToday == null && (Obj.AimForTodayMax == null || Obj.AimForTodayMin == null))
                return true;

            return false;
        }

        /// <summary>
        /// Rounds to display precision before converting back, so the result matches what the user
        /// sees. For example, in pounds a min of 0.12345 and a max of 0.12355 round to 0.123 and
        /// 0.124. Their midpoint 0.1235 rounds away from zero to 0.124, which is then converted
        /// back to the stored unit. Returns null when nothing is set.
        /// </summary>
        public decimal? GetOriginalAimForToday()
        {
            decimal? value = null;

            if (Obj != null)
            {
                if (Obj.AimForToday != null)
                {
                    var convertedValue = Math.Round(GetConvertedValue(Obj.AimForToday).Value, Metadata.Precision,
                          MidpointRounding.AwayFromZero);
                    value = GetOriginalValue(convertedValue);
                }
                else if (Obj.AimForTodayMin != null && Obj.AimForTodayMax != null)
                {
                    var convertedValueMin = Math.Round(GetConvertedValue(Obj.AimForTodayMin).Value, Metadata.Precision,
                     MidpointRounding.AwayFromZero);
                    var convertedValueMax = Math.Round(GetConvertedValue(Obj.AimForTodayMax).Value, Metadata.Precision,
                      MidpointRounding.AwayFromZero);
                    var convertedValue = Math.Round((convertedValueMin + convertedValueMax) / 2, Metadata.Precision,
                      MidpointRounding.AwayFromZero);

                    value = GetOriginalValue(convertedValue);
                }
            }

            return value;
        }

        /// <summary>
        /// Null and zero pass straight through without a unit call. Unlike GetConvertedValue, there
        /// is no null check on Metadata.Unit.
        /// </summary>
        protected virtual decimal? GetOriginalValue(decimal? convertedValue)
        {
            decimal? result = convertedValue;

            if (convertedValue != null && convertedValue != 0)
            {
                result = Metadata.Unit.GetOriginalValue(result.Value);
            }

            return result;
        }

        /// <summary>
        /// Before Initialize has set a unit, the value is returned unchanged.
        /// </summary>
        protected decimal? GetConvertedValue(decimal? value)
        {
            decimal? result = value;

            if (value != null && Metadata.Unit != null)
            {
                result = Metadata.Unit.GetConvertedValue(value.Value);
            }

            return result;
        }

        /// <summary>
        /// Checks emptiness of the whole record rather than of the given value, so a null value
        /// inside a non-empty record shows as 0.
        /// </summary>
        protected String GetConvertedNumericDisplayValue(decimal? value)
        {
            var displayString = string.Empty;

            if (IsEmptyValue())
            {
                return "-";
            }

            displayString = DisplayDataHelper.GetNumberDisplayValue(GetConvertedValue(value) ?? 0, Metadata.Precision);

            return displayString;
        }

        /// <summary>
        /// Each number carries its own unit symbol, so a range reads as "a g - b g".
        /// </summary>
        public override string GetDisplay()
        {
            var displayString = "-";

            if (!IsEmptyValue())
            {
                if (Obj.AimForToday != null)
                    displayString = string.Format("{0} {1}", GetConvertedNumericDisplayValue(Obj.AimForToday), Metadata.Unit.Symbol);
                else
                    displayString = string.Format("{0} {1} - {2} {3}", GetConvertedNumericDisplayValue(Obj.AimForTodayMin), Metadata.Unit.Symbol,
                         GetConvertedNumericDisplayValue(Obj.AimForTodayMax), Metadata.Unit.Symbol);

            }

            return displayString;
        }
    }
}
