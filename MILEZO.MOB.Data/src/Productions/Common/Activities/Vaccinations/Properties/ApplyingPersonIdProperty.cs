/*
 * Binds a vaccination's applying person, stored as a string id on the object, to the
 * organization-user property type backed by the given manager. The constructor does not replace
 * the metadata the base class prepared. It edits that metadata in place, overriding the id, name,
 * label and required flag and keeping the rest.
 */
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Core.Metadata;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Property;

namespace MILEZO.MOB.Data.Productions.Common.Activities.Vaccinations.Properties
{
    public static class ApplyingPersonIdProperty
    {
        public static readonly string METADATA_ID = "applyingpersonid";
    }

    public class ApplyingPersonIdProperty<TObj> : Data.OrganizationUsers.BaseOrganizationUserProperty<TObj>
        where TObj : class, IVaccination
    {
        protected override string InternalValue
        {
            get { return Obj.ApplyingPersonId; }
            set { Obj.ApplyingPersonId = value; }
        }

        public ApplyingPersonIdProperty(ITypeObjectPropModelManager<Data.OrganizationUsers.OrganizationUser> manager, ObjectPropMetadata propMeta)
            : base(manager)
        {
            // Metadata must already exist once the base constructor returns, because these lines
            // assign into it rather than create it.
            Metadata.Id = ApplyingPersonIdProperty.METADATA_ID;
            Metadata.Name = ApplyingPersonIdProperty.METADATA_ID;
            Metadata.DisplayName = ProductionsPropertyStrings.VaccinationPropertyName_ApplyingPerson;
            Metadata.Required = propMeta.Required;

            // Adds a "filterbyfarm" extra set to true next to the metadata; its effect is decided
            // by whatever reads Extras.
            Extras.Add("filterbyfarm", true);
        }
    }
}
