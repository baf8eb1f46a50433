/*
 * String property binding a feed supplier's cooperative number, taking required state and maximum
 * length from the supplier metadata.
 */
using System;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Masterdata.FeedSuppliers.Property
{
    public class CooperativeNumberProperty : BaseTypeStringObjProperty<FeedSupplier>
    {
        public static readonly string METADATA_ID = "cooperativenumber";

        protected override string InternalValue
        {
            get { return Obj.CooperativeNumber; }
            set { Obj.CooperativeNumber = value; }
        }

        #region Constractor

        public CooperativeNumberProperty()
        {
            var objInfo = new FeedSupplierObjectInfoExtensions();

            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                Required = objInfo.CooperativeNumber.Required,
                DisplayName = MasterDataPropertyStrings.FeedSupplierPropertyName_CooperativeNumber,
                ValueType = DataType.String
            };
            // Length bounds run from zero to the metadata MaxLength; unlike customer and farm
            // numbers, this field is not forced to be required by the metadata extension.
            Min = 0;
            Max = objInfo.CooperativeNumber.MaxLength;
        }

        #endregion
    }
}
