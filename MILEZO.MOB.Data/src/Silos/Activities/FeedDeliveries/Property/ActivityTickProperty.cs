/*
 * Exposes a feed delivery's ActivityTick as a date-time property shown under the date label. It
 * reads and writes the stored ticks directly through InternalTicksValue. Whether the value is
 * required comes from the shared feed delivery object info.
 */
using System;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MOB.Common.Data.Helper;
using ShareCoreObjInfo = MILEZO.Shared.Plugins.Main.Silo.SiloFeedDeliveryObjectInfo;
using MILEZO.Shared.Plugins.Main.Silo;

namespace MILEZO.MOB.Data.Silos.Activities.FeedDeliveries.Property
{
    /// <inheritdoc />
    public class ActivityTickProperty : BaseTypeDateTimeObjProperty<SiloFeedDelivery>
    {
        /// <summary>The metadata identifier</summary>
        public static readonly string METADATA_ID = "activitytick";

        /// <inheritdoc />
        protected override long? InternalTicksValue
        {
            get { return Obj.ActivityTick; }
            set { Obj.ActivityTick = value; }
        }

        /// <inheritdoc />
        public ActivityTickProperty(FarmTimeZoneHelper farmTimeZoneHelper) : base(farmTimeZoneHelper)
        {
            var metadataInfo = new ShareCoreObjInfo();
            
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = DataStrings.PropertyName_Date, //Translated text
                ValueType = DataType.DateTime,
                Required = metadataInfo.ActivityTick.Required
            };
            
            // Sets the upper bound TzMax to the end of today in the TzInfo time zone, so later
            // days fall above the allowed range.
            TzMax = global::MOB.Common.Data.Helper.DateTimeHelper.EndOfToday(TzInfo);
        }
    }
}
