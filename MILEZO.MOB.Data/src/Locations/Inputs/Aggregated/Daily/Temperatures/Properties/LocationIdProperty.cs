/*
 * Exposes the string LocationId as a property whose metadata declares a Guid value type.
 */
using MILEZO.MOB.Data.Property;
using System;

namespace MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Temperatures.Properties
{
    public class LocationIdProperty : BaseTypeStringObjProperty<LocationTemperatureDailyAggr>
    {
        public static readonly string METADATA_ID = "locationid";

        protected override string InternalValue
        {
            get => Obj.LocationId;
            set => Obj.LocationId = value;
        }

        public LocationIdProperty()
        {
            // Visible is false and DisplayName is empty, so the metadata gives no label under
            // which to show it.
            Metadata = new ObjMetadata
            {
                Id = LocationIdProperty.METADATA_ID,
                Name = LocationIdProperty.METADATA_ID,
                DisplayName = string.Empty,
                ValueType = DataType.Guid,
                Visible = false
            };
        }
    }
}
