/*
 * Location picker for a pest control record, reading and writing LocationId through the base
 * location property.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Plugins.Main.Location;

namespace MILEZO.MOB.Data.Locations.Activities.PestControls.Properties
{
    public class LocationIdProperty : BaseLocationProperty<LocationPestControl>
    {
        public static readonly string METADATA_ID = "locationid";

        protected override string InternalValue
        {
            get => Obj.LocationId;
            set => Obj.LocationId = value;
        }

        public LocationIdProperty(LocationManager manager)
            : base(manager)
        {
            var info = new LocationPestControlObjectInfo();
            // Metadata is created by the base constructor; only the id, name and required flag are
            // overwritten here.
            Metadata.Id = METADATA_ID;
            Metadata.Name = METADATA_ID;
            Metadata.Required = info.LocationId.Required;
        }
    }
}
