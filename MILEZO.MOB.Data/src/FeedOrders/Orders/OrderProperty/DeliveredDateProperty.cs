/*
 * Required delivery date-time of an order, stored as ticks in Order.DeliveredTime. The constructor
 * sets the range that can be chosen.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MOB.Common.Data.Helper;

namespace MILEZO.MOB.Data.FeedOrders.Orders.OrderProperty
{
    public class DeliveredDateProperty : BaseTypeDateTimeObjProperty<Order>
    {
        public static readonly string METADATA_ID = "delivereddate";

        public DeliveredDateProperty(FarmTimeZoneHelper farmTimeZoneHelper, long? minDateTime) : base(farmTimeZoneHelper)
        {
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = SiloMngtPropertyStrings.FeedOrderPropertyName_DeliveredDate,
                ValueType = DataType.DateTime,
                Required = true
            };

            // Moves the lower bound one unit past minDateTime, so a delivery must fall strictly
            // after it. minDateTime must not be null, because .Value is read on the next line.
            minDateTime = minDateTime + 1;

            TzMin = minDateTime.Value.ToDateTimeInTimeZone(mFarmTimeZoneHelper.FarmTimeZoneInfo);
            // The upper bound is the current time in the property's time zone, so a delivery date
            // in the future cannot be chosen.
            TzMax = DateTimeHelper.DateTimeNow(TzInfo);
        }

        protected override long? InternalTicksValue
        {
            get
            {
                return Obj.DeliveredTime;
            }
            set
            {
                Obj.DeliveredTime = value;
            }
        }
    }
}
