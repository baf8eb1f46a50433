/*
 * Exposes a treatment's ActivityTick as a date-time property under the activity tick metadata id.
 * It passes the stored nullable ticks to a base that works with the farm time zone.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Core.Metadata;
using System;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Helper;
using MOB.Common.Data.Helper;

namespace MILEZO.MOB.Data.Productions.Common.Activities.Treatments.Properties
{
    public class ActivityTickProperty<TObj> : BaseTypeDateTimeObjProperty<TObj>
        where TObj : class, ITreatment
    {
        protected override long? InternalTicksValue
        {
            // Ticks are copied as they are in both directions, and a null stays null.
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

            // The upper bound is the farm's current time, read once here, so a long-lived instance
            // keeps that moment.
            TzMax = DateTimeHelper.DateTimeNow(TzInfo);
        }
    }
}
