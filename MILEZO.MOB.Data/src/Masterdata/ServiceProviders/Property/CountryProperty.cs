/*
 * Binds a service provider's Country string to the shared country property behavior, which
 * resolves countries through the given manager.
 */
using MILEZO.MOB.Data.Countries;
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Plugins.Main.ServiceProvider;

namespace MILEZO.MOB.Data.Masterdata.ServiceProviders.Property
{
    public class CountryProperty : BaseCountryProperty<ServiceProvider>
    {
        public static readonly string METADATA_ID = "country";

        protected override string InternalValue
        {
            get { return Obj.Country; }
            set { Obj.Country = value; }
        }

        public CountryProperty(ITypeObjectPropModelManager<Country> manager) :  base(manager)
        {
            var objInfo = new ServiceProviderObjectInfo();
            
            // Changes the Metadata the base constructor created instead of replacing it, so the
            // display settings the base chose stay in place.
            Metadata.Id = METADATA_ID;
            Metadata.Name = METADATA_ID;
            Metadata.Required = objInfo.Country.Required;
        }
    }
}
