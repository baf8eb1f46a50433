/*
 * Exposes a silo log's ActivityTick, stored as nullable ticks, as a date-time property. The farm
 * time-zone helper is handed to the date-time base class, which reads and writes the value through
 * InternalTicksValue; the constructor sets only the metadata id and display name.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Silos.Logs.Property
{
    public class ActivityTickProperty : BaseTypeDateTimeObjProperty<SiloLog>
    {
        protected override long? InternalTicksValue
        {
            get => Obj.ActivityTick;
            set => Obj.ActivityTick = value;
        }

        public static readonly string METADATA_ID = "activitytick";

        public ActivityTickProperty(FarmTimeZoneHelper farmTimeZoneHelper) : base(farmTimeZoneHelper)
        {
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = DataStrings.PropertyName_ActivityTick,
                ValueType = DataType.DateTime
            };
        }
    }
}
