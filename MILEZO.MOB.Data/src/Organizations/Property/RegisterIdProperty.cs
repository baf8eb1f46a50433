/*
 * Exposes an organization's register id as a free-text string property bound to
 * Organization.RegisterId. Its required flag and maximum length come from the shared
 * OrganizationObjectInfo.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.Organization;

namespace MILEZO.MOB.Data.Organizations.Property
{
    public class RegisterIdProperty : BaseTypeStringObjProperty<Organization>
    {
        public static readonly string METADATA_ID = "registerid";
        #region Overrides of BaseTypeStringObjProperty<Organization>

        protected override string InternalValue { get { return Obj.RegisterId; } set { Obj.RegisterId = value; } }

        #endregion

        public RegisterIdProperty()
            : base()
        {
            var organizationObjectInfo = new OrganizationObjectInfo();
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = PropertyStrings.OrganizationPropertyName_RegisterId,
                ValueType = DataType.String,
                Required = organizationObjectInfo.RegisterId.Required
            };

            Min = 0;
            // The register id length is bounded from 0 up to the shared RegisterId maximum.
            Max = organizationObjectInfo.RegisterId.MaxLength;
        }
    }
}
