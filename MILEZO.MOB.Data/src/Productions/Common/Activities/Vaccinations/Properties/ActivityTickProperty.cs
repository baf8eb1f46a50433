/*
 * Exposes a vaccination's activity time, held on the object as a nullable tick count, as a
 * date-time property tied to the farm's time zone. The constructor builds fresh metadata in which
 * only the required flag comes from settings. It also fixes TzMax once, at the moment the property
 * is created.
 */
using System;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Core.Metadata;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Property;
using MOB.Common.Data.Helper;

namespace MILEZO.MOB.Data.Productions.Common.Activities.Vaccinations.Properties
{
    public static class ActivityTickProperty
    {
        public static readonly string METADATA_ID = "activitytick";
    }

    public class ActivityTickProperty<TObj> : BaseTypeDateTimeObjProperty<TObj>
        where TObj : class, IVaccination
    {
        /// <summary>
        /// Passes the nullable ticks straight to and from Obj.ActivityTick with no conversion here;
        /// null stands for no date.
        /// </summary>
        protected override long? InternalTicksValue
        {
            get { return Obj.ActivityTick; }
            set { Obj.ActivityTick = value; }
        }

        public ActivityTickProperty(Helper.FarmTimeZoneHelper farmTimeZoneHelper, TickPropMetadata propMeta)
            : base(farmTimeZoneHelper)
        {
            Metadata = new ObjMetadata
            {
                Id = ActivityTickProperty.METADATA_ID,
                Name = ActivityTickProperty.METADATA_ID,
                DisplayName = DataStrings.PropertyName_Date,
                ValueType = DataType.DateTime,
                Required = propMeta.Required
            };

            // TzMax is set once to the current time in TzInfo when the constructor body runs,
            // after the base constructor. It is not refreshed later, so an instance kept across
            // time keeps that earlier value.
            TzMax = DateTimeHelper.DateTimeNow(TzInfo);
        }
    }
}
