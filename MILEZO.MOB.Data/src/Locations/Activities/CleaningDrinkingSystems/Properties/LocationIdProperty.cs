/*
 * Binds a cleaning record's LocationId to the location property base. It keeps the base metadata
 * but sets its id and name, and the required flag ends up as LocationId.Required from
 * LocationCleaningDrkSysObjectInfo.
 */
using MILEZO.Shared.Plugins.Main.Location;

namespace MILEZO.MOB.Data.Locations.Activities.CleaningDrinkingSystems.Properties
{
    public class LocationIdProperty : BaseLocationProperty<LocationCleaningDrinkingSystem>
    {
        public static readonly string METADATA_ID = @"locationid";
        protected override string InternalValue { get => Obj.LocationId; set => Obj.LocationId = value; }

        public LocationIdProperty(LocationManager manager) : base(manager)
        {
            var info = new LocationCleaningDrkSysObjectInfo();
            Metadata.Id       = METADATA_ID;
            Metadata.Name     = METADATA_ID;
            Metadata.Required = true;
            Metadata.Required = info.LocationId.Required;
        }
    }
}
