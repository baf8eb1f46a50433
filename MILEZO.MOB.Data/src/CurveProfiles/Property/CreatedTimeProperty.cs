/*
 * Exposes a curve profile's CreatedTime, stored as nullable ticks, as a date-time property that is
 * read-only and hidden. The FarmTimeZoneHelper is passed to the base type, and the value is read
 * from and written to Obj.CreatedTime with no change.
 */
using System;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.CurveProfiles.Property
{
    public class CreatedTimeProperty : BaseTypeDateTimeObjProperty<CurveProfile>
    {
        public static readonly string METADATA_ID = "createdtime";

        protected override long? InternalTicksValue
        {
            get => Obj.CreatedTime;
            set => Obj.CreatedTime = value;
        }

        public CreatedTimeProperty(FarmTimeZoneHelper farmTimeZoneHelper) : base(farmTimeZoneHelper)
        {
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = DataStrings.PropertyName_Created,
                ValueType = DataType.DateTime,
                ReadOnly = true,
                Visible = false,
            };
        }
    }
}
