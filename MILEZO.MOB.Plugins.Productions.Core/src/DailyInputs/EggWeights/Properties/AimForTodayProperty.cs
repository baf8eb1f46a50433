/*
 * Exposes an egg-weight record's AimForToday as a read-only string summary property in the weight
 * unit of the user's unit system. The constructor builds the metadata, then Initialize picks the
 * unit and decimal precision from ApplicationSettings. Both the raw value and the display text
 * pass through GetConvertedValue with that unit, and Initialize has to run before GetDisplay,
 * which reads the unit's symbol.
 */
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.EggWeights;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Property.Helper;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.EggWeights.Portrait;
using MILEZO.Shared.Core.Units;
using System;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.EggWeights.Properties
{
    /// <summary>
    /// Non-generic holder for the id, usable without naming TObj.
    /// </summary>
    public static class AimForTodayProperty
    {
        #region IDs

        public static readonly string METADATA_ID = "aimfortoday";

        #endregion
    }
    public class AimForTodayProperty<TObj> : BaseTypeStringObjProperty<EggWeightData<TObj>> where TObj : IEggWeight
    {
        #region Variable

        private ApplicationSettings mAppSettings;

        #endregion

        #region Implementation
        /// <summary>
        /// The getter returns the converted aim as plain text with no precision applied, or null
        /// when no aim is set; the setter discards writes, matching ReadOnly in the metadata.
        /// </summary>
        protected override string InternalValue
        {
            get
            {
                if (Obj.AimForToday.HasValue)
                {
                    return string.Format("{0}", GetConvertedValue(Obj.AimForToday));
                }

                return null;
            }
            set
            {

            }
        }
        #endregion
        #region Constructors
        public AimForTodayProperty(ApplicationSettings appSettings)
        {
            mAppSettings = appSettings;

            Metadata = new ObjMetadata()
            {
                Category = "summary",
                Id = AimForTodayProperty.METADATA_ID,
                Name = AimForTodayProperty.METADATA_ID,
                DisplayCategory = ProductionsPropertyStrings.DailyInputPropertyCategory_Summary,
                DisplayName = ProductionsPropertyStrings.DailyInputPropertyName_AimForToday,
                ValueType = DataType.String,
                ReadOnly = true,
            };
        }
        #endregion

        #region Method
        public override void Initialize()
        {
            base.Initialize();

            // Metric and any value outside the listed cases get grams with no decimals; Imperial
            // and Us both get pounds with three decimals.
            switch ((UnitSystem)mAppSettings.UserUnitSystem)
            {
                case UnitSystem.Metric:
                    Metadata.Unit = new Gram();
                    Metadata.Precision = 0;
                    break;
                case UnitSystem.Imperial:
                    Metadata.Unit = new Pound();
                    Metadata.Precision = 3;
                    break;
                case UnitSystem.Us:
                    Metadata.Unit = new Pound();
                    Metadata.Precision = 3;
                    break;
                default:
                    Metadata.Unit = new Gram();
                    Metadata.Precision = 0;
                    break;
            }
        }


        public override bool IsEmptyValue()
        {
            if ((Obj != null) && (Obj.AimForToday != null))
                return false;
            else
                return true;
        }

        /// <summary>
        /// Returns the value unchanged when it is null or no unit has been set yet; otherwise the
        /// unit converts it.
        /// </summary>
        protected decimal? GetConvertedValue(decimal? value)
        {
            decimal? dResult = value;
            if ((value.HasValue) && (Metadata.Unit != null))
            {
                dResult = Metadata.Unit.GetConvertedValue(value.Value);
            }

            return dResult;
        }

        protected string GetConvertedNumericDisplayValue(decimal? value)
        {
            string sResult = string.Empty;

            // Emptiness is judged on Obj.AimForToday, not on the argument, so any value passed in
            // shows as "-" when the record has no aim.
            if (IsEmptyValue())
                return "-";

            // A null conversion result becomes 0 before it is formatted with the metadata
            // precision.
            sResult = DisplayDataHelper.GetNumberDisplayValue(GetConvertedValue(value).GetValueOrDefault(), Metadata.Precision);

            return sResult;
        }

        public override string GetDisplay()
        {
            string sResult = "-";

            if (!IsEmptyValue())
            {
                // The result is the formatted number, a space and Metadata.Unit.Symbol; for
                // example, a converted 62 under Metric gets precision 0 before the symbol is
                // added.
                if (Obj.AimForToday.HasValue)
                    sResult = string.Format("{0} {1}", GetConvertedNumericDisplayValue(Obj.AimForToday), Metadata.Unit.Symbol);
            }

            return sResult;
        }
        #endregion
    }
}
