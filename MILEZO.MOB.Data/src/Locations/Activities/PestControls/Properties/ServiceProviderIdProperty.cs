/*
 * Service provider picker backed by the ServiceProviderId field of a pest control record.
 */
using MILEZO.MOB.Data.Masterdata.ServiceProviders;
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Plugins.Main.Location;

namespace MILEZO.MOB.Data.Locations.Activities.PestControls.Properties
{
    public class ServiceProviderIdProperty : BaseServiceProviderProperty<LocationPestControl>
    {
        public static readonly string METADATA_ID = "serviceproviderid";

        protected override string InternalValue
        {
            get => Obj.ServiceProviderId;
            set => Obj.ServiceProviderId = value;
        }

        /// <summary>
        /// Accepts any service provider manager that implements this interface; the pest control
        /// manager passes its ServiceProviderManager. Metadata comes from the base, with only the
        /// id, name and required flag replaced.
        /// </summary>
        public ServiceProviderIdProperty(ITypeObjectPropModelManager<ServiceProvider> manager)
            : base(manager)
        {
            var info = new LocationPestControlObjectInfo();
            Metadata.Id = METADATA_ID;
            Metadata.Name = METADATA_ID;
            Metadata.Required = info.ServiceProviderId.Required;
        }
    }
}
