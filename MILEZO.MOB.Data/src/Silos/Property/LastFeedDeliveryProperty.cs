/*
 * Exposes a silo's LastFeedDelivery ticks as a read-only, date-only property, passing the farm
 * time-zone helper to the date-time base class.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using System;

namespace MILEZO.MOB.Data.Silos.Property
{
    public class LastFeedDeliveryProperty : BaseTypeDateTimeObjProperty<Silo>
    {
        protected override long? InternalTicksValue
        {
            get => Obj.LastFeedDelivery;
            set => Obj.LastFeedDelivery = value;
        }

        public static readonly string METADATA_ID = "lastfeeddelivery";

        public LastFeedDeliveryProperty(FarmTimeZoneHelper farmTimeZoneHelper) : base(farmTimeZoneHelper)
        {
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = SiloMngtPropertyStrings.SiloPropertyName_LastFeedDelivery,
                ReadOnly = true,
                ValueType = DataType.Date
            };
            // Min is DateTime.MinValue.Ticks, which is 0, and Max is DateTime.MaxValue.Ticks, so
            // the whole DateTime range is allowed.
            Min = DateTime.MinValue.Ticks;
            Max = DateTime.MaxValue.Ticks;
        }
    }
}
