/*
 * Links a silo-location record to a location through a location reference property built on the
 * given LocationManager.
 */
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Plugins.Main;
using MILEZO.Shared.Plugins.Main.SiloLocation;

namespace MILEZO.MOB.Data.Silos.SiloLocations.Property
{
    public class LocationIdProperty : BaseLocationProperty<SiloLocation>
    {
        public static readonly string METADATA_ID = "locationId";

        protected override string InternalValue
        {
            get => Obj.LocationId;
            set => Obj.LocationId = value;
        }

        public LocationIdProperty(LocationManager manager) : base(manager)
        {
            var info = new SiloLocationObjectInfo();
            Metadata.Id = METADATA_ID;
            Metadata.Name = METADATA_ID;
            // Required comes from the shared SiloLocationObjectInfo; the other metadata fields are
            // those set by the base constructor.
            Metadata.Required = info.LocationId.Required;
        }
    }
}
