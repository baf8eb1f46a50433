/*
 * Presents a water service's creation time, stored as nullable ticks, as a hidden, read-only
 * date-time property. The farm time-zone helper is passed on to the date-time base.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Masterdata.WaterServices.Property
{
    public class CreatedTimeProperty : BaseTypeDateTimeObjProperty<WaterService>
    {
        public static readonly string METADATA_ID = "createdtime";

        protected override long? InternalTicksValue
        {
            get => Obj.CreatedTime;
            set => Obj.CreatedTime = value;
        }

        public CreatedTimeProperty(FarmTimeZoneHelper farmTimeZoneHelper) : base(farmTimeZoneHelper)
        {
            // Required and length settings are not given here, so they keep ObjMetadata's
            // defaults. ReadOnly and Visible false keep the field out of editing.
            Metadata = new ObjMetadata()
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
