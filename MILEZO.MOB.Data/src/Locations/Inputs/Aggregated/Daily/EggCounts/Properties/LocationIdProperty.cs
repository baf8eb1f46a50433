/*
 * Exposes an egg-count aggregate's LocationId string as a hidden, GUID-typed object property with
 * id "locationid" and an empty display name. The value is read and written unchanged.
 */
using MILEZO.MOB.Data.Property;

namespace MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.EggCounts.Properties
{
    public class LocationIdProperty : BaseTypeStringObjProperty<LocationEggCountDailyAggr>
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
