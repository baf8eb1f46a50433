/*
 * Hidden Guid property over the feed supplier's string Id.
 */
using System;
using MOB.Common.DB.Attribute;
using MILEZO.MOB.Data.Property;
using MOB.Common.Error;
using MILEZO.MOB.Data.Error;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Masterdata.FeedSuppliers.Property
{
    public class IdProperty : BaseTypeGuidObjProperty<FeedSupplier>
    {
        public static readonly string METADATA_ID = "id";

        protected override Guid? InternalValue
        {
            // Guid.Parse throws if Id is null or not a Guid string; a null value is written as the
            // Guid.Empty text, so it reads back as Guid.Empty, not null.
            get { return Guid.Parse(Obj.Id); }
            set { Obj.Id = value.HasValue ? value.Value.ToString() : Guid.Empty.ToString(); }
        }

        #region Constractor

        public IdProperty()
        {
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = DataStrings.PropertyName_Id,
                ValueType = DataType.Guid,
                Visible = false
            };
        }

        #endregion
    }
}
