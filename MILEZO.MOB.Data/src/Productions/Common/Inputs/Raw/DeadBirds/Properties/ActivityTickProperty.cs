/*
 * Exposes a dead-bird record's ActivityTick, a nullable tick count, as a time-typed property that
 * the date-time base class handles with the farm time-zone helper it is given. Both constructors
 * pass that helper to the base before Init fills in the metadata, and the property-list form then
 * copies Required from the tick metadata.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;
using MOB.Common;
using System;

namespace MILEZO.MOB.Data.Productions.Common.Inputs.Raw.DeadBirds.Properties
{

    public static class ActivityTickProperty
    {
        public static readonly string METADATA_ID = "activitytick";
    }

    public class ActivityTickProperty<TObj> : BaseTypeDateTimeObjProperty<TObj>
        where TObj : class, IDeadBird
    {
        /// <summary>
        /// Ticks are read from and written to Obj unchanged, null included.
        /// </summary>
        protected override long? InternalTicksValue
        {
            get
            {
                return Obj.ActivityTick;
            }
            set
            {
                Obj.ActivityTick = value;
            }
        }

        public ActivityTickProperty(FarmTimeZoneHelper farmTimeZoneHelper)
            : base(farmTimeZoneHelper)
        {
            Init();
        }

        /// <summary>
        /// Used for Property List
        /// </summary>
        public ActivityTickProperty(FarmTimeZoneHelper farmTimeZoneHelper, TickPropMetadata propMeta)
            : base(farmTimeZoneHelper)
        {
            // Init replaces Metadata, so Required is applied afterwards for it to be kept.
            Init();
            Metadata.Required = propMeta.Required;
        }

        private void Init()
        {
            Metadata = new ObjMetadata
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
