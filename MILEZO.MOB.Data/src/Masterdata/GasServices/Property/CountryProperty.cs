/*
 * Binds a gas service's country field to the shared country property base, which receives the
 * country manager.
 */
using MILEZO.MOB.Data.Countries;
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Plugins.Main.GasService;

namespace MILEZO.MOB.Data.Masterdata.GasServices.Property
{
    public class CountryProperty : BaseCountryProperty<GasService>
    {
        public static readonly string METADATA_ID = "country";

        protected override string InternalValue
        {
            get { return Obj.Country; }
            set { Obj.Country = value; }
        }

        public CountryProperty(ITypeObjectPropModelManager<Country> manager) : base(manager)
        {
          // The base constructor has already built the metadata, so only id, name and required are
          // overwritten here.
          Metadata.Id = METADATA_ID;
          Metadata.Name = METADATA_ID;

          var objInfo = new GasServiceObjectInfo();
          Metadata.Required = objInfo.Country.Required;
        }
    }
}
