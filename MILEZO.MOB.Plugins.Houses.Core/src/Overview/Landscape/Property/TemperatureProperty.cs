/*
 * Exposes the temperature of a HousesDailyBatchByTime as a numeric property with precision 1. The
 * constructor fixes the precision, and Initialize only chooses the unit from the user's unit
 * system. The same single decimal therefore applies in both Fahrenheit and Celsius.
 */
using System;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Core.Units;

namespace MILEZO.MOB.Plugins.Houses.Core.Overview.Landscape.Property
{

    public class TemperatureProperty : BaseTypeNumericObjProperty<HousesDailyBatchByTime>
    {
        /// <summary>
        /// Held for Initialize, which is the only place the unit is assigned.
        /// </summary>
        ApplicationSettings mAppSettings;
        public static readonly string METADATA_ID = "temperature";

        protected override decimal? InternalValue
        {
            get { return Obj.Temperature; }
            set { Obj.Temperature = value; }
        }

        public TemperatureProperty(ApplicationSettings appSettings)
        {
            mAppSettings = appSettings;
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MainPropertyStrings.HousesPropertyName_Temperature,
                ValueType = DataType.Numeric,
                Precision = 1
            };
        }

        public override void Initialize()
        {
            base.Initialize();
            // Us and Imperial both give Fahrenheit, while Metric and any other value of the cast
            // setting give Celsius; no branch touches Precision.
            switch ((UnitSystem)mAppSettings.UserUnitSystem)
            {
                case UnitSystem.Us:
                case UnitSystem.Imperial:
                    Metadata.Unit = new Fahrenheit();
                    break;
                case UnitSystem.Metric:
                    Metadata.Unit = new Celsius();
                    break;
                default:
                    Metadata.Unit = new Celsius();
                    break;
            }
        }
    }
}
