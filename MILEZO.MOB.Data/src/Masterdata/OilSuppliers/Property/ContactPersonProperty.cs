/*
 * Exposes an oil supplier's ContactPerson field as a string property; its required flag and
 * maximum length come from the shared OilSupplierObjectInfo.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.OilSupplier;

namespace MILEZO.MOB.Data.Masterdata.OilSuppliers.Property
{
    public class ContactPersonProperty : BaseTypeStringObjProperty<OilSupplier>
    {
        /// <summary>
        /// Unlike the other supplier property ids, this one is mixed case, so any exact-string
        /// match on the id must use this casing.
        /// </summary>
        public static readonly string METADATA_ID = "ContactPerson";

        protected override string InternalValue
        {
            get
            {
                return Obj.ContactPerson;
            }

            set
            {
                Obj.ContactPerson = value;
            }
        }

        public ContactPersonProperty()
        {
            OilSupplierObjectInfo objectInfo = new OilSupplierObjectInfo();

            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MasterDataPropertyStrings.OilSupplierPropertyName_ContactPerson,
                ValueType = DataType.String,
                Required = objectInfo.ContactPerson.Required,
            };

            // The accepted length runs from 0 to the shared ContactPerson maximum.
            Min = 0;
            Max = objectInfo.ContactPerson.MaxLength;
        }
    }
}
