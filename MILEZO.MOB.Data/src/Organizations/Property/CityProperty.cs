/*
 * Describes an organization's city as a string property. Values are read from and written to
 * Organization.City, and the required flag and maximum length come from an OrganizationObjectInfo
 * created in the constructor.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.Organization;

namespace MILEZO.MOB.Data.Organizations.Property
{
    public class CityProperty : BaseTypeStringObjProperty<Organization>
    {
        public static readonly string METADATA_ID = "city";
        #region Overrides of BaseTypeStringObjProperty<Organization>

        protected override string InternalValue { get { return Obj.City; } set { Obj.City = value; } }

        #endregion

        public CityProperty()
            : base()
        {
            var organizationObjectInfo = new OrganizationObjectInfo();
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = PropertyStrings.OrganizationPropertyName_City,
                ValueType = DataType.String,
                Required = organizationObjectInfo.City.Required
            };

            // The allowed length runs from 0 up to the shared maximum for City.
            Min = 0;
            Max = organizationObjectInfo.City.MaxLength;
        }
    }
}
