/*
 * Exposes an organization's currency symbol as a string property bound to
 * Organization.CurrencySymbol, with the required flag and maximum length taken from the shared
 * OrganizationObjectInfo.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.Organization;

namespace MILEZO.MOB.Data.Organizations.Property
{
    public class CurrencySymbolProperty : BaseTypeStringObjProperty<Organization>
    {
        /// <summary>
        /// The id is "currency" rather than the field name, so lookups by metadata id have to use
        /// this constant.
        /// </summary>
        public static readonly string METADATA_ID = "currency";
        #region Overrides of BaseTypeStringObjProperty<Organization>

        protected override string InternalValue { get { return Obj.CurrencySymbol; } set { Obj.CurrencySymbol = value; } }

        #endregion

        public CurrencySymbolProperty()
            : base()
        {
            var organizationObjectInfo = new OrganizationObjectInfo();
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = PropertyStrings.OrganizationPropertyName_CurrencySymbol,
                ValueType = DataType.String,
                Required = organizationObjectInfo.CurrencySymbol.Required
            };

            // The length may range from 0 up to the shared CurrencySymbol maximum.
            Min = 0;
            Max = organizationObjectInfo.CurrencySymbol.MaxLength;
        }
    }
}
