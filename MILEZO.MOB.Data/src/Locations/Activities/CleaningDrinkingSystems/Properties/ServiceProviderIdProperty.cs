/*
 * Binds a cleaning record's ServiceProviderId to the service provider property base, which
 * receives the provider manager. It keeps the metadata the base created and sets only the id, the
 * name and the required flag, taking the flag from LocationCleaningDrkSysObjectInfo.
 */
using MILEZO.MOB.Data.Masterdata.ServiceProviders;
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Plugins.Main.Location;

namespace MILEZO.MOB.Data.Locations.Activities.CleaningDrinkingSystems.Properties
{
    public class ServiceProviderIdProperty : BaseServiceProviderProperty<LocationCleaningDrinkingSystem>
    {
        public static readonly string METADATA_ID = @"serviceproviderid";
        protected override string InternalValue { get => Obj.ServiceProviderId; set => Obj.ServiceProviderId = value; }

        public ServiceProviderIdProperty(ITypeObjectPropModelManager<ServiceProvider> manager) : base(manager)
        {
            var info = new LocationCleaningDrkSysObjectInfo();
            Metadata.Id       = METADATA_ID;
            Metadata.Name     = METADATA_ID;
            Metadata.Required = info.ServiceProviderId.Required;
        }
    }
}
