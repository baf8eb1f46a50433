/*
 * Links a silo disinfection to a service provider record. The base service provider property
 * builds the metadata, and this class only replaces its id, name and required flag and maps the
 * value onto ServiceProviderId.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Masterdata.ServiceProviders;
using MILEZO.Shared.Plugins.Main.Silo;

namespace MILEZO.MOB.Data.Silos.Activities.Disinfections.Property
{
    public class ServiceProviderIdProperty : BaseServiceProviderProperty<SiloDisinfection>
    {
        public static readonly string METADATA_ID = "serviceproviderid";

        #region Constructors
        public ServiceProviderIdProperty(ITypeObjectPropModelManager<ServiceProvider> manager) : base(manager)
        {
            var objInfo = new SiloDisinfectionObjectInfo();
            // The metadata is edited rather than replaced, so it relies on the base constructor
            // having created it.
            Metadata.Id = METADATA_ID;
            Metadata.Name = METADATA_ID;
            Metadata.Required = objInfo.ServiceProviderId.Required;
        }
        #endregion Constructors

        protected override string InternalValue
        {
            get => Obj.ServiceProviderId;
            set => Obj.ServiceProviderId = value;
        }
    }
}
