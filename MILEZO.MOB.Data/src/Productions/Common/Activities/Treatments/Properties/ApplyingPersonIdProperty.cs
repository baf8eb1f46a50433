/*
 * Links a treatment's applying person to an organization-user lookup.
 * BaseOrganizationUserProperty, built on the given manager, provides the metadata object, and this
 * class stores the chosen id in ApplyingPersonId.
 */
using MILEZO.MOB.Data.OrganizationUsers;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.MOB.Data.Productions.Common.Activities.Treatments.Properties
{
    public static class ApplyingPersonIdProperty
    {
        public static readonly string METADATA_ID = "applyingpersonid";
    }

    public class ApplyingPersonIdProperty <TObj> : BaseOrganizationUserProperty<TObj>
        where TObj : class, ITreatment
    {
        protected override string InternalValue
        {
            get { return Obj.ApplyingPersonId; }
            set { Obj.ApplyingPersonId = value; }
        }

        public ApplyingPersonIdProperty(ITypeObjectPropModelManager<OrganizationUser> manager, ObjectPropMetadata propMeta) :
            base(manager)
        {
            // The base constructor has already created Metadata, so only its id, name, display
            // name and required flag change here.
            Metadata.Id = ApplyingPersonIdProperty.METADATA_ID;
            Metadata.Name = ApplyingPersonIdProperty.METADATA_ID;
            Metadata.DisplayName = ProductionsPropertyStrings.TreatmentPropertyName_ApplyingPerson;
            Metadata.Required = propMeta.Required;
            // The "filterbyfarm" entry, set to true, travels with the property in Extras.
            this.Extras.Add("filterbyfarm", true);
        }
    }
}
