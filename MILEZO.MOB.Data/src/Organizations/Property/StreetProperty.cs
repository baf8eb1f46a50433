/*
 * Exposes an organization's street as a string property bound to Organization.Street, taking its
 * required flag and maximum length from an OrganizationObjectInfo built in the constructor.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.Organization;

namespace MILEZO.MOB.Data.Organizations.Property
{
    public class StreetProperty : BaseTypeStringObjProperty<Organization>
    {
        public static readonly string METADATA_ID = "street";
        #region Overrides of BaseTypeStringObjProperty<Organization>

        protected override string InternalValue { get { return Obj.Street; } set { Obj.Street = value; } }

        #endregion

        public StreetProperty()
            : base()
        {
            var organizationObjectInfo = new OrganizationObjectInfo();
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = PropertyStrings.OrganizationPropertyName_Street,
                ValueType = DataType.String,
                Required = organizationObjectInfo.Street.Required
            };

            Min = 0;
            // The allowed length runs from 0 up to the Street maximum in OrganizationObjectInfo.
            Max = organizationObjectInfo.Street.MaxLength;
        }
    }
}
