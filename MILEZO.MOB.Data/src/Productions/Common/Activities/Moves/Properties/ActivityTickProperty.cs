/*
 * Exposes a move's ActivityTick as a date-time property. The static class holds the metadata id.
 * The generic class passes the stored nullable ticks through to a base that works with the farm
 * time zone.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Core.Metadata;
using System;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Helper;
using MOB.Common.Data.Helper;

namespace MILEZO.MOB.Data.Productions.Common.Activities.Moves.Properties
{
    public static class ActivityTickProperty
    {
        public static readonly string METADATA_ID = "activitytick";
    }
    public class ActivityTickProperty<TObj> : BaseTypeDateTimeObjProperty<TObj>
        where TObj : class, IMove
    {
        /// <summary>
        /// Ticks pass through unchanged in both directions, and a null tick stays null on the move.
        /// </summary>
        protected override long? InternalTicksValue
        {
            get { return Obj.ActivityTick; }
            set { Obj.ActivityTick = value; }
        }

        public ActivityTickProperty(FarmTimeZoneHelper farmTimeZoneHelper, TickPropMetadata propMeta)
            : base(farmTimeZoneHelper)
        {
            Metadata = new ObjMetadata()
            {
                Id = ActivityTickProperty.METADATA_ID,
                Name = ActivityTickProperty.METADATA_ID,
                DisplayName = DataStrings.PropertyName_Date,
                ValueType = DataType.DateTime,
                Required = propMeta.Required
            };

            // TzMax is read once, here, from the farm's current time, so it does not move forward
            // while this instance lives.
            TzMax = DateTimeHelper.DateTimeNow(TzInfo);
        }
    }
}
