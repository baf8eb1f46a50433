/*
 * Exposes an organization's postal code as a string property bound to Organization.PostalCode. Its
 * required flag and maximum length come from an OrganizationObjectInfo built in the constructor.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.Organization;

namespace MILEZO.MOB.Data.Organizations.Property
{
    public class PostalCodeProperty : BaseTypeStringObjProperty<Organization>
    {
        public static readonly string METADATA_ID = "postalcode";
        #region Overrides of BaseTypeStringObjProperty<Organization>

        protected override string InternalValue { get { return Obj.PostalCode; } set { Obj.PostalCode = value; } }

        #endregion

        public PostalCodeProperty()
            : base()
        {
            var organizationObjectInfo = new OrganizationObjectInfo();
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = PropertyStrings.OrganizationPropertyName_PostalCode,
                ValueType = DataType.String,
                Required = organizationObjectInfo.PostalCode.Required
            };

            Min = 0;
            // The postal code length may range from 0 up to the shared PostalCode maximum.
            Max = organizationObjectInfo.PostalCode.MaxLength;
        }
    }
}
