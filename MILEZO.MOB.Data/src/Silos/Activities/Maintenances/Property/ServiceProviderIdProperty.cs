/*
 * Links a maintenance entry to a service provider through BaseServiceProviderProperty, which
 * receives the provider manager.
 */
using MILEZO.MOB.Data.Masterdata.ServiceProviders;
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Plugins.Main.Silo;

namespace MILEZO.MOB.Data.Silos.Activities.Maintenances.Property
{
    public class ServiceProviderIdProperty : BaseServiceProviderProperty<SiloMaintenance>
    {
        public ServiceProviderIdProperty(ITypeObjectPropModelManager<ServiceProvider> manager)
            : base(manager)
        {
            var info = new SiloMaintenanceObjectInfo();
            // The base constructor has already built Metadata, so only Id, Name and Required are
            // overwritten here and the rest of the base metadata stays.
            Metadata.Id = METADATA_ID;
            Metadata.Name = METADATA_ID;
            Metadata.Required = info.ServiceProviderId.Required;
        }

        public static readonly string METADATA_ID = "serviceproviderid";

        protected override string InternalValue
        {
            get { return Obj.ServiceProviderId; }
            set { Obj.ServiceProviderId = value; }
        }
    }
}
