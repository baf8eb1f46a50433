/*
 * Exposes the water consumption of a HousesDailyBatchByTime as a numeric property. The constructor
 * sets precision 2 and no unit. Initialize then assigns the unit from the user's unit system and
 * lowers the precision to 0 only for millilitres, so gallons keep precision 2 and millilitres show
 * at precision 0.
 */
using System;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Core.Units;

namespace MILEZO.MOB.Plugins.Houses.Core.Overview.Landscape.Property
{

    public class WaterConsumptionProperty : BaseTypeNumericObjProperty<HousesDailyBatchByTime>
    {
        ApplicationSettings mAppSettings;

        public static readonly string METADATA_ID = "waterconsumption";

        protected override decimal? InternalValue
        {
            get { return Obj.WaterConsumption; }
            set { Obj.WaterConsumption = value; }
        }

        public WaterConsumptionProperty(ApplicationSettings appSettings)
        {
            mAppSettings = appSettings;

            // The gallon branches in Initialize keep this precision of 2 because they do not
            // override it.
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MainPropertyStrings.HousesPropertyName_WaterConsumption,
                ValueType = DataType.Numeric,
                Precision = 2,
            };
        }

        public override void Initialize()
        {
            base.Initialize();

            // The US and imperial options map to different gallons; Metric and any unlisted value give
            // millilitres.
            switch ((UnitSystem)mAppSettings.UserUnitSystem)
            {
                // Example: a setting of Us gives UsLiquidGallon at precision 2, Imperial gives
                // ImperialGallon at precision 2, and Metric gives Millilitre at precision 0.
                case UnitSystem.Us:
                    Metadata.Unit = new UsLiquidGallon();
                    break;
                case UnitSystem.Imperial:
                    Metadata.Unit = new ImperialGallon();
                    break;
                case UnitSystem.Metric:
                    Metadata.Unit = new Millilitre();
                    Metadata.Precision = 0;
                    break;
                default:
                    Metadata.Unit = new Millilitre();
                    Metadata.Precision = 0;
                    break;
            }
        }
    }
}
