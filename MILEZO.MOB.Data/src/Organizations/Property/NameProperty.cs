/*
 * Exposes an organization's name as a string property bound to Organization.Name. Its required
 * flag and maximum length are read from the shared OrganizationObjectInfo when the property is
 * constructed.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.Organization;

namespace MILEZO.MOB.Data.Organizations.Property
{
    public class NameProperty : BaseTypeStringObjProperty<Organization>
    {
        public static readonly string METADATA_ID = "name";
        #region Overrides of BaseTypeStringObjProperty<Organization>

        protected override string InternalValue { get { return Obj.Name; } set { Obj.Name = value; } }

        #endregion

        public NameProperty()
            : base()
        {
            var organizationObjectInfo = new OrganizationObjectInfo();
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = PropertyStrings.OrganizationPropertyName_Name,
                ValueType = DataType.String,
                Required = organizationObjectInfo.Name.Required
            };

            Min = 0;
            // The name length is bounded from 0 up to the Name maximum in OrganizationObjectInfo.
            Max = organizationObjectInfo.Name.MaxLength;
        }
    }
}
