/*
 * Exposes an egg weight record's ActivityTick as a date-time property. The nullable tick value is
 * read from and written to the record held in Obj, and the farm time zone helper is handed to
 * BaseTypeDateTimeObjProperty. Both constructors build the metadata in Init, and the second one
 * then copies the Required flag from the tick metadata.
 */
using System;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.MOB.Data.Productions.Common.Inputs.Raw.EggWeights.Properties
{
    public static class ActivityTickProperty
    {
        public static readonly string METADATA_ID = "activitytick";
    }

    public class ActivityTickProperty<TObj> : BaseTypeDateTimeObjProperty<TObj>
        where TObj : class, IEggWeight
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
            ,TickPropMetadata   propMeta) : base(farmTimeZoneHelper)
        {
            Init();

            // Set after Init because Init replaces the whole Metadata object, which would discard
            // a Required value assigned earlier.
            Metadata.Required = propMeta.Required;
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
