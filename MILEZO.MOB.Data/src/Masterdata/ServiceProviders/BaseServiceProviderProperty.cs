/*
 * Abstract base for properties whose value is a reference to a ServiceProvider. The provider is
 * looked up through the manager handed to the base, and its text form is built from the provider's
 * name.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Masterdata.ServiceProviders
{
    public abstract class BaseServiceProviderProperty<TObj> : BaseTypeObjectObjProperty<TObj, ServiceProvider> where TObj : class
    {
        public override string ResourceId
        {
            get { return "masterdata/serviceproviders"; }
        }

        protected BaseServiceProviderProperty(ITypeObjectPropModelManager<ServiceProvider> manager) : base(manager)
        {
            Metadata = new ObjMetadata
            {
                DisplayName = MasterDataPropertyStrings.ServiceProviderPropertyName,
                ValueType = DataType.Object
            };
        }

        protected override string GetString(ServiceProvider obj)
        {
            // A missing provider is shown as "-".
            return obj == null ? "-" : obj.Name;
        }
    }
}
