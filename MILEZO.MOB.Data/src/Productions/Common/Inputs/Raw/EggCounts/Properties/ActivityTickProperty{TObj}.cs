/*
 * Exposes an egg-count record's ActivityTick ticks as a time-typed property, with the date-time
 * base class using the farm time-zone helper passed to either constructor. Init fills in the
 * metadata in the time category, and the property-list constructor then copies Required from the
 * tick metadata.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;
using MOB.Common;
using System;

namespace MILEZO.MOB.Data.Productions.Common.Inputs.Raw.EggCounts.Properties
{
    public class ActivityTickProperty<TObj> : BaseTypeDateTimeObjProperty<TObj>
        where TObj : class, IEggCount
    {
        /// <summary>
        /// Ticks go to and from Obj unchanged, null included.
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
            // Must come before the Required assignment, since Init swaps in a new Metadata object.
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
