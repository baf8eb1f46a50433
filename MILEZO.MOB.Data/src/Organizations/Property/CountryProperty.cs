/*
 * Adapts the shared country property to organizations, storing the selected country in
 * Organization.Country through InternalValue.
 */
using MILEZO.MOB.Data.Countries;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.Organization;

namespace MILEZO.MOB.Data.Organizations.Property
{
    public class CountryProperty : BaseCountryProperty<Organization>
    {
        public static readonly string METADATA_ID = "country";
        #region Overrides of BaseTypeStringObjProperty<Organization>

        protected override string InternalValue { get { return Obj.Country; } set { Obj.Country = value; } }

        #endregion
        public CountryProperty(ITypeObjectPropModelManager<Country> manager)
            : base(manager)
        {
            // Unlike the other organization properties, this one edits the Metadata set up by the
            // base class instead of replacing it. It keeps the base settings and overrides only
            // id, name and the required flag, so it relies on the base constructor having created
            // Metadata.
            var organizationObjectInfo = new OrganizationObjectInfo();
            Metadata.Id = METADATA_ID;
            Metadata.Name = METADATA_ID;
            Metadata.Required = organizationObjectInfo.Country.Required;
        }
    }
}
