/*
 * Exposes an organization's phone number as a string property bound to Organization.Phone, taking
 * its required flag and length limit from the shared OrganizationObjectInfo.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.Organization;

namespace MILEZO.MOB.Data.Organizations.Property
{
    public class PhoneProperty : BaseTypeStringObjProperty<Organization>
    {
        public static readonly string METADATA_ID = "phone";
        #region Overrides of BaseTypeStringObjProperty<Organization>

        protected override string InternalValue { get { return Obj.Phone; } set { Obj.Phone = value; } }

        #endregion

        public PhoneProperty()
            : base()
        {
            var organizationObjectInfo = new OrganizationObjectInfo();
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = PropertyStrings.OrganizationPropertyName_Phone,
                ValueType = DataType.String,
                Required = organizationObjectInfo.Phone.Required
            };

            Min = 0;
            // The allowed length runs from 0 up to the shared Phone maximum.
            Max = organizationObjectInfo.Phone.MaxLength;
        }
    }
}
