/*
 * Exposes an organization's fax number as a string property bound to Organization.Fax. Its
 * required flag and length limit come from the shared OrganizationObjectInfo, and its display name
 * comes from PropertyStrings.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.Organization;

namespace MILEZO.MOB.Data.Organizations.Property
{
    public class FaxProperty : BaseTypeStringObjProperty<Organization>
    {
        public static readonly string METADATA_ID = "fax";
        #region Overrides of BaseTypeStringObjProperty<Organization>

        protected override string InternalValue { get { return Obj.Fax; } set { Obj.Fax = value; } }

        #endregion

        public FaxProperty()
            : base()
        {
            var organizationObjectInfo = new OrganizationObjectInfo();
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = PropertyStrings.OrganizationPropertyName_Fax,
                ValueType = DataType.String,
                Required = organizationObjectInfo.Fax.Required
            };

            Min = 0;
            // The allowed length runs from 0 to the shared Fax maximum taken from
            // OrganizationObjectInfo.
            Max = organizationObjectInfo.Fax.MaxLength;
        }
    }
}
