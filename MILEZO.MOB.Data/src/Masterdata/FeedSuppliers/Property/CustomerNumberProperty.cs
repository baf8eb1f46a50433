/*
 * String property binding a feed supplier's customer number, with required state and maximum
 * length from the supplier metadata.
 */
using System;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Masterdata.FeedSuppliers.Property
{
    public class CustomerNumberProperty : BaseTypeStringObjProperty<FeedSupplier>
    {
        public static readonly string METADATA_ID = "customernumber";

        protected override string InternalValue
        {
            get { return Obj.CustomerNumber; }
            set { Obj.CustomerNumber = value; }
        }

        #region Constractor

        public CustomerNumberProperty()
        {
            var objInfo = new FeedSupplierObjectInfoExtensions();

            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                Required = objInfo.CustomerNumber.Required,
                DisplayName = MasterDataPropertyStrings.FeedSupplierPropertyName_CustomerNumber,
                ValueType = DataType.String
            };
            // Required is true here because the metadata extension forces CustomerNumber to be
            // required; length runs from zero to the metadata MaxLength.
            Min = 0;
            Max = objInfo.CustomerNumber.MaxLength;
        }

        #endregion
    }
}
