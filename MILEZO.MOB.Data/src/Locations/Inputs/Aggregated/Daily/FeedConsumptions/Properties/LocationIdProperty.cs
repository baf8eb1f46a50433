/*
 * Exposes a feed-consumption aggregate's LocationId string as a hidden, GUID-typed object property
 * with id "locationid" and an empty display name. The value passes through unchanged.
 */
using MILEZO.MOB.Data.Property;

namespace MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.FeedConsumptions.Properties
{
    public class LocationIdProperty : BaseTypeStringObjProperty<LocationFeedConsumptionDailyAggr>
    {
        public static readonly string METADATA_ID = "locationid";

        protected override string InternalValue { get => Obj.LocationId; set => Obj.LocationId = value; }

        public LocationIdProperty()
        {
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = string.Empty,
                ValueType = DataType.Guid,
                Visible = false
            };
        }
    }
}
