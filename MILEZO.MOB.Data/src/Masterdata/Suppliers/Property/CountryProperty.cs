/*
 * Binds a supplier's Country string to the shared country property behavior, which resolves
 * countries through the given manager.
 */
using MILEZO.MOB.Data.Countries;
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Plugins.Main.Supplier;

namespace MILEZO.MOB.Data.Masterdata.Suppliers.Property
{
    public class CountryProperty : BaseCountryProperty<Supplier>
    {
        public static readonly string METADATA_ID = "country";

        protected override string InternalValue
        {
            get { return Obj.Country; }
            set { Obj.Country = value; }
        }

        public CountryProperty(ITypeObjectPropModelManager<Country> manager) :  base(manager)
        {
            var objInfo = new SupplierObjectInfo();
            
            // Only the id, name and Required settings are changed on the Metadata the base
            // constructor built; its other settings stay.
            Metadata.Id = METADATA_ID;
            Metadata.Name = METADATA_ID;
            Metadata.Required = objInfo.Country.Required;
        }
    }
}
