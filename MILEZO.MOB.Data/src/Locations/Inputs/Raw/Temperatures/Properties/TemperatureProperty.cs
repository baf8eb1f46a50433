/*
 * Exposes a record's temperature as a numeric property with one decimal place, taking its min, max
 * and required flag from the shared temperature object info. Its display unit is chosen in
 * Initialize from the user's unit system, not in the constructor.
 */
using System;

using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Plugins.Main.Location;
using MILEZO.Shared.Core.Units;

using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Locations.Inputs.Raw.Temperatures;


namespace MILEZO.MOB.Data.Locations.Inputs.Raw.Temperatures.Properties
{
    public class TemperatureProperty : BaseTypeNumericObjProperty<LocationTemperature>
    {
        public const string METADATA_ID = "temperature";

        /// <summary>
        /// Kept for Initialize, which reads the user's unit system.
        /// </summary>
        private ApplicationSettings mAppSettings;

        //
        // --- PROPERTIES ------------------------------------------
        //

        protected override decimal? InternalValue
        {
            get { return Obj.TodayTemperature; }
            set { Obj.TodayTemperature = value; }
        }

        //
        // --- CONSTRUCTOR -----------------------------------------
        //

        public TemperatureProperty(ApplicationSettings appSettings) : base()
        {
            this.mAppSettings = appSettings;

            var metadata = new TemperatureObjectInfo();
            // The category label is a format string filled in with the temperature name.
            this.Metadata = new ObjMetadata()
            {
                Category = "dailyinput",
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayCategory = string.Format(ProductionsPropertyStrings.DailyInputPropertyCategory_DailyInput, ProductionsPropertyStrings.TemperaturePropertyName_Temperature),
                DisplayName = ProductionsPropertyStrings.TemperaturePropertyName_Temperature,
                ValueType = DataType.Numeric,
                Required = metadata.Temperature.Required,
                Precision = 1
            };

            this.Min = metadata.Temperature.Min;
            this.Max = metadata.Temperature.Max;
        }

        public override void Initialize()
        {
            // Base setup runs first, and then the unit is assigned.
            base.Initialize();

            // The stored setting is cast to UnitSystem; any value that is not Metric, Us or
            // Imperial, including numbers with no named member, falls to the default and gets
            // Celsius.
            var selectedUnitSystem = (Shared.Core.Units.UnitSystem)this.mAppSettings.UserUnitSystem;
            switch (selectedUnitSystem)
            {
                case Shared.Core.Units.UnitSystem.Metric:
                    this.Metadata.Unit = new Celsius();
                    break;
                // Us and Imperial both get Fahrenheit; only the unit changes here, while Min, Max
                // and Precision stay as set in the constructor.
                case Shared.Core.Units.UnitSystem.Us:
                case Shared.Core.Units.UnitSystem.Imperial:
                    this.Metadata.Unit = new Fahrenheit();
                    break;
                default:
                    this.Metadata.Unit = new Celsius();
                    break;
            }
        }
    }
}
