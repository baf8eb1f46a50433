/*
 * Exposes a climate value's TemperatureMax as a numeric property with one decimal place. The
 * constructor sets Celsius metadata. Initialize reads the user's unit system, picks Celsius or
 * Fahrenheit and sets matching limits, so it must run after the settings are available.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Core.Units;
using System;

namespace MILEZO.MOB.Data.CurveProfiles.ClimateValues.Property
{
    public class TemperatureMaxProperty : BaseTypeNumericObjProperty<CurveClimateValue>
    {
        public static readonly string METADATA_ID = "temperaturemax";

        private ApplicationSettings mAppSettings;

        protected override decimal? InternalValue
        {
            get { return Obj.TemperatureMax; }
            // A null input is stored as 0, because the model field is not nullable.
            set { Obj.TemperatureMax = value == null ? 0 : (decimal)value; }
        }

        public TemperatureMaxProperty(ApplicationSettings appSettings)
        {
            mAppSettings = appSettings;

            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = string.Empty,
                ValueType = DataType.Numeric,
                Unit = new Celsius(),
                Precision = 1,
            };
        }

        public override void Initialize()
        {
            var min = 0;
            var max = 40;

            // The base initialization runs first; the unit and limits are set afterwards.
            base.Initialize();

            // The stored setting is cast to UnitSystem to choose the unit shown.
            switch ((UnitSystem)mAppSettings.UserUnitSystem)
            {
                case UnitSystem.Metric:
                    Metadata.Unit = new Celsius();
                    break;
                case UnitSystem.Us:
                case UnitSystem.Imperial:
                    Metadata.Unit = new Fahrenheit();
                    // Integer arithmetic is exact here: 0 becomes 32 and 40 becomes 360 / 5 + 32 =
                    // 104.
                    min = min * 9 / 5 + 32;
                    max = max * 9 / 5 + 32;
                    break;
                // Any unrecognised unit system falls back to Celsius with the 0 to 40 limits.
                default:
                    Metadata.Unit = new Celsius();
                    break;
            }

            // Limits apply to the converted value as shown, 0 to 40 degrees Celsius expressed in the shown unit.
            ConvertedMin = min;
            ConvertedMax = max;
        }

        public override string GetDisplay()
        {
            return GetConvertedNumericDisplayValue();
        }
    }
}
