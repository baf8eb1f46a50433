/*
 * Location picker for an emergency power supply test, reading and writing LocationId through the
 * base location property.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Plugins.Main.Location;

namespace MILEZO.MOB.Data.Locations.Activities.EmergencyPowerSupplyTests.Properties
{
    public class LocationIdProperty : BaseLocationProperty<LocationEmergencyPowerSupplyTest>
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
            var info = new EmergencyPowerSupplyTestObjectInfo();
            // Metadata already exists from the base constructor, so only the id, name and required
            // flag are replaced here; all other metadata stays as the base set it.
            Metadata.Id = METADATA_ID;
            Metadata.Name = METADATA_ID;
            Metadata.Required = info.LocationId.Required;
        }
    }
}
