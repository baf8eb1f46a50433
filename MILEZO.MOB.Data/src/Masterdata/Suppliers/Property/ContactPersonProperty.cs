/*
 * Edits a supplier's ContactPerson string, with Required and maximum length coming from the shared
 * SupplierObjectInfo definition.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Validator;
using MILEZO.Shared.Plugins.Main.Supplier;
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.MOB.Data.Masterdata.Suppliers.Property
{
    public class ContactPersonProperty : BaseTypeStringObjProperty<Supplier>
    {
        /// <summary>
        /// This id is mixed case, unlike the lowercase ids of the other supplier properties; Id and
        /// Name both carry this exact value.
        /// </summary>
        public static readonly string METADATA_ID = "ContactPerson";

        protected override string InternalValue
        {
            get { return Obj.ContactPerson; }
            set { Obj.ContactPerson = value; }
        }

        public ContactPersonProperty()
        {
            var objInfo = new SupplierObjectInfo();
            
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MasterDataPropertyStrings.SupplierPropertyName_ContactPerson,
                ValueType = DataType.String,
                Required = objInfo.ContactPerson.Required
            };
            Min = 0;
            // The length cap follows the shared definition, so changing it there changes it here.
            Max = objInfo.ContactPerson.MaxLength;
        }
    }
}
