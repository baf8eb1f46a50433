/*
 * Binds an internet service's Country string to the shared country-reference property, which
 * resolves values through the country model manager passed in.
 */
using MILEZO.MOB.Data.Countries;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.InternetService;
using MOB.Common.Error;

namespace MILEZO.MOB.Data.Masterdata.InternetServices.Property
{
    public class CountryProperty : BaseCountryProperty<InternetService>
    {
        public static readonly string METADATA_ID = "country";

        #region Property overrides
        protected override string InternalValue
        {
            get => Obj.Country;
            set => Obj.Country = value;
        }
        #endregion Property overrides

        public CountryProperty(ITypeObjectPropModelManager<Country> manager) : base(manager)
        {
            var internetServiceObjInfo = new InternetServiceObjectInfo();
            // Only the id, name and required flag are changed on the Metadata the base constructor
            // created, so everything else the base set stays in place.
            Metadata.Id = METADATA_ID;
            Metadata.Name = METADATA_ID;
            Metadata.Required = internetServiceObjInfo.Country.Required;
        }

    }
}
