/*
 * Ties a silo cleaning's ServiceProviderId to the service-provider base property, which takes the
 * provider model manager; this class only sets the id, name and Required flag.
 */
using MILEZO.MOB.Data.Masterdata.ServiceProviders;
using MILEZO.MOB.Data.Property;

namespace MILEZO.MOB.Data.Silos.Activities.Cleanings.Property
{
    public class ServiceProviderIdProperty : BaseServiceProviderProperty<SiloCleaning>
    {
        public static readonly string METADATA_ID = "serviceproviderid";

        protected override string InternalValue
        {
            get { return Obj.ServiceProviderId; }

            set { Obj.ServiceProviderId = value; }
        }

        public ServiceProviderIdProperty(ITypeObjectPropModelManager<ServiceProvider> manager) : base(manager)
        {
            var silociObj = new MILEZO.Shared.Plugins.Main.Silo.SiloCleaningObjectInfo();

            // Assigns into the Metadata the base constructor built instead of replacing it,
            // keeping the base's other settings.
            Metadata.Id = METADATA_ID;
            Metadata.Name = METADATA_ID;
            Metadata.Required = silociObj.ServiceProviderId.Required;
        }
    }
}
