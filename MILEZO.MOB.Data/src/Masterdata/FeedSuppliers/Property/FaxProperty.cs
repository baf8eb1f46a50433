/*
 * String property binding a feed supplier's fax number, with required state and maximum length
 * from the supplier metadata.
 */
using System;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Masterdata.FeedSuppliers.Property
{
    public class FaxProperty : BaseTypeStringObjProperty<FeedSupplier>
    {
        public static readonly string METADATA_ID = "fax";

        protected override string InternalValue
        {
            get { return Obj.Fax; }
            set { Obj.Fax = value; }
        }

        #region Constractor

        public FaxProperty()
        {
            var objInfo = new FeedSupplierObjectInfoExtensions();

            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                Required = objInfo.Fax.Required,
                DisplayName = MasterDataPropertyStrings.FeedSupplierPropertyName_Fax,
                ValueType = DataType.String
            };
            // Lower length bound of zero; the upper bound follows the metadata MaxLength for Fax.
            Min = 0;
            Max = objInfo.Fax.MaxLength;
        }

        #endregion
    }
}
