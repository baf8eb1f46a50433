/*
 * Exposes an organization's region as a string property bound to Organization.Region, with the
 * required flag and length limit taken from the shared OrganizationObjectInfo.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.Organization;

namespace MILEZO.MOB.Data.Organizations.Property
{
    public class RegionProperty : BaseTypeStringObjProperty<Organization>
    {
        public static readonly string METADATA_ID = "region";
        #region Overrides of BaseTypeStringObjProperty<Organization>

        protected override string InternalValue { get { return Obj.Region; } set { Obj.Region = value; } }

        #endregion

        public RegionProperty()
            : base()
        {
            var organizationObjectInfo = new OrganizationObjectInfo();
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = PropertyStrings.OrganizationPropertyName_Region,
                ValueType = DataType.String,
                Required = organizationObjectInfo.Region.Required
            };

            Min = 0;
            // The allowed length runs from 0 up to the Region maximum defined in
            // OrganizationObjectInfo.
            Max = organizationObjectInfo.Region.MaxLength;
        }
    }
}
