/*
 * Required start of an order's delivery window, stored as ticks in Order.RequiredDeliveryFrom and
 * converted through the farm time zone helper passed to the base class.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.FeedOrders.Orders.OrderProperty
{
    public class RequiredDeliveryFromProperty : BaseTypeDateTimeObjProperty<Order>
    {
        public static readonly string METADATA_ID = "requireddeliveryfrom";

        public RequiredDeliveryFromProperty(FarmTimeZoneHelper farmTimeZoneHelper) : base(farmTimeZoneHelper)
        {
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = SiloMngtPropertyStrings.FeedOrderPropertyName_RequiredDeliveryFrom,
                ValueType = DataType.DateTime,
                Required = true
            };
        }

        protected override long? InternalTicksValue
        {
            get
            {
                return Obj.RequiredDeliveryFrom;
            }
            set
            {
                // Writing the start also overwrites RequiredDeliveryTo with the same value. A
                // window set only through this property therefore has zero length unless
                // RequiredDeliveryTo is written afterwards.
                Obj.RequiredDeliveryFrom = value;
                Obj.RequiredDeliveryTo = value;
            }
        }
    }
}
