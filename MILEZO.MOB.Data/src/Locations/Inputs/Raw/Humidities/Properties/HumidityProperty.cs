/*
 * Numeric percent property for a reading's TodayHumidity, shown with one decimal. Required, Min
 * and Max come from the shared HumidityObjectInfo, so the limits match that definition instead of
 * being repeated here.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Core.Units;
using MILEZO.Shared.Plugins.Main.Location;


namespace MILEZO.MOB.Data.Locations.Inputs.Raw.Humidities.Properties
{
    public class HumidityProperty : BaseTypeNumericObjProperty<LocationHumidity>
    {
        public const string METADATA_ID = "humidity";

        protected override decimal? InternalValue
        {
            // Maps to TodayHumidity rather than a field named Humidity, and the value passes
            // through unchanged.
            get => Obj.TodayHumidity;
            set
            {
                Obj.TodayHumidity = value;
            }
        }


        public HumidityProperty()
        {
            var metadata = new HumidityObjectInfo();
            // The display category is a format string filled with the humidity name as its
            // argument.
            Metadata = new ObjMetadata
            {
                Category = "dailyinput",
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayCategory = string.Format(ProductionsPropertyStrings.DailyInputPropertyCategory_DailyInput,
                                                ProductionsPropertyStrings.HumidityPropertyName_Humidity),
                DisplayName = ProductionsPropertyStrings.HumidityPropertyName_Humidity,
                ValueType = DataType.Numeric,
                Unit = new Percent(),
                Required = metadata.Humidity.Required,
                Precision = 1
            };
            Min = metadata.Humidity.Min;
            Max = metadata.Humidity.Max;
        }
    }
}
