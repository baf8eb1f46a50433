/*
 * Binds a disinfection's LocationId to a location-reference property that is backed by the
 * location manager.
 */
using MILEZO.MOB.Data.Property;

namespace MILEZO.MOB.Data.Locations.Activities.Disinfections.Properties
{
    public class LocationIdProperty : BaseLocationProperty<LocationDisinfection>
    {
        public static readonly string METADATA_ID = "locationid";

        protected override string InternalValue
        {
            get => Obj.LocationId;
            set => Obj.LocationId = value;
        }

        public LocationIdProperty(LocationManager manager) : base(manager)
        {
            // Only the required flag is read from this object info. Id and Name replace the values
            // on the metadata the base constructor created.
            MILEZO.Shared.Plugins.Main.Location.LocationDisinfectionObjectInfo objectInfo = new MILEZO.Shared.Plugins.Main.Location.LocationDisinfectionObjectInfo();
            Metadata.Id = METADATA_ID;
            Metadata.Name = METADATA_ID;
            Metadata.Required = objectInfo.LocationId.Required;
        }
    }
}
