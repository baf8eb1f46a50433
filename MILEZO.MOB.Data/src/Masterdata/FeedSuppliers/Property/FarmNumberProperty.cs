/*
 * String property binding a feed supplier's farm number, with required state and maximum length
 * from the supplier metadata.
 */
using System;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Masterdata.FeedSuppliers.Property
{
    public class FarmNumberProperty : BaseTypeStringObjProperty<FeedSupplier>
    {
        public static readonly string METADATA_ID = "farmnumber";

        protected override string InternalValue
        {
            get { return Obj.FarmNumber; }
            set { Obj.FarmNumber = value; }
        }

        #region Constractor

        public FarmNumberProperty()
        {
            var objInfo = new FeedSupplierObjectInfoExtensions();

            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                Required = objInfo.FarmNumber.Required,
                DisplayName = MasterDataPropertyStrings.FeedSupplierPropertyName_FarmNumber,
                ValueType = DataType.String
            };
            // Required is true because the metadata extension forces FarmNumber to be required;
            // length runs from zero to the metadata MaxLength.
            Min = 0;
            Max = objInfo.FarmNumber.MaxLength;
        }

        #endregion
    }
}
