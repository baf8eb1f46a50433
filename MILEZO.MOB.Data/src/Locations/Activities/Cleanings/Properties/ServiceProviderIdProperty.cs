using MILEZO.MOB.Data.Masterdata.ServiceProviders;
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Plugins.Main.Location;

namespace MILEZO.MOB.Data.Locations.Activities.Cleanings.Properties
{

    /// <summary>
    /// <see cref="BaseServiceProviderProperty{TObj}"/>
    /// <para>
    /// This property contains the Id of the service provider that is
    /// linked to the <c>LocationCleaning</c>.
    /// </para>
    /// </summary>
    public class ServiceProviderIdProperty : BaseServiceProviderProperty<LocationCleaning>
    {
        /// <summary>
        /// <see cref="BaseReferenceProperty{TRefObj,TObj}.InternalValue"/>
        /// </summary>
        protected override string InternalValue
        {
            // Only the id string is stored; the base class checks it against the providers
            // supplied by the manager.
            get => Obj.ServiceProviderId;
            set => Obj.ServiceProviderId = value;
        }

        /// <summary>
        /// Id identifying the metadata of this property.
        /// </summary>
        public static readonly string METADATA_ID = "serviceproviderid";

        /// <summary>
        /// Constructor of <c>ServiceProviderIdProperty</c>.
        /// </summary>
        /// <param name="manager">Manager that provides <c>ServiceProvider</c> for validation of this property..</param>
        public ServiceProviderIdProperty(ITypeObjectPropModelManager<ServiceProvider> manager) : base(manager)
        {
            // Only id, name and required are set here; the remaining metadata comes from the base
            // class.
            LocationCleaningObjectInfo objectInfo = new LocationCleaningObjectInfo();

            Metadata.Id = METADATA_ID;
            Metadata.Name = METADATA_ID;

            // Required comes from the shared object info, so the client rule matches the shared
            // definition.
            Metadata.Required = objectInfo.ServiceProviderId.Required;
        }
    }
}
