/*
 * Exposes a feed consumption record's ActivityTick as a date-time property. The nullable tick
 * value is read from and written to the record held in Obj, and the farm time zone helper is
 * passed on to BaseTypeDateTimeObjProperty. Both constructors build the metadata through Init, and
 * the second one then applies the Required flag from the tick metadata.
 */
using System;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.MOB.Data.Productions.Common.Inputs.Raw.FeedConsumptions.Properties
{
    public static class ActivityTickProperty
    {
        public static readonly string METADATA_ID = "activitytick";
    }

    public class ActivityTickProperty<TObj> : BaseTypeDateTimeObjProperty<TObj>
        where TObj : class, IFeedConsumption
    {
        protected override long? InternalTicksValue
        {
            get { return Obj.ActivityTick; }
            set { Obj.ActivityTick = value; }
        }

        public ActivityTickProperty(FarmTimeZoneHelper farmTimeZoneHelper) : base(farmTimeZoneHelper)
        {
            Init();
        }

        public ActivityTickProperty(
             FarmTimeZoneHelper farmTimeZoneHelper
            ,TickPropMetadata propMetaData) : base(farmTimeZoneHelper)
        {
            Init();

            // Must follow Init, because Init assigns a new Metadata object that would overwrite a
            // Required value set before it.
            Metadata.Required = propMetaData.Required;
        }

        private void Init()
        {
            Metadata = new ObjMetadata()
            {
                Category = "time",
                Id = ActivityTickProperty.METADATA_ID,
                Name = ActivityTickProperty.METADATA_ID,
                DisplayCategory = ProductionsPropertyStrings.DailyInputPropertyCategory_Time,
                DisplayName = ProductionsPropertyStrings.DailyInputPropertyName_RecordTime,
                ValueType = DataType.Time
            };
        }
    }
}
