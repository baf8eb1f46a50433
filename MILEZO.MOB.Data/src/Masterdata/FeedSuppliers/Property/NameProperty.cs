/*
 * String property binding a feed supplier's name, with required state and maximum length from the
 * supplier metadata.
 */
using System;
using MOB.Common.Error;
using MOB.Common.DB.Attribute;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Error;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Masterdata.FeedSuppliers.Property
{
    public class NameProperty : BaseTypeStringObjProperty<FeedSupplier>
    {
        public static readonly string METADATA_ID = "name";

        protected override string InternalValue
        {
            get { return Obj.Name; }
            set { Obj.Name = value; }
        }

        #region Constractor

        public NameProperty()
        {
            var objInfo = new FeedSupplierObjectInfoExtensions();

            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                Required = objInfo.Name.Required,
                DisplayName = MasterDataPropertyStrings.FeedSupplierPropertyName_Name,
                ValueType = DataType.String
            };
            // Length runs from zero to the metadata MaxLength for Name; whether an empty name is
            // accepted depends on the Required flag taken above.
            Min = 0;
            Max = objInfo.Name.MaxLength;
        }
        #endregion
    }
}
