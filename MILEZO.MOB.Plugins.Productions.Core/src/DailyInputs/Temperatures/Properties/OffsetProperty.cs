/*
 * Shows how far today's modelled temperature sits from the day's target as a signed string with a
 * unit suffix, or a dash when there is nothing to report. It reads the same TemperatureData fields
 * as the target property and converts values through the unit that Initialize selects, so
 * Initialize must run before InternalValue is read. With a single target, the deviation is
 * reported whenever both values are present; with a range, only readings outside it produce a
 * value, measured from the bound that was crossed.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Property.Helper;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Core.Units;
using System;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.Temperatures.Properties
{
    public class OffsetProperty : BaseTypeStringObjProperty<TemperatureData>
    {
        public static readonly string METADATA_ID = "offset";

        private ApplicationSettings mAppSettings = null;

        public OffsetProperty(ApplicationSettings appSettings)
        {
            mAppSettings = appSettings;

            Metadata = new ObjMetadata
            {
                Category = "summary",
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayCategory = ProductionsPropertyStrings.DailyInputPropertyCategory_Summary,
                DisplayName = ProductionsPropertyStrings.DailyInputPropertyName_Deviation,
                ValueType = DataType.Numeric,
                Precision = 1,
                ReadOnly = true
            };
        }

        protected override string InternalValue
        {
            get
            {
                // Without today's reading there is nothing to compare, so the getter falls through
                // to the dash.
                if (Obj.ModelData.Model.TodayTemperature != null)
                {
                    // Stays null unless a branch below finds a deviation; a reading inside the
                    // range leaves it null, and the result is a dash.
                    decimal? offsetTemp = default(decimal?);

                    var todayTemp = GetConvertedValue(Obj.ModelData.Model.TodayTemperature);

                    if (Obj.AimForToday != null)
                    {
                        var aimForTodayTemp = GetConvertedValue(Obj.AimForToday);

                        if (todayTemp != null && aimForTodayTemp != null)
                            offsetTemp = todayTemp.Value - aimForTodayTemp.Value;
                    }
                    else if (Obj.AimForTodayMin != null && Obj.AimForTodayMax != null)
                    {
                        // below the aimfortoday min range
                        if (Obj.ModelData.Model.TodayTemperature < Obj.AimForTodayMin && Obj.ModelData.Model.TodayTemperature != null && Obj.AimForTodayMin != null)
                        {
                            var aimForTodayMinTemp = GetConvertedValue(Obj.AimForTodayMin);

                            if (todayTemp != null && aimForTodayMinTemp != null)
                                offsetTemp = todayTemp.Value - aimForTodayMinTemp.Value;
                        }
                        // above the aimfortoday max range
                        else if (Obj.ModelData.Model.TodayTemperature > Obj.AimForTodayMax && Obj.ModelData.Model.TodayTemperature != null && Obj.AimForTodayMax != null)
                        {
                            var aimForTodayMaxTemp = GetConvertedValue(Obj.AimForTodayMax);

                            if (todayTemp != null && aimForTodayMaxTemp != null)
                                offsetTemp = todayTemp.Value - aimForTodayMaxTemp.Value;
                        }
                    }

                    // Comparing with default(decimal?) is a null check, so a computed offset of
                    // exactly 0 is still printed, without a sign.
                    if (offsetTemp != default(decimal?))
                    {
                        var offsetPrefix = string.Empty;

                        // Only positive offsets get an explicit plus; zero and negative offsets
                        // get no added prefix.
                        if (offsetTemp != 0 && offsetTemp > 0)
                            offsetPrefix = "+";

                        return string.Format("{0}{1} {2}", offsetPrefix, DisplayDataHelper.GetNumberDisplayValue(offsetTemp.Value, Metadata.Precision), Metadata.Unit.Symbol);
                    }
                }
                return "-";
            }
            // Writes are discarded because the value is only derived.
            set
            {
            }
        }

        public override void Initialize()
        {
            base.Initialize();

            // Same unit choice as the target property: Fahrenheit for Us and Imperial, Celsius
            // otherwise.
            switch((UnitSystem)mAppSettings.UserUnitSystem)
            {
                case UnitSystem.Metric:
                    Metadata.Unit = new Celsius();
                    break;
                case UnitSystem.Us:
                case UnitSystem.Imperial:
                    Metadata.Unit = new Fahrenheit();
                    break;
                default:
                    Metadata.Unit = new Celsius();
                    break;
            }
        }

        /// <summary>
        /// Null values, and values seen before Initialize sets a unit, are returned unconverted.
        /// </summary>
        private decimal? GetConvertedValue(decimal? value)
        {
            decimal? convertedValue = value;

            if (value != null && Metadata.Unit != null)
                convertedValue = Metadata.Unit.GetConvertedValue(value.Value);

            return convertedValue;
        }
    }
}
