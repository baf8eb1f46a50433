/*
 * Date property for a power failure's activity time. It reads and writes the model's ActivityTick
 * as ticks, and its required flag comes from the shared PowerFailureObjectInfo definition. The
 * upper limit is computed once, in the constructor, from TzInfo as it stands after the base
 * constructor has received the farm time zone helper.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.Farm;
using MOB.Common.Data.Helper;
using System;

namespace MILEZO.MOB.Data.Farms.Activities.PowerFailures.Property
{
    public class ActivityTickProperty : BaseTypeDateTimeObjProperty<FarmPowerFailure>
    {
        public static readonly string METADATA_ID = "activitytick";

        /// <summary>
        /// Links the base class's tick value to the model field; a null value passes through in
        /// both directions.
        /// </summary>
        protected override long? InternalTicksValue
        {
            get { return Obj.ActivityTick; }
            set { Obj.ActivityTick = value; }
        }

        public ActivityTickProperty(FarmTimeZoneHelper farmTimeZoneHelper) : base(farmTimeZoneHelper)
        {
            var info = new PowerFailureObjectInfo();

            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = DataStrings.PropertyName_Date,
                ValueType = DataType.DateTime,
                Required = info.ActivityTick.Required,
            };

            // Evaluated only here, so an instance kept past midnight keeps the previous day's
            // limit; building a new property list refreshes it.
            TzMax = DateTimeHelper.EndOfToday(TzInfo);
        }
    }
}
