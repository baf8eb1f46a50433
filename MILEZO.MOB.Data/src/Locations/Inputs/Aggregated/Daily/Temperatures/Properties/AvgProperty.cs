/*
 * Exposes the temperature average as a numeric property with one decimal place whose unit follows
 * the user's unit system. The constructor sets a Percent unit, and Initialize replaces it after
 * reading the settings. The unit is therefore a temperature unit only after Initialize has run.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Core.Units;
using System;

namespace MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Temperatures.Properties
{
    public class AvgProperty : BaseTypeNumericObjProperty<LocationTemperatureDailyAggr>
    {
        public const string METADATA_ID = "avg";
        private readonly ApplicationSettings mAppSettings;

        protected override decimal? InternalValue
        {
            get => Obj.Avg;
            set => Obj.Avg = value;
        }

        public AvgProperty(ApplicationSettings appSettings)
        {
            mAppSettings = appSettings;
            Metadata = new ObjMetadata
            {
                Id = AvgProperty.METADATA_ID,
                Name = AvgProperty.METADATA_ID,
                ValueType = DataType.Numeric,
                Unit = new Percent(),
                Precision = 1,
            };
        }

        public override void Initialize()
        {
            base.Initialize();

            // US and Imperial both map to Fahrenheit, while Metric and any unlisted value fall
            // back to Celsius. Only the unit label changes, and Avg is not converted here.
            switch ((UnitSystem)mAppSettings.UserUnitSystem)
            {
                case UnitSystem.Us:
                case UnitSystem.Imperial:
                    Metadata.Unit = new Fahrenheit();
                    break;
                case UnitSystem.Metric:
                default:
                    Metadata.Unit = new Celsius();
                    break;
            }
        }
    }
}
