/*
 * String property binding a feed supplier's contact person, taking required state and maximum
 * length from the supplier metadata.
 */
using System;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Masterdata.FeedSuppliers.Property
{
    public class ContactPersonProperty : BaseTypeStringObjProperty<FeedSupplier>
    {
        public static readonly string METADATA_ID = "contactperson";

        protected override string InternalValue
        {
            get { return Obj.ContactPerson; }
            set { Obj.ContactPerson = value; }
        }

        #region Constractor

        public ContactPersonProperty()
        {
            var objInfo = new FeedSupplierObjectInfoExtensions();

            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                Required = objInfo.ContactPerson.Required,
                DisplayName = MasterDataPropertyStrings.FeedSupplierPropertyName_ContactPerson,
                ValueType = DataType.String
            };
            // Length may run from zero up to the metadata MaxLength for ContactPerson; the limit
            // is not hard-coded here.
            Min = 0;
            Max = objInfo.ContactPerson.MaxLength;
        }

        #endregion
    }
}
