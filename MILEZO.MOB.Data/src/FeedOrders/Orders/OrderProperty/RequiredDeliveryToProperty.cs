/*
 * Hidden end of an order's delivery window, stored as ticks in Order.RequiredDeliveryTo.
 * RequiredDeliveryFromProperty also writes this field whenever the start is set, so whichever of
 * the two writes last decides the end value.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using System;

namespace MILEZO.MOB.Data.FeedOrders.Orders.OrderProperty
{
    public class RequiredDeliveryToProperty : BaseTypeDateTimeObjProperty<Order>
    {
        public static readonly string METADATA_ID = "requireddeliveryto";

        public RequiredDeliveryToProperty(FarmTimeZoneHelper farmTimeZoneHelper) : base(farmTimeZoneHelper)
        {
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = SiloMngtPropertyStrings.FeedOrderPropertyName_RequiredDeliveryTo,
                ValueType = DataType.DateTime,
                Visible = false
            };
        }

        protected override long? InternalTicksValue
        {
            get
            {
                return Obj.RequiredDeliveryTo;
            }
            set
            {
                Obj.RequiredDeliveryTo = value;
            }
        }
    }
}
