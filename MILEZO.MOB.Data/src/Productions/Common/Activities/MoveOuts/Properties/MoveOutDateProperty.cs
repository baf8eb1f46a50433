/*
 * Exposes a move-out's ActivityTick as its move-out date, a date-time property whose allowed range
 * is fixed in the farm's time zone when the property is built.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;
using MOB.Common.Data.Helper;
using System;

namespace MILEZO.MOB.Data.Productions.Common.Activities.MoveOuts.Properties
{
    public static class MoveOutDateProperty
    {
        public static readonly string METADATA_ID = "moveouttick";
    }

    public class MoveOutDateProperty<TObj> : BaseTypeDateTimeObjProperty<TObj>
      where TObj : class, IMoveOut
    {
        /// <summary>
        /// The move-out date is stored in the activity's general tick field, not in a field of its
        /// own.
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

        public MoveOutDateProperty(FarmTimeZoneHelper farmTimeZoneHelper, TickPropMetadata propMeta)
          : base(farmTimeZoneHelper)
        {
            Metadata = new ObjMetadata
            {
                Id = MoveOutDateProperty.METADATA_ID,
                Name = MoveOutDateProperty.METADATA_ID,
                DisplayName = ProductionsPropertyStrings.MoveOutPropertyName_MoveOutDate,
                ValueType = DataType.DateTime,
                Required = propMeta.Required
            };

            // Allows from midnight twenty days before today's start up to now, both in the farm's
            // time zone; a move-out at 08:00 three weeks ago falls outside that window.
            TzMin = DateTimeHelper.StartOfToday(TzInfo).AddDays(-20d);
            TzMax = DateTimeHelper.DateTimeNow(TzInfo);
        }
    }
}
