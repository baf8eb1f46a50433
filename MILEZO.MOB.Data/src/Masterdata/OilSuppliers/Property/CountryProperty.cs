/*
 * Binds an oil supplier's Country field to the shared country property base, which receives the
 * country manager; this class supplies only the id, the name and the required flag.
 */
using MILEZO.MOB.Data.Countries;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.OilSupplier;

namespace MILEZO.MOB.Data.Masterdata.OilSuppliers.Property
{
    public class CountryProperty : BaseCountryProperty<OilSupplier>
    {
        public static readonly string METADATA_ID = "country";

        protected override string InternalValue
        {
            get
            {
                return Obj.Country;
            }

            set
            {
                Obj.Country = value;
            }
        }

        /// <summary>
        /// Metadata is changed in place rather than replaced, so whatever the base constructor put
        /// there is kept, apart from id, name and Required.
        /// </summary>
        public CountryProperty(ITypeObjectPropModelManager<Country> manager) : base(manager)
        {
            OilSupplierObjectInfo objectInfo = new OilSupplierObjectInfo();
            Metadata.Id = METADATA_ID;
            Metadata.Name = METADATA_ID;
            Metadata.Required = objectInfo.Country.Required;
        }
    }
}
