/*
 * Binds a water service's Country string to the country-reference property base, which gets the
 * country model manager. This class only points the value at Country and adjusts the inherited
 * metadata.
 */
using MILEZO.MOB.Data.Countries;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.Shared.Plugins.Main.WaterService;

namespace MILEZO.MOB.Data.Masterdata.WaterServices.Property
{
    public class CountryProperty : BaseCountryProperty<WaterService>
    {
        public static readonly string METADATA_ID = "country";

        protected override string InternalValue
        {
            get => Obj.Country;
            set => Obj.Country = value;
        }

        public CountryProperty(ITypeObjectPropModelManager<Country> manager) : base(manager)
        {
            WaterServiceObjectInfo objInfo = new WaterServiceObjectInfo();

            // Metadata is changed in place rather than replaced, so whatever else the base
            // constructor set is kept. Only Id, Name and Required are overridden.
            Metadata.Id = METADATA_ID;
            Metadata.Name = METADATA_ID;
            Metadata.Required = objInfo.Country.Required;
        }
    }
}
