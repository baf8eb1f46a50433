/*
 * Binds a farm's OrgId to the shared organization property, which is built on the organization
 * model manager, and hides it from view.
 */
using MILEZO.MOB.Data.Organizations;
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Plugins.Main.Farm;

namespace MILEZO.MOB.Data.Farms.Property
{
    public class OrganizationIdProperty : BaseOrganizationProperty<Farm>
    {
        public static readonly string METADATA_ID = "organizationid";

        protected override string InternalValue
        {
            get { return Obj.OrgId; }
            set { Obj.OrgId = value; }
        }

        public OrganizationIdProperty(ITypeObjectPropModelManager<Organization> manager) : base(manager)
        {
            var farmObjectInfo = new FarmObjectInfo();

            Metadata.Id = METADATA_ID;
            Metadata.Name = METADATA_ID;
            // Visible is turned off after the base constructor has run, so the owning organization
            // is stored but not shown. Required comes from FarmObjectInfo.
            Metadata.Visible = false;
            Metadata.Required = farmObjectInfo.OrganizationId.Required;
        }
    }
}
