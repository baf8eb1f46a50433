/*
 * Exposes a note's ActivityTick as a date-time property. It reads and writes the nullable tick
 * value on the record in Obj and passes the farm time zone helper to the base. Its only
 * constructor builds the metadata in one step, with Required included, so no separate Init is
 * needed.
 */
using System;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.MOB.Data.Productions.Common.Inputs.Raw.Notes.Properties
{
    public class ActivityTickProperty
    {
        /// <summary>
        /// Identifier used as both Id and Name by the generic property below.
        /// </summary>
        public static readonly string METADATA_ID = "activitytick";
    }

    public class ActivityTickProperty<TObj> : BaseTypeDateTimeObjProperty<TObj>
        where TObj : class, INote
    {
        protected override long? InternalTicksValue
        {
            get { return Obj.ActivityTick; }
            set { Obj.ActivityTick = value; }
        }

        public ActivityTickProperty(
             FarmTimeZoneHelper farmTimeZoneHelper
            ,TickPropMetadata propMetaData) : base(farmTimeZoneHelper)
        {
            Metadata = new ObjMetadata()
            {
                Category = "time",
                Id = ActivityTickProperty.METADATA_ID,
                Name = ActivityTickProperty.METADATA_ID,
                DisplayCategory = ProductionsPropertyStrings.DailyInputPropertyCategory_Time,
                DisplayName = ProductionsPropertyStrings.DailyInputPropertyName_RecordTime,
                ValueType = DataType.Time,
                Required = propMetaData.Required
            };
        }
    }
}
