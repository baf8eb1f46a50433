/*
 * String property binding a feed supplier's city, with required state and maximum length read from
 * the supplier metadata.
 */
using System;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Masterdata.FeedSuppliers.Property
{
    public class CityProperty : BaseTypeStringObjProperty<FeedSupplier>
    {
        public static readonly string METADATA_ID = "city";

        protected override string InternalValue
        {
            get { return Obj.City; }
            set { Obj.City = value; }
        }

        #region Constractor

        public CityProperty()
        {
            var objInfo = new FeedSupplierObjectInfoExtensions();

            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                Required = objInfo.City.Required,
                DisplayName = MasterDataPropertyStrings.FeedSupplierPropertyName_City,
                ValueType = DataType.String
            };
            // Lower length bound of zero; the upper bound is the metadata MaxLength, so a change
            // to the limit belongs in the metadata, not here.
            Min = 0;
            Max = objInfo.City.MaxLength;
        }

        #endregion
    }
}
