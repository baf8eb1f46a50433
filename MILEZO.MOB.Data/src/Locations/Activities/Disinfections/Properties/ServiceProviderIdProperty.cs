/*
 * Binds a disinfection's ServiceProviderId to a property that looks up service providers through
 * the given manager.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Plugins.Main.Location;
using MILEZO.MOB.Data.Masterdata.ServiceProviders;

namespace MILEZO.MOB.Data.Locations.Activities.Disinfections.Properties
{
    public class ServiceProviderIdProperty : BaseServiceProviderProperty<LocationDisinfection>
    {
        public static readonly string METADATA_ID = "serviceproviderid";

        protected override string InternalValue
        {
            get => Obj.ServiceProviderId;
            set => Obj.ServiceProviderId = value;
        }

        public ServiceProviderIdProperty(ITypeObjectPropModelManager<ServiceProvider> manager) : base(manager)
        {
            LocationDisinfectionObjectInfo objectInfo = new LocationDisinfectionObjectInfo();
            // Id, Name and Required are overwritten on the metadata built by the base constructor,
            // and its other settings are kept.
            Metadata.Id = METADATA_ID;
            Metadata.Name = METADATA_ID;
            Metadata.Required = objectInfo.ServiceProviderId.Required;
        }
    }
}
