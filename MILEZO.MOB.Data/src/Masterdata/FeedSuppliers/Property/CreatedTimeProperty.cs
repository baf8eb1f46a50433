/*
 * Read-only, hidden date-time property exposing a feed supplier's creation time as a nullable tick
 * count, converted by the base class with the farm time-zone helper.
 */
using System;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Masterdata.FeedSuppliers.Property
{
    public class CreatedTimeProperty : BaseTypeDateTimeObjProperty<FeedSupplier>
    {
        public static readonly string METADATA_ID = "createdtime";

        protected override long? InternalTicksValue
        {
            get { return Obj.CreatedTime; }
            set { Obj.CreatedTime = value; }
        }

        #region Constractor

        public CreatedTimeProperty(FarmTimeZoneHelper farmTimeZoneHelper)
            : base(farmTimeZoneHelper)
        {
            // No metadata lookup is made, so Required is left at the ObjMetadata default.
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = DataStrings.PropertyName_Created,
                ValueType = DataType.DateTime,
                ReadOnly = true,
                Visible = false
            };
        }
        #endregion
    }
}
