/*
 * Exposes the day's water consumption Sum as a numeric property with two decimals and chooses the
 * volume unit from the user's unit system.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Core.Units;
using MILEZO.MOB.Data.Settings;
using System;

namespace MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.WaterConsumptions.Properties
{
    public class SumProperty : BaseTypeNumericObjProperty<LocationWaterConsumptionDailyAggr>
    {
        public static readonly string METADATA_ID = "sum";
        /// <summary>
        /// Kept so that Initialize can read UserUnitSystem after construction.
        /// </summary>
        private ApplicationSettings mAppSettings;

        protected override decimal? InternalValue
        { 
            get => Obj.Sum; 
            set => Obj.Sum = value; 
        }

        public SumProperty(ApplicationSettings appSettings)
        {
            mAppSettings = appSettings;
            // No Unit is set here, so the metadata has no unit until Initialize runs.
            Metadata = new ObjMetadata
            {
                Id = SumProperty.METADATA_ID,
                Name = SumProperty.METADATA_ID,
                Precision = 2,
                ValueType = DataType.Numeric,
            };
        }

        public override void Initialize()
        {
            base.Initialize();

            // US maps to US liquid gallons and Imperial to imperial gallons, while Metric and any
            // other value fall back to litres. Only the label changes, and Sum itself is not
            // converted here.
            switch ((UnitSystem)mAppSettings.UserUnitSystem)
            {
                case UnitSystem.Us:
                    Metadata.Unit = new UsLiquidGallon();
                    break;
                case UnitSystem.Imperial:
                    Metadata.Unit = new ImperialGallon();
                    break;
                case UnitSystem.Metric:
                default:
                    Metadata.Unit = new Litre();
                    break;
            }
        }
    }
}
