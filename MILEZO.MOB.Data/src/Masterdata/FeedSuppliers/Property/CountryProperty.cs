/*
 * Country reference property for a feed supplier, storing the country value on the model and
 * relying on the country manager passed to the base class.
 */
using MOB.Common.DB.Attribute;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Countries.Property;
using MILEZO.MOB.Data.Countries;
using MILEZO.MOB.Data.Error;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Masterdata.FeedSuppliers.Property
{
    public class CountryProperty : BaseCountryProperty<FeedSupplier>
    {
        #region Properties

        public static readonly string METADATA_ID = "country";

        protected override string InternalValue
        {
            get { return Obj.Country; }
            set { Obj.Country = value; }
        }

        #endregion

        #region Constractor

        public CountryProperty(ITypeObjectPropModelManager<Country> manager)
            : base(manager)
        {
            var objInfo = new FeedSupplierObjectInfoExtensions();

            // The base constructor has already created Metadata, so only id, name and required
            // state are overwritten here; everything else stays as the base set it.
            Metadata.Id = METADATA_ID;
            Metadata.Name = METADATA_ID;
            Metadata.Required = objInfo.Country.Required;
        }

        #endregion
    }
}
