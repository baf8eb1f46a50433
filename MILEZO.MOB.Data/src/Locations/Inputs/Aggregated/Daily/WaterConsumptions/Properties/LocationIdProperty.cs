/*
 * Exposes the water aggregate's string LocationId as a property whose metadata types it as a Guid.
 */
using MILEZO.MOB.Data.Property;
using System;

namespace MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.WaterConsumptions.Properties
{
    public class LocationIdProperty : BaseTypeStringObjProperty<LocationWaterConsumptionDailyAggr>
    {
        public static readonly string METADATA_ID = "locationid";

        protected override string InternalValue
        { 
            get => Obj.LocationId; 
            set => Obj.LocationId = value; 
        }

        public LocationIdProperty()
        {
            // Visible is false and DisplayName is empty, which leaves the property without a label
            // to show.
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
